using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 parameter of an action or calculation: a directed usage drawn on
/// the owner's border.
/// </summary>
public class SysMLParameter : SysMLUsage<ConcreteSysMLParameter>
{
    public override string TypeName => "sysml2-parameter";

    public SysMLParameter()
    {
    }

    public SysMLParameter(Project project, string name) : base(project, name)
    {
    }

    public SysMLParameter(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLParameter CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLParameter(this, bounds);
    }

    /// <summary>
    /// The keyword of the parameter's direction: in, out, inout or return.
    /// </summary>
    public override string GetSysMLElementTextDefinitionName()
    {
        return FeatureDirection switch
        {
            SysMLFeatureDirection.Input => "in",
            SysMLFeatureDirection.Output => "out",
            SysMLFeatureDirection.InputOutput => "inout",
            SysMLFeatureDirection.Return => "return",
            _ => "attribute",
        };
    }
}
