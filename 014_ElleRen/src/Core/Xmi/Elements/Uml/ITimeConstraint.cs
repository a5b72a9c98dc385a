using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITimeConstraint"/> which corresponds to an XMI element of type UML:TimeConstraint.
	/// </summary>
	
	public interface ITimeConstraint :
		IIntervalConstraint
	{
		
		/// <summary>
		/// Tells whether the constraint applies to the first event occurrence of the constrained
		/// element.
		/// </summary>
		bool FirstEvent
		{
			get;
			set;
		}
		
		/// <summary>
		/// Narrows the inherited specification to a time interval.
		/// </summary>
		ITimeInterval Specification
		{
			get;
			set;
		}
	}
	
}
