using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a plain SysML v2 comment; the comment base saves its locale and body.
/// </summary>
public class SysMLComment : SysMLComment<ConcreteSysMLComment>
{
    public override string TypeName => "sysml2-comment";

    public SysMLComment()
    {
    }

    public SysMLComment(Project project, string name) : base(project, name)
    {
    }

    public SysMLComment(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLComment CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLComment(this, bounds);
    }
}
