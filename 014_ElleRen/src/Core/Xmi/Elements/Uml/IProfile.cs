namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Profile as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProfile : IPackage
{
	List<IElementImport> MetaclassReference { get; set; }
	List<IPackageImport> MetamodelReference { get; set; }
}
