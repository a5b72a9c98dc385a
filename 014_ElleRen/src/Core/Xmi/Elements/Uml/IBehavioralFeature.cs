namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML BehavioralFeature as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IBehavioralFeature : INamespace, IFeature
{
	CallConcurrencyKind Concurrency { get; set; }
	bool IsAbstract { get; set; }
	List<IBehavior> Method { get; set; }
	List<IParameter> OwnedParameter { get; set; }
	List<IParameterSet> OwnedParameterSet { get; set; }
	List<IType> RaisedException { get; set; }
}
