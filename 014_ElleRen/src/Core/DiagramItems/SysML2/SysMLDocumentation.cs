using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 documentation: a comment that documents its owner, written "doc".
/// </summary>
public class SysMLDocumentation : SysMLComment<ConcreteSysMLDocumentation>
{
    public override string TypeName => "sysml2-documentation";

    public SysMLDocumentation()
    {
    }

    public SysMLDocumentation(Project project, string name) : base(project, name)
    {
    }

    public SysMLDocumentation(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLDocumentation CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLDocumentation(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "doc";
    }
}
