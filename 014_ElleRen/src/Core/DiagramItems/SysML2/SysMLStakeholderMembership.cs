/*
 * Models a stakeholder as a usage rather than as a relationship. The usage base holds and saves
 * its data, and this class supplies the type key, a diagram element on the given bounds and the
 * keyword "stakeholder" for its textual definition.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 stakeholder of a requirement or concern.
/// </summary>
public class SysMLStakeholderMembership : SysMLUsage<ConcreteSysMLStakeholder>
{
    public override string TypeName => "sysml2-stakeholder";

    public SysMLStakeholderMembership()
    {
    }

    public SysMLStakeholderMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLStakeholderMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLStakeholder CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLStakeholder(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "stakeholder";
    }
}
