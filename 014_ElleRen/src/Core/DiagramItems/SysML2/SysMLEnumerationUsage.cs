using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 enumeration usage, typed by an enumeration definition.
/// </summary>
public class SysMLEnumerationUsage : SysMLUsage<ConcreteSysMLEnumeration>
{
    public override string TypeName => "sysml2-enumeration";

    public SysMLEnumerationUsage()
    {
    }

    public SysMLEnumerationUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLEnumerationUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLEnumeration CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLEnumeration(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "enum";
    }

    /// <summary>
    /// The SysMLEnumerationDefinition that types the usage: its first typing definition.
    /// </summary>
    public SysMLEnumerationDefinition Definition
    {
        get => TypingElement as SysMLEnumerationDefinition;
        set => TypingElement = value;
    }
}
