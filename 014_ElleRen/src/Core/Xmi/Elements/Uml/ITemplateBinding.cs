using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITemplateBinding"/> which corresponds to an XMI element of type UML:TemplateBinding.
	/// </summary>
	
	public interface ITemplateBinding :
		IDirectedRelationship
	{
		
		/// <summary>
		/// The element created by applying this binding; it is the template's bound result.
		/// </summary>
		ITemplateableElement BoundElement
		{
			get;
			set;
		}
		
		/// <summary>
		/// One entry per formal parameter that is given an actual value; unbound parameters keep
		/// their defaults.
		/// </summary>
		List<ITemplateParameterSubstitution> ParameterSubstitution
		{
			get;
			set;
		}
		
		/// <summary>
		/// Signature of the template being bound, whose parameters the substitutions refer to.
		/// </summary>
		ITemplateSignature Signature
		{
			get;
			set;
		}
	}
	
}
