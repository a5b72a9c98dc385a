using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 part usage: a part that may be a reference and may be typed by a
/// part definition; the usage base saves both.
/// </summary>
public class SysMLPartUsage : SysMLUsage<ConcreteSysMLPart>
{
    public override string TypeName => "sysml2-part";

    public SysMLPartUsage()
    {
    }

    public SysMLPartUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPartUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The part definition that types the usage: its first typing definition.
    /// </summary>
    public SysMLPartDefinition Definition
    {
        get => TypingElement as SysMLPartDefinition;
        set => TypingElement = value;
    }

    public override ConcreteSysMLPart CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPart(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "part";
    }
}
