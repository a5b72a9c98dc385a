/*
 * Describes one paragraph's layout: a ParagraphStyle holding alignment, type, spacing, indents,
 * bullets and numbering, plus a length unit, tab stops, a default tab width and the rendered list
 * number. Most properties read and write the style directly, and the InPixels variants convert
 * unit values to pixels at the current DPI. Save and FromXElement round-trip the unit, style and
 * tabs, and GetNextTab finds where a tab character at a pixel position should end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

using RenneTo;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public class ParagraphDefinition
	{
		/// <summary>
		/// Style lengths and tab offsets are in this unit; millimetre is the default and is not
		/// written to XML.
		/// </summary>
		private LengthUnit unit = LengthUnit.Milimeter;
		private ParagraphStyle style = new ParagraphStyle();
		private string listNumber;
		/// <summary>
		/// Default tab spacing in pixels, independent of the unit.
		/// </summary>
		private float defaultTab = 60;
		private List<TabDefinition> tabs = new List<TabDefinition>();

		public LengthUnit Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		public ParagraphStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get { return style.HorizontalAlignment; }
			set { style.HorizontalAlignment = value; }
		}

		public ParagraphType ParagraphType
		{
			get { return style.ParagraphType; }
			set { style.ParagraphType = value; }
		}

		public float LineSpacing
		{
			get { return style.LineSpacing; }
			set { style.LineSpacing = value; }
		}

		/// <summary>
		/// In units
		/// </summary>
		public double SpaceBefore
		{
			get { return style.SpaceBefore; }
			set { style.SpaceBefore = value; }
		}

		/// <summary>
		/// In pixels
		/// </summary>
		public float SpaceBeforeInPixels
		{
			get { return (float)Unit.GetPrecisePixels(SpaceBefore, DrawingUtils.GetCurrentDpi()); }
		}

		/// <summary>
		/// In unit
		/// </summary>
		public double SpaceAfter
		{
			get { return style.SpaceAfter; }
			set { style.SpaceAfter = value; }
		}

		/// <summary>
		/// In pixels
		/// </summary>
		public float SpaceAfterInPixels
		{
			get { return (float)Unit.GetPrecisePixels(SpaceAfter, DrawingUtils.GetCurrentDpi()); }
		}

		/// <summary>
		/// In units
		/// </summary>
		public double FirstLineIndent
		{
			get { return style.FirstLineIndent; }
			set { style.FirstLineIndent = value; }
		}

		/// <summary>
		/// In pixels
		/// </summary>
		public float FirstLineIndentInPixels
		{
			get { return (float)Unit.GetPrecisePixels(FirstLineIndent, DrawingUtils.GetCurrentDpi()); }
		}

		/// <summary>
		/// In units
		/// </summary>
		public double LeftIndent
		{
			get { return style.LeftIndent; }
			set { style.LeftIndent = value; }
		}

		/// <summary>
		/// In pixels
		/// </summary>
		public float LeftIndentInPixels
		{
			get { return (float)Unit.GetPrecisePixels(LeftIndent, DrawingUtils.GetCurrentDpi()); }
		}

		/// <summary>
		/// In unit
		/// </summary>
		public double RightIndent
		{
			get { return style.RightIndent; }
			set { style.RightIndent = value; }
		}

		/// <summary>
		/// In pixels
		/// </summary>
		public float RightIndentInPixels
		{
			get { return (float)Unit.GetPrecisePixels(RightIndent, DrawingUtils.GetCurrentDpi()); }
		}

		/// <summary>
		/// In pixels
		/// </summary>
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
			set { style.BulletType = value; }
		}

		public NumberingType NumberingType
		{
			get { return style.NumberingType; }
			set { style.NumberingType = value; }
		}

		
		/// <summary>
		/// Current number of the list. Not the starting number. For example third list item would have rendered 3.
		/// </summary>
		public string ListNumber
		{
			get { return listNumber; }
			set { listNumber = value; }
		}

		public ParagraphDefinition()
		{
		}

		/// <summary>
		/// Copies the style and the tab list into new containers, so adding or removing tabs leaves
		/// the source unchanged; the TabDefinition objects themselves are shared.
		/// </summary>
		public ParagraphDefinition(ParagraphDefinition definition)
		{
			if (definition != null)
			{
				if (definition.style != null)
				{
					this.style = new ParagraphStyle(definition.style);
				}

				this.Unit = definition.Unit;
				this.tabs = new List<TabDefinition>(definition.tabs);
				this.listNumber = definition.listNumber;
			}
		}

		#region Methods

		private void WriteTabs(XmlTextWriter writer)
		{
			if (tabs != null && tabs.Count > 0)
			{
				writer.WriteStartElement("tabs");

				foreach (TabDefinition tab in tabs)
				{
					tab.Save(writer, unit);
				}

				writer.WriteEndElement();
			}
		}

		public void Save(XmlTextWriter writer)
		{
			// Only a non-millimetre unit is written, because FromXElement falls back to millimetre
			// when the attribute is absent.
			if (unit!=LengthUnit.Milimeter)
			{
				writer.WriteAttributeString("unit", unit.Symbol);
			}

			style.Save(writer);

			WriteTabs(writer);
		}

		#region Xml

		public static ParagraphDefinition FromXElement(XElement xelem)
		{
			ParagraphDefinition pd = new ParagraphDefinition();

			// A style child element takes precedence; without it the style values are read from
			// flat attributes on the element itself, with 1.0 line spacing and zero spacing and
			// indents as defaults.
			XElement styleNode = xelem.Element("style");
			if (styleNode != null)
			{
				pd.style = ParagraphStyle.FromXElement(styleNode);
			}
			else
			{
				pd.ParagraphType = FormattedTextXmlUtils.ParagraphTypeFromString(xelem.Attribute("type").GetValue());
				pd.HorizontalAlignment = FormattedTextXmlUtils.AlignmentFromString(xelem.Attribute("alignment").GetValue());
				pd.LineSpacing = xelem.Attribute("line-spacing").GetValue().ParseFloatInvariant(1.0f);
				pd.SpaceBefore = xelem.Attribute("space-before").GetValue().ParseDoubleInvariant(0);
				pd.SpaceAfter = xelem.Attribute("space-after").GetValue().ParseDoubleInvariant(0);
				pd.FirstLineIndent = xelem.Attribute("first-indent").GetValue().ParseDoubleInvariant(0);
				pd.LeftIndent = xelem.Attribute("left-indent").GetValue().ParseDoubleInvariant(0);
				pd.RightIndent = xelem.Attribute("right-indent").GetValue().ParseDoubleInvariant(0);

				pd.BulletType = FormattedTextXmlUtils.BulletTypeFromString(xelem.Attribute("bullet-type").GetValue());
				pd.NumberingType = FormattedTextXmlUtils.NumberingTypeFromString(xelem.Attribute("numbering-type").GetValue());
			}

			// The unit must be set before the tabs below are read, since each tab's offset is
			// interpreted in it.
			pd.unit = LengthUnit.GetBySymbol(xelem.Attribute("unit").GetValue(), LengthUnit.Milimeter);

			XElement tabsNode = xelem.Element("tabs");

			if (tabsNode != null)
			{
				foreach (XElement tabElement in tabsNode.Elements("tab"))
				{
					pd.tabs.Add(TabDefinition.FromXElement(tabElement, pd.unit));
				}
			}

			return pd;
		} 

		#endregion

		#endregion

		public static ParagraphDefinition CopyFrom(ParagraphDefinition paragraphDefinition)
		{
			if (paragraphDefinition == null)
				return null;

			return new ParagraphDefinition(paragraphDefinition);
		}

		/// <summary>
		/// Returns a zero-based level for Heading1 through Heading7 (Heading1 gives 0, Heading7
		/// gives 6) and -1 for any other type, relying on those heading values being consecutive in
		/// the enum.
		/// </summary>
		public int GetHeadingLevel()
		{
			if (this.ParagraphType == TextRendering.ParagraphType.Normal)
				return -1;

			if (this.ParagraphType >= TextRendering.ParagraphType.Heading1 &&
				this.ParagraphType <= TextRendering.ParagraphType.Heading7)
			{
				return this.ParagraphType - TextRendering.ParagraphType.Heading1;
			}

			return -1;
		}

		public bool IsHeading()
		{
			return this.ParagraphType >= TextRendering.ParagraphType.Heading1 && this.ParagraphType <= TextRendering.ParagraphType.Heading7;
		}

		public bool IsListPart()
		{
			return this.ParagraphType == TextRendering.ParagraphType.BulletedList ||
				this.ParagraphType == TextRendering.ParagraphType.NewNumberedList ||
				this.ParagraphType == TextRendering.ParagraphType.NumberedList;
		}

		/// <summary>
		/// Takes x in pixels and returns a pixel-unit tab whose Offset is the distance from x to
		/// the stop, not an absolute position.
		/// </summary>
		public TabDefinition GetNextTab(float x)
		{
			// Distance to the next multiple of defaultTab: with 60, x = 70 gives 120 - 70 = 50; x
			// = 120 gives 0, which the next line replaces with a full 60.
			float nextTab = (float)Math.Ceiling((double)x / defaultTab) * defaultTab - x;

			if (nextTab == 0)
				nextTab = 60;

			if (tabs != null && tabs.Count > 0)
			{
				// Explicit tabs are tried in offset order and the first one strictly right of x
				// wins, keeping its alignment; if none lies past x, the default left tab is used.
				var qTabs = from t in tabs
							orderby t.Offset
							select t;

				foreach (TabDefinition tab in qTabs)
				{
					if (tab.OffsetInPixels > x)
					{
						return new TabDefinition(tab.Alignment, tab.OffsetInPixels - x) { Unit = LengthUnit.Pixel };
					}
				}
			}

			return new TabDefinition(TabAlignment.Left, nextTab) { Unit = LengthUnit.Pixel };
		}

		public TabDefinition GetTab(double offset)
		{
			foreach (TabDefinition tab in this.tabs)
			{
				// Offsets are compared in units after rounding the difference to four decimals, so
				// 10.00001 matches a tab at 10; the first match is returned, or null if none
				// matches.
				if (Math.Round(tab.Offset - offset, 4) == 0)
				{
					return tab;
				}
			}

			return null;
		}
	}
}
