#region Usings


#endregion

namespace ElleRen.Controls.Ruler
{
	/// <summary>
	/// Represents the orientation of a <see cref="RulerControl"/>; either Horizontal or Vertical.
	/// </summary>
	public enum RulerOrientation
	{
		/// <summary>
		/// Specifies that the <see cref="RulerControl"/> will be horizontal.
		/// </summary>
		Horizontal,
		/// <summary>
		/// Specifies that the <see cref="RulerControl"/> will be vertical.
		/// </summary>
		Vertical
	}
}
