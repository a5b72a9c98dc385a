/*
 * Lists five data-flow-diagram tool definitions. Each entry names a Dfd tool class, the concrete
 * DataFlow item type it goes with, and empty ToolParameters built anew each time the factory
 * lambda runs. The lambda refers back to its own static field, which it reads only when called, so
 * the tool receives the assigned definition.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
    public class DfdToolCatalog : ToolCatalog
    {

        /// <summary>
        /// DataFlow is the only Relationship-type tool here and pairs with ConcreteDfdDataFlow; the
        /// four box tools pair with the store, external, gate and process item types.
        /// </summary>
        public static readonly ToolDefinition DataFlowTool = new ToolDefinition(Default,
                    "Dfd.DataFlow",
                    ToolType.Relationship,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.Dfd.DataFlowTool(x, DataFlowTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataFlow),
                    null, 1000);

        public static readonly ToolDefinition DataStoreTool = new ToolDefinition(Default,
                    "Dfd.DataStore",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.Dfd.DataStoreTool(x, DataStoreTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdDataStore),
                    null, 920);

        /// <summary>
        /// External entities use ConcreteDfdExternal, so changing the item type here changes which
        /// item class this tool is linked to.
        /// </summary>
        public static readonly ToolDefinition ExternalTool = new ToolDefinition(Default,
                    "Dfd.External",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.Dfd.ExternalTool(x, ExternalTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdExternal),
                    null, 880);

        public static readonly ToolDefinition GateTool = new ToolDefinition(Default,
                    "Dfd.Gate",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.Dfd.GateTool(x, GateTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdGate),
                    null, 700);

        /// <summary>
        /// ProcessTool follows the same pattern: Box type, its own item class ConcreteDfdProcess
        /// and empty parameters.
        /// </summary>
        public static readonly ToolDefinition ProcessTool = new ToolDefinition(Default,
                    "Dfd.Process",
                    ToolType.Box,
                    (x) => { return new ElleRen.Core.Diagramming.Tools.Dfd.ProcessTool(x, ProcessTool, new ToolParameters()); },
                    typeof(ElleRen.Core.DiagramItems.DataFlow.ConcreteDfdProcess),
                    null, 980);

    }
}
