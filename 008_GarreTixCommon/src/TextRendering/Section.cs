/*
 * Defines one document section: its name, header and footer page sections, and the default page
 * layout, along with their XML form. Every construction path goes through the private constructor,
 * which first sets up an A4 page in millimetres with 20 margins and 15 header and footer offsets.
 * Save writes the header and footer only when they hold text. FromXElement fills in empty header
 * and footer sections when those are absent, so a section loaded from XML always has both.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class Section
    {
        private FormattedText owner;
        private string name;
        private PageSection header;
        private PageSection footer;
        private DefinitionPage defaultPage;

        public FormattedText Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PageSection Header
        {
            get { return header; }
            set { header = value; }
        }

        public PageSection Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// The setter also points the page back at this section. Any page assigned here, including
        /// one just loaded from XML, is therefore re-linked to its owner.
        /// </summary>
        public DefinitionPage DefaultPage
        {
            get { return defaultPage; }
            set
            {
                defaultPage = value;
                defaultPage.Section = this;
            }
        }

        /// <summary>
        /// Default layout: 210 by 297 millimetres, uniform 20 margins, and header and footer
        /// offsets of 15. The page is linked back to this section before the header and footer are
        /// created.
        /// </summary>
        private Section()
        {
            defaultPage = new DefinitionPage();
            defaultPage.Unit = GarreTix.Common.Geometry.LengthUnit.Milimeter;
            defaultPage.Size = new System.Drawing.SizeF(210, 297);
            defaultPage.Margins = new Margins(20.0f);
            defaultPage.HeaderOffset = 15.0f;
            defaultPage.FooterOffset = 15.0f;
            defaultPage.Section = this;

            header = new PageSection(this);
            footer = new PageSection(this);
        }

        public Section(FormattedText owner)
            : this()
        {
            this.owner = owner;
        }

        public Section(FormattedText owner, string name)
            : this(owner)
        {
            this.name = name;
        }

        /// <summary>
        /// Writes a "section" element with a name attribute. Header and footer are written only
        /// when their text is non-null and has length above zero, and default-page only when a page
        /// is set.
        /// </summary>
        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", name);
            if ((header != null) && (header.Text != null) && (header.Text.Length > 0))
            {
                writer.WriteStartElement("header");
                header.Text.SaveToXml(writer);
                writer.WriteEndElement();
            }
            if ((footer != null) && (footer.Text != null) && (footer.Text.Length > 0))
            {
                writer.WriteStartElement("footer");
                footer.Text.SaveToXml(writer);
                writer.WriteEndElement();
            }
            if (defaultPage != null)
            {
                writer.WriteStartElement("default-page");
                defaultPage.Save(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds through the private constructor, so Owner stays null and must be assigned by the
        /// caller. The default-page element is read through its nested "page" child. When that
        /// element is missing, the A4 defaults from the constructor remain.
        /// </summary>
        public static Section FromXElement(XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            Section result = new Section();

            result.name = XmlUtils.GetValue(xelem.Attribute("name"));

            result.header = PageSection.FromXElement(xelem.Element("header"));
            // A missing or unreadable header falls back to an empty section tied to this result,
            // so callers never see a null header.
            if (result.header == null)
            {
                result.header = new PageSection(result);
            }
            result.footer = PageSection.FromXElement(xelem.Element("footer"));
            if (result.footer == null)
            {
                result.footer = new PageSection(result);
            }

            if (xelem.Element("default-page") != null)
            {
                result.DefaultPage = DefinitionPage.FromXElement(xelem.Element("default-page").Element("page"));
            }

            return result;
        }
    }
}
