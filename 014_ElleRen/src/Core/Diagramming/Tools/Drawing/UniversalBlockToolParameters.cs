using System;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    /// <summary>
    /// Parameters of the tools that draw a universal block; the specific block tools derive theirs
    /// from it.
    /// </summary>
    [Serializable()]
    public class UniversalBlockToolParameters : ToolParameters
    {
        public UniversalBlockToolParameters()
        {
        }
    }
}
