using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Infographic;

/// <summary>
/// The data a chart is drawn from: series of key-value items. Several charts may hold one summary
/// (SetDataSummaryReferenceCommand), so a change of its values shows in all of them.
/// </summary>
[Serializable]
public class DataSummary : ModelElement
{
    public const string ElementTypeName = "data-summary";

    private readonly List<DataSummarySeries> series = new List<DataSummarySeries>();

    public override string TypeName => ElementTypeName;

    protected DataSummary() { }

    public DataSummary(Project project, string name) : base(project, name) { }

    public DataSummary(Project project, string name, string id) : base(project, name, id) { }

    /// <summary>A separate copy of other's series and items with ids of its own.</summary>
    public DataSummary(Project project, DataSummary other) : this(project, other, false) { }

    /// <summary>
    /// A separate copy of other's series and items (none when other is null); with keepIds the
    /// series and items keep their ids, so labels placed for them stay with them.
    /// </summary>
    public DataSummary(Project project, DataSummary other, bool keepIds) : base(project, other?.Name ?? "")
    {
        if (other != null)
        {
            foreach (DataSummarySeries otherSeries in other.series)
                AddSeries(new DataSummarySeries(otherSeries, keepIds));
        }
    }

    public ReadOnlyCollection<DataSummarySeries> Series => series.AsReadOnly();

    public void AddSeries(DataSummarySeries newSeries)
    {
        newSeries.Owner = this;
        foreach (DataSummaryItem item in newSeries.Items)
            item.Owner = this;
        series.Add(newSeries);
        MarkAsChanged();
        InvalidateLayoutOfAllInstances();
    }

    public void RemoveSeries(DataSummarySeries oldSeries)
    {
        if (series.Remove(oldSeries))
        {
            MarkAsChanged();
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>The item count of the longest series.</summary>
    public int MaxItemCount()
    {
        return series.Count == 0 ? 0 : series.Max(x => x.Items.Count);
    }

    /// <summary>The largest value of all series; 0 without items.</summary>
    public decimal MaxValue()
    {
        return series.Where(x => x.Items.Count > 0).Select(x => x.MaxValue()).DefaultIfEmpty(0).Max();
    }

    public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

    public override void SaveDetail(XmlTextWriter xw)
    {
        foreach (DataSummarySeries oneSeries in series)
            oneSeries.Save(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        series.Clear();
        foreach (XElement seriesElem in elem.Elements("data-series"))
            AddSeries(DataSummarySeries.Load(Project, seriesElem));
    }

    /// <summary>Writes the summary as an element of the chart that shows it.</summary>
    public void SaveAsPart(XmlTextWriter xw)
    {
        xw.WriteStartElement(ElementTypeName);
        xw.WriteAttributeString("id", Uid);
        xw.WriteAttributeString("name", Name ?? "");
        SaveDetail(xw);
        xw.WriteEndElement();
    }

    /// <summary>Reads what SaveAsPart wrote into the chart's element; null when it holds none.</summary>
    public static DataSummary LoadPart(Project project, SimXmlReader reader, XElement chartElem)
    {
        XElement elem = chartElem?.Element(ElementTypeName);
        if (elem == null)
            return null;
        DataSummary result = new DataSummary(project, SimXmlReader.GetValue(elem.Attribute("name")) ?? "", SimXmlReader.GetValue(elem.Attribute("id")) ?? Guid.NewGuid().ToString());
        result.SetDetailsFromXElement(reader, elem);
        return result;
    }
}

/// <summary>One series of a data summary: a named list of items, drawn in one colour unless it has a style of its own.</summary>
[Serializable]
public class DataSummarySeries : BaseField
{
    private readonly List<DataSummaryItem> items = new List<DataSummaryItem>();

    public DataSummarySeries()
    {
        Uid = NewUid("s");
    }

    public DataSummarySeries(DataSummarySeries other, bool keepId) : this()
    {
        CopyFrom(other, keepId);
        foreach (DataSummaryItem item in other.items)
            AddItem(new DataSummaryItem(item, keepId));
    }

    public override string TypeName => "data-series";

    public ReadOnlyCollection<DataSummaryItem> Items => items.AsReadOnly();

    public void AddItem(DataSummaryItem item)
    {
        item.Owner = Owner;
        item.Series = this;
        items.Add(item);
        MarkAsChanged();
        InvalidateLayoutOfAllInstances();
    }

    public void RemoveItem(DataSummaryItem item)
    {
        if (items.Remove(item))
        {
            MarkAsChanged();
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>The largest item value; 0 without items.</summary>
    public decimal MaxValue()
    {
        return items.Count == 0 ? 0 : items.Max(x => x.Value);
    }

    /// <summary>The sum of the items' absolute values (a pie gives negative values a slice too).</summary>
    public decimal SumAbsoluteValues()
    {
        return items.Sum(x => Math.Abs(x.Value));
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(TypeName);
        SaveCommonAttributes(xw);
        foreach (DataSummaryItem item in items)
            item.Save(xw);
        xw.WriteEndElement();
    }

    public static DataSummarySeries Load(Project project, XElement elem)
    {
        DataSummarySeries result = new DataSummarySeries();
        LoadCommonFromXElement(project, result, elem);
        foreach (XElement itemElem in elem.Elements("data-item"))
            result.AddItem(DataSummaryItem.Load(project, itemElem));
        return result;
    }
}

/// <summary>One value of a series with its key (the text the chart writes beside it).</summary>
[Serializable]
public class DataSummaryItem : BaseField
{
    private string key;
    private decimal value;

    [NonSerialized]
    private ItemStyle containerStyle;

    public DataSummaryItem() : this("", 0) { }

    public DataSummaryItem(string key, decimal value)
    {
        Uid = NewUid("d");
        this.key = key;
        this.value = value;
    }

    public DataSummaryItem(DataSummaryItem other, bool keepId) : this(other.key, other.value)
    {
        CopyFrom(other, keepId);
    }

    public override string TypeName => "data-item";

    public DataSummarySeries Series { get; set; }

    public string Key
    {
        get { return key; }
        set
        {
            if (key != value)
            {
                MarkAsChanged();
                key = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public decimal Value
    {
        get { return value; }
        set
        {
            if (this.value != value)
            {
                MarkAsChanged();
                this.value = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>The style the chart drew the item with last (its own or the colour the chart gave it), for legends.</summary>
    public ItemStyle ContainerStyle => containerStyle ?? Style;

    public void SetStyleByContainer(ItemStyle style)
    {
        containerStyle = style;
    }

    public override string ToString()
    {
        return Key + ": " + Value.ToString(CultureInfo.InvariantCulture);
    }

    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(TypeName);
        SaveCommonAttributes(xw);
        xw.WriteAttributeString("key", key ?? "");
        xw.WriteAttributeString("value", value.ToString(CultureInfo.InvariantCulture));
        xw.WriteEndElement();
    }

    public static DataSummaryItem Load(Project project, XElement elem)
    {
        DataSummaryItem result = new DataSummaryItem();
        LoadCommonFromXElement(project, result, elem);
        result.key = SimXmlReader.GetValue(elem.Attribute("key")) ?? "";
        decimal.TryParse(SimXmlReader.GetValue(elem.Attribute("value")), NumberStyles.Number, CultureInfo.InvariantCulture, out result.value);
        return result;
    }
}
