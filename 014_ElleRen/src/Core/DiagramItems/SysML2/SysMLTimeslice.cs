using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 timeslice: an occurrence usage over a stretch of time.
/// </summary>
public class SysMLTimeslice : SysMLUsage<ConcreteSysMLTimeslice>
{
    public override string TypeName => "sysml2-timeslice";

    public SysMLTimeslice()
    {
    }

    public SysMLTimeslice(Project project, string name) : base(project, name)
    {
    }

    public SysMLTimeslice(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLTimeslice CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTimeslice(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "timeslice";
    }
}
