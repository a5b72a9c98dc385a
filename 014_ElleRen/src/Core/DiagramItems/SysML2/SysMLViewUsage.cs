/*
 * Model element for a view usage, with saving and loading left to SysMLUsage. It reports the type
 * key "sysml2-view" and the text name "view", and makes a ConcreteSysMLViewUsage at the given
 * bounds. SysMLViewDefinition.CreateUsageElement makes these and types them by the definition.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a view usage (SysML v2).
/// </summary>
public class SysMLViewUsage : SysMLUsage<ConcreteSysMLViewUsage>
{
    public override string TypeName => "sysml2-view";

    public SysMLViewUsage()
    {
    }

    public SysMLViewUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLViewUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLViewUsage CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLViewUsage(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "view";
    }
}
