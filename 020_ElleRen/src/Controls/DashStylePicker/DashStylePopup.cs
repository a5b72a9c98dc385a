/*
 * Paints one row per style from CustomDashStyle.GetStylesForMenu, highlights the row under the
 * mouse and records the clicked style. SetupButtons, OnPaint and GetDashStyleIndexAt all use the
 * same row pitch. A click stores the style and closes the hosting drop-down with the ItemClicked
 * reason, which PopupWindow turns into DashStyleChanged.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElleRen.Core.Projecting;

#endregion /Using

namespace ElleRen.Controls.DashStylePicker
{
    public class DashStylePopup : UserControl
    {
        private CustomDashStyle[] styles = CustomDashStyle.GetStylesForMenu();
        /// <summary>
        /// Rows are 15 pixels tall but 17 apart, leaving a 2-pixel gap; a point in that gap maps to
        /// the row above.
        /// </summary>
        private int fieldSize = 15;
        private int fieldOffset = 17;
        /// <summary>
        /// -1 means no row is under the mouse.
        /// </summary>
        private int hoverIndex = -1;

        #region SelectedDashStyle
        private CustomDashStyle selectedDashStyle = CustomDashStyle.Solid;


       
        public CustomDashStyle SelectedDashStyle
        {
            get { return selectedDashStyle; }
            set { selectedDashStyle = value; }
        }
        #endregion /SelectedDashStyle

        public DashStylePopup()
        {
            InitializeComponent();
            SetupButtons();

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Dash Style Popup";
            this.Text = "";
            this.Padding = new Padding(4);
            this.DoubleBuffered = true;
            this.ResumeLayout(false);
          
        }

        private void SetupButtons()
        {
            this.SuspendLayout();
            this.Controls.Clear();
            // The height is the row pitch times the style count plus padding; with 5 styles that
            // is 17 * 5 + 8 = 93.
            this.ClientSize = new Size(140 + Padding.Horizontal, fieldOffset * styles.Length + Padding.Vertical);
            this.ResumeLayout(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            g.FillRectangle(new LinearGradientBrush(rect, Color.White, Color.WhiteSmoke, LinearGradientMode.Vertical), rect);

            for (int i = 0; i < styles.Length; i++)
            {
                Rectangle fieldRect = new Rectangle(Padding.Left, i * fieldOffset + Padding.Top, this.Width - Padding.Horizontal, fieldSize);
                if (hoverIndex == i)
                {
                    g.FillRectangle(SystemBrushes.Highlight, fieldRect);
                }
                else
                {
                    g.DrawRectangle(Pens.Gray, fieldRect);
                }

                // The white line is drawn under the styled black one, so the gaps in a dashed
                // style show white even over the highlight.
                Pen backgroundPen = new Pen(Color.White, 4);
                Pen linePen = new Pen(Color.Black, 2);

                styles[i].ApplyToPen(linePen);

                g.DrawLine(backgroundPen, fieldRect.X, fieldRect.Y + fieldRect.Height / 2, fieldRect.Right, fieldRect.Y + fieldRect.Height / 2);
                g.DrawLine(linePen, fieldRect.X, fieldRect.Y + fieldRect.Height / 2, fieldRect.Right, fieldRect.Y + fieldRect.Height / 2);
            }

            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, this.ClientSize.Width-1, this.ClientSize.Height-1));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            int index = GetDashStyleIndexAt(e.Location);

            if (index != -1)
            {
                ClickOnDashStyle(styles[index]);
            }
        }

        private int GetDashStyleIndexAt(Point location)
        {
            // Floor is used instead of integer division, so Y 2 gives -2 / 17, which becomes -1
            // instead of row 0, while Y 40 gives 36 / 17 = 2. Only Y is tested, so any X lands on
            // a row.
            int styleIndex = (int)Math.Floor((double)(location.Y - this.Padding.Top) / (double)fieldOffset);
            if (styleIndex >= 0 && styleIndex < styles.Length)
            {
                return styleIndex;
            }
            else
            {
                return -1;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int oldHoverIndex = hoverIndex;
            hoverIndex = GetDashStyleIndexAt(e.Location);

            // The control repaints only when the hovered row changes, not on every mouse move.
            if (hoverIndex != oldHoverIndex)
            {
                this.Invalidate();                
            }
        }

        public void ClickOnDashStyle(CustomDashStyle style)
        {
            SelectedDashStyle = style;
            
            // Needs a ToolStripDropDown as parent. PopupWindow.OnClosed checks for ItemClicked
            // before raising DashStyleChanged.
            ToolStripDropDown parentPopup = (ToolStripDropDown)this.Parent;
            parentPopup.Close(ToolStripDropDownCloseReason.ItemClicked);
        }
    }
}
