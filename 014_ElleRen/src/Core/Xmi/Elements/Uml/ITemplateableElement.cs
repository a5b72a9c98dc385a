using System.Xml.Serialization;
using System.Collections.Generic;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITemplateableElement"/> which corresponds to an XMI element of type UML:TemplateableElement.
	/// </summary>
	
	public interface ITemplateableElement :
		IElement
	{
		
		/// <summary>
		/// Set only when this element is itself a template.
		/// </summary>
		ITemplateSignature OwnedTemplateSignature
		{
			get;
			set;
		}
		
		/// <summary>
		/// Bindings through which this element is produced from other templates; can hold several.
		/// </summary>
		List<ITemplateBinding> TemplateBinding
		{
			get;
			set;
		}
	}
	
}
