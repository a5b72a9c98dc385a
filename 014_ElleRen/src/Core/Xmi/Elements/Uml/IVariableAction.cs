using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IVariableAction"/> which corresponds to an XMI element of type UML:VariableAction.
	/// </summary>
	
	public interface IVariableAction :
		IAction
	{
		
		/// <summary>
		/// Variable that the action reads or writes.
		/// </summary>
		IVariable Variable
		{
			get;
			set;
		}
	}
	
}
