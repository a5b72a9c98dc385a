/*
 * Defines the text alignment options; Justify stretches lines to both edges.
 */
namespace DocumentLibrary.Document
{
    public enum Alignment
    {
        Left,
        Center,
        Right,
        Justify
    }
}
