/*
 * Turns the flags of a canvas drag event into a Windows Forms DragDropEffects value by OR-ing in
 * Copy, Move, Scroll and Link where set; with no flag set it returns None.
 */
using DragDropEffects = System.Windows.Forms.DragDropEffects;

namespace ElleRen.Canvas
{
    public class CanvasDragDropEffectsConverter
    {
        public static DragDropEffects GetDragDropEffects(CanvasDragEventArgs e)
        {
            DragDropEffects effects = DragDropEffects.None;

            if (e.Copy)
                effects = effects | DragDropEffects.Copy;
            if (e.Move)
                effects = effects | DragDropEffects.Move;
            if (e.Scroll)
                effects = effects | DragDropEffects.Scroll;
            if (e.Link)
                effects = effects | DragDropEffects.Link;

            return effects;
        }
    }
}
