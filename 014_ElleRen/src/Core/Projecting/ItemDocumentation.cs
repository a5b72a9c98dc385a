using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// One section of an item's documentation: its name, its formatted text and whether it goes
    /// into generated documents. The section without a name is the item's main documentation.
    /// </summary>
    [Serializable]
    public class ItemDocumentation
    {
        /// <summary>The name of the main section: none.</summary>
        public const string MainSectionName = "";

        public ItemDocumentation() : this(MainSectionName, new FormattedText()) { }

        public ItemDocumentation(string sectionName, FormattedText documentation, bool isExportable = true)
        {
            SectionName = sectionName ?? MainSectionName;
            Documentation = documentation;
            IsExportable = isExportable;
        }

        public string SectionName { get; set; }

        public FormattedText Documentation { get; set; }

        public bool IsExportable { get; set; }

        /// <summary>The documented item (an element, a field, a diagram ...).</summary>
        public object Owner { get; set; }

        public bool IsMain => string.IsNullOrEmpty(SectionName);

        public bool IsEmpty => Documentation == null || string.IsNullOrWhiteSpace(Documentation.NativeText);

        public ItemDocumentation Clone()
        {
            return new ItemDocumentation(SectionName, Documentation == null ? null : new FormattedText(Documentation), IsExportable) { Owner = Owner };
        }

        public override string ToString()
        {
            return IsMain ? Documentation?.NativeText : SectionName;
        }

        /// <summary>The sections that an item offers before any is written: only the main one.</summary>
        public static IList<string> GetDefaultDocumentationSections()
        {
            return new List<string> { MainSectionName };
        }

        /// <summary>True when any section of the item holds text.</summary>
        public static bool HasDocumentation(IDocumentable documentable)
        {
            return documentable?.Documentations != null && documentable.Documentations.Any(x => !x.IsEmpty);
        }

        /// <summary>
        /// The text of every section that holds some, main section first; with section names,
        /// each named section starts with its name on a line of its own.
        /// </summary>
        public static string GetWholeDocumentationText(IDocumentable documentable, bool withSectionNames)
        {
            if (!HasDocumentation(documentable)) return "";
            var sb = new StringBuilder();
            foreach (ItemDocumentation item in documentable.Documentations.Where(x => !x.IsEmpty).OrderBy(x => x.IsMain ? 0 : 1))
            {
                if (sb.Length > 0) sb.AppendLine();
                if (withSectionNames && !item.IsMain) sb.AppendLine(item.SectionName + ":");
                sb.Append(item.Documentation.NativeText.TrimEnd());
            }
            return sb.ToString();
        }

        /// <summary>Gives the item's main section this text, adding the section when it has none.</summary>
        public static void SetMainDocumentation(IDocumentable documentable, FormattedText text)
        {
            if (documentable == null) return;
            documentable.Documentations ??= new ElleRen.Synchro.Synchronization.NotifyingList<ItemDocumentation>(documentable as ElleRen.Synchro.Synchronization.IChangeNotifiable, "documentations");
            ItemDocumentation main = documentable.Documentations.FirstOrDefault(x => x.IsMain);
            documentable.MarkAsChanged();
            if (main != null)
                main.Documentation = text;
            else
                documentable.Documentations.Insert(0, new ItemDocumentation(MainSectionName, text) { Owner = documentable });
        }

        /// <summary>Writes the sections that hold text into one "documentations" element.</summary>
        public static void SaveDocumentations(XmlTextWriter xw, IEnumerable<ItemDocumentation> documentations)
        {
            if (documentations == null || !documentations.Any(x => !x.IsEmpty)) return;
            xw.WriteStartElement("documentations");
            foreach (ItemDocumentation item in documentations.Where(x => !x.IsEmpty))
            {
                xw.WriteStartElement("documentation");
                if (!item.IsMain) xw.WriteAttributeString("section", item.SectionName);
                if (!item.IsExportable) xw.WriteAttributeString("exportable", XmlUtils.BoolFalse);
                item.Documentation.SaveToXml(xw);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>Reads the sections that SaveDocumentations wrote into the given element's "documentations".</summary>
        public static List<ItemDocumentation> LoadDocumentations(XElement elem)
        {
            var result = new List<ItemDocumentation>();
            XElement documentations = elem?.Element("documentations");
            if (documentations == null) return result;
            foreach (XElement item in documentations.Elements("documentation"))
            {
                result.Add(new ItemDocumentation(
                    XmlUtils.GetValue(item.Attribute("section")),
                    FormattedText.LoadFromXml(item.Element("text"), true),
                    XmlUtils.GetValue(item.Attribute("exportable")) != XmlUtils.BoolFalse));
            }
            return result;
        }
    }
}
