/*
 * Text element with a second string, DisplayedText, beside Text; ToString still returns Text,
 * inherited from ParagraphText.
 */
namespace ElleRen.Core.Documenting.Document
{
	public class DynamicParagraphText : ParagraphText
	{
		public DynamicParagraphText(string text)
			: base(text)
		{
		}
		public DynamicParagraphText(string text, DefinedFont font, DefinedColor color)
			: base(text, font, color)
		{
		}

		public string DisplayedText
		{
			get;
			set;
		}
	}
}
