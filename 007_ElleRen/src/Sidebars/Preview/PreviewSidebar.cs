using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.Preview
{
    /// <summary>
    /// The preview of the diagram shown: the whole diagram in small, with the part that its
    /// window shows framed.
    /// </summary>
    public class PreviewSidebar : BaseSidebar
    {
        public PreviewSidebar()
        {
            Navigator = new DiagramPreviewNavigator { Dock = DockStyle.Fill };
            Controls.Add(Navigator);
        }

        public override bool NeedsProject => false;

        public DiagramPreviewNavigator Navigator { get; }
    }

    /// <summary>
    /// Draws a diagram scaled to fit the control and, over it, the frame of the area that the
    /// diagram's window shows (DiagramDrawArea, in the diagram's coordinates).
    /// </summary>
    public class DiagramPreviewNavigator : Control
    {
        private const int PreviewMargin = 4;

        private Diagram diagram;
        private Rectangle diagramDrawArea;
        private Image thumbnail;
        private RectangleF diagramBounds;

        public DiagramPreviewNavigator()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Diagram Diagram
        {
            get { return diagram; }
            set
            {
                diagram = value;
                UpdateThumbnail();
            }
        }

        /// <summary>The part of the diagram that its window shows, framed in the preview.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle DiagramDrawArea
        {
            get { return diagramDrawArea; }
            set
            {
                diagramDrawArea = value;
                Invalidate();
            }
        }

        /// <summary>Draws the diagram again (after it changed).</summary>
        public void UpdateThumbnail()
        {
            thumbnail?.Dispose();
            thumbnail = null;
            if (diagram != null && Width > 2 * PreviewMargin && Height > 2 * PreviewMargin)
            {
                diagramBounds = diagram.GetBounds();
                float scale = GetScale();
                if (scale > 0)
                    thumbnail = BitmapDiagramExporter.GetThumbnail(diagram, new Size(Math.Max(1, (int)(diagramBounds.Width * scale)), Math.Max(1, (int)(diagramBounds.Height * scale))), this.DeviceDpi);
            }
            Invalidate();
        }

        /// <summary>The factor that fits the diagram's bounds into the control.</summary>
        private float GetScale()
        {
            if (diagramBounds.Width <= 0 || diagramBounds.Height <= 0)
                return 0;
            return Math.Min((Width - 2 * PreviewMargin) / diagramBounds.Width, (Height - 2 * PreviewMargin) / diagramBounds.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateThumbnail();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (thumbnail == null)
                return;
            e.Graphics.DrawImage(thumbnail, PreviewMargin, PreviewMargin, thumbnail.Width, thumbnail.Height);
            if (diagramDrawArea.IsEmpty)
                return;
            float scale = GetScale();
            var frame = new RectangleF(PreviewMargin + (diagramDrawArea.X - diagramBounds.X) * scale, PreviewMargin + (diagramDrawArea.Y - diagramBounds.Y) * scale,
                                       diagramDrawArea.Width * scale, diagramDrawArea.Height * scale);
            using (var pen = new Pen(Color.DodgerBlue, 2))
                e.Graphics.DrawRectangle(pen, frame.X, frame.Y, frame.Width, frame.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                thumbnail?.Dispose();
            base.Dispose(disposing);
        }
    }
}
