using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a succession: the target occurrence follows the source (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLSuccessionAsUsage : SysMLConnectorUsage<ConcreteSysMLSuccession>
{
    public override string TypeName => "sysml2-succession";

    public SysMLSuccessionAsUsage()
    {
    }

    public SysMLSuccessionAsUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLSuccessionAsUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSuccession CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSuccession(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "succession";
    }
}
