/*
 * Gives an included use case usage its type name, its box shape and its keyword; typing, details
 * and saving all come from the usage base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an included use case usage (SysML v2).
/// </summary>
public class SysMLIncludeUseCaseUsage : SysMLUsage<ConcreteSysMLIncludeUseCase>
{
    public override string TypeName => "sysml2-include-use-case";

    public SysMLIncludeUseCaseUsage()
    {
    }

    public SysMLIncludeUseCaseUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLIncludeUseCaseUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLIncludeUseCase CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLIncludeUseCase(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        // Returned as the keyword that names this kind of element in textual notation.
        return "include use case";
    }
}
