/*
 * Model element for a verification case usage, with subject handling from SysMLSubjectUsage. It
 * reports the type key "sysml2-verification" and the text name "verification". When asked for a
 * diagram element, it makes a ConcreteSysMLVerification at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a verification case usage (SysML v2), about a subject.
/// </summary>
public class SysMLVerificationCaseUsage : SysMLSubjectUsage<ConcreteSysMLVerification>
{
    public override string TypeName => "sysml2-verification";

    public SysMLVerificationCaseUsage()
    {
    }

    public SysMLVerificationCaseUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLVerificationCaseUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLVerification CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLVerification(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "verification";
    }
}
