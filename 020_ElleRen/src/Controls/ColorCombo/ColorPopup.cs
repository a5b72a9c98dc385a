/*
 * Drop-down color palette that paints 143 swatches from a fixed table as 13 rows of 11, highlights
 * the swatch under the mouse and records a clicked swatch as SelectedColor. A bottom-docked button
 * opens the standard ColorDialog, seeded with the current color, as an alternative way to pick.
 * Picking a swatch or finishing with the dialog closes the hosting drop-down, so the control
 * expects its Parent to be a ToolStripDropDown. Layout, painting and hit-testing all share the
 * same Padding and 17-pixel pitch, so changing one of them means keeping the other two in step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Core.Utils;
using ElleRen.Localization;

namespace ElleRen.Controls.ColorCombo
{
    public class ColorPopup : UserControl
    {
        /// <summary>
        /// Docked to the bottom below the grid; its height is added to the control height in
        /// SetupButtons, so the swatch grid keeps its full area above it.
        /// </summary>
        private Button moreColorsButton;

        /// <summary>
        /// Starts as black; ClickOnColor and OnMoreClicked overwrite it, and OnMoreClicked also
        /// uses it to seed the dialog.
        /// </summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        /// <summary>
        /// Padding of 4 is read later by SetupButtons, OnPaint and GetColorIndexAt, and
        /// DoubleBuffered keeps the hover repaints from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Color Popup";
            this.Text = "";
            this.Padding = new Padding(4);
            this.DoubleBuffered = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stored row-major with 11 entries per row, one grey row and then one row per hue from
        /// light to dark; OnPaint indexes it as row * 11 + column for 13 rows, so it must hold at
        /// least 143 entries.
        /// </summary>
        private Color[] colors = {
	DrawingUtils.HexToColor("ffffff"),
DrawingUtils.HexToColor("e9e9e9"),
DrawingUtils.HexToColor("d4d4d4"),
DrawingUtils.HexToColor("bfbfbf"),
DrawingUtils.HexToColor("aaaaaa"),
DrawingUtils.HexToColor("949494"),
DrawingUtils.HexToColor("7f7f7f"),
DrawingUtils.HexToColor("6a6a6a"),
DrawingUtils.HexToColor("555555"),
DrawingUtils.HexToColor("2a2a2a"),
DrawingUtils.HexToColor("000000"),
DrawingUtils.HexToColor("ffd5d5"),
DrawingUtils.HexToColor("ffaaaa"),
DrawingUtils.HexToColor("ff8080"),
DrawingUtils.HexToColor("ff5555"),
DrawingUtils.HexToColor("ff2b2b"),
DrawingUtils.HexToColor("ff0000"),
DrawingUtils.HexToColor("d50000"),
DrawingUtils.HexToColor("aa0000"),
DrawingUtils.HexToColor("800000"),
DrawingUtils.HexToColor("550000"),
DrawingUtils.HexToColor("2b0000"),
DrawingUtils.HexToColor("ffead5"),
DrawingUtils.HexToColor("ffd5aa"),
DrawingUtils.HexToColor("ffbf80"),
DrawingUtils.HexToColor("ffaa55"),
DrawingUtils.HexToColor("ff952b"),
DrawingUtils.HexToColor("ff8000"),
DrawingUtils.HexToColor("d56a00"),
DrawingUtils.HexToColor("aa5500"),
DrawingUtils.HexToColor("804000"),
DrawingUtils.HexToColor("552b00"),
DrawingUtils.HexToColor("2b1500"),
DrawingUtils.HexToColor("ffffd5"),
DrawingUtils.HexToColor("ffffaa"),
DrawingUtils.HexToColor("ffff80"),
DrawingUtils.HexToColor("ffff55"),
DrawingUtils.HexToColor("ffff2b"),
DrawingUtils.HexToColor("ffff00"),
DrawingUtils.HexToColor("d5d500"),
DrawingUtils.HexToColor("aaaa00"),
DrawingUtils.HexToColor("808000"),
DrawingUtils.HexToColor("555500"),
DrawingUtils.HexToColor("2b2b00"),
DrawingUtils.HexToColor("eaffd5"),
DrawingUtils.HexToColor("d5ffaa"),
DrawingUtils.HexToColor("bfff80"),
DrawingUtils.HexToColor("aaff55"),
DrawingUtils.HexToColor("95ff2b"),
DrawingUtils.HexToColor("80ff00"),
DrawingUtils.HexToColor("6ad500"),
DrawingUtils.HexToColor("55aa00"),
DrawingUtils.HexToColor("408000"),
DrawingUtils.HexToColor("2b5500"),
DrawingUtils.HexToColor("152b00"),
DrawingUtils.HexToColor("d5ffd5"),
DrawingUtils.HexToColor("aaffaa"),
DrawingUtils.HexToColor("80ff80"),
DrawingUtils.HexToColor("55ff55"),
DrawingUtils.HexToColor("2bff2b"),
DrawingUtils.HexToColor("00ff00"),
DrawingUtils.HexToColor("00d500"),
DrawingUtils.HexToColor("00aa00"),
DrawingUtils.HexToColor("008000"),
DrawingUtils.HexToColor("005500"),
DrawingUtils.HexToColor("002b00"),
DrawingUtils.HexToColor("d5ffea"),
DrawingUtils.HexToColor("aaffd5"),
DrawingUtils.HexToColor("80ffbf"),
DrawingUtils.HexToColor("55ffaa"),
DrawingUtils.HexToColor("2bff95"),
DrawingUtils.HexToColor("00ff80"),
DrawingUtils.HexToColor("00d56a"),
DrawingUtils.HexToColor("00aa55"),
DrawingUtils.HexToColor("008040"),
DrawingUtils.HexToColor("00552b"),
DrawingUtils.HexToColor("002b15"),
DrawingUtils.HexToColor("d5ffff"),
DrawingUtils.HexToColor("aaffff"),
DrawingUtils.HexToColor("80ffff"),
DrawingUtils.HexToColor("55ffff"),
DrawingUtils.HexToColor("2bffff"),
DrawingUtils.HexToColor("00ffff"),
DrawingUtils.HexToColor("00d5d5"),
DrawingUtils.HexToColor("00aaaa"),
DrawingUtils.HexToColor("008080"),
DrawingUtils.HexToColor("005555"),
DrawingUtils.HexToColor("002b2b"),
DrawingUtils.HexToColor("d5eaff"),
DrawingUtils.HexToColor("aad5ff"),
DrawingUtils.HexToColor("80bfff"),
DrawingUtils.HexToColor("55aaff"),
DrawingUtils.HexToColor("2b95ff"),
DrawingUtils.HexToColor("0080ff"),
DrawingUtils.HexToColor("006ad5"),
DrawingUtils.HexToColor("0055aa"),
DrawingUtils.HexToColor("004080"),
DrawingUtils.HexToColor("002b55"),
DrawingUtils.HexToColor("00152b"),
DrawingUtils.HexToColor("d5d5ff"),
DrawingUtils.HexToColor("aaaaff"),
DrawingUtils.HexToColor("8080ff"),
DrawingUtils.HexToColor("5555ff"),
DrawingUtils.HexToColor("2b2bff"),
DrawingUtils.HexToColor("0000ff"),
DrawingUtils.HexToColor("0000d5"),
DrawingUtils.HexToColor("0000aa"),
DrawingUtils.HexToColor("000080"),
DrawingUtils.HexToColor("000055"),
DrawingUtils.HexToColor("00002b"),
DrawingUtils.HexToColor("ead5ff"),
DrawingUtils.HexToColor("d5aaff"),
DrawingUtils.HexToColor("bf80ff"),
DrawingUtils.HexToColor("aa55ff"),
DrawingUtils.HexToColor("952bff"),
DrawingUtils.HexToColor("8000ff"),
DrawingUtils.HexToColor("6a00d5"),
DrawingUtils.HexToColor("5500aa"),
DrawingUtils.HexToColor("400080"),
DrawingUtils.HexToColor("2b0055"),
DrawingUtils.HexToColor("15002b"),
DrawingUtils.HexToColor("ffd5ff"),
DrawingUtils.HexToColor("ffaaff"),
DrawingUtils.HexToColor("ff80ff"),
DrawingUtils.HexToColor("ff55ff"),
DrawingUtils.HexToColor("ff2bff"),
DrawingUtils.HexToColor("ff00ff"),
DrawingUtils.HexToColor("d500d5"),
DrawingUtils.HexToColor("aa00aa"),
DrawingUtils.HexToColor("800080"),
DrawingUtils.HexToColor("550055"),
DrawingUtils.HexToColor("2b002b"),
DrawingUtils.HexToColor("ffd5ea"),
DrawingUtils.HexToColor("ffaad5"),
DrawingUtils.HexToColor("ff80bf"),
DrawingUtils.HexToColor("ff55aa"),
DrawingUtils.HexToColor("ff2b95"),
DrawingUtils.HexToColor("ff0080"),
DrawingUtils.HexToColor("d5006a"),
DrawingUtils.HexToColor("aa0055"),
DrawingUtils.HexToColor("800040"),
DrawingUtils.HexToColor("55002b"),
DrawingUtils.HexToColor("2b0015"),
        };

        /// <summary>
        /// Each swatch is drawn 15 pixels wide but placed every 17 pixels, leaving a 2-pixel gap;
        /// hit-testing uses the 17-pixel pitch, so a click in a gap counts for the swatch to its
        /// left or above.
        /// </summary>
        int fieldSize = 15;
        int fieldOffset = 17;
        /// <summary>
        /// -1 means no swatch is under the mouse.
        /// </summary>
        int hoverIndex = -1;

        Color selectedColor = Color.Black;

        public ColorPopup()
        {
            // Must run before SetupButtons, which reads Padding to size the control.
            InitializeComponent();
            SetupButtons();
        }

        private void SetupButtons()
        {
            SuspendLayout();
            // Clearing first keeps a repeated call from adding a second button.
            Controls.Clear();

            moreColorsButton = new Button();
            moreColorsButton.FlatStyle = FlatStyle.Popup;
            moreColorsButton.Text = Localizer.Instance.GetLocalized("Global", "Buttons", "MoreColors");
            moreColorsButton.Dock = DockStyle.Bottom;
            moreColorsButton.ClientSize = new Size(217, 24);
            moreColorsButton.Click += new EventHandler(OnMoreClicked);

            Controls.Add(moreColorsButton);

            // Width is 11 columns * 17 + 8 padding = 195; height is 13 rows * 17 + 8 padding + the
            // button height, e.g. 221 + 8 + 24 = 253 for a 24-pixel button.
            ClientSize = new System.Drawing.Size(this.fieldOffset * 11 + this.Padding.Horizontal, this.fieldOffset * 13 + Padding.Vertical + moreColorsButton.Height);
            ResumeLayout(true);
        }

        // Handler of paint event
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            // Fills the whole control with a vertical white-to-WhiteSmoke gradient before the
            // swatches are drawn over it.
            g.FillRectangle(new LinearGradientBrush(r, Color.White, Color.WhiteSmoke, LinearGradientMode.Vertical), r);

            for (int i = 0; i < 13; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    // Row 2, column 3 gives 2 * 11 + 3 = 25.
                    int color_offset = i * 11 + j;

                    // For row 2, column 3 the swatch starts at x = 3 * 17 + 4 = 55, y = 2 * 17 + 4
                    // = 38 and is 15 by 15.
                    Rectangle bounds = new Rectangle(j * this.fieldOffset + this.Padding.Left, i * this.fieldOffset + this.Padding.Top, this.fieldSize, this.fieldSize);

                    g.FillRectangle(new SolidBrush(colors[color_offset]), bounds);

                    if (hoverIndex == color_offset)
                    {
                        // A 3-pixel white outline with a thin highlight line on top marks the
                        // hovered swatch; every other swatch gets a plain gray border.
                        g.DrawRectangle(new Pen(Color.White, 3), bounds);
                        g.DrawRectangle(SystemPens.Highlight, bounds);
                    }
                    else
                    {
                        g.DrawRectangle(Pens.Gray, bounds);
                    }
                }
            }

            //// Draw outer border
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            int colorIndex = GetColorIndexAt(e.Location);

            // Clicks in the padding, in the gaps past the grid or anywhere else off a swatch give
            // -1 and do nothing.
            if (colorIndex != -1)
                ClickOnColor(this.colors[colorIndex]);
        }

        private int GetColorIndexAt(Point location)
        {
            // Floor rather than a cast keeps points inside the left padding negative, e.g. x = 3
            // gives (3 - 4) / 17 = -0.06, floored to -1 and rejected, whereas truncation would
            // give column 0.
            double column = Math.Floor((double)(location.X - this.Padding.Left) / (double)this.fieldOffset);
            // Rejecting columns outside 0 to 10 stops a point right of the grid from wrapping into
            // the next row.
            if (column < 0 || column >= 11)
                return -1;

            // Point (60, 40) gives column floor(56 / 17) = 3 and row floor(36 / 17) = 2, so index
            // 25; a point in the top padding gives row -1 and a negative index.
            int index = (int)(
                column
                + Math.Floor((double)(location.Y - this.Padding.Top) / (double)this.fieldOffset) * 11);

            // Rows above or below the grid fall outside 0 to colors.Length - 1 and yield -1.
            if (index >= 0 && index < colors.Length)
                return index;

            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int oldIndex = hoverIndex;
            // Leaving the grid yields -1, which removes the highlight on the next paint.
            hoverIndex = GetColorIndexAt(e.Location);
            // Repaints only when the hovered swatch changes, not on every mouse move.
            if (hoverIndex != oldIndex) Invalidate();
        }

        public void ClickOnColor(Color color)
        {
            // Stores the color and then closes the hosting drop-down with ItemClicked as the
            // reason.
            this.selectedColor = color;
            (this.Parent as ToolStripDropDown).Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        public void OnMoreClicked(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = SelectedColor;
            // Cancelling the dialog keeps the previous color, but the drop-down is closed either
            // way.
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.selectedColor = colorDialog.Color;
            }
            (this.Parent as ToolStripDropDown).Close(ToolStripDropDownCloseReason.ItemClicked);
        }
    }
}
