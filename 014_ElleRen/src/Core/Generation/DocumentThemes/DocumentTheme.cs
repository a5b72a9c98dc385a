using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Core.Generation.DocumentThemes
{
    /// <summary>
    /// The look of a generated documentation: its paragraph, text and table styles by name, kept in
    /// a theme file (.simdth).
    /// </summary>
    public class DocumentTheme
    {
        public string Name { get; set; }

        /// <summary>The file the theme was loaded from or saved to; null for a new theme.</summary>
        public GarreTixPath Filename { get; set; }

        /// <summary>A theme of the user's profile, which the theme editor saves in place.</summary>
        public bool IsGlobal { get; set; }

        public Dictionary<string, ParagraphStyle> ParagraphStyles { get; } = new Dictionary<string, ParagraphStyle>();

        public Dictionary<string, TextStyle> TextStyles { get; } = new Dictionary<string, TextStyle>();

        public Dictionary<string, TableStyle> TableStyles { get; } = new Dictionary<string, TableStyle>();

        public static DocumentTheme Load(string fileName)
        {
            XElement root = XElement.Load(fileName);
            var theme = new DocumentTheme
            {
                Name = (string)root.Attribute("name") ?? Path.GetFileNameWithoutExtension(fileName),
                Filename = new GarreTixPath(PathKind.LocalComputer, fileName)
            };
            foreach (XElement style in root.Element("paragraph-styles")?.Elements("style") ?? Enumerable.Empty<XElement>())
                Add(theme.ParagraphStyles, ParagraphStyle.FromXElement(style));
            foreach (XElement style in root.Element("text-styles")?.Elements("style") ?? Enumerable.Empty<XElement>())
                Add(theme.TextStyles, TextStyle.FromXElement(style));
            foreach (XElement style in root.Element("table-styles")?.Elements("style") ?? Enumerable.Empty<XElement>())
                Add(theme.TableStyles, TableStyle.FromXElement(style));
            return theme;
        }

        private static void Add<T>(Dictionary<string, T> styles, T style) where T : IFormattedTextStyle
        {
            if (style?.Name != null)
                styles[style.Name] = style;
        }

        public void Save(GarreTixPath fileName)
        {
            Save(fileName.Path);
        }

        public void Save(string fileName)
        {
            using (var writer = new XmlTextWriter(fileName, Encoding.UTF8) { Formatting = Formatting.Indented })
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("document-theme");
                if (!string.IsNullOrEmpty(Name))
                    writer.WriteAttributeString("name", Name);
                writer.WriteStartElement("paragraph-styles");
                foreach (ParagraphStyle style in ParagraphStyles.Values)
                    style.Save(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("text-styles");
                foreach (TextStyle style in TextStyles.Values)
                    style.SaveToXml(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("table-styles");
                foreach (TableStyle style in TableStyles.Values)
                    style.Save(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            Filename = new GarreTixPath(PathKind.LocalComputer, fileName);
        }

        /// <summary>Takes the style out of the theme, whichever kind it is.</summary>
        public void Remove(IFormattedTextStyle style)
        {
            ParagraphStyles.Remove(style.Name);
            TextStyles.Remove(style.Name);
            TableStyles.Remove(style.Name);
        }

        /// <summary>
        /// Gives the style a new name, kept under it in its dictionary; a name that another style
        /// of its kind holds is refused and the style keeps its name.
        /// </summary>
        public void Rename(IFormattedTextStyle style, string newName)
        {
            if (string.IsNullOrEmpty(newName) || newName == style.Name)
                return;
            if (style is ParagraphStyle paragraphStyle)
                Rename(ParagraphStyles, paragraphStyle, newName);
            else if (style is TextStyle textStyle)
                Rename(TextStyles, textStyle, newName);
            else if (style is TableStyle tableStyle)
                Rename(TableStyles, tableStyle, newName);
        }

        private static void Rename<T>(Dictionary<string, T> styles, T style, string newName) where T : IFormattedTextStyle
        {
            if (styles.ContainsKey(newName))
                return;
            styles.Remove(style.Name);
            style.Name = newName;
            styles.Add(newName, style);
        }
    }
}
