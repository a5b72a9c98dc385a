namespace ElleRen.Core.Diagramming.Tools.ChainTool
{
    /// <summary>
    /// What the chain tool inserts: boxes of the given tool, of its default size when
    /// UseDefaultSizes is set (else they share the dragged area).
    /// </summary>
    public class ChainToolParameters : ToolParameters
    {
        public ChainToolParameters(ToolDefinition tool)
        {
            Tool = tool;
        }

        public ToolDefinition Tool { get; }

        public bool UseDefaultSizes { get; set; }
    }
}
