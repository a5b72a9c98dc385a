/*
 * Data-free paragraph element; only its type tells it apart from others.
 */
namespace DocumentLibrary.Document
{
    public class ParagraphNewLine : IParagraphElement
    {
    }
}
