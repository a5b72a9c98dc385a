/*
 * Model element for an analysis case usage, built on the subject usage base. Analysis case
 * definitions create it with their project and name, then add themselves as its type.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an analysis case usage (SysML v2), about a subject.
/// </summary>
public class SysMLAnalysisCaseUsage : SysMLSubjectUsage<ConcreteSysMLAnalysisCase>
{
    public override string TypeName => "sysml2-analysis";

    public SysMLAnalysisCaseUsage()
    {
    }

    public SysMLAnalysisCaseUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAnalysisCaseUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Pairs this element with its concrete analysis case shape at the given bounds.
    /// </summary>
    public override ConcreteSysMLAnalysisCase CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAnalysisCase(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "analysis";
    }
}
