using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IWriteVariableAction"/> which corresponds to an XMI element of type UML:WriteVariableAction.
	/// </summary>
	
	public interface IWriteVariableAction :
		IVariableAction
	{
		
		/// <summary>
		/// Input pin supplying the value written to the variable.
		/// </summary>
		IInputPin Value
		{
			get;
			set;
		}
	}
	
}
