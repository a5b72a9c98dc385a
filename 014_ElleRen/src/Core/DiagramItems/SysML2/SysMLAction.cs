using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 action usage. It has no details of
/// its own beyond what the action usage base saves.
/// </summary>
public class SysMLAction : SysMLActionUsage<ConcreteSysMLAction>
{
    public override string TypeName => "sysml2-action";
    public override bool HasStereotypes => true;

    public SysMLAction()
    {
    }

    public SysMLAction(Project project, string name) : base(project, name)
    {
    }

    public SysMLAction(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAction(this, bounds);
    }
}
