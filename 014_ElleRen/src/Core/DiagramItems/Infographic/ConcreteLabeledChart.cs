using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Infographic;

/// <summary>
/// A chart drawn from a data summary that writes a label beside each data item. The labels are
/// kept by item Uid: a layout asks CalculateLabel for each item, hands the labels left over to
/// ProcessRemainingLabels, and DrawLabels writes them with a connector to the item's anchor.
/// </summary>
[Serializable]
public abstract class ConcreteLabeledChart<T> : ConcreteEntity<T>, IElementWithOptionalLabels where T : class, IModelElement, IDataSummaryElement
{
    private const int MaxLabelWidth = 150;

    private readonly Dictionary<string, ChartLabel> chartLabels = new Dictionary<string, ChartLabel>();
    private bool? showLabels;

    protected ConcreteLabeledChart() { }

    protected ConcreteLabeledChart(T item) : base(item) { }

    protected ConcreteLabeledChart(T item, RectangleF bounds) : base(item, bounds) { }

    /// <summary>The labels by the Uid of their data item.</summary>
    public IDictionary<string, ChartLabel> ChartLabels => chartLabels;

    /// <summary>Null shows the labels.</summary>
    public bool? ShowLabels
    {
        get { return showLabels; }
        set
        {
            showLabels = value;
            InvalidateLayout();
        }
    }

    public bool AreLabelsDisplayed => showLabels ?? true;

    /// <summary>
    /// Finds or makes the label of an item, takes it out of notReferencedLabels and sets its text.
    /// A new label is centred on labelPoint; one that stands already keeps its place. total is
    /// what the item's share is measured against.
    /// </summary>
    protected void CalculateLabel(DiagramDrawer drawer, DataSummaryItem item, Dictionary<string, ChartLabel> notReferencedLabels, PointF labelPoint, decimal total)
    {
        notReferencedLabels.Remove(item.Uid);
        if (!chartLabels.TryGetValue(item.Uid, out ChartLabel label))
        {
            label = new ChartLabel(this, item.Uid);
            label.Position = labelPoint;
            chartLabels.Add(item.Uid, label);
        }
        label.Text = GetLabelText(item, total);
        label.Visible = AreLabelsDisplayed && !string.IsNullOrEmpty(label.Text);
        label.RecalculateBounds(drawer, label.Text, MaxLabelWidth, true, string.Empty);
    }

    /// <summary>The key, the value and the share of total, as the element's switches choose.</summary>
    protected string GetLabelText(DataSummaryItem item, decimal total)
    {
        List<string> parts = new List<string>();
        if (ModelElement.ShowKey && !string.IsNullOrEmpty(item.Key))
            parts.Add(item.Key);
        if (ModelElement.ShowValue)
            parts.Add(item.Value.ToString(CultureInfo.CurrentCulture));
        if (ModelElement.ShowPercentage && total != 0)
            parts.Add((item.Value / total).ToString("0.# %", CultureInfo.CurrentCulture));
        return string.Join(" ", parts);
    }

    /// <summary>Labels whose item is gone are hidden and dropped.</summary>
    protected void ProcessRemainingLabels(Dictionary<string, ChartLabel> notReferencedLabels)
    {
        foreach (KeyValuePair<string, ChartLabel> pair in notReferencedLabels)
        {
            pair.Value.Visible = false;
            chartLabels.Remove(pair.Key);
        }
    }

    /// <summary>Writes each visible label of the data's items, joined to the item's anchor point by a connector.</summary>
    protected void DrawLabels(DiagramDrawer drawer, ItemStyle style, DataSummary data, Dictionary<string, PointF> anchorPoints)
    {
        if (data == null || !AreLabelsDisplayed)
            return;
        foreach (DataSummaryItem item in data.Series.SelectMany(x => x.Items))
        {
            if (!chartLabels.TryGetValue(item.Uid, out ChartLabel label) || !label.Visible || label.HasEmptyBounds)
                continue;
            RectangleF bounds = label.Bounds;
            if (style.LabelConnectorsVisible && anchorPoints.TryGetValue(item.Uid, out PointF anchor) && !bounds.Contains(anchor))
                drawer.DrawLabelConnector(style, anchor, GetNearestBorderPoint(bounds, anchor));
            drawer.DrawString(label.Text, style.TextStyle, bounds);
        }
    }

    /// <summary>The middle of the side of bounds that faces point.</summary>
    private static PointF GetNearestBorderPoint(RectangleF bounds, PointF point)
    {
        float centerX = bounds.X + bounds.Width / 2, centerY = bounds.Y + bounds.Height / 2;
        if (point.X < bounds.Left) return new PointF(bounds.Left, centerY);
        if (point.X > bounds.Right) return new PointF(bounds.Right, centerY);
        return new PointF(centerX, point.Y < bounds.Top ? bounds.Top : bounds.Bottom);
    }

    /// <summary>A chart keeps its data in its model element and its labels in the layout, so it has no details of its own.</summary>
    public override void SaveDetails(ProjectXml.SimXmlWriter xw)
    {
    }

    protected override void SaveLayoutData(XmlTextWriter xw)
    {
        base.SaveLayoutData(xw);
        if (showLabels.HasValue)
            xw.WriteElementString("show-labels", showLabels.Value ? "true" : "false");
        foreach (ChartLabel label in chartLabels.Values)
        {
            xw.WriteStartElement("chart-label");
            xw.WriteAttributeString("item", label.ItemUid);
            label.SaveAttributes(xw);
            xw.WriteEndElement();
        }
    }

    protected override void LoadLayoutData(XElement elem)
    {
        base.LoadLayoutData(elem);
        string show = (string)elem.Element("show-labels");
        showLabels = show == null ? null : show == "true";
        chartLabels.Clear();
        foreach (XElement labelElem in elem.Elements("chart-label"))
        {
            string itemUid = (string)labelElem.Attribute("item");
            if (string.IsNullOrEmpty(itemUid) || chartLabels.ContainsKey(itemUid))
                continue;
            ChartLabel label = new ChartLabel(this, itemUid);
            label.LoadFromXElement(labelElem);
            chartLabels.Add(itemUid, label);
        }
    }
}
