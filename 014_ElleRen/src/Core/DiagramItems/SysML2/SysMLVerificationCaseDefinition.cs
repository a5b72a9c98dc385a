using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 verification definition, the type of verification usages, about a subject.
/// </summary>
public class SysMLVerificationCaseDefinition : SysMLSubjectDefinition<ConcreteSysMLVerificationDefinition>
{
    public override string TypeName => "sysml2-verification-df";

    public SysMLVerificationCaseDefinition()
    {
    }

    public SysMLVerificationCaseDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLVerificationCaseDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLVerificationDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLVerificationDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "verification def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLVerificationCaseUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
