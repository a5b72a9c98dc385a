/*
 * Previews a print renderer's output one page at a time: PrintUtils.DrawPage renders the current
 * page into a Bitmap, and the panel paints it scaled to fit. Every page change goes through
 * ShowPage, which asks for the page count again, clamps the index, replaces the bitmap, updates
 * the label and buttons, and repaints. Painting and resizing only redraw the current bitmap and do
 * not render again. The print button hands the renderer to its own print dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Printing;

namespace ElleRen.Dialogs.Print
{
    /// <summary>
    /// Shows the pages that a print renderer makes, one at a time and fitted to the window, with
    /// buttons to page through them and to print.
    /// </summary>
    public class PrintPreviewForm : DialogForm
    {
        private readonly IPrintRenderer renderer;
        private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };
        private readonly Button previousButton = new Button { Text = "<" , AutoSize = true };
        private readonly Button nextButton = new Button { Text = ">", AutoSize = true };
        private readonly Label pageLabel = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly Button printButton = new Button { Name = "printButton", Text = "%%Buttons.Print", AutoSize = true };
        private int pageIndex;
        /// <summary>
        /// Owned by this form: the bitmap is disposed when ShowPage replaces it and when the form
        /// closes.
        /// </summary>
        private Bitmap page;

        public PrintPreviewForm(IPrintRenderer renderer)
        {
            this.renderer = renderer;
            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            toolbar.Controls.AddRange(new Control[] { printButton, previousButton, pageLabel, nextButton });
            Controls.Add(pagePanel);
            Controls.Add(toolbar);
            ClientSize = new Size(800, 900);
            previousButton.Click += (s, e) => ShowPage(pageIndex - 1);
            nextButton.Click += (s, e) => ShowPage(pageIndex + 1);
            printButton.Click += (s, e) => renderer.PrintWithDialog(this);
            pagePanel.Paint += PagePanel_Paint;
            pagePanel.Resize += (s, e) => pagePanel.Invalidate();
            InitializeScalingAndTheme();
            SetMinimumSize(300, 300);
        }

        public override string LocalizedFormName => "PrintPreview";

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            int count = renderer.GetPageCount();
            // Clamps to the valid range: with 5 pages, index 7 becomes 4 and -1 becomes 0. With 0
            // pages, Min gives -1 or less and Max lifts it to 0.
            pageIndex = Math.Max(0, Math.Min(count - 1, index));
            page?.Dispose();
            page = null;
            if (count > 0)
                page = PrintUtils.DrawPage(renderer, pageIndex);
            // Shown 1-based: index 2 of 5 reads "3 / 5".
            pageLabel.Text = count == 0 ? "0 / 0" : (pageIndex + 1) + " / " + count;
            previousButton.Enabled = pageIndex > 0;
            // With no pages both buttons end disabled, because 0 > 0 and 0 < -1 are both false.
            nextButton.Enabled = pageIndex < count - 1;
            pagePanel.Invalidate();
        }

        private void PagePanel_Paint(object sender, PaintEventArgs e)
        {
            if (page == null)
                return;
            // Leaves a 10-pixel margin on each side.
            var area = Rectangle.Inflate(pagePanel.ClientRectangle, -10, -10);
            // The smaller ratio keeps the whole page visible with its aspect. For an area of
            // 780×880 and a page of 1654×2339, the ratios are 0.47 and 0.376, so the height fills
            // and the width becomes about 622, centered with about 79 pixels on each side.
            float scale = Math.Min(area.Width / (float)page.Width, area.Height / (float)page.Height);
            var bounds = new RectangleF(area.X + (area.Width - page.Width * scale) / 2, area.Y + (area.Height - page.Height * scale) / 2, page.Width * scale, page.Height * scale);
            // The page is drawn onto white, so transparent parts of the bitmap show as paper.
            e.Graphics.FillRectangle(Brushes.White, bounds);
            e.Graphics.DrawImage(page, bounds);
            e.Graphics.DrawRectangle(Pens.Black, Rectangle.Round(bounds));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            page?.Dispose();
            base.OnFormClosed(e);
        }
    }
}
