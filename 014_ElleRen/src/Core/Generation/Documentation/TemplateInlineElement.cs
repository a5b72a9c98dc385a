/*
 * Wraps a documentation element as an inline text object, with an optional nested inline object
 * that supplies the size and the content drawing. A blue gradient background and a dashed rounded
 * frame are drawn around the content. The element is saved inside a "template-element" node and
 * restored from its first child.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using RenneTo;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ElleRen.Core.Utils;
using ElleRen.Core.Geometry;
using System.Xml.Linq;

namespace ElleRen.Core.Generation.Documentation
{
	[Serializable]
	public class TemplateInlineElement : InlineObject
	{
		private DocumentationElement element;
		public DocumentationElement Element
		{
			get { return element; }
			set { element = value; }
		}
		private InlineObject nestedObject;
		public InlineObject NestedObject
		{
			get { return nestedObject; }
			set { nestedObject = value; }
		}
		/// <summary>
		/// The size comes from the nested object. With none, Size is empty and setting it is
		/// ignored.
		/// </summary>
		public override SizeF Size
		{
			get
			{
				if (nestedObject == null)
				{
					return SizeF.Empty;
				}
				else
				{
					return nestedObject.Size;
				}
			}
			set
			{
				if (nestedObject != null)
				{
					nestedObject.Size = value;
				}
			}
		}

		public TemplateInlineElement(DocumentationElement element)
		{
			this.element = element;
		}

		public TemplateInlineElement(DocumentationElement element, InlineObject nestedObject)
		{
			this.element = element;
			this.nestedObject = nestedObject;
			this.element.Bounds = element.Bounds;
		}

		public override void DrawBackground(IGraphics g, System.Drawing.RectangleF bounds)
		{
			base.DrawBackground(g, bounds);

			// The gradient runs from top to bottom, from blue at alpha 100 to white, over the
			// bounds inflated by 4 with rounded corners.
			RectangleF outerBounds = bounds.InflateRectangle(4f); 
			LinearGradientBrush brush = new LinearGradientBrush(outerBounds, Color.FromArgb(100, Color.DodgerBlue), Color.White, LinearGradientMode.Vertical);
			g.FillRoundRectangle(brush, Rectangle.Round(outerBounds), 4);
		}

		public override void Draw(IGraphics g, System.Drawing.RectangleF bounds, bool isSelected)
		{
			RectangleF outerBounds = bounds.InflateRectangle(4f);

			if (nestedObject != null)
			{
				nestedObject.Draw(g, bounds, isSelected);
			}

			Pen border = new Pen(Color.FromArgb(128, Color.White), 3f);
			g.DrawRoundRectangle(border, Rectangle.Round(outerBounds), 4);
			
			border = new Pen(Color.DarkBlue, 1f);
			border.DashStyle = DashStyle.Custom;
			border.DashPattern = new float[] {5, 2};
			g.DrawRoundRectangle(border, Rectangle.Round(outerBounds), 4);
		}

		public override void SaveToXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("template-element");
			element.Save(writer);
			writer.WriteEndElement();			
		}

		public static TemplateInlineElement LoadFromXml(XElement elem)
		{
			// Only the first child element is read. With no child the result is null, and an
			// unrecognised child gives a wrapper whose Element is null.
			XElement elementElem = elem.Elements().FirstOrDefault();
			if (elementElem != null)
			{
				DocumentationElement documentationElement = DocumentationElement.LoadFromXml(elementElem);
				return new TemplateInlineElement(documentationElement);
			}

			return null;
		}

		public override InlineObject DeepCopy()
		{
			// The copy gets the same element and nested object references and does not clone them.
			return new TemplateInlineElement(element, nestedObject);
		}
	}
}
