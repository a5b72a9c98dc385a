namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Behavior as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IBehavior : IClass
{
	IBehavioredClassifier Context { get; set; }
	bool IsReentrant { get; set; }
	List<IParameter> OwnedParameter { get; set; }
	List<IParameterSet> OwnedParameterSet { get; set; }
	List<IConstraint> Postcondition { get; set; }
	List<IConstraint> Precondition { get; set; }
	List<IBehavior> RedefinedBehavior { get; set; }
	IBehavioralFeature Specification { get; set; }
}
