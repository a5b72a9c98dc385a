/*
 * Draws free-standing text centred in the item's bounds and exposes it as one editable multiline
 * field. Every hit test returns that field, so a click anywhere on the item edits the whole text,
 * and SetField accepts only the field named "Text". Saving writes a drawing-text element holding a
 * text child, then the style. Loading reads that child back with surrounding whitespace trimmed.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.Drawing
{
	[Serializable]
	public class TextItem : DrawingItem
	{
		public override string TypeName
		{
			get
			{
				return "drawing-text";
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		
		public Rectangle TextBounds
		{
			get
			{
				return textBounds;
			}
			set
			{
				textBounds = value;
			}
		}

		private string text = "";
		private Rectangle textBounds;

		protected TextItem()
		{
		}

		public TextItem(string uid, string name)
			: base(uid, name)
		{
		}

		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			StringFormat sf = new StringFormat()
			{
				Alignment = StringAlignment.Center, 
				LineAlignment = StringAlignment.Center
			};

			drawer.DrawString(text, Style.TextFont, Style.TextBrush, bounds, sf);
		}

        /// <summary>
        /// Location is ignored: the whole item is one field.
        /// </summary>
        public override DiagramItemField GetFieldAt(Point location)
		{
			return GetTextField();
		}
		
		public DiagramItemField GetTextField()
		{
			// Field bounds are the item bounds rounded per component, e.g. (10.4, 20.6, 50.6,
			// 10.2) becomes (10, 21, 51, 10).
			DiagramItemField field = new DiagramItemField(this, "Text", text, Rectangle.Round(bounds));
			field.MultilineText = true;
			return field;
		}
		
		/// <summary>
		/// The name must match "Text" exactly, case included; any other name returns false and
		/// leaves the text as it was.
		/// </summary>
		public override bool SetField(DiagramItemField field, string newValue)
		{
			if (field.Name == "Text")
			{
				text = newValue;
				return true;
			}
			return false;
		}
		
		protected override void SaveDetails(XmlTextWriter xw)
		{
			xw.WriteStartElement("drawing-text");
			xw.WriteElementString("text", Text);
			xw.WriteEndElement();
			
			// The style is written after the drawing-text element is closed, so it is a sibling of
			// that element and not inside it.
			SimXmlWriter.SaveStyle(xw, DiagramItem);
		}
		
		/// <summary>
		/// Builds an item with the given id, an empty name and empty text.
		/// </summary>
		public static TextItem LoadConcreteOnlyItem(XElement elem, string id)
		{
			TextItem t = new TextItem(id, "");

			return t;
		}

		protected override void LoadItemDetails(XElement elem)
		{
			var xElement = elem.Element("drawing-text");
			// Trim removes leading and trailing spaces and line breaks, so text saved with them
			// loads without them.
			Text = XmlUtils.GetValue(xElement).Trim();
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}
	}
}
