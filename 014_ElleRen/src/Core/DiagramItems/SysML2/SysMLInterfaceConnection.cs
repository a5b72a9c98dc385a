using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an interface connection between two ports (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLInterfaceConnection : SysMLConnectorUsage<ConcreteSysMLInterfaceConnection>
{
    public override string TypeName => "sysml2-interface-connection";

    public SysMLInterfaceConnection()
    {
    }

    public SysMLInterfaceConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLInterfaceConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLInterfaceConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLInterfaceConnection(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "interface";
    }
}
