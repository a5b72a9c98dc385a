/*
 * Defines a port binding connection as a plain relation, with its type key, constructors that
 * forward to the relation base, stereotypes turned on and a diagram element made without the given
 * bounds. Its save and load of details are empty, so everything it keeps in the file comes from
 * the relation base.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a binding connection between two ports (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLPortBindingConnection : AbstractRelation<ConcreteSysMLPortBindingConnection>
{
    public override string TypeName => "sysml2-port-binding-connection";

    public SysMLPortBindingConnection()
    {
    }

    public SysMLPortBindingConnection(Project project, string name) : base(project, name)
    {
    }

    public SysMLPortBindingConnection(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override bool HasStereotypes => true;

    public override ConcreteSysMLPortBindingConnection CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPortBindingConnection(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
