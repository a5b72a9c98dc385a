using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;

using GarreTix.Common.Utils;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;


namespace GarreTix.Common.TextRendering
{
	#region ParagraphDefinition class

	/// <summary>
	/// Defines the formatting of a paragraph.
	/// </summary>
	[Serializable]
	public class ParagraphDefinition
	{
		#region Private Fields

		private ParagraphStyle style = new ParagraphStyle();

		private string bookmarkId;
		/// <summary>
		/// Default tab spacing, in the same units as the offset passed to GetNextTab.
		/// </summary>
		private float defaultTab = 60;
		private List<TabDefinition> tabs = new List<TabDefinition>();
		private bool isRightToLeft;
		private string listNumber;

		#endregion

		#region Public Properties

		/// <summary>
		/// Units in which this ParagraphDefinition specifies its dimensions (indents, spacing).
		/// </summary>
		public LengthUnit Unit
		{
			// Most formatting properties forward to the style, so replacing Style changes all of
			// them at once.
			get { return style.Unit; }
			set
			{
				style.Unit = value;
			}
		}

		/// <summary>
		/// The style for this paragraph definition.
		/// </summary>
		public ParagraphStyle Style
		{
			get { return style; }
			set
			{
				style = value;
			}
		}

		/// <summary>
		/// The alignment of the paragraph definition.
		/// </summary>
		public HorizontalAlignment HorizontalAlignment
		{
			get { return style.HorizontalAlignment; }
			set
			{
				style.HorizontalAlignment = value;
			}
		}

		/// <summary>
		/// The type of this paragraph (normal or heading).
		/// </summary>
		public ParagraphType ParagraphType
		{
			get { return style.ParagraphType; }
			set
			{
				style.ParagraphType = value;
			}
		}

		/// <summary>
		/// Line spacing.
		/// </summary>
		public float LineSpacing
		{
			get { return style.LineSpacing; }
			set
			{
				style.LineSpacing = value;
			}
		}

		/// <summary>
		/// Space before the paragraph in millimeters.
		/// </summary>
		public double SpaceBefore
		{
			get { return style.SpaceBefore; }
			set
			{
				style.SpaceBefore = value;
			}
		}

		/// <summary>
		/// Space after the paragraph in millimeters.
		/// </summary>
		public double SpaceAfter
		{
			get { return style.SpaceAfter; }
			set
			{
				style.SpaceAfter = value;
			}
		}

		/// <summary>
		/// First line indent in millimeters.
		/// </summary>
		public double FirstLineIndent
		{
			get { return style.FirstLineIndent; }
			set
			{
				style.FirstLineIndent = value;
			}
		}

		/// <summary>
		/// Gets the first line indent in pixels for the given dpi.
		/// </summary>
		/// <param name="dpi"></param>
		/// <returns></returns>
		public float GetFirstLineIndentInPixels(int dpi)
		{
			return Unit.GetPrecisePixels(FirstLineIndent, dpi);
		}

		/// <summary>
		/// Left indent in millimeters.
		/// </summary>
		public double LeftIndent
		{
			get { return style.LeftIndent; }
			set
			{
				style.LeftIndent = value;
			}
		}

		/// <summary>
		/// Gets the left indent in pixels for the given dpi.
		/// </summary>
		/// <param name="dpi"></param>
		/// <returns></returns>
		public float GetLeftIndentInPixels(int dpi)
		{
			return Unit.GetPrecisePixels(LeftIndent, dpi);
		}

		/// <summary>
		/// Right indent in millimeters.
		/// </summary>
		public double RightIndent
		{
			get { return style.RightIndent; }
			set
			{
				style.RightIndent = value;
			}
		}

		/// <summary>
		/// Gets the right indent in pixels for the given dpi.
		/// </summary>
		/// <param name="dpi"></param>
		/// <returns></returns>
		public float GetRightIndentInPixels(int dpi)
		{
			return Unit.GetPrecisePixels(RightIndent, dpi);
		}

		/// <summary>
		/// Global bookmark id.
		/// </summary>
		public string BookmarkId
		{
			get { return bookmarkId; }
			set { bookmarkId = value; }
		}

		public float DefaultTab
		{
			get { return defaultTab; }
			set { defaultTab = value; }
		}

		public List<TabDefinition> Tabs
		{
			get { return tabs; }
			set { tabs = value; }
		}

