using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an allocation of one element to another (SysML v2), saved as a usage with the uids of its ends.
/// </summary>
public class SysMLAllocationUsage : SysMLConnectorUsage<ConcreteSysMLAllocationRelationship>
{
    public override string TypeName => "sysml2-allocation";

    public SysMLAllocationUsage()
    {
    }

    public SysMLAllocationUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAllocationUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAllocationRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAllocationRelationship(this);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "allocation";
    }
}
