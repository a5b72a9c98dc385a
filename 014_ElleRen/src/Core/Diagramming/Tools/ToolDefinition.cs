using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// Describes one tool of a catalog: its name, kind, the factory that creates the tool for a
    /// canvas, the diagram element type it creates and its order in the toolbox. Each definition
    /// registers itself in the catalog it is created for.
    /// </summary>
    public class ToolDefinition
    {
        /// <summary>
        /// The toolbox order that catalogs scale for their tools (a factor of 10 gives 1000, the
        /// first place).
        /// </summary>
        public const int DefaultDisplayPriority = 100;

        public ToolDefinition(ToolCatalog catalog, string name, ToolType type, Func<CanvasProcessor, Tool> tool,
            Type forDiagramElementType, int ordinal)
            : this(catalog, name, type, tool, forDiagramElementType, null, ordinal)
        {
        }

        public ToolDefinition(ToolCatalog catalog, string name, ToolType type, Func<CanvasProcessor, Tool> tool,
            Type forDiagramElementType, Func<IConcreteDiagramElement, bool> recognizer, int nameOrder)
        {
            Catalog = catalog;
            Name = name;
            Type = type;
            Tool = tool;
            ForDiagramElementType = forDiagramElementType;
            Recognizer = recognizer;
            Priority = nameOrder;
            catalog?.Add(this);
        }

        /// <summary>
        /// For tools defined at run time (the elements of a custom diagram): the factory is handed
        /// this definition together with the canvas.
        /// </summary>
        public ToolDefinition(ToolCatalog catalog, string name, ToolType type, Func<ToolDefinition, CanvasProcessor, Tool> tool)
            : this(catalog, name, type, null, null, null, DefaultDisplayPriority)
        {
            Tool = canvas => tool(this, canvas);
        }

        /// <summary>
        /// For tools that take the parameters they are set with (the pan tool's): the factory is
        /// handed the canvas and those parameters, null when the tool is made without any.
        /// </summary>
        public ToolDefinition(ToolCatalog catalog, string name, ToolType type, Func<CanvasProcessor, ToolParameters, Tool> tool)
            : this(catalog, name, type, null, null, null, DefaultDisplayPriority)
        {
            parametrizedTool = tool;
            Tool = canvas => tool(canvas, null);
        }

        private readonly Func<CanvasProcessor, ToolParameters, Tool> parametrizedTool;

        /// <summary>
        /// Creates the tool working on the given canvas with the given parameters; a definition
        /// whose factory takes none ignores them.
        /// </summary>
        public Tool CreateTool(CanvasProcessor canvas, ToolParameters parameters)
        {
            return parametrizedTool != null && parameters != null ? parametrizedTool(canvas, parameters) : Tool(canvas);
        }

        public ToolCatalog Catalog { get; }

        /// <summary>
        /// Unique name, used for localization, tool settings and the tool buttons.
        /// </summary>
        public string Name { get; }

        public ToolType Type { get; }

        /// <summary>
        /// Creates the tool working on the given canvas.
        /// </summary>
        public Func<CanvasProcessor, Tool> Tool { get; }

        /// <summary>
        /// The diagram element type the tool creates; null for tools that create none.
        /// </summary>
        public Type ForDiagramElementType { get; }

        /// <summary>
        /// Tells, among elements of ForDiagramElementType, those made by this tool; null when the
        /// type alone is enough.
        /// </summary>
        public Func<IConcreteDiagramElement, bool> Recognizer { get; }

        /// <summary>
        /// Toolbox order: a higher value is shown first.
        /// </summary>
        public int Priority { get; }

        public override string ToString() => Name;
    }
}
