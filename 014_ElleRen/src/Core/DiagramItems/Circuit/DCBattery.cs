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
/// Summary description for DCBattery.
/// </summary>
[Serializable]
public class DCBattery : ModelElement<ConcreteBattery>, ICircuitDiagramItem
{
    /// <summary>
    /// Type identifier written as a literal here. Renaming it changes the key the base class sees
    /// for this element.
    /// </summary>
    public override string TypeName => "circuit-battery";
    /// <summary>
    /// Parameterless constructor restricted to serialization and subclasses.
    /// </summary>
    protected DCBattery() { }

    public DCBattery(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public DCBattery(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteBattery CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call builds a new battery shape for this element at the given bounds.
        return new ConcreteBattery(this, bounds);
    }

    /// <summary>
    /// Nothing is written; this element keeps no extra details to persist.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
