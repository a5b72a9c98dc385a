/*
 * Base for drawing-item tools that reports StartDefaultFieldEditing as false; its PenUp simply
 * defers to the base tool.
 */
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Drawing
{
    public abstract class DrawingTool : DiagramItemTool
    {
        public override bool StartDefaultFieldEditing
        {
            get { return false; }
        }

        public DrawingTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
        }
    }
}
