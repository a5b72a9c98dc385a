/*
 * Model element for the end of a screen flow, saved with the type name "screenflow-end". It
 * carries no details, so saving and loading are empty, and it is shown as a ConcreteEndNode at the
 * given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Screen flow: the end of the screen flow.
/// </summary>
[Serializable]
public class EndNode : ModelElement<ConcreteEndNode>
{
    protected EndNode()
    {
    }

    public EndNode(Project project, string name) : base(project, name)
    {
    }

    public EndNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "screenflow-end";

    public override ConcreteEndNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteEndNode(this, bounds);
    }

    /// <summary>
    /// Nothing to write: an end node has no properties beyond the base element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
