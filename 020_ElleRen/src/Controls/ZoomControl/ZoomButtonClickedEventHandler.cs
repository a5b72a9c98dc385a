#region Usings


#endregion

namespace ElleRen.Controls.ZoomControl
{
	/// <summary>
	/// Represents the method that will handle the <see cref="ZoomControlBase.ZoomButtonClicked"/> event 
	/// of a <see cref="ZoomControlBase"/>.
	/// </summary>
	public delegate void ZoomButtonClickedEventHandler(object sender, ZoomButtonEventArgs e);
}
