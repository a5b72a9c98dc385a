namespace ElleRen.Core.TextRendering
{
	/// <summary>
	///  Represents the type of the part in the text.
	/// </summary>
	public enum TextPartType
	{
		/// <summary>
		///  The part is plain text or characters without any special formatting.
		/// </summary>
		Text,

		/// <summary>
		///  LineBreak part type.
		/// </summary>
		LineBreak,

		/// <summary>
		///  Paragraph part type.
		/// </summary>
		ParagraphBreak,

		/// <summary>
		///  PageBreak part type.
		/// </summary>
		PageBreak,

		/// <summary>
		///  SectionBreak part type.
		/// </summary>
		SectionBreak,

		/// <summary>
		///  If set no algorithm can split the text at with this element. 
		/// </summary>
		NonSplittable,

		/// <summary>
		///  Defines that the text can be marked with hyper refs.
		/// </summary>
		Marked,

		/// <summary>
		///  Mark for start of the part that can accept anchors.
		/// </summary>
		MarkedStart,

		/// <summary>
		///  Mark for end of the part that can accept anchors.
		/// </summary>
		MarkedEnd
	}
}
