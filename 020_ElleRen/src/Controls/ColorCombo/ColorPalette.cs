/*
 * Draws a fixed grid of color swatches, thirteen rows of eleven, and lets the user pick one with
 * the mouse. Painting and hit-testing share the same geometry: the Padding origin, the fieldOffset
 * pitch and the fieldSize square. Because of that, a pixel maps to the same index in OnPaint and
 * in GetColorIndexAt. Mouse movement updates hoverIndex and repaints only when it changes, while a
 * click passes the swatch color to ClickOnColor, which raises ColorConfirmed. Assigning
 * SelectedColor raises ColorChanged instead, and ZoomControl rescales the shared geometry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ElleRen.Gui;
using ElleRen.Core.Utils;

namespace ElleRen.Controls.ColorCombo
{
    public class ColorPalette : UserControl, IZoomable
    {
    	/// <summary>
    	/// Row-major table read as colors[row * 11 + column]; its 143 entries match the 13 by 11
    	/// loops in OnPaint, and GetColorIndexAt uses its Length as the upper bound.
    	/// </summary>
    	System.Drawing.Color[] colors = new Color[]{
    		DrawingUtils.HexToColor("ffffff"),DrawingUtils.HexToColor("e9e9e9"),DrawingUtils.HexToColor("d4d4d4"),DrawingUtils.HexToColor("bfbfbf"),DrawingUtils.HexToColor("aaaaaa"),DrawingUtils.HexToColor("949494"),DrawingUtils.HexToColor("7f7f7f"),DrawingUtils.HexToColor("6a6a6a"),DrawingUtils.HexToColor("555555"),DrawingUtils.HexToColor("2a2a2a"),DrawingUtils.HexToColor("000000"),
    		DrawingUtils.HexToColor("ffd5d5"),DrawingUtils.HexToColor("ffaaaa"),DrawingUtils.HexToColor("ff8080"),DrawingUtils.HexToColor("ff5555"),DrawingUtils.HexToColor("ff2b2b"),DrawingUtils.HexToColor("ff0000"),DrawingUtils.HexToColor("d50000"),DrawingUtils.HexToColor("aa0000"),DrawingUtils.HexToColor("800000"),DrawingUtils.HexToColor("550000"),DrawingUtils.HexToColor("2b0000"),
    		DrawingUtils.HexToColor("ffead5"),DrawingUtils.HexToColor("ffd5aa"),DrawingUtils.HexToColor("ffbf80"),DrawingUtils.HexToColor("ffaa55"),DrawingUtils.HexToColor("ff952b"),DrawingUtils.HexToColor("ff8000"),DrawingUtils.HexToColor("d56a00"),DrawingUtils.HexToColor("aa5500"),DrawingUtils.HexToColor("804000"),DrawingUtils.HexToColor("552b00"),DrawingUtils.HexToColor("2b1500"),
    		DrawingUtils.HexToColor("ffffd5"),DrawingUtils.HexToColor("ffffaa"),DrawingUtils.HexToColor("ffff80"),DrawingUtils.HexToColor("ffff55"),DrawingUtils.HexToColor("ffff2b"),DrawingUtils.HexToColor("ffff00"),DrawingUtils.HexToColor("d5d500"),DrawingUtils.HexToColor("aaaa00"),DrawingUtils.HexToColor("808000"),DrawingUtils.HexToColor("555500"),DrawingUtils.HexToColor("2b2b00"),
    		DrawingUtils.HexToColor("eaffd5"),DrawingUtils.HexToColor("d5ffaa"),DrawingUtils.HexToColor("bfff80"),DrawingUtils.HexToColor("aaff55"),DrawingUtils.HexToColor("95ff2b"),DrawingUtils.HexToColor("80ff00"),DrawingUtils.HexToColor("6ad500"),DrawingUtils.HexToColor("55aa00"),DrawingUtils.HexToColor("408000"),DrawingUtils.HexToColor("2b5500"),DrawingUtils.HexToColor("152b00"),
    		DrawingUtils.HexToColor("d5ffd5"),DrawingUtils.HexToColor("aaffaa"),DrawingUtils.HexToColor("80ff80"),DrawingUtils.HexToColor("55ff55"),DrawingUtils.HexToColor("2bff2b"),DrawingUtils.HexToColor("00ff00"),DrawingUtils.HexToColor("00d500"),DrawingUtils.HexToColor("00aa00"),DrawingUtils.HexToColor("008000"),DrawingUtils.HexToColor("005500"),DrawingUtils.HexToColor("002b00"),
    		DrawingUtils.HexToColor("d5ffea"),DrawingUtils.HexToColor("aaffd5"),DrawingUtils.HexToColor("80ffbf"),DrawingUtils.HexToColor("55ffaa"),DrawingUtils.HexToColor("2bff95"),DrawingUtils.HexToColor("00ff80"),DrawingUtils.HexToColor("00d56a"),DrawingUtils.HexToColor("00aa55"),DrawingUtils.HexToColor("008040"),DrawingUtils.HexToColor("00552b"),DrawingUtils.HexToColor("002b15"),
    		DrawingUtils.HexToColor("d5ffff"),DrawingUtils.HexToColor("aaffff"),DrawingUtils.HexToColor("80ffff"),DrawingUtils.HexToColor("55ffff"),DrawingUtils.HexToColor("2bffff"),DrawingUtils.HexToColor("00ffff"),DrawingUtils.HexToColor("00d5d5"),DrawingUtils.HexToColor("00aaaa"),DrawingUtils.HexToColor("008080"),DrawingUtils.HexToColor("005555"),DrawingUtils.HexToColor("002b2b"),
    		DrawingUtils.HexToColor("d5eaff"),DrawingUtils.HexToColor("aad5ff"),DrawingUtils.HexToColor("80bfff"),DrawingUtils.HexToColor("55aaff"),DrawingUtils.HexToColor("2b95ff"),DrawingUtils.HexToColor("0080ff"),DrawingUtils.HexToColor("006ad5"),DrawingUtils.HexToColor("0055aa"),DrawingUtils.HexToColor("004080"),DrawingUtils.HexToColor("002b55"),DrawingUtils.HexToColor("00152b"),
    		DrawingUtils.HexToColor("d5d5ff"),DrawingUtils.HexToColor("aaaaff"),DrawingUtils.HexToColor("8080ff"),DrawingUtils.HexToColor("5555ff"),DrawingUtils.HexToColor("2b2bff"),DrawingUtils.HexToColor("0000ff"),DrawingUtils.HexToColor("0000d5"),DrawingUtils.HexToColor("0000aa"),DrawingUtils.HexToColor("000080"),DrawingUtils.HexToColor("000055"),DrawingUtils.HexToColor("00002b"),
    		DrawingUtils.HexToColor("ead5ff"),DrawingUtils.HexToColor("d5aaff"),DrawingUtils.HexToColor("bf80ff"),DrawingUtils.HexToColor("aa55ff"),DrawingUtils.HexToColor("952bff"),DrawingUtils.HexToColor("8000ff"),DrawingUtils.HexToColor("6a00d5"),DrawingUtils.HexToColor("5500aa"),DrawingUtils.HexToColor("400080"),DrawingUtils.HexToColor("2b0055"),DrawingUtils.HexToColor("15002b"),
    		DrawingUtils.HexToColor("ffd5ff"),DrawingUtils.HexToColor("ffaaff"),DrawingUtils.HexToColor("ff80ff"),DrawingUtils.HexToColor("ff55ff"),DrawingUtils.HexToColor("ff2bff"),DrawingUtils.HexToColor("ff00ff"),DrawingUtils.HexToColor("d500d5"),DrawingUtils.HexToColor("aa00aa"),DrawingUtils.HexToColor("800080"),DrawingUtils.HexToColor("550055"),DrawingUtils.HexToColor("2b002b"),
    		DrawingUtils.HexToColor("ffd5ea"),DrawingUtils.HexToColor("ffaad5"),DrawingUtils.HexToColor("ff80bf"),DrawingUtils.HexToColor("ff55aa"),DrawingUtils.HexToColor("ff2b95"),DrawingUtils.HexToColor("ff0080"),DrawingUtils.HexToColor("d5006a"),DrawingUtils.HexToColor("aa0055"),DrawingUtils.HexToColor("800040"),DrawingUtils.HexToColor("55002b"),DrawingUtils.HexToColor("2b0015")
    	};
        /// <summary>
        /// Raised by the SelectedColor setter on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public event ColorChangedHandler ColorChanged;
        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        protected virtual void OnColorChanges(ColorChangeArgs e) {
            if (ColorChanged != null) {
                ColorChanged(this, e);
            }
        }
        /// <summary>
        /// Raised only from ClickOnColor, so it marks a pick from the grid or a direct ClickOnColor
        /// call, not a SelectedColor assignment.
        /// </summary>
        public event ColorChangedHandler ColorConfirmed;
        protected virtual void OnColorConfirmed(ColorChangeArgs e) {
            if (ColorConfirmed != null) {
                ColorConfirmed(this, e);
            }
        }
        private IContainer components = null;
        /// <summary>
        /// Swatch edge length in pixels; fieldOffset is the distance between swatch origins, so the
        /// defaults of 15 and 17 leave a 2-pixel gap. Both change only in ZoomControl.
        /// </summary>
        private int fieldSize = 15;
        private int fieldOffset = 17;
        /// <summary>
        /// Index into colors of the swatch under the mouse, or -1 when there is none; OnPaint
        /// outlines that swatch.
        /// </summary>
        private int hoverIndex = -1;
        private Color selectedColor = Color.Black;

        public Color SelectedColor {
            get { return selectedColor; }
            // Unlike ClickOnColor, this raises ColorChanged and not ColorConfirmed.
            set {
                selectedColor = value;
                OnColorChanges(new ColorChangeArgs(selectedColor));
            }
        }

        public ColorPalette() {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // Draw background
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            // The gradient covers all but the last column and row of pixels; the border drawn at
            // the end covers that edge.
            Brush backBrush = new LinearGradientBrush(rect, Color.White, Color.WhiteSmoke, LinearGradientMode.Vertical);
            g.FillRectangle(backBrush, rect);

            // j is the row and i the column; with the defaults, index 25 is row 2, column 3, drawn
            // at x = 3 * 17 + 2 = 53 and y = 2 * 17 + 2 = 36.
            for (int j = 0; j < 13; j++) {
                for (int i = 0; i < 11; i++) {
                    int ind = j * 11 + i;

                    Rectangle rect2 = new Rectangle(i * fieldOffset + Padding.Left, j * fieldOffset + Padding.Top, fieldSize, fieldSize);
                    g.FillRectangle(new SolidBrush(colors[ind]), rect2);
                    // The hovered swatch gets a 3-pixel white outline with a 1-pixel highlight
                    // line drawn over its middle, and every other swatch gets a 1-pixel gray
                    // outline.
                    if (hoverIndex == ind) {
                        g.DrawRectangle(new Pen(Color.White, 3), rect2);
                        g.DrawRectangle(SystemPens.Highlight, rect2);
                    } else {
                        g.DrawRectangle(Pens.Gray, rect2);
                    }
                }
            }

            // Draw border
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
        }


        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            // Clicks on gap pixels still resolve through GetColorIndexAt; only the result -1 is
            // ignored.
            int index = GetColorIndexAt(e.Location);
            if (index != -1) {
                ClickOnColor(colors[index]);
            }
        }

        private int GetColorIndexAt(Point location) {
            // Column and row are floored separately, so the gap pixels after a swatch belong to
            // that swatch. With the defaults, point (53, 36) gives floor(51 / 17) = 3 and floor(34
            // / 17) = 2, so the index is 3 + 2 * 11 = 25.
            int index = (int)(Math.Floor((double)(location.X - Padding.Left) / fieldOffset) + Math.Floor((double)(location.Y - Padding.Top) / fieldOffset) * 11);
            // Any index outside 0 to colors.Length - 1 becomes -1, the value callers treat as no
            // swatch.
            if (index >= 0 && index < colors.Length) {
                return index;
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            int oldHoverIndex = hoverIndex;
            hoverIndex = GetColorIndexAt(e.Location);
            // Repaint only when the hovered swatch changes, so moving within one swatch draws
            // nothing.
            if (hoverIndex != oldHoverIndex) {
                Invalidate();
            }
        }


        /// <summary>
        /// Writes the field directly instead of using the SelectedColor setter, so ColorChanged is
        /// not raised here.
        /// </summary>
        public void ClickOnColor(Color color) {
            selectedColor = color;
            OnColorConfirmed(new ColorChangeArgs(
                selectedColor
            ));
        }

        /// <summary>
        /// Scales the current values and truncates, so calls compound: zoom 1.5 on the defaults
        /// gives 22 and 25, and a second 1.5 gives 33 and 37. Padding and the control size are left
        /// as they are, and the new geometry takes effect at the next paint and hit test.
        /// </summary>
        public void ZoomControl(float zoom) {
            fieldSize = (int)(fieldSize * zoom);
            fieldOffset = (int)(fieldOffset * zoom);
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None turns off automatic scaling of the control. DoubleBuffered avoids
        /// flicker from the full repaint on each hover change. Padding 2 is the grid origin used by
        /// OnPaint and GetColorIndexAt.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ColorPalette
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "ColorPalette";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ResumeLayout(false);

	    }

		#endregion
    }
}
