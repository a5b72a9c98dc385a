namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Component as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IComponent : IClass
{
	bool IsIndirectlyInstantiated { get; set; }
	List<IPackageableElement> PackagedElement { get; set; }
	List<IInterface> Provided { get; set; }
	List<IComponentRealization> Realization { get; set; }
	List<IInterface> Required { get; set; }
}
