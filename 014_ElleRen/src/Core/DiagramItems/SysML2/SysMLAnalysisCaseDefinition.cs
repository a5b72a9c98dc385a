using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 analysis definition, the type of analysis usages, about a subject.
/// </summary>
public class SysMLAnalysisCaseDefinition : SysMLSubjectDefinition<ConcreteSysMLAnalysisCaseDefinition>
{
    public override string TypeName => "sysml2-analysis-df";

    public SysMLAnalysisCaseDefinition()
    {
    }

    public SysMLAnalysisCaseDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLAnalysisCaseDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAnalysisCaseDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAnalysisCaseDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "analysis def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLAnalysisCaseUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
