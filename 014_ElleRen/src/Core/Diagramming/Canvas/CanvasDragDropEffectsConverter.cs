/*
 * Maps the four boolean drag flags of a CanvasDragEventArgs onto a Windows Forms DragDropEffects
 * bit set.
 */
using System.Windows.Forms;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class CanvasDragDropEffectsConverter
    {
        public static DragDropEffects GetDragDropEffects(CanvasDragEventArgs e)
        {
            // Starts at zero (None) and ORs in each true flag, so Copy and Move both true give
            // Copy | Move, and no true flag leaves None.
            DragDropEffects effects = new DragDropEffects();

            if (e.Copy)
            {
                effects |= DragDropEffects.Copy;
            }
            if (e.Move)
            {
                effects |= DragDropEffects.Move;
            }
            if (e.Scroll)
            {
                effects |= DragDropEffects.Scroll;
            }
            if (e.Link)
            {
                effects |= DragDropEffects.Link;
            }
            return effects;
        }
    }
}
