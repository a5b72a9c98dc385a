using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 constraint definition, the type of constraint usages.
/// </summary>
public class SysMLConstraintDefinition : SysMLDefinition<ConcreteSysMLConstraintDefinition>
{
    public override string TypeName => "sysml2-constraint-df";

    public SysMLConstraintDefinition()
    {
    }

    public SysMLConstraintDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLConstraintDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConstraintDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConstraintDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "constraint def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLConstraintUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
