using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;

namespace GarreTix.Common.TextRendering
{
	#region PageSection class

	/// <summary>
	/// A section of a page.
	/// </summary>
	[Serializable]
	public class PageSection : IFormattedTextOwner
	{
		#region Private Fields

		private Section owner;
		private FormattedText text;

		#endregion

		#region Public Properties

		/// <summary>
		/// Owning section.
		/// </summary>
		public Section Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// Formatted text.
		/// </summary>
		public FormattedText Text
		{
			get { return text; }
			set { text = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Empty constructor. Resets the text so it doesn't start out as null.
		/// </summary>
		private PageSection()
		{
			// Text is never null after construction, and the new text is owned by this section
			// from the start.
			this.text = new FormattedText();
			this.text.Owner = this;
		}

		/// <summary>
		/// Constructor. Creates a new PageSection that will belong to the passed owner section.
		/// </summary>
		/// <param name="owner"></param>
		public PageSection(Section owner) : this()
		{
			this.owner = owner;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Loads a new PageSection from an XElement in Xml.
		/// </summary>
		/// <param name="xElement"></param>
		public static PageSection FromXElement(XElement xElement)
		{
			if (xElement == null)
				return null;

			PageSection s = new PageSection();
			// The loaded text replaces the one made by the constructor and its owner is not set
			// here; the owner section is not read from XML either and stays null until assigned.
			s.text = FormattedText.LoadFromXml(xElement.Element("text"), false);
			return s;
		}

		#endregion

		#region Update Methods

		/// <summary>
		/// Notifies that the text has changed. Does nothing for a page section.
		/// </summary>
		public void NotifyTextChanged()
		{
		}

		#endregion

		#region IFormattedTextOwner Members

		FormattedText IFormattedTextOwner.Owner
		{
			get
			{
				// Without an owning section there is no parent text, so the explicit interface
				// member returns null.
				if (owner == null)
					return null;

				return owner.Owner;
			}
		}

		#endregion
	}

	#endregion
}
