using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 item usage, typed by an item definition.
/// </summary>
public class SysMLItemUsage : SysMLUsage<ConcreteSysMLItem>
{
    public override string TypeName => "sysml2-item";

    public SysMLItemUsage()
    {
    }

    public SysMLItemUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLItemUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLItem CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLItem(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "item";
    }

    /// <summary>
    /// The SysMLItemDefinition that types the usage: its first typing definition.
    /// </summary>
    public SysMLItemDefinition Definition
    {
        get => TypingElement as SysMLItemDefinition;
        set => TypingElement = value;
    }
}
