using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 attribute definition, the type of attribute usages.
/// </summary>
public class SysMLAttributeDefinition : SysMLDefinition<ConcreteSysMLAttributeDefinition>
{
    public override string TypeName => "sysml2-attribute-df";

    public SysMLAttributeDefinition()
    {
    }

    public SysMLAttributeDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLAttributeDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLAttributeDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAttributeDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "attribute def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override Interfaces.ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLAttributeUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
