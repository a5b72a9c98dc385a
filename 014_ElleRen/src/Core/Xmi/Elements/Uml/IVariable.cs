using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="IVariable"/> which corresponds to an XMI element of type UML:Variable.
	/// </summary>
	
	public interface IVariable :
		IConnectableElement,
		IMultiplicityElement
	{
		
		/// <summary>
		/// ActivityScope and Scope name the owner, an activity or a structured node.
		/// </summary>
		IActivity ActivityScope
		{
			get;
			set;
		}
		
		IStructuredActivityNode Scope
		{
			get;
			set;
		}
	}
	
}
