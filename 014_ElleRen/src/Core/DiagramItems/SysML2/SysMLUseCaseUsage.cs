/*
 * Makes a use case a subject usage with its own type name, diagram shape and keyword, so its text
 * reads, for example, "use case u : U;", while SysMLSubjectUsage saves and binds its subject.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a use case usage (SysML v2), about a subject.
/// </summary>
public class SysMLUseCaseUsage : SysMLSubjectUsage<ConcreteSysMLUseCase>
{
    public override string TypeName => "sysml2-use-case";

    public SysMLUseCaseUsage()
    {
    }

    public SysMLUseCaseUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLUseCaseUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLUseCase CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLUseCase(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "use case";
    }
}
