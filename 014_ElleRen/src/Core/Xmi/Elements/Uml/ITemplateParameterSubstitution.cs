using System.Xml.Serialization;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Interface representing a UML 2.3 element of type <see cref="ITemplateParameterSubstitution"/> which corresponds to an XMI element of type UML:TemplateParameterSubstitution.
	/// </summary>
	
	public interface ITemplateParameterSubstitution :
		IElement
	{
		
		/// <summary>
		/// Actual references an existing element; OwnedActual holds one owned by this substitution.
		/// </summary>
		IParameterableElement Actual
		{
			get;
			set;
		}
		
		/// <summary>
		/// Formal is the template parameter being replaced.
		/// </summary>
		ITemplateParameter Formal
		{
			get;
			set;
		}
		
		IParameterableElement OwnedActual
		{
			get;
			set;
		}
		
		/// <summary>
		/// The binding that owns this substitution, the reverse side of ParameterSubstitution.
		/// </summary>
		ITemplateBinding TemplateBinding
		{
			get;
			set;
		}
	}
	
}
