namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML PackageMerge as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPackageMerge : IDirectedRelationship
{
	IPackage MergedPackage { get; set; }
	IPackage ReceivingPackage { get; set; }
}
