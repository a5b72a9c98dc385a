namespace ElleRen.Core.TextRendering
{
	/// <summary>
	///  Represents the position of a text.
	/// </summary>
	public enum TextPositionKind
	{
		/// <summary>
		/// Normal text positioning.
		/// </summary>
		Normal,

		/// <summary>
		/// Text is positioned below the normal text line.
		/// </summary>
		Subscript,

		/// <summary>
		/// Text is positioned above the normal text line.
		/// </summary>
		Superscript
	}
}
