/*
 * Names the four sides of an element: left, right, top and bottom.
 */
namespace ElleRen.Dialogs.GraphicsEditor;

public enum ElementSide
{
    Left,
    Right,
    Top,
    Bottom
}
