/*
 * Defines four fishbone tool definitions as static fields. Each pairs a string key, a tool kind
 * and the concrete diagram item type with a factory that builds the tool for a given canvas. The
 * factories run only when invoked, so each one can pass the tool its own definition field.
 */
using ElleRen.Core.DiagramItems.Fishbone;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    public class FishboneToolCatalog : ToolCatalog
    {
        /// <summary>
        /// The lambda reads EffectTool only when it is called, and static initialization has
        /// assigned the field by then. Each call also creates a fresh ToolParameters, so no two
        /// tools share one.
        /// </summary>
        public static readonly ToolDefinition EffectTool = new ToolDefinition(Default, "Fishbone.Effect",
                                                                              ToolType.Box,
                                                                              canvas =>
                                                                              new Fishbone.EffectTool(canvas, EffectTool,
                                                                                  new ToolParameters()),
                                                                              typeof(ConcreteEffect), null, nameOrder: 1000);

        /// <summary>
        /// Follows the effect tool's pattern, with ConcreteOption as the item type and nameOrder
        /// 820, the lowest of the four values here.
        /// </summary>
        public static readonly ToolDefinition OptionTool = new ToolDefinition(Default, "Fishbone.Option", ToolType.Box,
                                                                              canvas =>
                                                                              new Fishbone.OptionTool(canvas, OptionTool,
                                                                                  new ToolParameters()),
                                                                              typeof(ConcreteOption), null, nameOrder: 820);

        /// <summary>
        /// Unlike the other three, which are Box tools, the edge is a Relationship tool and creates
        /// ConcreteEdge items.
        /// </summary>
        public static readonly ToolDefinition EdgeTool = new ToolDefinition(Default, "Fishbone.Edge",
                                                                            ToolType.Relationship,
                                                                            canvas =>
                                                                            new Fishbone.EdgeTool(canvas, EdgeTool, new ToolParameters()),
                                                                            typeof(ConcreteEdge), null, nameOrder: 960);

        public static readonly ToolDefinition CauseTool = new ToolDefinition(Default, "Fishbone.Cause", ToolType.Box,
                                                                             canvas =>
                                                                             new Fishbone.CauseTool(canvas, CauseTool, new ToolParameters()),
                                                                             typeof(ConcreteCause), null, nameOrder: 940);
    }
}
