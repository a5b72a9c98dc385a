using System;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.Core.Diagramming.Tools.CustomDiagram
{
    /// <summary>
    /// Parameters of the tools of a custom diagram: the element definition the tool creates
    /// elements of, and for a derived element the tool definition of the built-in tool it derives
    /// from.
    /// </summary>
    [Serializable]
    public class CustomToolParameters : ToolParameters
    {
        public CustomToolParameters(ElementDefinition definition, ToolDefinition baseTool = null)
        {
            Definition = definition;
            BaseTool = baseTool;
        }

        public ElementDefinition Definition { get; }

        public ToolDefinition BaseTool { get; }
    }
}
