using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IWriteStructuralFeatureAction"/> which corresponds to an XMI element of type UML:WriteStructuralFeatureAction.
	/// </summary>
	
	public interface IWriteStructuralFeatureAction :
		IStructuralFeatureAction
	{
		
		/// <summary>
		/// Output pin carrying the modified object.
		/// </summary>
		IOutputPin Result
		{
			get;
			set;
		}
		
		/// <summary>
		/// Input pin supplying the value to write.
		/// </summary>
		IInputPin Value
		{
			get;
			set;
		}
	}
	
}
