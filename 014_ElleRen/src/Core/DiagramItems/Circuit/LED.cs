using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using GarreTix.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using GarreTix.Localization;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Summary description for LED.
/// </summary>
[Serializable]
public class LED : ModelElement<ConcreteLED>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier for this element. Changing it alters how the element type is
    /// identified.
    /// </summary>
    public override string TypeName => "circuit-led";
    /// <summary>
    /// Non-public parameterless constructor for serialization and subclasses.
    /// </summary>
    protected LED() { }

    public LED(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public LED(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteLED CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new LED shape is built at the given bounds on every call.
        return new ConcreteLED(this, bounds);
    }

    /// <summary>
    /// Empty, so no LED details are saved.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
