namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LoopNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILoopNode : IStructuredActivityNode
{
	List<IOutputPin> BodyOutput { get; set; }
	List<IExecutableNode> BodyPart { get; set; }
	IOutputPin Decider { get; set; }
	bool IsTestedFirst { get; set; }
	List<IOutputPin> LoopVariable { get; set; }
	List<IInputPin> LoopVariableInput { get; set; }
	List<IOutputPin> Result { get; set; }
	List<IExecutableNode> SetupPart { get; set; }
	List<IExecutableNode> Test { get; set; }
}
