using System;
using System.Xml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Generation.DocumentationScripting;

/// <summary>
/// A documentation template written as a script (its text), saved in the project file or a file
/// of its own under the element name that the type table gives it.
/// </summary>
public class DocumentationTemplateScript : IDocumentationTemplate
{
    public const string ElementName = "sim-documentation-template-script";

    public string Name { get; set; }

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
        writer.WriteCData(Script ?? "");
        writer.WriteEndElement();
    }

    public override string ToString()
    {
        return Name;
    }
}
