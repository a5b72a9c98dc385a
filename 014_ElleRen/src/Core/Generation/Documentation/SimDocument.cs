/*
 * Holds a project document or documentation template together with its name, dates, place in the
 * project tree and the editor's saved state, and writes it to and reads it from XML.
 * Save(XmlTextWriter) writes one document element with attributes, a meta child and the text, and
 * LoadFromXml reads that element back. The two file overloads of each wrap these with a file
 * writer or parser and set Filename. Saving stamps the last-change date, so the changed time
 * written is always the time of that save.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.TemplateElements;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Generation.Documentation
{
    /// <summary>
    /// A document of a project (or a documentation template): its formatted text, its name, its
    /// dates and where its editor stood; saved in the project file or a file of its own.
    /// </summary>
    public class SimDocument : IDocumentationTemplate, IDocument
    {
        private string name;

        /// <summary>
        /// An unnamed document with an empty text; both shorter constructors end in the
        /// two-argument one.
        /// </summary>
        public SimDocument()
            : this("", new FormattedText())
        {
        }

        public SimDocument(FormattedText text)
            : this("", text)
        {
        }

        public SimDocument(string name, FormattedText text)
        {
            this.name = name;
            Text = text;
        }

        /// <summary>
        /// Setting the name it already has raises no NameChanged; only a real change does.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (name == value)
                    return;
                name = value;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler NameChanged;

        public FormattedText Text { get; set; }

        public SimDocumentMeta Meta { get; } = new SimDocumentMeta();

        /// <summary>
        /// The date lives in Meta, so this property and the created attribute written by Save
        /// always show the same value.
        /// </summary>
        public DateTime CreationDate
        {
            get { return Meta.CreationDate; }
            set { Meta.CreationDate = value; }
        }

        /// <summary>
        /// A documentation template rather than a document.
        /// </summary>
        public bool IsTemplate { get; set; }

        public bool IsGlobal { get; set; }

        public GarreTixPath Filename { get; set; }

        public Project Project { get; set; }

        /// <summary>
        /// The folder that holds the document; null for a document of the project itself.
        /// </summary>
        public Folder ParentFolder { get; set; }

        public int ProjectTreeOrderIndex { get; set; }

        public string GeneratedByTemplateName { get; set; }

        public string GeneratedByTemplateFile { get; set; }

        /// <summary>
        /// The editor's selection bounds and scroll position stay on the object only;
        /// Save(XmlTextWriter) writes none of them.
        /// </summary>
        public int SavedSelectionFrom { get; set; }

        public int SavedSelectionTo { get; set; }

        public Point ScrollPosition { get; set; }

        public override string ToString()
        {
            return name;
        }

        public void Save(GarreTixPath filename)
        {
            // Filename is set before the file is opened, so it names the target even when writing
            // then fails.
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
            Meta.LastChangeDate = DateTime.Now;
            writer.WriteStartElement("document");
            writer.WriteAttributeString("name", name ?? "");
            writer.WriteAttributeString("is-template", XmlUtils.BooleanToString(IsTemplate));
            writer.WriteAttributeString("is-global", XmlUtils.BooleanToString(IsGlobal));
            // The invariant culture keeps the number's written form the same whatever locale the
            // file is saved in.
            writer.WriteAttributeString("order-index", ProjectTreeOrderIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Optional attributes are written only when set, so a document at the project's top
            // level has no folder attribute.
            if (ParentFolder != null)
                writer.WriteAttributeString("folder", ParentFolder.Uid);
            if (GeneratedByTemplateName != null)
                writer.WriteAttributeString("template-name", GeneratedByTemplateName);
            if (GeneratedByTemplateFile != null)
                writer.WriteAttributeString("template-file", GeneratedByTemplateFile);
            writer.WriteStartElement("meta");
            // RoundtripKind keeps the DateTime's kind (local, UTC or unspecified), so LoadFromXml
            // reads the same kind back.
            writer.WriteAttributeString("created", XmlConvert.ToString(Meta.CreationDate, XmlDateTimeSerializationMode.RoundtripKind));
            writer.WriteAttributeString("changed", XmlConvert.ToString(Meta.LastChangeDate, XmlDateTimeSerializationMode.RoundtripKind));
            writer.WriteEndElement();
            (Text ?? new FormattedText()).SaveToXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads a document that <see cref="Save(XmlTextWriter)"/> wrote; its folder is the one of
        /// the project with the id saved, where there is a project.
        /// </summary>
        public static SimDocument LoadFromXml(XElement element, Project project)
        {
            SimDocument document = new SimDocument(XmlUtils.GetValue(element.Attribute("name")), FormattedText.LoadFromXml(element.Element("text"), true))
            {
                Project = project,
                IsTemplate = XmlUtils.GetBooleanValue(element.Attribute("is-template")),
                IsGlobal = XmlUtils.GetBooleanValue(element.Attribute("is-global")),
                GeneratedByTemplateName = XmlUtils.GetValue(element.Attribute("template-name")),
                GeneratedByTemplateFile = XmlUtils.GetValue(element.Attribute("template-file")),
            };
            // A missing or unreadable order index leaves the default 0.
            if (int.TryParse(XmlUtils.GetValue(element.Attribute("order-index")), out int orderIndex))
                document.ProjectTreeOrderIndex = orderIndex;
            string folderId = XmlUtils.GetValue(element.Attribute("folder"));
            // Without a project the folder id is dropped and ParentFolder stays null; Load passes
            // no project, so a document read from its own file gets no folder.
            if (folderId != null && project != null)
                document.ParentFolder = project.GetFolderById(folderId);
            XElement meta = element.Element("meta");
            // A date missing from the meta element, or a missing meta element, keeps the time at
            // which SimDocumentMeta was made, which is the time of loading.
            if (meta?.Attribute("created") != null)
                document.Meta.CreationDate = XmlConvert.ToDateTime(meta.Attribute("created").Value, XmlDateTimeSerializationMode.RoundtripKind);
            if (meta?.Attribute("changed") != null)
                document.Meta.LastChangeDate = XmlConvert.ToDateTime(meta.Attribute("changed").Value, XmlDateTimeSerializationMode.RoundtripKind);
            return document;
        }

        /// <summary>
        /// The document of a file; null when the file holds none.
        /// </summary>
        public static SimDocument Load(GarreTixPath filename)
        {
            // Only a root element named document counts; a file whose root has another name gives
            // null.
            XElement element = XDocument.Parse(ApplicationProfile.Default.LoadTextFile(filename, true)).Element("document");
            if (element == null)
                return null;
            SimDocument document = LoadFromXml(element, null);
            document.Filename = filename;
            return document;
        }

        public static SimDocument Load(string fileName)
        {
            return Load(new GarreTixPath(PathKind.LocalComputer, fileName));
        }
    }

    /// <summary>
    /// When a document was made and last changed.
    /// </summary>
    public class SimDocumentMeta
    {
        /// <summary>
        /// Both dates default to the moment the meta object is made, so a new document starts with
        /// its created and changed times at its creation.
        /// </summary>
        public DateTime CreationDate { get; set; } = DateTime.Now;

        public DateTime LastChangeDate { get; set; } = DateTime.Now;
    }
}
