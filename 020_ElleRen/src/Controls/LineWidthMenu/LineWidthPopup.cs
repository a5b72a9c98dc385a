using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GarreTix.Ribbon.RibbonControl;



namespace ElleRen.Controls.LineWidthMenu
{
	public class LineWidthChangeArgs : EventArgs
	{
		private int lineWidth;
		public int LineWidth
		{
			get { return lineWidth; }
			set { lineWidth = value; }
		}

		public LineWidthChangeArgs(int lineWidth)
		{
			this.lineWidth = lineWidth;
		}
	}

	/// <summary>
	/// This is a Line Width control popup. It is hosted in a ToolStripDropDown
	/// </summary>
    public partial class LineWidthPopup : UserControl, IDropDownPanel
    {
		#region Variables
		//width must be < offset!
		private int fieldSize = 15;
		/// <summary>
		/// Each row is fieldOffset pixels apart but only fieldSize pixels tall, so the 2 pixel
		/// difference leaves a gap between row outlines.
		/// </summary>
		private int fieldOffset = 17;

		/// <summary>
		/// Widths in pixels, listed top to bottom. The panel height and the hit testing both depend
		/// on the number of entries.
		/// </summary>
		private int[] lineWidths = new int[] { 1, 2, 3, 4, 5, 8, 10 };
		private int hoverIndex = -1;

		private int selectedLineWidth = 1;
		public int SelectedLineWidth
		{
			get { return selectedLineWidth; }
			set { selectedLineWidth = value; }
		}
		#endregion

		#region Constructors

		public LineWidthPopup()
        {
            InitializeComponent();
            SetupButtons();
        }
		#endregion

		#region Initialization Methods
		/// <summary>
		/// Initialize the component.
		/// </summary>
		private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Line Width Popup
            // 
            this.Name = "Line Width Popup";
            this.Text = "";
			
            this.Padding = new Padding(4);
            this.DoubleBuffered = true;
         
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Create the buttons
		/// </summary>
        private void SetupButtons()
        {
            SuspendLayout();

            Controls.Clear();
            
            // Set the client size for the panel
            ClientSize = new Size(140 + Padding.Horizontal, (fieldOffset * lineWidths.Length) + Padding.Vertical);

            ResumeLayout(true);
        }
		#endregion

		#region Methods
		/// <summary>
		/// Paint the component referencing the line width array
		/// </summary>
		/// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            g.FillRectangle(new LinearGradientBrush(bounds, Color.White, Color.WhiteSmoke, LinearGradientMode.Vertical), bounds);

            // Draw the items
            for (int i = 0; i < lineWidths.Length; i++)
            {
				Rectangle row = new Rectangle(this.Padding.Left, (i * fieldOffset) + Padding.Top, Width - Padding.Horizontal, fieldSize);

                if (hoverIndex == i)
                {
                    g.FillRectangle(SystemBrushes.Highlight, row);
                }
                else
                {
                    g.DrawRectangle(Pens.Gray, row);
                }

				//create a white outline around it so it will be visible on a black background as well
				g.DrawLine(new Pen(Color.White, lineWidths[i]+2), row.X, row.Y + (row.Height / 2), row.Right, row.Y + (row.Height / 2));
                // The black line is drawn over a white line 2 pixels wider, so each side keeps a 1
                // pixel white edge.
                g.DrawLine(new Pen(Color.Black, lineWidths[i]), row.X, row.Y + (row.Height / 2), row.Right, row.Y + (row.Height / 2));
            }

			//outline it with black
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
        }
		#endregion

		#region Mouse Events
		/// <summary>
		/// Get the location where the mouse clicked and determine if a valid line width was clicked
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            int index = GetLineWidthIndexAt(e.Location);

            // Clicks in the padding or between rows are ignored.
            if (index != -1)
            {
                // The width is stored and the drop-down is closed before the result is passed to
                // the button.
                ClickOnLineWidth(lineWidths[index]);
				((IDropDownPanel)this).SelectResult(selectedLineWidth);
            }
        }

		private int GetLineWidthIndexAt(Point location)
		{
			// Rows repeat every fieldOffset pixels below the top padding, so with padding 4 and
			// offset 17 a Y of 40 gives (40 - 4) / 17 = 2.1, row 2. Floor keeps a Y above the
			// padding negative, so it is rejected.
			int clickLocation = (int)Math.Floor((double)(location.Y - this.Padding.Top) / (double)fieldOffset);

			// Anything outside the rows, above or below the list, gives -1, which means no line
			// width.
			if (clickLocation >= 0 && clickLocation < lineWidths.Length)
				return clickLocation;
			else
				return -1;

		}

		protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
		
			// The popup is repainted only when the hovered row changes, not on every mouse move.
			int lastIndex = hoverIndex;
			hoverIndex = GetLineWidthIndexAt(e.Location);

			if (hoverIndex != lastIndex)
			{
				this.Invalidate();
			}
		}
		#endregion

		#region Menu Item Events
		/// <summary>
		/// This assumes the popup is hosted directly in a ToolStripDropDown. Closing with
		/// ItemClicked is the signal that lets the host raise its change event.
		/// </summary>
		public void ClickOnLineWidth(int width)
        {
            selectedLineWidth = width;

			((ToolStripDropDown)this.Parent).Close(ToolStripDropDownCloseReason.ItemClicked);
        }
        #endregion

		#region IDropDownPanel Membrane
		RibbonDropDownButton owner;
        RibbonDropDownButton IDropDownPanel.Button
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        EnhancedDropDownControl IDropDownPanel.Owner
        {
            get;
            set;
        }

        void IDropDownPanel.DoLayout()
        {
        }

        void IDropDownPanel.SelectResult(object result)
        {
            RibbonDropDownButton button = (this as IDropDownPanel).Button;
            // When no button is attached, the result is simply dropped.
            if (button != null)
            {
                button.SetResult(result);
            }
        }

        /// <summary>
        /// Null: the drop-down takes the popup's own size.
        /// </summary>
        Size? IDropDownPanel.DropDownPreferredSize => null;

        #endregion
	}
}
