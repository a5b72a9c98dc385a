using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 requirement definition, the type of requirement usages; the base
/// keeps the subject it is about.
/// </summary>
public class SysMLRequirementDefinition : SysMLSubjectDefinition<ConcreteSysMLRequirementDefinition>
{
    public override string TypeName => "sysml2-requirement-df";

    public SysMLRequirementDefinition()
    {
    }

    public SysMLRequirementDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLRequirementDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRequirementDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRequirementDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "requirement def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override ISysMLUsage CreateUsageElement()
    {
        return new SysMLRequirementUsage(Project, Name) { Definition = this };
    }
}
