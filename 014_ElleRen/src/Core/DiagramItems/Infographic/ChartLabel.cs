using System;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Infographic;

/// <summary>
/// The label a chart writes beside one data item (its key, value or percentage). It keeps its
/// place relative to the chart, so a label the user moved stays there.
/// </summary>
[Serializable]
public class ChartLabel : ElementLabel
{
    public ChartLabel(IConcreteDiagramElement owner, string itemUid) : base(owner, LabelAnchorType.ToElement)
    {
        ItemUid = itemUid;
    }

    /// <summary>The Uid of the data item the label belongs to.</summary>
    public string ItemUid { get; }

    /// <summary>The text of the last layout.</summary>
    public string Text { get; set; }

    protected override string XmlName => "chart-label";
}
