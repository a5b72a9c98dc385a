namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an imported package, drawn as a package.
/// </summary>
public class ConcreteSysMLImportedPackage : ConcreteSysMLPackage<SysMLImportedPackage>
{
    public ConcreteSysMLImportedPackage()
    {
    }

    public ConcreteSysMLImportedPackage(SysMLImportedPackage item) : base(item)
    {
    }

    public ConcreteSysMLImportedPackage(SysMLImportedPackage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
