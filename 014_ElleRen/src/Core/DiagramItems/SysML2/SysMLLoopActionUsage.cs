using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the loop actions (for and while loops): the actions that the loop body repeats are
/// its owned items.
/// </summary>
public abstract class SysMLLoopActionUsage<T> : SysMLActionUsage<T> where T : IConcreteDiagramElement
{
    protected SysMLLoopActionUsage()
    {
    }

    protected SysMLLoopActionUsage(Project project, string name) : base(project, name)
    {
    }

    protected SysMLLoopActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "loop";
    }
}

/// <summary>
/// Model element of a plain loop action; it has no details beyond the action usage's.
/// </summary>
public class SysMLLoopActionUsage : SysMLLoopActionUsage<ConcreteSysMLLoopAction>
{
    public override string TypeName => "sysml2-loop-action";

    public SysMLLoopActionUsage()
    {
    }

    public SysMLLoopActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLLoopActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLLoopAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLLoopAction(this, bounds);
    }
}
