namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReclassifyObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReclassifyObjectAction : IAction
{
	bool IsReplaceAll { get; set; }
	List<IClassifier> NewClassifier { get; set; }
	IInputPin Object { get; set; }
	List<IClassifier> OldClassifier { get; set; }
}
