namespace ElleRen.Core.TextRendering
{
	/// <summary>
	/// Starts at 1, so a value of 0 means no rendering type has been set.
	/// </summary>
	public enum RenderingType
	{
		/// <summary>
		///  Text will be rendered as continuous paragraphs in pages. 
		///  Text will be split between the pages.
		/// </summary>
		Continuous = 1,

		/// <summary>
		///  Text will be rendered in pages. Text will not be split between the pages.
		///  All text will be scaled to fit a page. If the text is longer the size will be set to minimal.
		/// </summary>
		Paged = 2,
	}
}
