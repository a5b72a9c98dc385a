namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ProfileApplication as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProfileApplication : IDirectedRelationship
{
	IProfile AppliedProfile { get; set; }
	IPackage ApplyingPackage { get; set; }
	bool IsStrict { get; set; }
}
