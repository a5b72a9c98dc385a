/*
 * Previews the pages of an IPrintRenderer one at a time. InvalidatePreview asks the renderer for
 * its page count and shows a page. ShowPage draws that page into a bitmap through PrintUtils and
 * then refreshes the buttons and the label. The panel's paint handler scales the bitmap to fit the
 * panel. Only the current page's bitmap is held, and it is replaced on each page turn. Setting
 * Renderer resets only the page index, so nothing new is shown until InvalidatePreview is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Printing;

namespace ElleRen.Controls.PrintPreview
{
    /// <summary>
    /// The pages that a print renderer makes, one at a time, scaled to fit; the toolbar turns the
    /// pages and prints them (PrintCompleted follows). While PreviewIsNotUpToDate is set the page
    /// shown is greyed until InvalidatePreview draws it again.
    /// </summary>
    public class PrintPreviewControl : UserControl
    {
        private readonly FlowLayoutPanel toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
        private readonly Button printButton = new Button { Name = "Print", Text = "Print...", AutoSize = true };
        private readonly Button previousButton = new Button { Name = "PreviousPage", Text = "<", AutoSize = true };
        private readonly Button nextButton = new Button { Name = "NextPage", Text = ">", AutoSize = true };
        private readonly Label pageLabel = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        /// <summary>
        /// The page is painted on a double-buffered panel whose ResizeRedraw, together with the
        /// Resize handler below, repaints it whenever its size changes.
        /// </summary>
        private readonly Panel pagePanel = new DoubleBufferedPanel { Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };
        private IPrintRenderer renderer;
        private Bitmap pageImage;
        private int pageIndex;
        private int pageCount;
        private bool previewIsNotUpToDate;

        public event EventHandler PrintCompleted;

        public PrintPreviewControl()
        {
            toolbar.Controls.AddRange(new Control[] { printButton, previousButton, nextButton, pageLabel });
            Controls.Add(pagePanel);
            Controls.Add(toolbar);
            printButton.Click += PrintButton_Click;
            previousButton.Click += (s, e) => ShowPage(pageIndex - 1);
            nextButton.Click += (s, e) => ShowPage(pageIndex + 1);
            pagePanel.Paint += PagePanel_Paint;
            pagePanel.Resize += (s, e) => pagePanel.Invalidate();
            UpdateButtons();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPrintRenderer Renderer
        {
            get { return renderer; }
            set
            {
                // The new renderer starts at its first page, but pageCount and the bitmap shown
                // stay as they were until InvalidatePreview runs.
                renderer = value;
                pageIndex = 0;
            }
        }

        public bool PreviewIsNotUpToDate
        {
            get { return previewIsNotUpToDate; }
            set
            {
                // Sets only the flag and asks for a repaint: the current bitmap is kept and
                // painted under a half-transparent white veil.
                previewIsNotUpToDate = value;
                pagePanel.Invalidate();
            }
        }

        /// <summary>Asks the renderer for its pages again and draws the current one.</summary>
        public void InvalidatePreview()
        {
            // Clears the greyed state without repainting here, because ShowPage below repaints.
            previewIsNotUpToDate = false;
            pageCount = renderer?.GetPageCount() ?? 0;
            // Keeps the current page if it still exists and otherwise shows the last page. With
            // pageIndex 5 and 3 pages, index 2 is shown. With no pages the index becomes 0 and no
            // image is drawn.
            ShowPage(Math.Min(pageIndex, Math.Max(0, pageCount - 1)));
        }

        private void ShowPage(int index)
        {
            // The previous bitmap is disposed before a new one is drawn, so at most one page
            // bitmap is held at a time.
            pageImage?.Dispose();
            pageImage = null;
            // A negative index is clamped to 0. An index at or past pageCount leaves pageImage
            // null, so the panel paints only its background.
            pageIndex = Math.Max(0, index);
            if (renderer != null && pageIndex < pageCount)
                pageImage = PrintUtils.DrawPage(renderer, pageIndex);
            UpdateButtons();
            pagePanel.Invalidate();
        }

        private void UpdateButtons()
        {
            previousButton.Enabled = pageIndex > 0;
            // With pageCount 0 the next button is disabled, since 0 < -1 is false; with one page
            // both turning buttons are off.
            nextButton.Enabled = pageIndex < pageCount - 1;
            printButton.Enabled = renderer != null && pageCount > 0;
            pageLabel.Text = pageCount == 0 ? "" : $"{pageIndex + 1} / {pageCount}";
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            if (renderer == null)
                return;
            // PrintCompleted is raised each time PrintWithDialog returns, whatever happened inside
            // that call.
            renderer.PrintWithDialog(FindForm());
            PrintCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The page as large as the panel allows, its proportions kept, on a white sheet with a shadow.</summary>
        private void PagePanel_Paint(object sender, PaintEventArgs e)
        {
            if (pageImage == null)
                return;
            // Leaves a 10-pixel margin and takes the smaller of the width and height ratios, so
            // the whole page fits. An 800 by 1100 bitmap in a 420 by 440 area gets min(0.525, 0.4)
            // = 0.4, so it is drawn 320 by 440 with 50 pixels on each side.
            var area = Rectangle.Inflate(pagePanel.ClientRectangle, -10, -10);
            float scale = Math.Min(area.Width / (float)pageImage.Width, area.Height / (float)pageImage.Height);
            // A panel no wider or no taller than the 20 pixels of margin gives a zero or negative
            // scale, and then nothing is drawn.
            if (scale <= 0)
                return;
            var page = new RectangleF(area.X + (area.Width - pageImage.Width * scale) / 2, area.Y + (area.Height - pageImage.Height * scale) / 2, pageImage.Width * scale, pageImage.Height * scale);
            // The shadow is the same rectangle drawn first, shifted 3 pixels right and down, so
            // that the white sheet covers all of it but the lower and right edges.
            e.Graphics.FillRectangle(Brushes.DimGray, page.X + 3, page.Y + 3, page.Width, page.Height);
            e.Graphics.FillRectangle(Brushes.White, page);
            e.Graphics.DrawImage(pageImage, page);
            if (previewIsNotUpToDate)
            {
                // White at alpha 128 greys the stale page so that it reads as no longer matching
                // what would print.
                using (var veil = new SolidBrush(Color.FromArgb(128, Color.White)))
                    e.Graphics.FillRectangle(veil, page);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the bitmap needs disposing here; the child controls in Controls are disposed by
            // the base class.
            if (disposing)
                pageImage?.Dispose();
            base.Dispose(disposing);
        }

        private sealed class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }
}
