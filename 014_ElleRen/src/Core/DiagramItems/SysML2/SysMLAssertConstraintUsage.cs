/*
 * Model element for an asserted constraint usage. It supplies only its type key, textual keyword
 * and concrete shape, and leaves saving, loading and typing to the usage base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an asserted constraint usage (SysML v2).
/// </summary>
public class SysMLAssertConstraintUsage : SysMLUsage<ConcreteSysMLAssertConstraint>
{
    public override string TypeName => "sysml2-assert-constraint";

    public SysMLAssertConstraintUsage()
    {
    }

    public SysMLAssertConstraintUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLAssertConstraintUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Connector usages ignore bounds, but this passes them on to the shape it creates.
    /// </summary>
    public override ConcreteSysMLAssertConstraint CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLAssertConstraint(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "assert constraint";
    }
}
