/*
 * Model element for a decision in a screen flow, saved with the type name "screenflow-decision".
 * It has no data of its own, so SaveDetail and SetDetailsFromXElement are empty. Its diagram shape
 * is a ConcreteDecision created at the given bounds.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.ScreenFlow;

/// <summary>
/// Screen flow: the decision between the screens a flow goes on to.
/// </summary>
[Serializable]
public class Decision : ModelElement<ConcreteDecision>
{
    protected Decision()
    {
    }

    public Decision(Project project, string name) : base(project, name)
    {
    }

    public Decision(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "screenflow-decision";

    public override ConcreteDecision CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteDecision(this, bounds);
    }

    /// <summary>
    /// Writes nothing, so the project file holds only what the base class saves for a decision.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
