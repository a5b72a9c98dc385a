#region Usings


#endregion

namespace ElleRen.Controls.FastGrid
{
	/// <summary>
	/// Specifies where the edit action was initiated.
	/// </summary>
	public enum EditSource
	{
		/// <summary>
		/// In response to double clicking the grid
		/// </summary>
		DoubleClick,
		/// <summary>
		/// In response to single clicking the grid
		/// </summary>
		SingleClick,
		/// <summary>
		/// In response to user navigation with the keyboard
		/// </summary>
		KeyNavigation,
		/// <summary>
		/// By explicit call of FastGrid methods
		/// </summary>
		Called,
		/// <summary>
		/// Because user is editing a new row
		/// </summary>
		NewRow,
		/// <summary>
		/// Because user is checking or unchecking the item
		/// </summary>
		Check
	}
}
