using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Flowchart;

/// <summary>
/// Flowchart swimlane: a lane with a header band that holds the shapes placed in it; its
/// orientation and closed border are written with the lane.
/// </summary>
[Serializable]
public class ConcreteSwimlane : ConcreteSwimlaneBase
{
    protected ConcreteSwimlane()
    {
    }

    public ConcreteSwimlane(Swimlane item) : base(item)
    {
    }

    public ConcreteSwimlane(Swimlane item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
        var writer = xw.Writer;
        writer.WriteStartElement("swimlane");
        writer.WriteAttributeString("vertical", SimXmlWriter.BooleanToString(IsVertical));
        writer.WriteAttributeString("closed", SimXmlWriter.BooleanToString(IsClosed));
        writer.WriteEndElement();
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        XElement swimlaneElem = elem.Element("swimlane");
        if (swimlaneElem == null)
            return;
        IsVertical = SimXmlReader.GetBoolean(swimlaneElem.Attribute("vertical"));
        IsClosed = SimXmlReader.GetBoolean(swimlaneElem.Attribute("closed"));
    }
}
