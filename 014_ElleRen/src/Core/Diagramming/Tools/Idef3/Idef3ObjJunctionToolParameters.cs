/*
 * Holds the optional object junction kind, fixed at construction, that Idef3ObjJunctionTool
 * applies; null keeps the default.
 */
using ElleRen.Core.DiagramItems.Idef3;

namespace ElleRen.Core.Diagramming.Tools.Idef3
{
    public class Idef3ObjJunctionToolParameters : ToolParameters
    {
        public Idef3ObjJunctionKind? JunctionKind { get; }

        public Idef3ObjJunctionToolParameters(Idef3ObjJunctionKind? kind)
        {
            JunctionKind = kind;
        }
    }
}
