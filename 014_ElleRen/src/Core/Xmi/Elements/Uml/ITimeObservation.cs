using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITimeObservation"/> which corresponds to an XMI element of type UML:TimeObservation.
	/// </summary>
	
	public interface ITimeObservation :
		IObservation
	{
		
		/// <summary>
		/// Event is the element whose entry or exit is observed.
		/// </summary>
		INamedElement Event
		{
			get;
			set;
		}
		
		/// <summary>
		/// True observes the entry of the event, false its exit.
		/// </summary>
		bool FirstEvent
		{
			get;
			set;
		}
	}
	
}
