using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITestIdentityAction"/> which corresponds to an XMI element of type UML:TestIdentityAction.
	/// </summary>
	
	public interface ITestIdentityAction :
		IAction
	{
		
		/// <summary>
		/// First and Second are the two inputs compared for identity.
		/// </summary>
		IInputPin First
		{
			get;
			set;
		}
		
		/// <summary>
		/// Output pin carrying the comparison result.
		/// </summary>
		IOutputPin Result
		{
			get;
			set;
		}
		
		IInputPin Second
		{
			get;
			set;
		}
	}
	
}
