/*
 * A glossary term with its kind, formatted meaning, other names and aliases, saved as one "term"
 * XML element and read back by Load. The constructor turns a null term, meaning or type into an
 * empty value, so the other members can read them without null checks. GetAllNames supplies the
 * names that Glossary.GetItemsContainingWord searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Projecting.Glossary
{
    /// <summary>
    /// A term of a glossary: the term, its kind (Type), its meaning as formatted text, the other
    /// names it goes by and its aliases.
    /// </summary>
    public class GlossaryItem
    {
        /// <summary>
        /// Gives an empty term, an empty FormattedText meaning and an empty type.
        /// </summary>
        public GlossaryItem(Glossary glossary) : this(glossary, "", null, "")
        {
        }

        public GlossaryItem(Glossary glossary, string term, FormattedText meaning, string type)
        {
            this.Glossary = glossary;
            // Each new term gets a fresh id; Load then overwrites it with the saved one when the
            // element has one.
            this.Uid = Guid.NewGuid().ToString();
            this.Term = term ?? "";
            this.Meaning = meaning ?? new FormattedText();
            this.Type = type ?? "";
            this.CreationDate = DateTime.Now;
        }

        public Glossary Glossary { get; set; }
        public string Uid { get; set; }
        public string Term { get; set; }
        public string Type { get; set; }
        public FormattedText Meaning { get; set; }
        public List<string> OtherNames { get; set; } = new List<string>();
        public AliasCollection Aliases { get; } = new AliasCollection();
        public DateTime CreationDate { get; set; }

        /// <summary>The term followed by its other names, the empty ones left out.</summary>
        public IEnumerable<string> GetAllNames()
        {
            // A null OtherNames list counts as empty. Example: Term "Use case" with other names ""
            // and "UC" gives "Use case" and then "UC".
            return new[] { Term }.Concat(OtherNames ?? new List<string>()).Where(x => !string.IsNullOrEmpty(x));
        }

        /// <summary>The number of words of the term (a longer match wins over a shorter one).</summary>
        public int GetWordCount()
        {
            // Spaces, tabs and hyphens all split words, and empty pieces are dropped. "use-case
            // diagram" counts 3, and an empty or null term counts 0.
            return (Term ?? "").Split(new[] { ' ', '\t', '-' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("term");
            writer.WriteAttributeString("id", Uid);
            writer.WriteAttributeString("name", Term ?? "");
            writer.WriteAttributeString("type", Type ?? "");
            writer.WriteAttributeString("created", XmlConvert.ToString(CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
            // Each other name becomes its own "other-name" child, which Load collects back in the
            // same order.
            foreach (string otherName in OtherNames ?? new List<string>())
                writer.WriteElementString("other-name", otherName);
            Aliases.Save(writer);
            (Meaning ?? new FormattedText()).SaveToXml(writer);
            writer.WriteEndElement();
        }

        public static GlossaryItem Load(XElement element, Glossary glossary)
        {
            // A missing name or type attribute casts to null, which the constructor turns into "".
            // The meaning is read from the "text" child.
            GlossaryItem item = new GlossaryItem(glossary, (string)element.Attribute("name"), FormattedText.LoadFromXml(element.Element("text"), true), (string)element.Attribute("type"));
            item.Uid = (string)element.Attribute("id") ?? item.Uid;
            if (element.Attribute("created") != null)
                item.CreationDate = XmlConvert.ToDateTime(element.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
            // Replaces the list made by the initializer, so a term without "other-name" children
            // ends up with an empty list.
            item.OtherNames = element.Elements("other-name").Select(x => x.Value).ToList();
            item.Aliases.Load(element.Element("aliases"));
            return item;
        }

        public override string ToString()
        {
            return Term;
        }
    }
}
