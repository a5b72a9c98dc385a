using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 snapshot: an occurrence usage at one point in time.
/// </summary>
public class SysMLSnapshot : SysMLUsage<ConcreteSysMLSnapshot>
{
    public override string TypeName => "sysml2-snapshot";

    public SysMLSnapshot()
    {
    }

    public SysMLSnapshot(Project project, string name) : base(project, name)
    {
    }

    public SysMLSnapshot(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSnapshot CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSnapshot(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "snapshot";
    }
}
