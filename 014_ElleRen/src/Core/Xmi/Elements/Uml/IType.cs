using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IType"/> which corresponds to an XMI element of type UML:Type.
	/// </summary>
	
	public interface IType :
		IPackageableElement
	{
		
		/// <summary>
		/// Package that owns this type.
		/// </summary>
		IPackage Package
		{
			get;
			set;
		}
	}
	
}
