using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Creation;

namespace ElleRen.DiagramControl.Tools
{
    public class DiagramControlToolCatalog : ToolCatalog
    {
        /// <summary>
        /// The factory casts the parameters with "as", so parameters of another type reach the tool
        /// as null, and panning then needs a pressed button.
        /// </summary>
        public static readonly ToolDefinition PanTool = new ToolDefinition(Core.Diagramming.Tools.ToolCatalog.Default, "Pan", ToolType.Navigation,
            (canvas, par) => new DiagramControl.Tools.PanTool(canvas, DiagramControlToolCatalog.PanTool, par as PanToolParameters));
    }
}
