namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Defines an executable node with a classifier context, input and output pins, local preconditions
/// and postconditions, and a reentrancy flag.
/// </summary>
public interface IAction : IExecutableNode
{
	IClassifier Context { get; set; }
	List<IInputPin> Input { get; set; }
	bool IsLocallyReentrant { get; set; }
	List<IConstraint> LocalPostcondition { get; set; }
	List<IConstraint> LocalPrecondition { get; set; }
	List<IOutputPin> Output { get; set; }
}
