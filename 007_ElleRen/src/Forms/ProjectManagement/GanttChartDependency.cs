/*
 * Links a predecessor to a task: OrderIndex is the predecessor's position in Predecessors, and X
 * is the x of the arrow's vertical leg, in chart units.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.Projecting.Management;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.Forms.ProjectManagement
{
    public class GanttChartDependency
    {
        public Task PredecessorTask { get; set; }
        public Task Task { get; set; }
        public int OrderIndex { get; set; }
        public Polyline Polyline { get; set; }
        public float X { get; set; }
    }
}
