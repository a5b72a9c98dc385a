/*
 * Defines Pan and Zoom tool definitions tied to the default core catalog. The Pan factory passes
 * its parameter through as PanToolParameters, with any other type becoming null; the Zoom factory
 * takes only the canvas and uses the default display priority.
 */
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.DiagramControl.Tools
{
    public class DiagramControlToolCatalog : ToolCatalog
    {
        public static readonly ToolDefinition PanTool = new ToolDefinition(Core.Diagramming.Tools.ToolCatalog.Default, "Pan", ToolType.Specific,
            (canvas, par) => new DiagramControl.Tools.PanTool(canvas, DiagramControlToolCatalog.PanTool, par as PanToolParameters));

        public static readonly ToolDefinition ZoomTool = new ToolDefinition(Core.Diagramming.Tools.ToolCatalog.Default, "Zoom", ToolType.Specific,
            canvas => new DiagramControl.Tools.ZoomTool(canvas, DiagramControlToolCatalog.ZoomTool), null, ToolDefinition.DefaultDisplayPriority);
    }
}
