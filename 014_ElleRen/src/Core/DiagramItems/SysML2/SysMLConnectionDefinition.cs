using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 connection definition, the type of connection usages.
/// </summary>
public class SysMLConnectionDefinition : SysMLDefinition<ConcreteSysMLConnectionDefinition>
{
    public override string TypeName => "sysml2-connection-df";

    public SysMLConnectionDefinition()
    {
    }

    public SysMLConnectionDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLConnectionDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConnectionDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConnectionDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "connection def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLConnectionUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
