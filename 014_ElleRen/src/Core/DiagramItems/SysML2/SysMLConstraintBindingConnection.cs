using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the binding of a constraint parameter to a value (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLConstraintBindingConnection : AbstractRelation<ConcreteSysMLConstraintBindingConnection>
{
    public override string TypeName => "sysml2-constraint-binding-connection";

    public SysMLConstraintBindingConnection()
    {
    }

    public SysMLConstraintBindingConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLConstraintBindingConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLConstraintBindingConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConstraintBindingConnection(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
