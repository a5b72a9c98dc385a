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
/// Summary description for Lamp.
/// </summary>
[Serializable]
public class Lamp : ModelElement<ConcreteLamp>, ICircuitDiagramItem
{
    /// <summary>
    /// Type identifier for the plain lamp, kept distinct from the lighting lamp identifier.
    /// </summary>
    public override string TypeName => "circuit-lamp";
    /// <summary>
    /// Parameterless constructor, non-public, for serialization.
    /// </summary>
    protected Lamp() { }

    public Lamp(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public Lamp(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteLamp CreateTypedDiagramElement(RectangleF bounds)
    {
        // Returns a new lamp shape for this element at the given bounds.
        return new ConcreteLamp(this, bounds);
    }

    /// <summary>
    /// Writes nothing; this element has no detail state.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
