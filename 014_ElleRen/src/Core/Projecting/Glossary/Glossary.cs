using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.Glossary
{
    /// <summary>
    /// A glossary of the project: its terms (GlossaryItem), which the glossary window edits, the
    /// text editor offers as tooltips and SimXmlWriter saves with the project.
    /// </summary>
    public class Glossary
    {
        public Glossary(Project project)
        {
            this.Project = project;
            this.Uid = Guid.NewGuid().ToString();
            this.Name = "Glossary";
            this.CreationDate = DateTime.Now;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public Project Project { get; set; }
        /// <summary>The folder that holds the glossary; null at the project's top.</summary>
        public Folder ParentFolder { get; set; }
        public int ProjectTreeOrderIndex { get; set; }
        public DateTime CreationDate { get; set; }
        public List<GlossaryItem> Items { get; } = new List<GlossaryItem>();

        /// <summary>The terms whose term or other names hold the word (case ignored).</summary>
        public List<GlossaryItem> GetItemsContainingWord(string word)
        {
            if (string.IsNullOrWhiteSpace(word)) return new List<GlossaryItem>();
            return Items.Where(x => x.GetAllNames().Any(n => n.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList();
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("glossary");
            writer.WriteAttributeString("id", Uid);
            writer.WriteAttributeString("name", Name ?? "");
            writer.WriteAttributeString("created", XmlConvert.ToString(CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
            foreach (GlossaryItem item in Items) item.Save(writer);
            writer.WriteEndElement();
        }

        /// <summary>Reads a glossary that Save wrote.</summary>
        public static Glossary Load(XElement element, Project project)
        {
            Glossary glossary = new Glossary(project);
            glossary.Uid = (string)element.Attribute("id") ?? glossary.Uid;
            glossary.Name = (string)element.Attribute("name") ?? glossary.Name;
            if (element.Attribute("created") != null)
                glossary.CreationDate = XmlConvert.ToDateTime(element.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
            foreach (XElement item in element.Elements("term"))
                glossary.Items.Add(GlossaryItem.Load(item, glossary));
            return glossary;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
