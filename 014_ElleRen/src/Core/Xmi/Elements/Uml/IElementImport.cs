namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ElementImport as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IElementImport : IDirectedRelationship
{
	string Alias { get; set; }
	IPackageableElement ImportedElement { get; set; }
	INamespace ImportingNamespace { get; set; }
	VisibilityKind Visibility { get; set; }
}
