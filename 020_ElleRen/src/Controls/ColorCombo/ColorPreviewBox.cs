/*
 * Paints its whole client area with a color sample through ColorUtil, showing either the full
 * color or only its alpha channel when OnlyAlpha is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Controls.ColorCombo {
    public class ColorPreviewBox : Control {
        private Color color;
        private bool onlyAlpha;
        private IContainer components = null;

        public Color Color {
            get { return color; }
            set {
                // Invalidate makes the new color appear at the next paint.
                color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting this does not invalidate, so the change shows only at the next repaint, for
        /// example after Color is assigned.
        /// </summary>
        public bool OnlyAlpha {
            get { return onlyAlpha; }
            set { onlyAlpha = value; }
        }

        public ColorPreviewBox() {
            InitializeComponent();
        }

        /// <summary>
        /// base.OnPaint is not called, so handlers attached to the Paint event do not run for this
        /// control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;            

            if (OnlyAlpha) {
                ColorUtil.DrawAlpha(g, color.A, new Rectangle(0, 0, Width, Height));
            } else {
                ColorUtil.DrawColor(g, color, new Rectangle(0, 0, Width, Height));
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ColorPreviewBox
            // 
            this.DoubleBuffered = true;
            this.Name = "ColorPreviewBox";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
