namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ClearStructuralFeatureAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClearStructuralFeatureAction : IStructuralFeatureAction
{
	IOutputPin Result { get; set; }
}