		public BulletType BulletType
		{
			get { return style.BulletType; }
			set
			{
				style.BulletType = value;
			}
		}

		public bool IsRightToLeft
		{
			get { return isRightToLeft; }
			set { isRightToLeft = value; }
		}

		#endregion

		#region Lists Properties

		public NumberingType NumberingType
		{
			get { return style.NumberingType; }
		}

		public string ListNumber
		{
			get { return listNumber; }
			set { listNumber = value; }
		}

		#endregion

		#region Constructors

		public ParagraphDefinition() { }
		
		public ParagraphDefinition(ParagraphDefinition definition)
		{
			if (definition != null)
			{
				if (definition.style != null)
				{
					// The style is copied, but the tab list is a new list holding the same
					// TabDefinition objects. DefaultTab is not copied and stays at 60.
					this.style = new ParagraphStyle(definition.style);
				}
				this.tabs = new List <TabDefinition>(definition.tabs);
				this.listNumber = definition.listNumber;
				this.BookmarkId = definition.bookmarkId;
				this.IsRightToLeft = definition.isRightToLeft;
			}
		}

		#endregion

		#region Xml

		private void WriteTabs(XmlTextWriter writer)
		{
			if (tabs != null && tabs.Count > 0)
			{
				writer.WriteStartElement("tabs");
				foreach (TabDefinition tab in tabs)
				{
					tab.Save(writer, this.Unit);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Saves this ParagraphDefinition to Xml.
		/// </summary>
		/// <param name="writer">Target XmlWriter.</param>
		public void Save(XmlTextWriter writer)
		{
			//
			// Save style attributes first on this element, then write the style.
			//

			if (!String.IsNullOrEmpty(bookmarkId))
			{
				writer.WriteAttributeString("bookmark-ref", bookmarkId);
			}

			if (isRightToLeft)
			{
				writer.WriteAttributeString("is-rtl", XmlUtils.BooleanToString(isRightToLeft));
			}

			style.Save(writer);

			WriteTabs(writer);
		}

		/// <summary>
		/// Loads an instance of ParagraphDefinition from an XmlNode.
		/// </summary>
		/// <param name="xelem">XML element.</param>
		/// <returns>new ParagraphDefinition.</returns>
		public static ParagraphDefinition FromXElement(XElement xelem)
		{
			ParagraphDefinition def = new ParagraphDefinition();
			// A nested style element takes precedence; otherwise the older flat attributes on this
			// element are read, with the same defaults the style uses (line spacing 1, spacing and
			// indents 0).
			var styleElem = xelem.Element("style");
			if (styleElem != null)
			{
				def.style = ParagraphStyle.FromXElement(styleElem);
			}
			else
			{
				def.ParagraphType = FormattedTextXmlUtils.ParagraphTypeFromString(XmlUtils.GetValue(xelem.Attribute("type")));
				def.HorizontalAlignment = FormattedTextXmlUtils.AlignmentFromString(XmlUtils.GetValue(xelem.Attribute("alignment")));

				def.LineSpacing = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("line-spacing")), 1);

				def.SpaceBefore = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xelem.Attribute("space-before")), 0);
				def.SpaceAfter = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xelem.Attribute("space-after")), 0);

