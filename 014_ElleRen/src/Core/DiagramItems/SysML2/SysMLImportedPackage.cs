using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a package that a SysML v2 namespace imports, shown as a package; the package
/// base saves its fields and aliases.
/// </summary>
public class SysMLImportedPackage : SysMLPackage<ConcreteSysMLImportedPackage>
{
    public override string TypeName => "sysml2-imported-package";

    public SysMLImportedPackage()
    {
    }

    public SysMLImportedPackage(Project project, string name) : base(project, name)
    {
    }

    public SysMLImportedPackage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLImportedPackage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLImportedPackage(this, bounds);
    }
}
