using System;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// Parameters of the tools whose elements may show their composite structure (parts and ports
    /// inside them).
    /// </summary>
    [Serializable]
    public class CompositeStructureToolParameters : ToolParameters
    {
        public CompositeStructureToolParameters(bool allowCompositeStructure)
        {
            AllowCompositeStructure = allowCompositeStructure;
        }

        public bool AllowCompositeStructure { get; }
    }
}
