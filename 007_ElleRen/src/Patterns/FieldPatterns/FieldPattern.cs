/*
 * Holds a named list of fields, which are class attributes, operations or ERD entity attributes,
 * along with a catalog name and description, and saves them as a "field-pattern" XML file. Save
 * wraps each field in a "field" element tagged with its TypeName, and Load switches on that tag to
 * pick the parser, using a temporary project as context. ToString gives a short preview of the
 * description and the first ten fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core;
using System.IO;

namespace ElleRen.Patterns.FieldPatterns;
public class FieldPattern
{
    private string fileName;
    private string name;
    private string description;
    private string catalogName;

    /// <summary>
    /// The Fields property returns this list itself, so callers add and remove fields in place.
    /// </summary>
    private List<INamedField> fields = new();

    public string FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string Description
    {
        get { return description; }
        set { description = value; }
    }

    public string CatalogName
    {
        get { return catalogName; }
        set { catalogName = value; }
    }

    public List<INamedField> Fields { get { return fields; } }

    /// <summary>
    /// Save a pattern to disk
    /// </summary>
    public void Save(string filename)
    {
        fileName = filename;
        // Output goes to a ".saving" file that replaces the target only after writing finishes, so
        // an exception mid-write leaves the old file intact.
        string saveFilename = filename + ".saving";

        using (XmlTextWriter writer = new XmlTextWriter(saveFilename, Encoding.UTF8))
        {
            // use indenting for readability
            writer.Formatting = Formatting.Indented;

            // always write an XML header, standalone="yes" is by
            // default
            writer.WriteStartDocument(true);
            // write elements
            writer.WriteStartElement("field-pattern");
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("catalog-name", catalogName);
            writer.WriteElementString("description", description);
            writer.WriteStartElement("fields");
            foreach (INamedField field in fields)
            {
                writer.WriteStartElement("field");
                // This tag drives Load's switch; only "attribute", "operation" and
                // "erd-entity-attribute" are read back, and fields with other type names are
                // dropped on load.
                writer.WriteAttributeString("type", field.TypeName);
                // The field writes its own child element inside the wrapper; Load parses the
                // wrapper's first child element.
                field.Save(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // WriteEndDocument also closes the still-open "field-pattern" root.
            writer.WriteEndDocument();
            writer.Flush();
        }

        File.Delete(filename);
        File.Move(saveFilename, filename);
    }

    public static FieldPattern Load(string filename)
    {
        FieldPattern pattern = new FieldPattern();
        pattern.fileName = filename;

        // The project supplies the data repository the field parsers need and is discarded
        // afterwards.
        Project tempProject = new Project("", ApplicationProfile.Default.DefaultCommonDataRepository);

        XDocument doc = XDocument.Load(filename);
        XElement element = doc.Element("field-pattern");
        pattern.name = XmlUtils.GetAttributeOrElementValue(element, "name");
        pattern.catalogName = XmlUtils.GetAttributeOrElementValue(element, "catalog-name");
        pattern.description = XmlUtils.GetAttributeOrElementValue(element, "description");

        XElement fields = element.Element("fields");
        if (fields != null)
        {
            foreach (XElement field in fields.Elements("field"))
            {
                string type = XmlUtils.GetValue(field.Attribute("type"));
                INamedField namedField = null;
                // An unknown or missing type leaves namedField null, and the entry is skipped
                // rather than failing the load.
                switch (type)
                {
                    case "attribute":
                        // First() throws InvalidOperationException if the wrapper has no child
                        // element.
                        namedField = AttributeField.GetFromXElement(tempProject, field.Elements().First());
                        break;
                    case "operation":
                        namedField = (OperationField.FromXElement(tempProject,
                            field.Elements().First()));
                        break;
                    case "erd-entity-attribute":
                        namedField = ErdEntityAttribute.GetFromXElement(tempProject, field.Elements().First());
                        break;
                }
                if (namedField != null)
                {
                    pattern.fields.Add(namedField);
                }
            }
        }

        return pattern;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(description);
        sb.AppendLine();
        // show up to 10 fields
        foreach (var field in fields.Take(10))
        {
            sb.AppendLine(field.ToString());
        }
        // Example: with 12 fields the text is the description, a blank line, 10 field lines, then
        // "...".
        if (fields.Count > 10)
        {
            sb.AppendLine("...");
        }
        return sb.ToString();
    }
}
