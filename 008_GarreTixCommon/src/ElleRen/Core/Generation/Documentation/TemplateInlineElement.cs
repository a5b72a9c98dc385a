/*
 * An inline object that places a documentation element inside rendered text. Size and drawing of
 * the content come from an optional nested inline object. On top of that content it adds a
 * translucent blue background and a blue-and-white dashed underline, marking the span as a
 * template element. Only the documentation element is written to or read from XML, wrapped in an
 * outer "template-element" tag.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Generation.Documentation
{
    [Serializable]
    public class TemplateInlineElement : InlineObject
    {
        /// <summary>
        /// Size comes from the nested object. Without one, the size is SizeF.Empty and a set is
        /// ignored.
        /// </summary>
        public override SizeF SizeInMM
        { 
            get
            {
                if(nestedObject == null)
                    return SizeF.Empty;
                else
                    return nestedObject.SizeInMM;
            }
            set
            {
                if(nestedObject != null)
                    nestedObject.SizeInMM = value;
            }
        }

        /// <summary>
        /// A template element is always kept whole on one page.
        /// </summary>
        public override bool CanBeSplitToMultiplePages => false;

        public DocumentationElement Element
        {
            get { return element; }
            set { element = value; }
        }

        public InlineObject NestedObject
        {
            get { return nestedObject; }
            set { nestedObject = value; }
        }

        private DocumentationElement element;
        private InlineObject nestedObject;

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
        
        /// <summary>
        /// Fills the widened bounds with DodgerBlue at alpha 100 of 255, so the text underneath
        /// stays visible.
        /// </summary>
        public override void DrawBackground(IGraphics g, RectangleF bounds)
        {
            base.DrawBackground(g, bounds);

            RectangleF inflatedRect = DrawingUtils.InflateRectangle(bounds, 0, 0, 3, 0);
            g.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)), Rectangle.Round(inflatedRect));
        }

        /// <summary>
        /// The nested object draws into the unwidened targetBounds. Two lines then run along the
        /// bottom of the widened rectangle: first a 3-wide blue one, then a 1-wide white one dashed
        /// 5 on, 2 off. The white goes second so its dashes show over the blue, giving a striped
        /// underline.
        /// </summary>
        public override void Draw(IGraphics g, RenderedPart renderedPart, RectangleF targetBounds, RectangleF sourceBounds, bool isSelected, TextRenderer parentRenderer = null)
        {
            RectangleF inflatedTargetBounds = DrawingUtils.InflateRectangle(targetBounds, 0, 0, 3, 0);
            nestedObject?.Draw(g, renderedPart, targetBounds, sourceBounds, isSelected, parentRenderer);
            g.DrawLine(new Pen(Color.DodgerBlue, 3), inflatedTargetBounds.X, inflatedTargetBounds.Bottom, inflatedTargetBounds.Right, inflatedTargetBounds.Bottom);
            g.DrawLine(new Pen(Color.White, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Custom, DashPattern = new float[] { 5, 2 } }, inflatedTargetBounds.X, inflatedTargetBounds.Bottom, inflatedTargetBounds.Right, inflatedTargetBounds.Bottom);
        }

        /// <summary>
        /// Wraps the element's own XML in an outer "template-element" tag. For a TemplateElement,
        /// whose Save also writes "template-element", the output therefore has that tag nested
        /// inside itself.
        /// </summary>
        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("template-element");
            {
                element.Save(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads only the first child, peeling off the wrapper that SaveToXml adds. With no child
        /// element it returns null. The result has no nested object, so SizeInMM stays empty until
        /// NestedObject is set.
        /// </summary>
        public static TemplateInlineElement LoadFromXml(XElement elem)
        {
            var firstChildElem = elem.Elements().FirstOrDefault();
            if(firstChildElem != null)
            {
                var docElement = DocumentationElement.LoadFromXml(firstChildElem);
                return new TemplateInlineElement(docElement);
            }
            return null;
        }

        /// <summary>
        /// Passes the same element and nested object, so the copy and the source share both
        /// instances.
        /// </summary>
        public override InlineObject DeepCopy()
        {
            return new TemplateInlineElement(this.element, this.nestedObject);
        }
    }
}
