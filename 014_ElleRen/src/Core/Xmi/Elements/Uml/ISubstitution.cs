using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ISubstitution"/> which corresponds to an XMI element of type UML:Substitution.
	/// </summary>
	
	public interface ISubstitution :
		IRealization
	{
		
		/// <summary>
		/// Contract is the classifier whose contract the substituting classifier agrees to fulfil.
		/// </summary>
		IClassifier Contract
		{
			get;
			set;
		}
		
		/// <summary>
		/// The classifier that can stand in wherever the contract classifier is used.
		/// </summary>
		IClassifier SubstitutingClassifier
		{
			get;
			set;
		}
	}
	
}
