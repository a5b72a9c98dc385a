/*
 * Model element for an accept action, with its own type key and concrete accept-action shape. The
 * action usage base builds its textual line from the keyword returned below.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an accept action usage (SysML v2).
/// </summary>
public class SysMLAcceptActionUsage : SysMLActionUsage<ConcreteSysMLAcceptActionUsage>
{
    public override string TypeName => "sysml2-accept-action";

    public SysMLAcceptActionUsage()
    {
    }

    public SysMLAcceptActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAcceptActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAcceptActionUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAcceptActionUsage(this, bounds);
    }

    /// <summary>
    /// Used by the base text writer: at level 1, an action named wait gives four spaces followed by
    /// "accept wait;".
    /// </summary>
    public override string GetSysMLElementTextDefinitionName()
    {
        return "accept";
    }
}
