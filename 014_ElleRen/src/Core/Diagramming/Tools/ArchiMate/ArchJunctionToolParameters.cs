using ElleRen.Core.DiagramItems.Archimate.Nodes;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
    /// <summary>
    /// The logic (and, or) of the junctions the junction tool places.
    /// </summary>
    public class ArchJunctionToolParameters : ToolParameters
    {
        public ArchJunctionToolParameters(JunctionType junctionType)
        {
            JunctionType = junctionType;
        }

        public JunctionType JunctionType { get; }
    }
}
