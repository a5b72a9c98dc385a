using System;
using ElleRen.Core.DiagramItems.ErdChen;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// The kind of Chen entity (standard or weak) that the entity tool creates.
    /// </summary>
    [Serializable]
    public class ErdChenEntityToolParameters : ToolParameters
    {
        public ErdChenEntityToolParameters(ErdChenEntityType type)
        {
            Type = type;
        }

        public ErdChenEntityType Type { get; }
    }
}
