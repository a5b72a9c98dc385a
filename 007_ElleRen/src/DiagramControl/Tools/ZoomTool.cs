using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.DiagramControl.Tools
{
    /// <summary>
    /// Zooms the diagram control by one zoom step at the clicked point: a click zooms in, a click
    /// with Shift held zooms out. The point under the cursor stays in place.
    /// </summary>
    public class ZoomTool : Tool
    {
        public ZoomTool(CanvasProcessor canvas, ToolDefinition definition) : base(canvas, definition, null)
        {
        }

        public override bool AllowAutoScroll => false;

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            if (e.Mode == PenMode.Primary && Canvas?.Context?.ContextDiagramEditor is SimDiagramControl diagramControl)
                diagramControl.WheelZoom(!e.Modifiers.Shift, e.ScreenLocation);
        }
    }
}
