/*
 * Makes a send action an action usage that adds only its type key, a diagram element built on the
 * given bounds and the keyword "send" for its text. Loading, saving and all other behavior come
 * from the action usage base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 send action usage.
/// </summary>
public class SysMLSendActionUsage : SysMLActionUsage<ConcreteSysMLSendAction>
{
    public override string TypeName => "sysml2-send-action";

    public SysMLSendActionUsage()
    {
    }

    public SysMLSendActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLSendActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSendAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSendAction(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "send";
    }
}