				def.FirstLineIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xelem.Attribute("first-indent")), 0);
				def.LeftIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xelem.Attribute("left-indent")), 0);
				def.RightIndent = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(xelem.Attribute("right-indent")), 0);

				def.BulletType = FormattedTextXmlUtils.BulletTypeFromString(XmlUtils.GetValue(xelem.Attribute("bullet-type")));
				def.Style.Numbering = new Numbering(FormattedTextXmlUtils.NumberingTypeFromString(XmlUtils.GetValue(xelem.Attribute("numbering-type"))));
			}

			// The unit is read after the style, so a unit attribute on this element overrides the
			// one in the style element.
			var unitAttrib = xelem.Attribute("unit");
			if (unitAttrib != null)
			{
				def.Unit = LengthUnit.GetBySymbol(XmlUtils.GetValue(unitAttrib), LengthUnit.Milimeter);
			}

			def.BookmarkId = XmlUtils.GetValue(xelem.Attribute("bookmark-ref"));
			def.IsRightToLeft = XmlUtils.GetBooleanValue(xelem.Attribute("is-rtl"), false);

			// Tabs are read after the unit is settled so their offsets are interpreted in that
			// unit.
			XElement tabs = xelem.Element("tabs");
			if(tabs != null)
			{
				foreach (XElement tab in tabs.Elements("tab"))
				{
					def.tabs.Add(TabDefinition.FromXElement(tab, def.Unit));
				}
			}

			return def;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a copy of the passed paragraph definition, returns null if the passed ParagraphDefinition is null.
		/// </summary>
		/// <param name="paragraphDefinition"></param>
		public static ParagraphDefinition CopyFrom(ParagraphDefinition paragraphDefinition)
		{
			if (paragraphDefinition == null)
				return null;
			return new ParagraphDefinition(paragraphDefinition);
		}

		/// <summary>
		/// Gets the sublevel of the heading for this style. This assumes that paragraph type is heading and just returns some enum value back.
		/// </summary>
		/// <returns></returns>
		public int GetHeadingLevel()
		{
			// Heading1 gives 0, Heading7 gives 6; Normal and every non heading type give -1. This
			// relies on the heading enum values being consecutive.
			if (this.ParagraphType == ParagraphType.Normal)
				return -1;
			else if (this.ParagraphType >= ParagraphType.Heading1 && this.ParagraphType <= ParagraphType.Heading7)
				return this.ParagraphType - ParagraphType.Heading1;
			return -1;
		}

		/// <summary>
		/// Returns True if this ParagraphStyle has a type for a heading.
		/// </summary>
		/// <returns></returns>
		public bool IsHeading()
		{
			return this.ParagraphType >= ParagraphType.Heading1 && this.ParagraphType <= ParagraphType.Heading7;
		}

		/// <summary>
		/// Returns true if this paragraph definition is a part of a list.
		/// </summary>
		/// <returns></returns>
		public bool IsListPart()
		{
			return (this.ParagraphType == ParagraphType.BulletedList) ||
					(this.ParagraphType == ParagraphType.NewNumberedList) ||
					(this.ParagraphType == ParagraphType.NumberedList) ||
					(!(this.style.ParagraphType >= ParagraphType.Heading1 && this.style.ParagraphType <= ParagraphType.Heading7) && this.style.NumberingType != NumberingType.None);
		}

		public TabDefinition GetNextTab(float x, int dpi)
		{
			// Distance from x to the next default tab stop. With defaultTab 60 and x 100 this is
			// 120 - 100 = 20. When x is already on a stop the result is 0, so a full 60 is used
			// instead.
			float target = (float)Math.Ceiling((double)x / defaultTab) * defaultTab - x;
			if (target == 0)
				target = 60;

			//Custom tabs next
			if (tabs != null && tabs.Count > 0)
			{
				// Custom tabs are checked in offset order and the first one right of x wins; the
				// returned tab holds the distance from x in pixels, not an absolute offset.
				foreach (TabDefinition tab in tabs.OrderBy(t => t.Offset))
				{
					if (tab.GetOffsetInPixels(dpi) > x)
						return new TabDefinition(tab.Alignment, tab.GetOffsetInPixels(dpi) - x, tab.LeaderCharacter) { Unit = LengthUnit.Pixel };
				}
			}

			//Default tab distance
			return new TabDefinition(TabAlignment.Left, target, ' ') { Unit = LengthUnit.Pixel };
		}

		public TabDefinition GetTab(double offset)
		{
			foreach (var tab in tabs)
			{
				// Offsets are matched after rounding the difference to 4 decimals, so small
				// floating point differences still find the tab.
				if (Math.Round(tab.Offset - offset, 4) == 0)
					return tab;
			}
			return null;
		}

		public string GetOrCreateBookmark()
		{
			// A bookmark id is created once and kept, so repeated calls return the same id.
			if (String.IsNullOrEmpty(bookmarkId))
				bookmarkId = "bk-" + Guid.NewGuid().ToString();
			return bookmarkId;
		}

		public float GetSpaceBeforeInPixels(int dpi)
		{
			return this.Unit.GetPrecisePixels(this.SpaceBefore, dpi);
		}

		public float GetSpaceAfterInPixels(int dpi)
		{
			return this.Unit.GetPrecisePixels(this.SpaceAfter, dpi);
		}

		#endregion
	}

	#endregion
}
