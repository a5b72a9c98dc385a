using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 proxy port: a property on the border of a block, written in property notation; it saves nothing beyond the element.
/// </summary>
[Obsolete]
public class SysMLProxyPort : UmlObjects.UmlProperty<ConcreteSysMLProxyPort>, ISysMLEntity
{
    public override string TypeName => "sysml-proxy-port";

    protected SysMLProxyPort()
    {
    }

    public SysMLProxyPort(Project project, string name) : base(project, name)
    {
    }

    public SysMLProxyPort(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLProxyPort CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLProxyPort(this, bounds);
    }

    /// <summary>
    /// A new port parsed from its property notation (name : Type [multiplicity] = default).
    /// </summary>
    public override ISyntacticItem GetNewItem(Project project, string definition)
    {
        return (ISyntacticItem)ParsePartIn(project, new SysMLProxyPort(project, ""), definition);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        SaveUmlPropertyDetail(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        LoadUmlPropertyFromXElement(reader, elem);
    }
}
