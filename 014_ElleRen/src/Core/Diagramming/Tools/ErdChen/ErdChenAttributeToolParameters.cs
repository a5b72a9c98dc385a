using System;
using ElleRen.Core.DiagramItems.ErdChen;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// The kind of Chen attribute (standard, key, weak key, derived, multivalue) that the attribute
    /// tool creates.
    /// </summary>
    [Serializable]
    public class ErdChenAttributeToolParameters : ToolParameters
    {
        public ErdChenAttributeToolParameters(ErdChenAttributeType type)
        {
            Type = type;
        }

        public ErdChenAttributeType Type { get; }
    }
}
