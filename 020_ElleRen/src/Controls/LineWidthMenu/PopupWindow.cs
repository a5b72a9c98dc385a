using System;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Controls;

namespace ElleRen.Controls.LineWidthMenu
{
	/// <summary>
	/// Event handler for a line width changed
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	internal delegate void LineWidthChangedHandler(object sender, LineWidthChangeArgs e);

	/// <summary>
	/// A simple popup window that hosts the LineWidthPopup
	/// </summary>
	internal class PopupWindow : ToolStripDropDown
	{
		#region Variables
		private ToolStripControlHost host;
		private LineWidthPopup content;
		#endregion

		#region Constructors
		public PopupWindow(LineWidthPopup content)
		{
			if (content == null)
			{
				throw new ArgumentNullException("content");
			}

			this.content = content;

			this.AutoSize = false;

			this.DoubleBuffered = true;
			this.ResizeRedraw = true;

			host = new ToolStripControlHost(content);
            

			// All padding and margins are removed so the hosted control fills the drop-down with
			// no spacing around it.
			Padding = Margin = host.Padding = host.Margin = Padding.Empty;

			//since this is just a nifty popup around the line width popup, we need
			//our sizing to match the line width popup EXACTLY
			MinimumSize = content.MinimumSize;
			// The content's current size becomes its minimum, so the drop-down cannot shrink it.
			content.MinimumSize = content.Size;

			//constrain the minimum size and the actual size based on the popup height and add the 1px for the popup border
			this.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
			content.MaximumSize = new Size(content.Size.Width + 1, content.Size.Height + 1);
			// The extra pixel in each direction leaves room for the drop-down's border.
			this.Size = new Size(content.Size.Width + 1, content.Size.Height + 1);

			//position the popup at the top left corner of the host
			content.Location = Point.Empty;

			//add the hosted popup
			this.Items.Add(host);
		}
		#endregion

		#region Events
		public event LineWidthChangedHandler LineWidthChanged;
		#endregion

		#region Overrides
		/// <summary>
		/// When closed, raise an event if the close reason was because of an item being clicked
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			// The event fires only when the popup closed because a line width was picked. Closing
			// it any other way, such as clicking elsewhere, leaves the width unchanged.
			if (e.CloseReason ==
				ToolStripDropDownCloseReason.ItemClicked)
			{
				if (LineWidthChanged != null)
				{
					// The width is read from the content when the popup closes, so it is the value
					// stored by the click.
					LineWidthChanged(this, new LineWidthChangeArgs(SelectedLineWidth));
				}
			}
		}
		#endregion

		#region Properties
		public int SelectedLineWidth
		{
			get { return content.SelectedLineWidth; }
		}
		#endregion
	}
}
