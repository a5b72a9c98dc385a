using System;
using ElleRen.Core.DiagramItems.ErdChen;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// The kind of Chen relationship (standard, weak, associative entity) that the relationship tool
    /// creates.
    /// </summary>
    [Serializable]
    public class ErdChenRelationshipToolParameters : ToolParameters
    {
        public ErdChenRelationshipToolParameters(ErdChenRelationshipType type)
        {
            Type = type;
        }

        public ErdChenRelationshipType Type { get; }
    }
}
