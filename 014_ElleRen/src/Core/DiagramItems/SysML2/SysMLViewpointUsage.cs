/*
 * Model element for a viewpoint usage. It reports the type key "sysml2-viewpoint" and the text
 * name "viewpoint", and makes a ConcreteSysMLViewpoint at the given bounds when asked for a
 * diagram element. Saving and loading are left to SysMLUsage.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a viewpoint usage (SysML v2).
/// </summary>
public class SysMLViewpointUsage : SysMLUsage<ConcreteSysMLViewpoint>
{
    public override string TypeName => "sysml2-viewpoint";

    public SysMLViewpointUsage()
    {
    }

    public SysMLViewpointUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLViewpointUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLViewpoint CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLViewpoint(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "viewpoint";
    }
}
