/*
 * Marks a tab position in a paragraph's element list. RtfWriter writes it as \tab and HtmlWriter
 * writes nothing for it.
 */
namespace DocumentLibrary.Document
{
	public class ParagraphTab : IParagraphElement
	{
	}
}
