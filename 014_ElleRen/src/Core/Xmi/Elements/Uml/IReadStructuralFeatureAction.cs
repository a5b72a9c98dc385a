namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadStructuralFeatureAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadStructuralFeatureAction : IStructuralFeatureAction
{
	IOutputPin Result { get; set; }
}
