using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IValueSpecificationAction"/> which corresponds to an XMI element of type UML:ValueSpecificationAction.
	/// </summary>
	
	public interface IValueSpecificationAction :
		IAction
	{
		
		/// <summary>
		/// Output pin carrying the evaluated value.
		/// </summary>
		IOutputPin Result
		{
			get;
			set;
		}
		
		IValueSpecification Value
		{
			get;
			set;
		}
	}
	
}
