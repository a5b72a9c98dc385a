using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CommonControls
{
	/// <summary>
	/// Overrides the default List Box to add double buffering.
	/// </summary>
	public sealed class DoubleBufferedListBox
		: ListBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DoubleBufferedListBox"/> class.
		/// </summary>
		public DoubleBufferedListBox()
            : base()
		{
			// Setting both flags buffers whole-control painting as well; per-item drawing is
			// buffered separately in OnDrawItem.
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		#region Events
		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.ListBox.DrawItem"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.DrawItemEventArgs"/>
		/// that contains the event data.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// On Mono the default drawing is used unchanged without the extra buffer.
			if (Framework.IsRunningOnMono())
			{
				base.OnDrawItem(e);
				return;
			}

        	using BufferedGraphics graphicsBuffer = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.Bounds);
        	// The event args are rebuilt so handlers draw into the off-screen buffer with the same
        	// bounds, index, state and colours.
        	DrawItemEventArgs drawArgs = new (graphicsBuffer.Graphics, e.Font!, e.Bounds, e.Index, e.State, e.ForeColor, e.BackColor);
        	base.OnDrawItem(drawArgs);
        	// Rendering after the handlers finish copies the item to the screen in one step, which
        	// avoids visible flicker.
        	graphicsBuffer.Render(e.Graphics);
		}
		#endregion
	}
}
