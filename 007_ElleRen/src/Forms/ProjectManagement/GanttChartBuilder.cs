/*
 * Lays out a task tree as Gantt bars. The constructor flattens the tree depth-first, and Build
 * orders the tasks by precedence index, then priority, giving each task its own row. A task starts
 * at the later of two days: the day its assignee's previous task ends and the day its latest
 * already-placed predecessor ends. Its length in days comes from its estimated minutes and a
 * working schedule. Build fills dictionaries owned by the builder using Add, so a second Build on
 * the same instance throws on duplicate keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.Projecting.Management;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.Forms.ProjectManagement
{
    public class GanttChartBuilder
    {
        private DateTime startDate;
        private List<Task> tasks = new List<Task>();
        private Dictionary<Task, GanttChartBar> bars = new Dictionary<Task, GanttChartBar>();
        private Dictionary<Task, int> rows = new Dictionary<Task, int>();
        /// <summary>
        /// Task to exclusive end day index, e.g. a task starting on day 2 that lasts 3 days maps to
        /// 5.
        /// </summary>
        private Dictionary<Task, int> lastDays = new Dictionary<Task, int>();
        /// <summary>
        /// Person to the day index at which their next task may start.
        /// </summary>
        private Dictionary<Person, int> offsets = new Dictionary<Person, int>();
        private float unitSize = 1;
        private float rowHeight = 1;
        private float durationBarHeight = 0.6f;
        private float dependencyOffset = 0.75f;

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public GanttChartBuilder(IEnumerable<Task> tasks)
        {
            this.tasks.AddRange(FlattenTasks(tasks));
        }

        /// <summary>
        /// Pre-order walk: a parent is yielded before its subtasks, and those before the parent's
        /// next sibling.
        /// </summary>
        private IEnumerable<Task> FlattenTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                yield return task;
                foreach (var subTask in FlattenTasks(task.SubTasks))
                    yield return subTask;
            }
        }

        public float UnitSize
        {
            get { return unitSize; }
            set { unitSize = value; }
        }

        public float RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        public float DurationBarHeight
        {
            get { return durationBarHeight; }
            set { durationBarHeight = value; }
        }

        public float DependencyOffset
        {
            get { return dependencyOffset; }
            set { dependencyOffset = value; }
        }

        public GanttChart Build()
        {
            var chart = new GanttChart();
            // Distinct keeps a repeated task from making rows.Add throw on a duplicate key.
            var sorted = tasks.Distinct().OrderBy(x => x.GetPrecedenceOrderIndex()).ThenBy(x => x.Priority);
            float currentY = 0;
            var currentRow = 0;
            var maxX = 0;
            foreach (var task in sorted)
            {
                var person = task.Assignee;
                rows.Add(task, currentRow);
                var lastDay = 0;
                // Example: the assignee is free from day 3 and a predecessor ends on day 5, so the
                // task starts on day 5. Predecessors ordered after this task have no entry in
                // lastDays yet, so they are ignored.
                if (person != null && offsets.ContainsKey(person))
                    lastDay = offsets[person];
                foreach (var predecessor in task.Predecessors)
                {
                    if (lastDays.ContainsKey(predecessor))
                        lastDay = Math.Max(lastDay, lastDays[predecessor]);
                }

                var taskDurationInDays = GetTaskDurationInDays(lastDay, task, task.EstimatedTime);
                // Truncated to int, so a fractional unitSize can shorten the bar.
                var width = (int)(taskDurationInDays * unitSize);
                var row = new GanttChartRow();
                row.Y = currentY;
                chart.Rows.Add(task, row);
                maxX = Math.Max(maxX, width);
                var bar = new GanttChartBar(task,
                          new RectangleF(lastDay * unitSize, (rowHeight - durationBarHeight) / 2, width, durationBarHeight));

                chart.Bars.Add(bar);
                row.Bars.Add(bar);
                bars.Add(task, bar);
                lastDays.Add(task, lastDay + taskDurationInDays);
                for (int i = 0; i < task.Predecessors.Count; i++)
                {
                    var predecessorTask = task.Predecessors[i];
                    if (bars.ContainsKey(predecessorTask))
                    {
                        var predecessorBar = bars[predecessorTask];
                        var polyline = new GarreTix.Common.Geometry.Polyline();
                        var bounds = predecessorBar.Bounds;
                        // Shifts the i-th predecessor's arrow right so that arrows into one bar do
                        // not overlap; e.g. i = 2 with offset 0.75 gives 1.5.
                        var xOffset = dependencyOffset * i;
                        // Path runs from the middle of the predecessor's right edge, horizontally
                        // to the task's start (plus the offset), then to the top of the task's
                        // bar.
                        polyline.Add(new PointF(bounds.Right, bounds.Y + bounds.Height / 2));
                        polyline.Add(new PointF(bar.Bounds.X + xOffset, bounds.Y + bounds.Height / 2));
                        polyline.Add(new PointF(bar.Bounds.X + xOffset, bar.Bounds.Y));
                        var dependency = new GanttChartDependency();
                        dependency.OrderIndex = i;
                        dependency.PredecessorTask = predecessorTask;
                        dependency.Task = task;
                        dependency.Polyline = polyline;
                        dependency.X = bar.Bounds.X + xOffset;
                        chart.Dependencies.Add(dependency);
                        row.Dependencies.Add(dependency);
                    }
                }

                // The assignee is next free on this task's exclusive end day.
                lastDay += taskDurationInDays;
                if (person != null)
                {
                    if (!offsets.ContainsKey(person))
                        offsets.Add(person, 0);
                    offsets[person] = lastDay;
                }

                currentY += rowHeight;
                currentRow++;
            }

            if (bars.Count > 0)
                chart.TotalWidth = bars.Max(x => x.Value.Bounds.Right);

            return chart;
        }

        /// <summary>
        /// Picks the assignee's schedule, else the owner's common schedule, else a default one. It
        /// then walks calendar days from startDate plus periodOffset, subtracting each day's
        /// working minutes (rounded up) until nothing remains. Example: 600 minutes with 8-hour
        /// days is 600 − 480 = 120, then 0, giving 2 days. A day with zero hours still counts as a
        /// day, and 0 minutes gives 0 days.
        /// </summary>
        private int GetTaskDurationInDays(int periodOffset, Task task, int timeInMinutes)
        {
            var applicationSchedule = task.Owner.CommonData.WorkingSchedule;
            var personSchedule = task.Assignee?.WorkingSchedule;
            if(personSchedule == null)
            {
                personSchedule = applicationSchedule != null ? applicationSchedule : new WorkingSchedule();
            }

            var schedule = personSchedule;
            
            var currentDay = startDate.Date.AddDays(periodOffset);
            
            int minutes = timeInMinutes;
            int days = 0;
            while (minutes > 0)
            {
                var daySpan = (int)Math.Ceiling(schedule.GetWorkingHoursForDay(currentDay.DayOfWeek) * 60);
                minutes = Math.Max(minutes - daySpan, 0);
                days++;
                currentDay = currentDay.AddDays(1);
            }

            return days;
        }
    }
}
