/*
 * Paragraph element with no members; only its type and position carry meaning.
 */
namespace ElleRen.Core.Documenting.Document
{
	public class ParagraphNewLine : IParagraphElement
	{
	}
}
