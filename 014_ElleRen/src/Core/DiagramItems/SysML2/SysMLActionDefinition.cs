using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 action definition, the type of action usages.
/// </summary>
public class SysMLActionDefinition : SysMLDefinition<ConcreteSysMLActionDefinition>
{
    public override string TypeName => "sysml2-action-df";

    public SysMLActionDefinition()
    {
    }

    public SysMLActionDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLActionDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLActionDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLActionDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "action def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLAction(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
