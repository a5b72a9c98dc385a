using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 port definition, the type of port usages.
/// </summary>
public class SysMLPortDefinition : SysMLDefinition<ConcreteSysMLPortDefinition>
{
    public override string TypeName => "sysml2-port-df";

    public SysMLPortDefinition()
    {
    }

    public SysMLPortDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLPortDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPortDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPortDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "port def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        return new SysMLPortUsage(Project, Name) { Definition = this };
    }
}
