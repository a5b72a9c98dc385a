/*
 * Holds the lists of sections, pages and paragraph definitions that describe a document, and
 * converts the sections and pages to and from XML. Save writes a "definition" element whose
 * "sections" and "pages" children appear only when their list is non-empty. FromXElement treats a
 * missing child as an empty list, so an empty list round-trips as empty.
 */
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;
using System;
namespace GarreTix.Common.TextRendering
{
	[Serializable]
	public class DocumentDefinition
	{
                private List<Section> sections = new List<Section>();
                private List<DefinitionPage> pages = new List<DefinitionPage>();
                private List<ParagraphDefinition> paragraphs = new List<ParagraphDefinition>();
		#region Public Properties

		public List<Section> Sections
		{
			get
			{
				return sections;
			}
			set
			{
				sections = value;
			}
		}

		public List<DefinitionPage> Pages
		{
			get
			{
				return pages;
			}
			set
			{
				pages = value;
			}
		}

		public List<ParagraphDefinition> Paragraphs
		{
			get
			{
				return paragraphs;
			}
			set
			{
				paragraphs = value;
			}
		}
		#endregion

		#region Constructors

		public DocumentDefinition()
		{
		}

                /// <summary>
                /// The new object gets its own lists, but they hold the same element instances as
                /// the source. Editing an element shows in both objects, while adding to or
                /// removing from one list does not affect the other.
                /// </summary>
                public DocumentDefinition(DocumentDefinition definition)
                {
                        sections.AddRange(definition.sections);
                        pages.AddRange(definition.pages);
                        paragraphs.AddRange(definition.paragraphs);
                }
		#endregion

		#region Public Methods

		public void AddSection(Section section)
		{
			sections.Add(section);
		}

		public void AddPage(DefinitionPage page)
		{
			pages.Add(page);
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Each section and page writes its own element inside its container; the caller owns the
		/// writer and any enclosing document.
		/// </summary>
		public void Save(XmlTextWriter writer)
		{
			writer.WriteStartElement("definition");
			if (sections.Count > 0)
			{
				writer.WriteStartElement("sections");
				foreach(Section section in sections)
					section.Save(writer);
				writer.WriteEndElement();
			}
			if (pages.Count > 0)
			{
				writer.WriteStartElement("pages");
				foreach(DefinitionPage page in pages)
					page.Save(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Returns null for a null element. The element's own name is not checked; only its
		/// "sections"/"section" and "pages"/"page" children are read, in document order.
		/// </summary>
		public static DocumentDefinition FromXElement(XElement xelement)
		{
			if (xelement == null)
				return null;
			DocumentDefinition definition;
			definition = new DocumentDefinition();
			XElement xsections = xelement.Element("sections");
			if (xsections != null)
			{
				foreach(XElement xsection in xsections.Elements("section"))
				{
					Section section = Section.FromXElement(xsection);
					definition.AddSection(section);
				}
			}
			XElement xpages = xelement.Element("pages");
			if (xpages != null)
			{
				foreach(XElement xpage in xpages.Elements("page"))
				{
					DefinitionPage page = DefinitionPage.FromXElement(xpage);
					definition.AddPage(page);
				}
			}
			return definition;
		}

		#endregion
	}
}
