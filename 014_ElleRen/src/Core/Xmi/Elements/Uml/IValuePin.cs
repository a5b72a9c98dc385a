using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IValuePin"/> which corresponds to an XMI element of type UML:ValuePin.
	/// </summary>
	
	public interface IValuePin :
		IInputPin
	{
		
		/// <summary>
		/// Value supplies the pin's constant input in place of an incoming flow.
		/// </summary>
		IValueSpecification Value
		{
			get;
			set;
		}
	}
	
}
