using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 state usage.
/// </summary>
public class SysMLStateUsage : SysMLActionUsage<ConcreteSysMLStateUsage>
{
    public override string TypeName => "sysml2-state";

    public SysMLStateUsage()
    {
    }

    public SysMLStateUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLStateUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLStateUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLStateUsage(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "state";
    }
}
