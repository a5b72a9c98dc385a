namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DecisionNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDecisionNode : IControlNode
{
	IBehavior DecisionInput { get; set; }
	IObjectFlow DecisionInputFlow { get; set; }
}
