namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StructuralFeature as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStructuralFeature : IMultiplicityElement, ITypedElement, IFeature
{
	bool IsReadOnly { get; set; }
}
