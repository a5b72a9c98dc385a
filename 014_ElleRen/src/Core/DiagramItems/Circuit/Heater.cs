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
/// Summary description for Heater.
/// </summary>
[Serializable]
public class Heater : ModelElement<ConcreteHeater>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier for this element. Keep it stable, because it is what identifies this
    /// element type.
    /// </summary>
    public override string TypeName => "circuit-heater";
    /// <summary>
    /// Parameterless constructor hidden from general use and kept for serialization.
    /// </summary>
    protected Heater() { }

    public Heater(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public Heater(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteHeater CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new heater shape is built for this element on every call.
        return new ConcreteHeater(this, bounds);
    }

    /// <summary>
    /// Empty; no detail fields are saved.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
