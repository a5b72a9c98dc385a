using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 view definition, the type of view usages.
/// </summary>
public class SysMLViewDefinition : SysMLDefinition<ConcreteSysMLViewDefinition>
{
    public override string TypeName => "sysml2-view-df";

    public SysMLViewDefinition()
    {
    }

    public SysMLViewDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLViewDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLViewDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLViewDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "view def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLViewUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
