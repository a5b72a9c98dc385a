/*
 * Base type for objects embedded inline in formatted text, which draw themselves into given
 * bounds, save to XML and deep-copy themselves. LoadFromXml picks the concrete subclass from the
 * wrapper element's first child and then applies the wrapper's size. The virtual hooks for
 * backgrounds, edit actions, invalidation, calculation and part selection do nothing by default,
 * returning null or an empty list, so subclasses override only what they support.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using RenneTo;

using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.TextRendering.Objects;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	[Serializable]
	public abstract class InlineObject
	{
		private TextPart container;

		public TextPart Container
		{
			get { return container; }
			set { container = value; }
		}

		public abstract SizeF Size { get; set; }

		public abstract void Draw(IGraphics g, RectangleF bounds, bool isSelected);

		public abstract void SaveToXml(XmlTextWriter writer);
		/// <summary>
		/// Expects a wrapper with a size attribute and the object element as its first child; a
		/// null element, no child or an unrecognised child name yields null.
		/// </summary>
		public static InlineObject LoadFromXml(XElement xElement)
		{
			if (xElement == null)
				return null;

			InlineObject inlineObject = null;

			SizeF objectSize = XmlUtils.SizeFromString(XmlUtils.GetValue(xElement.Attribute("size")));
			
			XElement objectElement = xElement.Elements().FirstOrDefault();

			if (objectElement != null)
			{
				switch (objectElement.Name.LocalName)
				{
					case "table":
						inlineObject = TableObject.LoadFromXml(objectElement);
						break;
					case "image":
						inlineObject = ImageObject.LoadFromXml(objectElement);
						break;
					case "template-element":
						inlineObject = TemplateInlineElement.LoadFromXml(objectElement);
						break;
					case "object-link":
						inlineObject = ObjectLink.LoadFromXml(objectElement);
						break;
				}
			}

			// The wrapper's size is assigned after the subclass loader runs, so it replaces any
			// size that loader set.
			if (inlineObject != null)
			{
				inlineObject.Size = objectSize;
			}
			return inlineObject;
		}

		public virtual void DrawBackground(IGraphics g, RectangleF bounds)
		{
		}

		public virtual EditAction GetEditActionAt(RenderedTextCache rendering, PointF location)
		{
			return null;
		}

		public virtual EditAction GetEditAction(RenderedTextCache rendering, NestedSelection selection)
		{
			return null;
		}

		public virtual void Invalidate()
		{
		}

		public virtual void Calculate()
		{
		}

		public virtual IObjectPartSelection GetObjectPartAt(RenderedTextCache rendering, Point location)
		{
			return null;
		}

		public virtual List<IObjectPartSelection> GetObjectParts(RenderedTextCache rendering, IObjectPartSelection fromObjectPart, Point toLocation, List<IObjectPartSelection> currentSelectedParts)
		{
			return new List<IObjectPartSelection>();
		}

		public abstract InlineObject DeepCopy();
	}
}
