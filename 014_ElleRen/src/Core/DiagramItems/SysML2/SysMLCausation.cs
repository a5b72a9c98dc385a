using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a causation: the source occurrence causes the target (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLCausation : AbstractRelation<ConcreteSysMLCausation>
{
    public override string TypeName => "sysml2-causation";

    public SysMLCausation()
    {
    }

    public SysMLCausation(Project project, string name) : base(project, name)
    {
    }

    public SysMLCausation(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLCausation CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLCausation(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
