namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadIsClassifiedObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadIsClassifiedObjectAction : IAction
{
	IClassifier Classifier { get; set; }
	bool IsDirect { get; set; }
	IInputPin Object { get; set; }
	IOutputPin Result { get; set; }
}
