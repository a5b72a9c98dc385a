using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 occurrence definition, the type of occurrence usages.
/// </summary>
public class SysMLOccurrenceDefinition : SysMLDefinition<ConcreteSysMLOccurrenceDefinition>
{
    public override string TypeName => "sysml2-occurrence-def";

    public SysMLOccurrenceDefinition()
    {
    }

    public SysMLOccurrenceDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLOccurrenceDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLOccurrenceDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLOccurrenceDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "occurrence def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        return new SysMLOccurrenceUsage(Project, Name) { Definition = this };
    }
}
