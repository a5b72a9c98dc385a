namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Package as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPackage : INamespace, IPackageableElement, ITemplateableElement
{
	List<IPackage> NestedPackage { get; set; }
	IPackage NestingPackage { get; set; }
	List<IStereotype> OwnedStereotype { get; set; }
	List<IType> OwnedType { get; set; }
	List<IPackageMerge> PackageMerge { get; set; }
	List<IPackageableElement> PackagedElement { get; set; }
	List<IProfileApplication> ProfileApplication { get; set; }
	string URI { get; set; }
}
