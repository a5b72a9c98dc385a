/*
 * Gives an exhibited state usage its type name, its diagram shape and its keyword; everything
 * else, including details and saving, comes from the action usage base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an exhibited state usage (SysML v2).
/// </summary>
public class SysMLExhibitStateUsage : SysMLActionUsage<ConcreteSysMLExhibitState>
{
    public override string TypeName => "sysml2-exhibit-state";

    public SysMLExhibitStateUsage()
    {
    }

    public SysMLExhibitStateUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLExhibitStateUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLExhibitState CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLExhibitState(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        // Two words, the exhibit form rather than a plain state keyword.
        return "exhibit state";
    }
}
