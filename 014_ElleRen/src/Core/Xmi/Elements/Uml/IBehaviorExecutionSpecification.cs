namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML BehaviorExecutionSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IBehaviorExecutionSpecification : IExecutionSpecification
{
	IBehavior Behavior { get; set; }
}
