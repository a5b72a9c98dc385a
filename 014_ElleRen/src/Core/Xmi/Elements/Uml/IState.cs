namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML State as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IState : INamespace, IRedefinableElement, IVertex
{
	List<IConnectionPointReference> Connection { get; set; }
	List<IPseudostate> ConnectionPoint { get; set; }
	List<ITrigger> DeferrableTrigger { get; set; }
	IBehavior DoActivity { get; set; }
	IBehavior Entry { get; set; }
	IBehavior Exit { get; set; }
	bool IsComposite { get; set; }
	bool IsOrthogonal { get; set; }
	bool IsSimple { get; set; }
	bool IsSubmachineState { get; set; }
	IState RedefinedState { get; set; }
	new IClassifier RedefinitionContext { get; set; }
	List<IRegion> Region { get; set; }
	IConstraint StateInvariant { get; set; }
	IStateMachine Submachine { get; set; }
}
