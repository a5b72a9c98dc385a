using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 requirement usage, typed by a requirement definition; the base
/// keeps the subject it is about.
/// </summary>
public class SysMLRequirementUsage : SysMLSubjectUsage<ConcreteSysMLRequirement>
{
    public override string TypeName => "sysml2-requirement";

    public SysMLRequirementUsage()
    {
    }

    public SysMLRequirementUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLRequirementUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRequirement CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRequirement(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "requirement";
    }

    /// <summary>
    /// The SysMLRequirementDefinition that types the usage: its first typing definition.
    /// </summary>
    public SysMLRequirementDefinition Definition
    {
        get => TypingElement as SysMLRequirementDefinition;
        set => TypingElement = value;
    }
}
