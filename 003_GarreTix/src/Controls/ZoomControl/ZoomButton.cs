using System.Diagnostics.Contracts;
using System.Windows.Forms;

using GarreTix.Common;
using GarreTix.Controls.LightweightControls;

namespace GarreTix.Controls.ZoomControl
{
	/// <summary>
	/// Represents the method that will handle a ZoomButton Clicked event
	/// </summary>
	/// <param name="sender">The ZoomButton that published the event.</param>
	/// <param name="e">ZoomButtonEventArgs object that contains the event data.</param>
	public delegate void ZoomButtonClickedEventHandler(object sender, ZoomButtonEventArgs e);

	/// <summary>
	/// Direction of the zoom step a button performs.
	/// </summary>
	public enum ZoomButtonType
	{
		ZoomIn,
		ZoomOut
	}
}
