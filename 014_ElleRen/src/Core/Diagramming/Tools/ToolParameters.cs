using System;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// Values a tool definition hands to each tool it creates; tools that need more derive from
    /// this class.
    /// </summary>
    [Serializable]
    public partial class ToolParameters
    {
        /// <summary>
        /// Text a tool may ask the user for; derived parameters can hide it with their own default.
        /// </summary>
        public string Prompt { get; set; }
    }
}
