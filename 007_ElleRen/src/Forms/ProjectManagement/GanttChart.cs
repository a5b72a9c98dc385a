/*
 * Result of GanttChartBuilder.Build and input to GanttChartCell. It holds per-task rows, all bars
 * and all dependency links. Coordinates are in chart units, which the cell multiplies by the
 * column's width scale.
 */
using System.Collections.Generic;

namespace ElleRen.Forms.ProjectManagement
{
    public class GanttChart
    {
        /// <summary>
        /// One row per task, looked up by GanttChartCell when it draws the grid row for that task.
        /// </summary>
        private Dictionary<Core.Projecting.Management.Task, GanttChartRow> rows 
            = new Dictionary<Core.Projecting.Management.Task, GanttChartRow>();
        private List<GanttChartBar> bars = new List<GanttChartBar>();
        private List<GanttChartDependency> dependencies = new List<GanttChartDependency>();
        /// <summary>
        /// Builder sets this to the rightmost bar edge, and leaves it at 0 when there are no tasks.
        /// </summary>
        private float totalWidth;
        private float unitWidth;

        public Dictionary<Core.Projecting.Management.Task, GanttChartRow> Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        public List<GanttChartBar> Bars
        {
            get { return bars; }
            set { bars = value; }
        }

        public List<GanttChartDependency> Dependencies
        {
            get { return dependencies; }
            set { dependencies = value; }
        }

        public float TotalWidth
        {
            get { return totalWidth; }
            set { totalWidth = value; }
        }

        public float UnitWidth
        {
            get { return unitWidth; }
            set { unitWidth = value; }
        }
    }
}
