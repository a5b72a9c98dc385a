using System;
using System.Windows.Forms;

using GarreTix.Controls.ThemedControls;

namespace GarreTix.Controls.ZoomControl
{
	/// <summary>
	/// Represents the method that will handle a ZoomControl Zoomed event
	/// </summary>
	/// <param name="sender">The ZoomControl that published the event.</param>
	/// <param name="e">An EventArgs object that contains the event data.</param>
	public delegate void ZoomedEventHandler(object sender, EventArgs e);
}
