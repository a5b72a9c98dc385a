using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 allocation definition, the type of allocation usages.
/// </summary>
public class SysMLAllocationDefinition : SysMLDefinition<ConcreteSysMLAllocationDefinition>
{
    public override string TypeName => "sysml2-allocation-df";

    public SysMLAllocationDefinition()
    {
    }

    public SysMLAllocationDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLAllocationDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAllocationDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAllocationDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "allocation def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLAllocationUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
