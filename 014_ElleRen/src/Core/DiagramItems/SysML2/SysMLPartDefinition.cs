using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 part definition, the type of part usages; the definition base
/// saves its flags and fields.
/// </summary>
public class SysMLPartDefinition : SysMLDefinition<ConcreteSysMLPartDefinition>
{
    public override string TypeName => "sysml2-part-df";

    public SysMLPartDefinition()
    {
    }

    public SysMLPartDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLPartDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLPartDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPartDefinition(this, bounds);
    }

    public override ISysMLUsage CreateUsageElement()
    {
        return new SysMLPartUsage(Project, Name) { Definition = this };
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "part def";
    }
}
