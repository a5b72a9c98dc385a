using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 perform action usage: drawn as an action, or as the perform
/// relationship from the performer to the action it performs.
/// </summary>
public class SysMLPerformActionUsage : SysMLPerformActionUsage<ConcreteSysMLPerformActionUsage>
{
    public override string TypeName => "sysml2-perform-action";

    public SysMLPerformActionUsage()
    {
    }

    public SysMLPerformActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPerformActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPerformActionUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPerformActionUsage(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "perform";
    }
}
