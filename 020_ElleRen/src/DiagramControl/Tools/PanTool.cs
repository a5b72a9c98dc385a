/*
 * Drag-to-scroll tool. While the primary pen button is held, or on any move when its parameters
 * allow panning without a pressed button, each pen move shifts the owning SimDiagramControl's
 * scroll values by the distance the pointer travelled on screen. PenDown records the starting
 * point and clears the selection, PenMove advances it after every step, and PenUp forgets it so
 * the next drag starts fresh.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.DiagramTools.Common;
using System;
using System.Drawing;

namespace ElleRen.DiagramControl.Tools
{
    public class PanTool : Tool, IDiagramControlTool
    {
        public SimDiagramControl DiagramControl
        {
            get;
            set;
        }
        /// <summary>
        /// False when no parameters were supplied.
        /// </summary>
        public bool PanWithoutPressedButton
        {
            get
            {
                if (Parameters == null)
                    return false;
                return ((PanToolParameters)Parameters).PanWithoutPressedButton;
            }
        }

        public PanTool(CanvasProcessor canvas, ToolDefinition definition, PanToolParameters parameters) : base(canvas, definition, parameters)
        {
            // DiagramControl stays null if the canvas or its context is missing, or if the
            // context's editor is not a SimDiagramControl.
            if (canvas != null && canvas.Context != null)
            {
                DiagramControl = canvas.Context.ContextDiagramEditor as SimDiagramControl;
            }
        }

        private Point? lastLocation;

        public override bool AllowAutoScroll
        {
            get
            {
                return false;
            }
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            lastLocation = e.ScreenLocation;
            Canvas.Selection.Clear();

        }
        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);
            if (e.Mode == PenMode.Primary || PanWithoutPressedButton)
            {
                // A move with no preceding PenDown starts from the current point, so its first
                // step is zero.
                if (lastLocation == null)
                    lastLocation = e.ScreenLocation;
                // Subtracting the pointer delta makes the content follow the pointer: dragging 10
                // pixels down lowers the vertical scroll value by 10.
                var vscrollValue = DiagramControl.GetVerticalScrollValue() - (e.ScreenLocation.Y - lastLocation.Value.Y);
                var hscrollValue = DiagramControl.GetHorizontalScrollValue() - (e.ScreenLocation.X - lastLocation.Value.X);
                
                DiagramControl.SetVerticalScrollValue(vscrollValue);
                DiagramControl.SetHorizontalScrollValue(hscrollValue);
                lastLocation = e.ScreenLocation;

                Canvas.Invalidate();
            }
        }
        public override void PenUp(PenEventArgs e)
        {
            lastLocation = null;
            base.PenUp(e);
        }
        /// <summary>
        /// No element type is associated with this tool.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return null;
        }
        public override Type GetElementType()
        {
            return null;
        }
    }
}
