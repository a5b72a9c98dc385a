/*
 * The four sides of an element in the graphics editor.
 */
namespace ElleRen.Dialogs.GraphicsEditor
{
    public enum ElementSide { Left, Right, Top, Bottom};
}
