/*
 * Draws a project picture stretched over the item's bounds. DrawElement hands the item's Image and
 * bounds to the static DrawPicture, which asks ImageCache.Current for the bitmap. When the cache
 * returns null, it draws a white box crossed in red with a black border instead. The presentation
 * style is fixed to CustomImage, and the save and load hooks add nothing.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [System.Serializable]
    public class ImageItem : DrawingItem
    {
        public override string TypeName
        {
            get
            {
                return "image";
            }
        }

        public override PresentationStyle PresentationStyle
        {
            get { return PresentationStyle.CustomImage; }
            // The setter discards the value, so reading the style always gives CustomImage.
            set { }
        }

        /// <summary>
        /// Do not use - for serialization
        /// </summary>
        protected ImageItem() { }
        /// <summary>
        /// Takes uid before name, the reverse of the text placeholders, and passes them on in that
        /// order.
        /// </summary>
        public ImageItem(Project project, string uid, string name)
            : base(project, uid, name)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Reuses the shared static routine, so any drawing code holding a ProjectImage gets
            // the same fallback.
            DrawPicture(drawer, this.Image, bounds);
        }

        /// <summary>The picture stretched over the bounds; a missing picture shows as a crossed-out box.</summary>
        internal static void DrawPicture(DiagramDrawer drawer, ProjectImage picture, RectangleF bounds)
        {
            Image image = ImageCache.Current.GetImage(picture);
            // A null result from the cache selects the placeholder drawing below.
            if (image != null)
            {
                drawer.DrawImage(image, bounds);
            }
            else
            {
                drawer.FillRectangle(Brushes.White, bounds);
                // The two diagonals join opposite corners; for bounds (0,0,10,10) they run
                // (0,0)-(10,10) and (10,0)-(0,10).
                drawer.DrawLine(Pens.Red, bounds.Location, new PointF(bounds.Right, bounds.Bottom));
                drawer.DrawLine(Pens.Red, new PointF(bounds.Right, bounds.Top), new PointF(bounds.Left, bounds.Bottom));
                // The border comes last so it is drawn over the white fill and the red lines.
                drawer.DrawRectangle(Pens.Black, bounds);
            }
        }

        public override void SaveDetails(ProjectXml.SimXmlWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// Builds the item with id as its uid and an empty name.
        /// </summary>
        public static ImageItem LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            return new ImageItem(project, id, "");
        }

        public override System.Drawing.Drawing2D.GraphicsPath GetGraphicsPath()
        {
            return null;
        }

        public override DiagramNavigableField GetDefaultField()
        {
            return null;
        }
    }
}
