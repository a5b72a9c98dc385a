using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 interface usage, typed by an interface definition.
/// </summary>
public class SysMLInterfaceUsage : SysMLUsage<ConcreteSysMLInterface>
{
    public override string TypeName => "sysml2-interface";

    public SysMLInterfaceUsage()
    {
    }

    public SysMLInterfaceUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLInterfaceUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLInterface CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLInterface(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "interface";
    }

    /// <summary>
    /// The SysMLInterfaceDefinition that types the usage: its first typing definition.
    /// </summary>
    public SysMLInterfaceDefinition Definition
    {
        get => TypingElement as SysMLInterfaceDefinition;
        set => TypingElement = value;
    }
}
