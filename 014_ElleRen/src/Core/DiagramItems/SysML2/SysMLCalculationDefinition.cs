using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 calc definition, the type of calc usages.
/// </summary>
public class SysMLCalculationDefinition : SysMLDefinition<ConcreteSysMLCalculationDefinition>
{
    public override string TypeName => "sysml2-calc-df";

    public SysMLCalculationDefinition()
    {
    }

    public SysMLCalculationDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLCalculationDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLCalculationDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLCalculationDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "calc def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLCalculationUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
