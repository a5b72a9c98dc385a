using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a connection between two usages (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLConnectionUsage : SysMLConnectorUsage<ConcreteSysMLConnection>
{
    public override string TypeName => "sysml2-connection";

    public SysMLConnectionUsage()
    {
    }

    public SysMLConnectionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLConnectionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConnection(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "connection";
    }
}
