using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems;

/// <summary>
/// Writes a model element's own settings into its project-file entry as the attributes of one
/// XML element, and reads one of them back.
/// </summary>
internal static class ElementDetails
{
    /// <summary>
    /// Writes the element of the name with an attribute for each value that is set (not null):
    /// dates in the round-trip format, truth values as true/false, the rest in the invariant culture.
    /// </summary>
    internal static void Save(XmlTextWriter xw, string name, params (string Attribute, object Value)[] values)
    {
        xw.WriteStartElement(name);
        foreach (var (attribute, value) in values)
        {
            if (value != null)
                xw.WriteAttributeString(attribute, value switch
                {
                    DateTime date => date.ToString("o", CultureInfo.InvariantCulture),
                    bool flag => flag ? "true" : "false",
                    _ => Convert.ToString(value, CultureInfo.InvariantCulture),
                });
        }
        xw.WriteEndElement();
    }

    /// <summary>The attribute that Save wrote, or null where the file has no such element or attribute.</summary>
    internal static string Get(XElement elem, string name, string attribute)
    {
        return SimXmlReader.GetValue(elem.Element(name)?.Attribute(attribute));
    }

    /// <summary>
    /// The element that another one refers to: the one it holds, else (after the file was read)
    /// the one found by the id that the file gave, which is then held.
    /// </summary>
    internal static T Resolve<T>(Project project, ref T element, string id) where T : class
    {
        return element ??= id == null ? null : project?.GetModelElementById(id, false) as T;
    }
}
