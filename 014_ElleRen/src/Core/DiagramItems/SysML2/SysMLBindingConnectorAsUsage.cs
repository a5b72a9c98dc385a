using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a binding connector: its two ends have equal values (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLBindingConnectorAsUsage : SysMLConnectorUsage<ConcreteSysMLBindingConnector>
{
    public override string TypeName => "sysml2-binding-connector";

    public SysMLBindingConnectorAsUsage()
    {
    }

    public SysMLBindingConnectorAsUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLBindingConnectorAsUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLBindingConnector CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLBindingConnector(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "binding";
    }
}
