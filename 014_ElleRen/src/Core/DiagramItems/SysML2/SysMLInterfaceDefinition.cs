using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 interface definition, the type of interface usages.
/// </summary>
public class SysMLInterfaceDefinition : SysMLDefinition<ConcreteSysMLInterfaceDefinition>
{
    public override string TypeName => "sysml2-interface-df";

    public SysMLInterfaceDefinition()
    {
    }

    public SysMLInterfaceDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLInterfaceDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLInterfaceDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLInterfaceDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "interface def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        return new SysMLInterfaceUsage(Project, Name) { Definition = this };
    }
}
