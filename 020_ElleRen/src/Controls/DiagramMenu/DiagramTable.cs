/*
 * Shows a list of diagrams as a grid of named thumbnails and turns a left click on one into a
 * DiagramSelected event carrying that diagram. Setting Diagrams rebuilds the view through
 * UpdateContent. UpdateContent scales BasicThumbSize to the control's DPI, disposes the old
 * thumbnail pictures and adds one item for each non-null diagram. Each item's Tag holds a
 * DiagramField, which SelectedField reads back and the click handler passes on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.ThumbnailViewControl;
using ElleRen.Core.Exporting.Images;
using Diagram = ElleRen.Core.Projecting.Diagram;

namespace ElleRen.Controls.DiagramMenu
{
    /// <summary>
    /// Diagrams shown as thumbnails with their names; a click chooses one (SelectedField) and
    /// raises DiagramSelected.
    /// </summary>
    public class DiagramTable : UserControl
    {
        private readonly ThumbnailView thumbnailView = new ThumbnailView { Dock = DockStyle.Fill, AutoScroll = true };
        private List<Diagram> diagrams = new List<Diagram>();

        public delegate void DiagramSelectedEventHandler(object sender, DiagramEventArgs e);

        public event DiagramSelectedEventHandler DiagramSelected;

        public DiagramTable()
        {
            Controls.Add(thumbnailView);
            thumbnailView.MouseClick += ThumbnailView_MouseClick;
            BasicThumbSize = new Size(160, 120);
        }

        /// <summary>The diagrams shown; UpdateContent shows a changed list.</summary>
        public List<Diagram> Diagrams
        {
            get { return diagrams; }
            set
            {
                // A null list is stored as an empty one, so UpdateContent and the getter never see
                // null. The list itself is kept, so changes made to it later show only after
                // UpdateContent is called again.
                diagrams = value ?? new List<Diagram>();
                UpdateContent();
            }
        }

        /// <summary>The size of a thumbnail at 96 dpi.</summary>
        public Size BasicThumbSize { get; set; }

        /// <summary>The chosen diagram's entry; null when none is chosen.</summary>
        public DiagramField SelectedField => thumbnailView.SelectedItem?.Tag as DiagramField;

        /// <summary>Draws the thumbnails of the diagrams again.</summary>
        public void UpdateContent()
        {
            // Scales the 96-dpi size to the control's DPI and truncates the result: at 144 dpi the
            // scale is 1.5, and 160 by 120 becomes 240 by 180.
            float scale = this.DeviceDpi / 96f;
            var size = new Size((int)(BasicThumbSize.Width * scale), (int)(BasicThumbSize.Height * scale));
            thumbnailView.BeginUpdate();
            // The pictures of the current items are disposed before the items are cleared, because
            // every item is replaced by a new one with a fresh thumbnail.
            foreach (var item in thumbnailView.Items)
                item.Image?.Dispose();
            thumbnailView.Clear();
            thumbnailView.ThumbnailSize = size;
            // Null entries are skipped, and each item's Tag is a DiagramField so that
            // SelectedField can find its diagram again.
            foreach (var diagram in diagrams.Where(x => x != null))
                thumbnailView.AddItem(new ThumbnailItem(diagram.Name, BitmapDiagramExporter.GetThumbnail(diagram, size, this.DeviceDpi)) { Tag = new DiagramField(diagram) });
            thumbnailView.EndUpdate();
        }

        private void ThumbnailView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click that leaves an item selected raises the event; a click with
            // another button, or one that selects nothing, does nothing.
            if (e.Button == MouseButtons.Left && SelectedField != null)
                DiagramSelected?.Invoke(this, new DiagramEventArgs(SelectedField.Diagram));
        }

        /// <summary>A diagram's entry in the table.</summary>
        public class DiagramField
        {
            public DiagramField(Diagram diagram)
            {
                Diagram = diagram;
            }

            public Diagram Diagram { get; }
        }
    }
}
