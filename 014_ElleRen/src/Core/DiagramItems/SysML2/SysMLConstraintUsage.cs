using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a constraint usage (SysML v2).
/// </summary>
public class SysMLConstraintUsage : SysMLUsage<ConcreteSysMLConstraint>
{
    public override string TypeName => "sysml2-constraint";

    public SysMLConstraintUsage()
    {
    }

    public SysMLConstraintUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLConstraintUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConstraint CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConstraint(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "constraint";
    }
}
