/*
 * Model element for a calc usage, created by calc definitions with their project and name and
 * typed by them. Beyond its type key, shape and keyword, it adds nothing to the usage base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a calculation usage (SysML v2).
/// </summary>
public class SysMLCalculationUsage : SysMLUsage<ConcreteSysMLCalculation>
{
    public override string TypeName => "sysml2-calc";

    public SysMLCalculationUsage()
    {
    }

    public SysMLCalculationUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLCalculationUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLCalculation CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLCalculation(this, bounds);
    }

    /// <summary>
    /// Matches the calc definition keyword with "def" dropped.
    /// </summary>
    public override string GetSysMLElementTextDefinitionName()
    {
        return "calc";
    }
}
