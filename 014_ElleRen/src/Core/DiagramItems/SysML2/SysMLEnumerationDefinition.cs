using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 enum definition, the type of enum usages.
/// </summary>
public class SysMLEnumerationDefinition : SysMLDefinition<ConcreteSysMLEnumerationDefinition>
{
    public override string TypeName => "sysml2-enumeration-df";

    public SysMLEnumerationDefinition()
    {
    }

    public SysMLEnumerationDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLEnumerationDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLEnumerationDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLEnumerationDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "enum def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        return new SysMLEnumerationUsage(Project, Name) { Definition = this };
    }
}
