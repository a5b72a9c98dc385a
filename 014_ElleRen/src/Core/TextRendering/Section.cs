/*
 * Groups a named header, footer and default page layout for a formatted text, and writes and reads
 * them as a "section" XML element. A new section starts with a default page in millimetres, 210 by
 * 297, with margins of 20 and header and footer offsets of 15, plus an empty header and footer.
 * Saving omits an empty header or footer, and loading replaces a missing one with a new empty
 * PageSection, so both are non-null after a load.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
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

        public DefinitionPage DefaultPage
        {
            get { return defaultPage; }
            set
            {
                // The setter links the page back to this section, so a page assigned here reports
                // this section as its owner.
                this.defaultPage = value;
                defaultPage.Section = this;
            }
        }

        /// <summary>
        /// Used only by the constructors below and by FromXElement; a section built by this
        /// constructor alone has no owner.
        /// </summary>
        private Section()
        {
            defaultPage = new DefinitionPage();
            defaultPage.Unit = LengthUnit.Milimeter;
            defaultPage.Size = new SizeF(210f, 297f);
            defaultPage.Margins = new Margins(20f);
            defaultPage.HeaderOffset = 15f;
            defaultPage.FooterOffset = 15f;

            this.header = new PageSection(this);
            this.footer = new PageSection(this);
        }

        public Section(FormattedText owner) :this()
        {
            this.owner = owner;
        }

        public Section(FormattedText owner, string name) : this(owner)
        {
            this.name = name;
        }

        #region Save & Load

        public void Save(XmlTextWriter writer)
        {
            // Child elements go in a fixed order inside the section element: header, footer, then
            // default page.
            writer.WriteStartElement("section");
            writer.WriteAttributeString("name", name);

            if (header != null && header.Text != null && header.Text.Length > 0)
            {
                writer.WriteStartElement("header");
                header.Text.SaveToXml(writer);
                writer.WriteEndElement();
            }

            if (footer != null && footer.Text != null && footer.Text.Length > 0)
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

        public static Section FromXElement(XElement xelem)
        {
            if (xelem == null) return null;

            // Built with the private constructor, so Owner is left null here.
            Section section = new Section();

            section.name = XmlUtils.GetValue(xelem.Attribute("name"));

            section.header = PageSection.FromXElement(xelem.Element("header"));
            if(section.header == null) section.header = new PageSection(section);
            section.footer = PageSection.FromXElement(xelem.Element("footer"));
            if (section.footer == null) section.footer = new PageSection(section);

            if (xelem.Element("default-page") != null)
            {
                // Reads the nested page element and assigns it through DefaultPage so the back
                // link to this section is set. Without a default-page element, the constructor's
                // default page is kept.
                section.DefaultPage = DefinitionPage.FromXElement(xelem.Element("default-page").Element("page"));
            }

            return section;
        }

        #endregion
    }
}
