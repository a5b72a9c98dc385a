using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface;

/// <summary>
/// The texts of a mock-up control's list (items, tabs, breadcrumbs): written as child elements, and
/// edited on the diagram as one text, a line per item.
/// </summary>
public static class UITextList
{
    public static void Save(XmlTextWriter xw, string elementName, IEnumerable<string> texts)
    {
        foreach (string text in texts)
        {
            xw.WriteStartElement(elementName);
            xw.WriteAttributeString("text", text ?? "");
            xw.WriteEndElement();
        }
    }

    public static List<string> Load(XElement parent, string elementName)
    {
        return parent.Elements(elementName).Select(x => SimXmlReader.GetValue(x.Attribute("text")) ?? "").ToList();
    }

    public static string ToText(IEnumerable<string> texts)
    {
        return string.Join(Environment.NewLine, texts);
    }
}
