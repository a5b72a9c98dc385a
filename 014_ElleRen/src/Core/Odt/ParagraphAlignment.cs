/*
 * Lists the horizontal alignments of an ODT paragraph; Left is the default.
 */
namespace ElleRen.Core.Odt
{
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }
}
