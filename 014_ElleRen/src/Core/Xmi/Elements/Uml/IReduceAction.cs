namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReduceAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReduceAction : IAction
{
	IInputPin Collection { get; set; }
	bool IsOrdered { get; set; }
	IBehavior Reducer { get; set; }
	IOutputPin Result { get; set; }
}
