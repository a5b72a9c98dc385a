namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Region as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRegion : INamespace, IRedefinableElement
{
	IRegion ExtendedRegion { get; set; }
	new IClassifier RedefinitionContext { get; set; }
	IState State { get; set; }
	IStateMachine StateMachine { get; set; }
	List<IVertex> Subvertex { get; set; }
	List<ITransition> Transition { get; set; }
}
