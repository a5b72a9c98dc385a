namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Parameter as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IParameter : IMultiplicityElement, IConnectableElement
{
	string Default { get; set; }
	IValueSpecification DefaultValue { get; set; }
	ParameterDirectionKind Direction { get; set; }
	ParameterEffectKind Effect { get; set; }
	bool IsException { get; set; }
	bool IsStream { get; set; }
	IOperation Operation { get; set; }
	List<IParameterSet> ParameterSet { get; set; }
}
