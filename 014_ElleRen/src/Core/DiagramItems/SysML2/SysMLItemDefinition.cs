using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the item definitions: item definitions and the kinds built on them (metadata
/// definitions).
/// </summary>
public abstract class SysMLItemDefinition<T> : SysMLDefinition<T> where T : IConcreteDiagramElement
{
    protected SysMLItemDefinition()
    {
    }

    protected SysMLItemDefinition(Project project, string name) : base(project, name)
    {
    }

    protected SysMLItemDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }
}

/// <summary>
/// Model element of a SysML v2 item definition, the type of item usages.
/// </summary>
public class SysMLItemDefinition : SysMLItemDefinition<ConcreteSysMLItemDefinition>
{
    public override string TypeName => "sysml2-item-df";

    public SysMLItemDefinition()
    {
    }

    public SysMLItemDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLItemDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLItemDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLItemDefinition(this, bounds);
    }

    public override ISysMLUsage CreateUsageElement()
    {
        return new SysMLItemUsage(Project, Name) { Definition = this };
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "item def";
    }
}
