using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.DocumentationScripting;

/// <summary>
/// A documentation template written as a script (its text), saved in the project file or a file
/// of its own under the element name that the type table gives it.
/// </summary>
public class DocumentationTemplateScript : IDocumentationTemplate
{
    public const string ElementName = "sim-documentation-template-script";

    public DocumentationTemplateScript()
    {
    }

    public DocumentationTemplateScript(string name)
    {
        Name = name;
    }

    public string Name { get; set; }

    /// <summary>
    /// The script's named formatted texts, which it names as variables.
    /// </summary>
    public Dictionary<string, FormattedText> Texts { get; } = new Dictionary<string, FormattedText>();

    public Project Project { get; set; }

    /// <summary>The folder that holds the template; null for one of the project itself.</summary>
    public Folder ParentFolder { get; set; }

    public int ProjectTreeOrderIndex { get; set; }

    public string Script { get; set; } = "";

    public bool IsGlobal { get; set; }

    public GarreTixPath Filename { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public void Save(GarreTixPath filename)
    {
        Filename = filename;
        using (XmlTextWriter writer = ApplicationProfile.Default.GetXmlTextWriter(filename))
        {
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            Save(writer);
            writer.WriteEndDocument();
        }
    }

    public void Save(string fileName)
    {
        Save(new GarreTixPath(PathKind.LocalComputer, fileName));
    }

    public void Save(XmlTextWriter writer)
    {
        writer.WriteStartElement(ElementName);
        writer.WriteAttributeString("name", Name ?? "");
        writer.WriteAttributeString("is-global", XmlUtils.BooleanToString(IsGlobal));
        writer.WriteAttributeString("created", XmlConvert.ToString(CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
        foreach (KeyValuePair<string, FormattedText> text in Texts)
        {
            writer.WriteStartElement("formatted-text");
            writer.WriteAttributeString("name", text.Key);
            (text.Value ?? new FormattedText()).SaveToXml(writer);
            writer.WriteEndElement();
        }
        writer.WriteCData(Script ?? "");
        writer.WriteEndElement();
    }

    /// <summary>
    /// Reads a script that <see cref="Save(XmlTextWriter)"/> wrote.
    /// </summary>
    public static DocumentationTemplateScript LoadFromXml(XElement element, Project project)
    {
        DocumentationTemplateScript script = new DocumentationTemplateScript(XmlUtils.GetValue(element.Attribute("name")))
        {
            Project = project,
            IsGlobal = XmlUtils.GetBooleanValue(element.Attribute("is-global")),
            Script = string.Concat(element.Nodes().OfType<XCData>().Select(x => x.Value)),
        };
        if (element.Attribute("created") != null)
            script.CreationDate = XmlConvert.ToDateTime(element.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
        foreach (XElement text in element.Elements("formatted-text"))
            script.Texts[XmlUtils.GetValue(text.Attribute("name")) ?? ""] = FormattedText.LoadFromXml(text.Element("text"), true);
        return script;
    }

    /// <summary>
    /// The script of a file; null when the file holds none.
    /// </summary>
    public static DocumentationTemplateScript Load(GarreTixPath filename)
    {
        XElement element = XDocument.Parse(ApplicationProfile.Default.LoadTextFile(filename, true)).Element(ElementName);
        if (element == null)
            return null;
        DocumentationTemplateScript script = LoadFromXml(element, null);
        script.Filename = filename;
        return script;
    }

    public static DocumentationTemplateScript Load(string fileName)
    {
        return Load(new GarreTixPath(PathKind.LocalComputer, fileName));
    }

    public override string ToString()
    {
        return Name;
    }
}
