/*
 * Holds the single mind-map tool definition in the same static-field form as the other catalogs.
 * It is a Box tool keyed "MindMap.Start" that builds StartTool instances for ConcreteMindMapStart
 * items.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.LayerDiagram;
using ElleRen.Core.Diagramming.Tools.MindMap;
using ElleRen.Core.DiagramItems.MindMapping;

namespace ElleRen.Core.Diagramming.Tools.Catalogs {
    public class MindMapToolCatalog : ToolCatalog {
        public MindMapToolCatalog() {
        }

        /// <summary>
        /// Carries 1000. Both tool namespaces are imported, so StartTool must resolve to exactly
        /// one class among them or this new expression will not compile.
        /// </summary>
        public static readonly ToolDefinition StartTool = new ToolDefinition(Default,
                                                                             "MindMap.Start",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new StartTool(x,
                                                                                           StartTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteMindMapStart),
                                                                             null,
                                                                             1000);
    }
}
