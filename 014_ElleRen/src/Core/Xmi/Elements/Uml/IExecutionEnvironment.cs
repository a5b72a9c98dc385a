namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExecutionEnvironment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExecutionEnvironment : INode
{
}
