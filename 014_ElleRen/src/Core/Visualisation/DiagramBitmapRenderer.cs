/*
 * Renders a Diagram, or one of its layers, into GDI+ bitmaps: a full-size image with a margin, or
 * a fixed-size thumbnail. Each method creates a DiagramDrawer over a Graphics on a new Bitmap,
 * sets its zoom and draw area, draws, then disposes the Graphics and returns the bitmap, which the
 * caller then owns. Thumbnails are drawn at twice the requested size and scaled down with bicubic
 * interpolation. For whole-diagram renders, the renderer's list of drawn diagrams is handed to the
 * drawer as the same list object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Visualisation
{
    public class DiagramBitmapRenderer
    {
        Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// The list given here is assigned to each drawer's DrawedNestedDiagrams by the diagram
        /// renders; the layer thumbnail does not use it.
        /// </summary>
        List<Diagram> drawedDiagrams;
        public List<Diagram> DrawedDiagrams
        {
            get { return drawedDiagrams; }
            set { drawedDiagrams = value; }
        }

        public DiagramBitmapRenderer(Diagram diagram, List<Diagram> drawedDiagrams)
        {
            this.diagram = diagram;
            this.drawedDiagrams = drawedDiagrams;
        }
        /// <summary>
        /// Starts with an empty list of drawn diagrams.
        /// </summary>
        public DiagramBitmapRenderer(Diagram diagram)
        {
            this.diagram = diagram;
            drawedDiagrams = new List<Diagram>();
        }

        public Image GetBitmap()
        {
            Rectangle diagramArea = diagram.GetBounds();

            Size size = diagramArea.Size;
            // Adds 20 pixels to each dimension, so a 300x200 bounds area gives a 320x220 bitmap.
            Bitmap image = new Bitmap(size.Width+20, size.Height+20);
            Graphics g = Graphics.FromImage(image);

            ElleRen.Visualisation.DiagramDrawer dd = new ElleRen.Visualisation.DiagramDrawer(g, diagram, false,Settings.RenderingQuality.Best, true);
            dd.DrawedNestedDiagrams = drawedDiagrams;
            dd.Zoom = 1;
            // The origin is shifted 10 pixels up and left of the bounds, which leaves a 10-pixel
            // margin on every side of the 20 pixels added to the bitmap size.
            dd.DrawArea = new Rectangle(diagramArea.X-10, diagramArea.Y-10, ElleRen.Visualisation.DiagramDrawer.MaximalDimension, ElleRen.Visualisation.DiagramDrawer.MaximalDimension); ;
            dd.Draw(diagram);
            g.Dispose();
            return image;
        }

        public Image GetThumbnail(Size size)
        {
            return GetThumbnail(size, true);
        }

        /// <summary>
        /// With optimized true, the drawer is switched from Best to Normal rendering quality before
        /// drawing.
        /// </summary>
        public Image GetThumbnail(Size size, bool optimized)
        {
            Rectangle diagramArea = diagram.GetBounds();

            // Uses Right and Bottom rather than Width and Height, so the fit covers everything
            // from the origin to the diagram's far corner, including empty space above and left of
            // the bounds.
            Size dsize = new Size(diagramArea.Right, diagramArea.Bottom);
            Bitmap image = new Bitmap(size.Width*2, size.Height*2);
            Bitmap image2 = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(image);
            
            // Picks the smaller axis ratio so the whole diagram fits. For a 100x50 thumbnail, the
            // 200x100 buffer and a Right/Bottom of 400x100 give zx 0.5 and zy 1, so z is 0.5.
            float zx = ((float)image.Width) / ((float)dsize.Width);
            float zy = ((float)image.Height) / ((float)dsize.Height);
            float z = Math.Min(zx, zy );
            ElleRen.Visualisation.DiagramDrawer dd = new ElleRen.Visualisation.DiagramDrawer(g, diagram, false, Settings.RenderingQuality.Best, true);
            dd.DrawedNestedDiagrams = drawedDiagrams;
            dd.Zoom = z;
            if(optimized)
                dd.RenderingQuality = Settings.RenderingQuality.Normal;
            dd.DrawArea = new Rectangle(0, 0, ElleRen.Visualisation.DiagramDrawer.MaximalDimension, ElleRen.Visualisation.DiagramDrawer.MaximalDimension);
            dd.Draw(diagram);

            // Scales the double-size buffer down to the requested size; drawing large and then
            // downsampling smooths the result.
            Graphics imgg = Graphics.FromImage(image2);
            imgg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            imgg.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height));
            g.Dispose();
            imgg.Dispose();
            // Only the intermediate buffer is released; image2 is returned undisposed.
            image.Dispose();

            return image2;
        }

        public Image GetThumbnail(DiagramLayer layer, Size size)
        {
            return GetThumbnail(layer, size, true);
        }

        /// <summary>
        /// Works like the diagram thumbnail but draws only the given layer within the draw area,
        /// and does not pass a list of drawn diagrams to the drawer.
        /// </summary>
        public static Image GetThumbnail(DiagramLayer layer, Size size, bool optimized)
        {
            Rectangle diagramArea = layer.GetBounds();

            Size dsize = new Size(diagramArea.Right, diagramArea.Bottom);
            Bitmap image = new Bitmap(size.Width * 2, size.Height * 2);
            Bitmap image2 = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(image);
            float zx = ((float)image.Width) / ((float)dsize.Width);
            float zy = ((float)image.Height) / ((float)dsize.Height);
            float z = Math.Min(zx, zy);
            ElleRen.Visualisation.DiagramDrawer dd = new ElleRen.Visualisation.DiagramDrawer(g, layer.Diagram, false, Settings.RenderingQuality.Best, true);
            dd.Zoom = z;
            dd.DrawArea = new Rectangle(0, 0, ElleRen.Visualisation.DiagramDrawer.MaximalDimension, ElleRen.Visualisation.DiagramDrawer.MaximalDimension);
            if (optimized)
                dd.RenderingQuality = Settings.RenderingQuality.Normal;
            dd.Draw(layer, dd.DrawArea);

            Graphics imgg = Graphics.FromImage(image2);
            imgg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            imgg.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height));
            g.Dispose();
            imgg.Dispose();
            image.Dispose();

            return image2;
        }
    }
}
