/*
 * Keeps the model state of a chart drawn from a data summary: the summary and three switches that
 * choose which parts of each item its labels show. SaveDetail writes a chart-labels element
 * holding the switches as true or false text, then embeds the summary through
 * DataSummary.SaveAsPart. SetDetailsFromXElement reads the same layout back and rebuilds the
 * summary with DataSummary.LoadPart, which gives null when the element holds none.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Infographic;

/// <summary>
/// The model of a chart drawn from a data summary: the summary and which parts of each entry the
/// labels show. The summary is saved inside the chart's details.
/// </summary>
[Serializable]
public abstract class DataSummaryElement<T> : ModelElement<T>, IDataSummaryElement where T : IConcreteDiagramElement
{
    private DataSummary data;

    protected DataSummaryElement() { }

    protected DataSummaryElement(Project project, string name) : base(project, name) { }

    protected DataSummaryElement(Project project, string name, string id) : base(project, name, id) { }

    public DataSummary Data
    {
        get { return data; }
        set
        {
            // Any assignment, even of null or of the same summary, marks the element changed and
            // invalidates the layout of every instance, because each chart draws straight from
            // this summary.
            data = value;
            MarkAsChanged();
            InvalidateLayoutOfAllInstances();
        }
    }

    public bool ShowKey { get; set; } = true;

    public bool ShowValue { get; set; } = true;

    public bool ShowPercentage { get; set; }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("chart-labels");
        xw.WriteAttributeString("show-key", ShowKey ? "true" : "false");
        xw.WriteAttributeString("show-value", ShowValue ? "true" : "false");
        xw.WriteAttributeString("show-percentage", ShowPercentage ? "true" : "false");
        xw.WriteEndElement();
        data?.SaveAsPart(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        XElement labelsElem = elem.Element("chart-labels");
        // A missing chart-labels element or attribute reads as shown for key and value and as
        // hidden for percentage, which matches the property defaults of true, true and false.
        ShowKey = SimXmlReader.GetValue(labelsElem?.Attribute("show-key")) != "false";
        ShowValue = SimXmlReader.GetValue(labelsElem?.Attribute("show-value")) != "false";
        ShowPercentage = SimXmlReader.GetValue(labelsElem?.Attribute("show-percentage")) == "true";
        // Assigned to the field rather than to Data, so loading neither marks the element changed
        // nor invalidates layouts.
        data = DataSummary.LoadPart(Project, reader, elem);
    }
}
