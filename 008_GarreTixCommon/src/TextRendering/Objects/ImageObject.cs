using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering.Objects
{
    /// <summary>
    /// Represents an image that is inlined with text.
    /// </summary>
    [Serializable()]
    public class ImageObject : InlineObject
    {
        private SizeF sizeInMM;

        private Image image;

        /// <summary>
        /// Gets or sets a size of this object in milimeters.
        /// </summary>
        public override SizeF SizeInMM
        {
            get
            {
                return sizeInMM;
            }
            set
            {
                sizeInMM = value;
                if (Container != null)
                {
                    // Keeps the container's bounds in sync with the new size; the size is
                    // truncated to whole millimetres.
                    Container.RelativeBoundsInMM = new RectangleF(Container.RelativeBoundsInMM.Location, sizeInMM.ToSize());
                    Container.IncreaseSizeVersion();
                }
            }
        }

        /// <summary>
        /// Gets whether this object can be splitted to multiple pages.
        /// </summary>
        public override bool CanBeSplitToMultiplePages
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets an instance of <see cref="System.Drawing.Image"/> that represents a content of this object.
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Creates a new instance of this class for specific image.
        /// </summary>
        /// <param name="image">The image that is used as a content of this object.</param>
        public ImageObject(Image image)
        {
            this.image = image;
        }

        public override void Draw(IGraphics g, RenderedPart renderedPart, RectangleF targetBounds, RectangleF sourceBounds, bool isSelected, TextRenderer parentRenderer = null)
        {
            PointF position = targetBounds.Location;
            // Converts millimetres to pixels at the part's DPI, so the image draws at the same
            // physical size at any zoom.
            SizeF renderBounds = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, this.sizeInMM, renderedPart.Dpi);
            g.DrawImage(image, new RectangleF(position.X, position.Y, renderBounds.Width, renderBounds.Height));
        }

        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("image");
            writer.WriteAttributeString("sz", XmlUtils.SizeToString(this.sizeInMM));

            using (MemoryStream stream = new MemoryStream())
            {
                // Images are always stored as PNG regardless of their original format.
                this.image.Save(stream, ImageFormat.Png);
                byte[] imageBytes = stream.ToArray();
                writer.WriteBase64(imageBytes, 0, imageBytes.Length);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates a new instance of <see cref="ImageObject"/> from XML element.
        /// </summary>
        /// <param name="xElement">The element that represents the image object.</param>
        /// <returns>A new instance of <see cref="ImageObject" /> class.</returns>
        public static ImageObject LoadFromXml(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }

            Image image;
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(xElement.Value)))
            {
                // The stream is closed right after loading; the image returned by Image.FromStream
                // may still need that stream while alive.
                image = Image.FromStream(stream);
            }

            // The size attribute is not read here, so the loaded object keeps a zero size until
            // one is set.
            return new ImageObject(image);
        }

        public override InlineObject DeepCopy()
        {
            // The image instance is shared with the clone, not duplicated.
            var clone = new ImageObject(this.image);
            clone.sizeInMM = this.sizeInMM;
            return clone;
        }
    }
}
