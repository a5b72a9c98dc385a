/*
 * Abstract base for objects embedded in formatted text, such as tables, images, template elements
 * and object links. Each object holds a back reference to its containing TextPart. LoadFromXml is
 * the factory: it reads the size, dispatches on the first child element's name to that type's
 * loader, and then applies the size. Subclasses must supply the size, page-splitting behaviour,
 * drawing, XML saving and deep copy. The editing, selection, background, invalidation and
 * calculation hooks default to doing nothing or returning null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Generation.Documentation;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public abstract class InlineObject
    {  
        private TextPart container;
        public TextPart Container
        {
            get { return container; }
            set { this.container = value; }
        }

        public abstract SizeF SizeInMM { get; set; }

        public abstract bool CanBeSplitToMultiplePages { get; }

        /// <summary>
        /// Returns null when the element is null, has no child element, or its first child has an
        /// unrecognised name.
        /// </summary>
        public static InlineObject LoadFromXml(XElement xElement)
        {
            if (xElement == null)
                return null;

            InlineObject? io = null;

            var sizeInMMString = XmlUtils.GetValue(xElement.Attribute("size"));
            var sizeInMMString2 = XmlUtils.GetValue(xElement.Attribute("sz"));
            // The "size" attribute wins, and "sz" is read only when "size" is absent.
            var sizeInMM = sizeInMMString != null ? XmlUtils.SizeFromString(sizeInMMString) : XmlUtils.SizeFromString(sizeInMMString2);

            // Only the first child element is examined; any further children are ignored.
            var elem = xElement.Elements().FirstOrDefault();

            if (elem != null)
            {
                switch(elem.Name.LocalName)
                {
                    case "table":
                        io = TableObject.LoadFromXml(elem);
                        break;
                    case "image":
                        io = ImageObject.LoadFromXml(elem);
                        break;
                    case "template-element":
                        io = TemplateInlineElement.LoadFromXml(elem);
                        break;
                    case "object-link":
                        io = ObjectLink.LoadFromXml(elem);
                        break;
                } 
            }
            if (io != null)
            {
                // The size is assigned after the concrete loader runs, so the wrapper's size
                // attribute replaces any size that loader set.
                io.SizeInMM = sizeInMM;
            }
            return io;
        }

        public abstract void Draw(IGraphics g, RenderedPart renderedPart, RectangleF targetBounds, RectangleF sourceBounds, bool isSelected, TextRenderer parentRenderer = null);

        public abstract void SaveToXml(XmlTextWriter writer);

        public abstract InlineObject DeepCopy();

        public virtual void DrawBackground(IGraphics g, RectangleF bounds)
        { }
        /// <summary>
        /// Null means the object offers no edit action at that point.
        /// </summary>
        public virtual EditAction GetEditActionAt(RenderedTextCache rendering, RenderedPart renderedPart, PointF location)
        {
            return null;
        }

        public virtual EditAction GetEditAction(RenderedTextCache rendering, NestedSelection selection)
        {
            return null;
        }

        public virtual void Invalidate()
        { }

        public virtual void Calculate()
        { }

        /// <summary>
        /// Gets selected object part
        /// </summary>
        /// <param name="location">Location in device coordinates</param>
        public virtual IObjectPartSelection GetObjectPartAt(RenderedTextCache rendering, RenderedPart renderedPart, Point location)
        {
            return null;
        }

        public virtual List<IObjectPartSelection> GetObjectParts(RenderedTextCache rendering, IObjectPartSelection fromObjectPart, Point toLocation, List<IObjectPartSelection> currentSelectedParts)
        {           
            // Returns a fresh empty list and ignores currentSelectedParts, so by default nothing
            // is selectable inside the object.
            return new List<IObjectPartSelection>();
        }

        /// <summary>
        /// By default the whole rendered source height counts as one unbreakable block.
        /// </summary>
        public virtual float GetIntegralHeightInPx(RenderedPart part)
        {
            return part.RenderedSourceArea.Height;
        }

        public virtual float GetIntegralTopInPx(RenderedPart part)
        {
            return part.RenderedSourceArea.Top;
        }

        /// <summary>
        /// Converts SizeInMM from millimetres to pixels at the given dots per inch.
        /// </summary>
        public SizeF GetSizeInPx(int dpi)
        {
            return LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, SizeInMM, dpi);
        }
    }
}
