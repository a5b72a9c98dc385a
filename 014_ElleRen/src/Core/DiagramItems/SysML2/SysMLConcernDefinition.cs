using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 concern definition, the type of concern usages, about a subject.
/// </summary>
public class SysMLConcernDefinition : SysMLSubjectDefinition<ConcreteSysMLConcernDefinition>
{
    public override string TypeName => "sysml2-concern-df";

    public SysMLConcernDefinition()
    {
    }

    public SysMLConcernDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLConcernDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConcernDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConcernDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "concern def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLConcernUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
