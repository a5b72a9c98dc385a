using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 port usage, typed by a port definition.
/// </summary>
public class SysMLPortUsage : SysMLUsage<ConcreteSysMLPort>
{
    public override string TypeName => "sysml2-port";

    public SysMLPortUsage()
    {
    }

    public SysMLPortUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPortUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPort CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPort(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "port";
    }

    /// <summary>
    /// The element that types the port (a port definition, or another element dropped on it): its
    /// first typing definition.
    /// </summary>
    public IModelElement Definition
    {
        get => TypingElement;
        set => TypingElement = value;
    }
}
