/*
 * Model element for an attribute usage. Attribute definitions create one with their project and
 * name and type it by themselves. It saves nothing beyond what the usage base saves.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 attribute usage.
/// </summary>
public class SysMLAttributeUsage : SysMLUsage<ConcreteSysMLAttribute>
{
    public override string TypeName => "sysml2-attribute";

    public SysMLAttributeUsage()
    {
    }

    public SysMLAttributeUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAttributeUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAttribute CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAttribute(this, bounds);
    }

    /// <summary>
    /// The definition's keyword without "def".
    /// </summary>
    public override string GetSysMLElementTextDefinitionName()
    {
        return "attribute";
    }
}
