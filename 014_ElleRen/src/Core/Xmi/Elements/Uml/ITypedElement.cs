using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITypedElement"/> which corresponds to an XMI element of type UML:TypedElement.
	/// </summary>
	
	public interface ITypedElement :
		INamedElement
	{
		
		/// <summary>
		/// Type constraining the values this element can hold.
		/// </summary>
		IType Type
		{
			get;
			set;
		}
	}
	
}
