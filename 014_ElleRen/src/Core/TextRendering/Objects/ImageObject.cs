/*
 * Lets a System.Drawing image sit inline in formatted text. It is drawn at the laid-out location
 * and saved to and loaded from XML as Base64-encoded PNG bytes. Setting Size also resizes the
 * hosting Container.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;

using RenneTo;
using System.Drawing.Imaging;
using System.Xml;

namespace ElleRen.Core.TextRendering.Objects
{
    [Serializable()]
    public class ImageObject : InlineObject
    {
        private SizeF size;

        /// <summary>
        /// While the object is hosted, the container keeps its location and takes the new size,
        /// then has IncreaseSizeVersion called. ToSize truncates the size, so 10.7 x 5.2 becomes 10
        /// x 5 there.
        /// </summary>
        public override SizeF Size
        {
            get { return size; }
            set 
            { 
                size = value;

                if (Container != null)
                {
                    Container.RelativeBounds = new RectangleF(Container.RelativeBounds.Location, size.ToSize());
                    Container.IncreaseSizeVersion();
                }
            }
        }

        private Image image;
        public Image Image 
        {
            get { return image; }
            set { image = value; }
        }

        public ImageObject(Image image)
        {
            this.image = image;
        }

        /// <summary>
        /// Only the location of bounds is used: the image is scaled to the stored size, not to the
        /// width and height of bounds.
        /// </summary>
        public override void Draw(IGraphics g, RectangleF bounds, bool isSelected)
        {
            PointF location = bounds.Location;
            g.DrawImage(image, new RectangleF(location.X, location.Y, size.Width, size.Height));
        }

        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("image");
            writer.WriteAttributeString("size", SimXmlWriter.SizeToString(this.size));

            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                byte[] byteImage = stream.ToArray();
                // Write Base64 encoded image
                writer.WriteBase64(byteImage, 0, byteImage.Length);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns null for a null element. Otherwise it decodes the element's text as Base64, and
        /// a malformed string makes Convert.FromBase64String throw.
        /// </summary>
        public static ImageObject LoadFromXml(XElement xElement)
        {
            if (xElement == null)
                return null;

            Image image;
            using (MemoryStream memStream = new MemoryStream(Convert.FromBase64String(xElement.Value)))
            {
                image = Image.FromStream(memStream);
            }
            return new ImageObject(image);
        }

        public override InlineObject DeepCopy()
        {
            // This assigns the field rather than Size, so no container is touched. The copy shares
            // the same Image instance.
            return new ImageObject(image) { size = this.size };
        }
    }
}
