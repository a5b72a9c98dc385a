/*
 * Tool chosen in presentation mode: none, pointer, pen or eraser.
 */
namespace ElleRen.Forms.Presentation;

public enum PresentationToolType
{
    None,
    Pointer,
    Pen,
    Eraser
}
