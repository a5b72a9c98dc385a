/*
 * Holds a formatted text block that belongs to a Section and acts as that text's owner. Its
 * explicit IFormattedTextOwner.Owner returns the section's Owner, or null when no section is set.
 */
using System;
using System.Xml.Linq;

using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class PageSection : IFormattedTextOwner
	{
		private Section owner;
		private FormattedText text;

		public Section Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		public FormattedText Text
		{
			get { return text; }
			set { text = value; }
		}

		private PageSection()
		{
			this.text = new FormattedText();
			this.text.Owner = this;
		}

		public PageSection(Section owner): this()
		{
			this.owner = owner;
		}

		public static PageSection FromXElement(XElement xElement)
		{
			if (xElement == null)
				return null;

			PageSection section = new PageSection();

			// Replaces the empty text made by the constructor; this method sets neither the loaded
			// text's Owner nor the section's owner.
			section.text = FormattedText.LoadFromXml(xElement.Element("text"), false);

			return section;
		}

		public void NotifyTextChanged()
		{

		}

		FormattedText IFormattedTextOwner.Owner
		{
			get
			{
				if (owner == null)
					return null;

				return owner.Owner;
			}
		}
	}
}
