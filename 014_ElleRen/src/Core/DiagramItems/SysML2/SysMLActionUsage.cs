using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 action usages (actions, assignment, if-then, loop and perform actions):
/// each kind adds its own fields, details and textual notation.
/// </summary>
public abstract class SysMLActionUsage<T> : SysMLUsage<T>, Interfaces.ISysMLActionUsage where T : IConcreteDiagramElement
{
    protected SysMLActionUsage()
    {
    }

    protected SysMLActionUsage(Project project, string name) : base(project, name)
    {
    }

    protected SysMLActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The action definition (or other element) that types the action: its first typing
    /// definition.
    /// </summary>
    public IModelElement Definition
    {
        get => TypingElement;
        set => TypingElement = value;
    }

    /// <summary>
    /// The fields that every action of this kind shows; a plain action shows none.
    /// </summary>
    public override IList<SysMLField> GetFixedSysMLFields()
    {
        return [];
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "action";
    }

    /// <summary>
    /// The action in SysML textual notation, indented by four spaces a level.
    /// </summary>
    public override string GetSysMLDefinitionText(int level = 0)
    {
        return new string(' ', level * 4) + GetSysMLElementTextDefinitionName() + " " + Name + ";" + Environment.NewLine;
    }
}
