using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITemplateParameter"/> which corresponds to an XMI element of type UML:TemplateParameter.
	/// </summary>
	
	public interface ITemplateParameter :
		IElement
	{
		
		/// <summary>
		/// Default is referenced, while OwnedDefault holds a default owned by this parameter.
		/// </summary>
		IParameterableElement Default
		{
			get;
			set;
		}
		
		IParameterableElement OwnedDefault
		{
			get;
			set;
		}
		
		/// <summary>
		/// Owned and referenced forms mirror the XMI split between contained and linked elements.
		/// </summary>
		IParameterableElement OwnedParameteredElement
		{
			get;
			set;
		}
		
		IParameterableElement ParameteredElement
		{
			get;
			set;
		}
		
		/// <summary>
		/// Signature that holds this parameter, the reverse side of OwnedParameter or Parameter.
		/// </summary>
		ITemplateSignature Signature
		{
			get;
			set;
		}
	}
	
}
