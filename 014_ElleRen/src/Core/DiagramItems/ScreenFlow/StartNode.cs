/*
 * Model element for the start of a screen flow, saved with the type name "screenflow-start". It
 * has no details to save or load, and it is drawn as a ConcreteStartNode at the given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Screen flow: the start of the screen flow.
/// </summary>
[Serializable]
public class StartNode : ModelElement<ConcreteStartNode>
{
    protected StartNode()
    {
    }

    public StartNode(Project project, string name) : base(project, name)
    {
    }

    public StartNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "screenflow-start";

    public override ConcreteStartNode CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteStartNode(this, bounds);
    }

    /// <summary>
    /// Nothing to write: a start node has no properties beyond the base element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
