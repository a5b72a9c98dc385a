/*
 * Places a task's bar: X and width are chart units, Y and height are row-relative, and
 * GanttChartCell scales both.
 */
using System.Drawing;

namespace ElleRen.Forms.ProjectManagement
{
    public class GanttChartBar
    {
        public RectangleF Bounds { get; set; }

        public Core.Projecting.Management.Task Task { get; set; }

        public GanttChartBar()
        { }

        public GanttChartBar(Core.Projecting.Management.Task task, RectangleF bounds)
        {
            Bounds = bounds;
            Task = task;
        }
    }
}
