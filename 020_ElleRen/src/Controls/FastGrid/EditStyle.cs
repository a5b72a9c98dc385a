#region Usings


#endregion

namespace ElleRen.Controls.FastGrid
{
	/// <summary>
	/// Specifies how edit controls should be displayed in FastGrid.
	/// </summary>
	public enum EditStyle
	{
		/// <summary>
		/// Edit controls are always disabled
		/// </summary>
		Disabled = -1,
		/// <summary>
		/// Edit controls show when the user double clicks on a cell
		/// </summary>
		OnDoubleClick = 0,
		/// <summary>
		/// Edit controls show when the user single clicks on a cell
		/// </summary>
		OnSingleClick = 1
	}
}
