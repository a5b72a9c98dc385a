using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 viewpoint definition, the type of viewpoint usages.
/// </summary>
public class SysMLViewpointDefinition : SysMLDefinition<ConcreteSysMLViewpointDefinition>
{
    public override string TypeName => "sysml2-viewpoint-df";

    public SysMLViewpointDefinition()
    {
    }

    public SysMLViewpointDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLViewpointDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLViewpointDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLViewpointDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "viewpoint def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLViewpointUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
