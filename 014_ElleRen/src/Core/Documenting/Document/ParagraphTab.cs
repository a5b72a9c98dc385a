/*
 * Memberless paragraph element; its type and place in the list are its meaning.
 */
namespace ElleRen.Core.Documenting.Document
{
	public class ParagraphTab : IParagraphElement
	{
	}
}
