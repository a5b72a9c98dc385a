using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a flow connection that carries items from its source to its target (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLFlowConnection : SysMLConnectorUsage<ConcreteSysMLFlowConnection>
{
    public override string TypeName => "sysml2-flow-connection";

    public SysMLFlowConnection()
    {
    }

    public SysMLFlowConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLFlowConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLFlowConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLFlowConnection(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "flow";
    }
}
