namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML PackageImport as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPackageImport : IDirectedRelationship
{
	IPackage ImportedPackage { get; set; }
	INamespace ImportingNamespace { get; set; }
	VisibilityKind Visibility { get; set; }
}
