namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CreateObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICreateObjectAction : IAction
{
	IClassifier Classifier { get; set; }
	IOutputPin Result { get; set; }
}
