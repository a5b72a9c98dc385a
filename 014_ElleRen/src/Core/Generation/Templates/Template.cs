/*
 * Describes a code-generation template and reads it from, or writes it to, an XML document whose
 * root is "sim-template". The document holds a "meta" block of descriptive strings, a "files" list
 * of TemplateFileItem entries with an optional defaultName attribute, and a "styles" list.
 * LoadMetaInfo reads only the meta block, while Load and LoadFromXDocument build the whole object
 * and pass it as owner to each child item they load. Save writes the same element layout that the
 * loaders read. The path stored by Load or Save(path) is the one the parameterless Save reuses.
 */
using GarreTix.Common;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;
using SIM = ElleRen.Core;

namespace ElleRen.Core.Generation.Templates
{
    public class Template
    {
        private string id;
        /// <summary>
        /// The path this template was last loaded from or saved to. It stays null after
        /// LoadFromXDocument or the public constructor until Save(path) is called.
        /// </summary>
        private GarreTixPath fileName;
        private string name;
        private string author;
        private string description;
        private string type;
        private bool isSystemTemplate;
        private string language;
        /// <summary>
        /// Pattern taken from the files element's defaultName attribute; GetDefaultOutputNameFor
        /// replaces "{Name}" in it, and null means item names are used unchanged.
        /// </summary>
        private string defaultFileName;
        /// <summary>
        /// Kept in document order, and Save writes the items back in that order.
        /// </summary>
        private List<TemplateFileItem> files = new List<TemplateFileItem>();
        private List<TemplateStyleDefinition> styles = new List<TemplateStyleDefinition>();

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public GarreTixPath FileName
        {
            get
            {
                return fileName;
            }
            private set
            {
                fileName = value;
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsSystemTemplate
        {
            get { return isSystemTemplate; }
            set { isSystemTemplate = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string DefaultFileName
        {
            get { return defaultFileName; }
            set { defaultFileName = value; }
        }

        public List<TemplateFileItem> Files
        {
            get
            {
                return files;
            }
            private set
            {
                files = value;
            }
        }

        public List<TemplateStyleDefinition> Styles
        {
            get
            {
                return styles;
            }
            private set
            {
                styles = value;
            }
        }

        /// <summary>
        /// Used by the loaders, which fill every field from the XML; language stays null until the
        /// meta block is read.
        /// </summary>
        private Template()
        {

        }

        public Template(string language)
        {
            this.language = language;
        }

        /// <summary>
        /// Reads only the meta block, so Files and Styles stay empty on the returned template. Any
        /// exception, such as the NullReferenceException raised when the root or meta element is
        /// absent, is shown to the user rather than thrown.
        /// </summary>
        public static Template LoadMetaInfo(GarreTixPath file)
        {
            Template template = null;
            try
            {
                template = new Template();
                // Set before reading so that even a template whose parsing fails still carries the
                // path it came from.
                template.fileName = file;

                string source = ApplicationProfile.Default.LoadTextFile(file, true);

                if (!string.IsNullOrWhiteSpace(source))
                {
                    XDocument xDocument = XDocument.Parse(source);
                    XElement metaInfo = xDocument.Element("sim-template").Element("meta");

                    template.id = XmlUtils.GetValue(metaInfo.Element("id"));
                    template.name = XmlUtils.GetValue(metaInfo.Element("name"));
                    template.description = XmlUtils.GetValue(metaInfo.Element("description"));
                    template.author = XmlUtils.GetValue(metaInfo.Element("author"));
                    template.type = XmlUtils.GetValue(metaInfo.Element("type"));
                    template.language = XmlUtils.GetValue(metaInfo.Element("language"));
                }
                else
                {
                    // An empty or whitespace-only file yields null, unlike a parse failure.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Execution continues after the dialog, so the partly filled template is returned.
                MessageBox.Show(ex.ToString(), "Template Definition Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return template;
        }

        public static Template Load(string filename)
        {
            return Load(new GarreTixPath(PathKind.LocalComputer, filename));
        }

        /// <summary>
        /// Unlike LoadMetaInfo, there is no exception handling here, so read and parse errors reach
        /// the caller. The path is recorded afterwards so that a later Save() writes back to the
        /// same file.
        /// </summary>
        public static Template Load(GarreTixPath file)
        {
            Template template = LoadFromXDocument(XDocument.Parse(ApplicationProfile.Default.LoadTextFile(file, true)));
            template.fileName = file;
            return template;
        }

        /// <summary>
        /// Requires the sim-template root and its meta element; files and styles are optional and
        /// leave their lists empty when absent.
        /// </summary>
        public static Template LoadFromXDocument(XDocument document)
        {
            Template template = new Template();

            XElement templateNode = document.Element("sim-template");

            XElement metaInfo = templateNode.Element("meta");

            template.id = XmlUtils.GetValue(metaInfo.Element("id"));
            template.name = XmlUtils.GetValue(metaInfo.Element("name"));
            template.description = XmlUtils.GetValue(metaInfo.Element("description"));
            template.author = XmlUtils.GetValue(metaInfo.Element("author"));
            template.type = XmlUtils.GetValue(metaInfo.Element("type"));
            template.language = XmlUtils.GetValue(metaInfo.Element("language"));

            XElement files = templateNode.Element("files");
            if (files != null)
            {
                template.defaultFileName = XmlUtils.GetValue(files.Attribute("defaultName"));
                foreach (XElement elem in files.Elements("file"))
                {
                    // Each item receives this template as its owner, so items can reach
                    // template-wide data.
                    TemplateFileItem templateFileItem = TemplateFileItem.Load(template, elem);
                    template.files.Add(templateFileItem);
                }
            }

            XElement styles = templateNode.Element("styles");
            if (styles != null)
            {
                foreach (XElement elem in styles.Elements("style"))
                {
                    TemplateStyleDefinition templateStyleDefinition = TemplateStyleDefinition.Load(template, elem);
                    template.styles.Add(templateStyleDefinition);
                }
            }

            return template;
        }

        public static Template LoadByID(string languageID, string templateID)
        {
            // For example, languageID "cs" and templateID "Entity" give
            // CodeTemplatesPath/cs/Entity/Main.simt, which Load(string) treats as a local-computer
            // path.
            return Template.Load(System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, languageID), templateID), "Main.simt"));
        }

        public static Template LoadMetaInfo(string languageID, GarreTixPath templatePath, bool isSystem)
        {
            // Only the Main.simt inside templatePath is read, and only its meta block.
            return Template.LoadMetaInfo(GarreTixPath.Combine(templatePath, "Main.simt"));
        }

        public override string ToString()
        {
            return name;
        }

        public void Save(GarreTixPath fileName)
        {
            // Recorded before writing so that the parameterless Save targets this path from now
            // on.
            this.fileName = fileName;
            using (XmlTextWriter xw = ApplicationProfile.Default.GetXmlTextWriter(fileName))
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartElement("sim-template");
                xw.WriteStartElement("meta");
                xw.WriteElementString("id", id);
                xw.WriteElementString("name", name);
                xw.WriteElementString("description", description);
                xw.WriteElementString("author", author);
                xw.WriteElementString("type", type);
                xw.WriteElementString("language", language);
                xw.WriteEndElement();
                xw.WriteStartElement("files");
                // The attribute must be written right after the files start tag, before any file
                // element, because XmlTextWriter cannot add attributes once content has been
                // written.
                if (!string.IsNullOrWhiteSpace(defaultFileName))
                {
                    xw.WriteAttributeString("defaultName", defaultFileName);
                }
                // Each item writes its own "file" element inside this files element.
                foreach (var file in files)
                {
                    file.Save(xw);
                }
                xw.WriteEndElement();

                xw.WriteStartElement("styles");
                foreach (var style in styles)
                {
                    style.Save(xw);
                }
                xw.WriteEndElement();
                // Closes the sim-template root; disposing the writer at the end of the using block
                // flushes it.
                xw.WriteEndElement();
            }
        }

        public void Save()
        {
            this.Save(this.fileName);
        }

        /// <summary>
        /// When defaultFileName is null, the item name is returned with no correction or uniqueness
        /// check. Otherwise, with "{Name}Form.cs" and "Customer", the text becomes
        /// "CustomerForm.cs" and is then passed through GetCorrectFileName and GetFreeFileName.
        /// </summary>
        public string GetDefaultOutputNameFor(string itemName)
        {
            if (defaultFileName == null)
            {
                return itemName;
            }
            return GarreTix.Common.Utils.IOUtils.GetFreeFileName(IOUtils.GetCorrectFileName(defaultFileName.Replace("{Name}", itemName)));
        }

        /// <summary>
        /// Replaces the first item whose name matches, keeping its position in the list. If no name
        /// matches, the list is left unchanged and nothing is added.
        /// </summary>
        public void SetFile(string name, TemplateFileItem templateFileItem)
        {
            for (int i = 0; i < files.Count; i++)
            {
                if (files[i].Name == name)
                {
                    files[i] = templateFileItem;
                    break;
                }
            }
        }

        private TemplateFileItem GetFile(string name)
        {
            // Returns the first item with a matching name, or null when none matches.
            return files.FirstOrDefault(x => x.Name == name);
        }
    }
}
