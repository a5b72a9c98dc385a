namespace ElleRen.Controls.ZoomControl
{
	/// <summary>
	/// Specifies the type of an image that appears on a button in a zoom control.
	/// </summary>
	public enum ZoomButtonType
	{
		/// <summary>
		/// Specifies that the button should display an image that is appropriate
		/// for a Zoom In button.
		/// </summary>
		ZoomIn,
		/// <summary>
		/// Specifies that the button should display an image that is appropriate
		/// for a Zoom Out button.
		/// </summary>
		ZoomOut
	}
}
