using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a plain SysML v2 package; the package base saves its fields and aliases.
/// </summary>
public class SysMLPackage : SysMLPackage<ConcreteSysMLPackage>
{
    public override string TypeName => "sysml2-package";

    public SysMLPackage()
    {
    }

    public SysMLPackage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPackage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPackage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPackage(this, bounds);
    }
}
