namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ParameterSet as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IParameterSet : INamedElement
{
	List<IConstraint> Condition { get; set; }
	List<IParameter> Parameter { get; set; }
}
