using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn;

/// <summary>
/// Concrete Pool representing a BPMN participant/organization.
/// Can contain nested lanes and flow objects.
/// </summary>
[Serializable]
public class ConcreteBpmnPool : ConcreteSwimlaneBase<BpmnPool>
{
    protected ConcreteBpmnPool()
    {
    }

    /// <summary>
    /// Constructor for a new Pool.
    /// </summary>
    public ConcreteBpmnPool(BpmnPool item)
        : base(item)
    {
    }

    /// <summary>
    /// Constructor for a new Pool with bounds.
    /// </summary>
    public ConcreteBpmnPool(BpmnPool item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    /// <summary>
    /// Left empty; pool settings are restored through LoadItemDetails instead.
    /// </summary>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
        var writer = sxw.Writer;

        writer.WriteStartElement("pool");

        SaveAttributes(writer);

        writer.WriteEndElement();
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        // Reads the same "pool" element that SaveDetails writes, so both element names must stay
        // in step.
        var poolElem = elem.Element("pool");

        SetSwimlaneAttributes(poolElem);
    }

    /// <summary>
    /// Pools holding at least one lane skip auto-sizing; any other nested content, or none, falls
    /// through to the base calculation.
    /// </summary>
    public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
    {
        // A pool with lanes keeps its current bounds
        if (NestedElements.Any(x => x is ConcreteBpmnLane))
        {
            // Returning the current bounds means adding or moving content inside a laned pool
            // never grows or shrinks it.
            return Bounds;
        }

        return base.GetAutoSize(drawer, includeNested, maxWidth, useCurrentSizeAsDefault);
    }
}
