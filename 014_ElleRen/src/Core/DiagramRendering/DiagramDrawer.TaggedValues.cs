namespace ElleRen.Core.DiagramRendering
{
	public partial class DiagramDrawer
	{
		/// <summary>
		/// Measures a tagged value's text in the style's tagged value font, wrapped at maxWidth
		/// where the style wraps other texts, as the stereotypes are measured.
		/// </summary>
		public SizeF MeasureTaggedValueString(ElleRen.Core.Projecting.ItemStyle style, string text, float maxWidth)
		{
			if (style.WrapOtherTexts)
				return Graphics.MeasureString(text, style.TaggedValueTextStyle.Font, (int)maxWidth);
			else
				return Graphics.MeasureString(text, style.TaggedValueTextStyle.Font);
		}
	}
}
