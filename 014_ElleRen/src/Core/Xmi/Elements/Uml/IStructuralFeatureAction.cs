namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StructuralFeatureAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStructuralFeatureAction : IAction
{
	IInputPin Object { get; set; }
	IStructuralFeature StructuralFeature { get; set; }
}
