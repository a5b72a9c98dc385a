using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITemplateSignature"/> which corresponds to an XMI element of type UML:TemplateSignature.
	/// </summary>
	
	public interface ITemplateSignature :
		IElement
	{
		
		/// <summary>
		/// OwnedParameter holds parameters this signature owns; Parameter lists all parameters in
		/// order.
		/// </summary>
		List<ITemplateParameter> OwnedParameter
		{
			get;
			set;
		}
		
		List<ITemplateParameter> Parameter
		{
			get;
			set;
		}
		
		/// <summary>
		/// The element that owns this signature and so becomes a template.
		/// </summary>
		ITemplateableElement Template
		{
			get;
			set;
		}
	}
	
}
