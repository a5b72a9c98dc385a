/*
 * Model element for a concern usage on the subject usage base. Concern definitions create it with
 * their project and name and add themselves as its type.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a concern usage (SysML v2), about a subject.
/// </summary>
public class SysMLConcernUsage : SysMLSubjectUsage<ConcreteSysMLConcern>
{
    public override string TypeName => "sysml2-concern";

    public SysMLConcernUsage()
    {
    }

    public SysMLConcernUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLConcernUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The concrete concern shape gets this element and the bounds the caller gives.
    /// </summary>
    public override ConcreteSysMLConcern CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConcern(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "concern";
    }
}
