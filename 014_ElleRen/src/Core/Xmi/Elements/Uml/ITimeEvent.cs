using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITimeEvent"/> which corresponds to an XMI element of type UML:TimeEvent.
	/// </summary>
	
	public interface ITimeEvent :
		IEvent
	{
		
		/// <summary>
		/// When true, the time expression counts from when the event becomes active, not absolute.
		/// </summary>
		bool IsRelative
		{
			get;
			set;
		}
		
		/// <summary>
		/// Time expression giving when the event occurs.
		/// </summary>
		ITimeExpression When
		{
			get;
			set;
		}
	}
	
}
