using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 use case definition, the type of use case usages, about a subject.
/// </summary>
public class SysMLUseCaseDefinition : SysMLSubjectDefinition<ConcreteSysMLUseCaseDefinition>
{
    public override string TypeName => "sysml2-use-case-df";

    public SysMLUseCaseDefinition()
    {
    }

    public SysMLUseCaseDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLUseCaseDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLUseCaseDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLUseCaseDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "use case def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLUseCaseUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
