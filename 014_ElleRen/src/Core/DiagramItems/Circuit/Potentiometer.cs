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
/// Summary description for Potentiometer.
/// </summary>
[Serializable]
public class Potentiometer : ModelElement<ConcretePotentiometer>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier for this element. Changing it alters how existing items are
    /// identified.
    /// </summary>
    public override string TypeName => "circuit-potentiometer";
    /// <summary>
    /// Parameterless constructor hidden from general callers and kept for serialization.
    /// </summary>
    protected Potentiometer() { }

    public Potentiometer(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public Potentiometer(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcretePotentiometer CreateTypedDiagramElement(RectangleF bounds)
    {
        // A new potentiometer shape is created at the given bounds each time.
        return new ConcretePotentiometer(this, bounds);
    }

    /// <summary>
    /// Writes nothing; this element has no detail state to save.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
