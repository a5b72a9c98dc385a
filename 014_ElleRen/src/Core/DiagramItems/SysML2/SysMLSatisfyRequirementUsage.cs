/*
 * Makes a satisfy requirement a usage: the usage base holds, loads and saves its data. This class
 * adds only the type key used in the file, a diagram element built on the given bounds and the
 * keyword of its textual definition.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 satisfy requirement usage.
/// </summary>
public class SysMLSatisfyRequirementUsage : SysMLUsage<ConcreteSysMLSatisfyRequirement>
{
    public override string TypeName => "sysml2-satisfy-requirement";

    public SysMLSatisfyRequirementUsage()
    {
    }

    public SysMLSatisfyRequirementUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLSatisfyRequirementUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSatisfyRequirement CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSatisfyRequirement(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "satisfy";
    }
}
