/*
 * Makes a state definition a definition with its type key, a diagram element on the given bounds
 * and the "state def" keyword. CreateUsageElement builds a state usage of the same project and
 * name, typed by this definition.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 state definition, the type of state usages.
/// </summary>
public class SysMLStateDefinition : SysMLDefinition<ConcreteSysMLStateDefinition>
{
    public override string TypeName => "sysml2-state-df";

    public SysMLStateDefinition()
    {
    }

    public SysMLStateDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLStateDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLStateDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLStateDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "state def";
    }

    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLStateUsage(Project, Name);
        // The usage is typed through AddType with a UmlType wrapping this definition, because
        // SysMLStateUsage declares no Definition property of its own.
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
