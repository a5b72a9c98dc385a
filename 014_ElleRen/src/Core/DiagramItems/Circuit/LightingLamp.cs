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
/// Summary description for LightingLamp.
/// </summary>
[Serializable]
public class LightingLamp : ModelElement<ConcreteLightingLamp>, ICircuitDiagramItem
{
    /// <summary>
    /// Type identifier, kept distinct from the plain lamp's identifier even though both describe
    /// lamps.
    /// </summary>
    public override string TypeName => "circuit-lighting-lamp";
    /// <summary>
    /// Parameterless constructor hidden from callers and kept for serialization.
    /// </summary>
    protected LightingLamp() { }

    public LightingLamp(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public LightingLamp(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteLightingLamp CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call creates a new lighting-lamp shape at the requested bounds.
        return new ConcreteLightingLamp(this, bounds);
    }

    /// <summary>
    /// Nothing is written; this element has no detail state to persist.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
