/*
 * Builds a Gantt chart diagram from a tree of tasks: the constructor flattens the tree, and Build
 * schedules each task on a day grid, adds a table row and a duration bar for it, and draws
 * elbow-shaped dependency lines from bars already placed. Tasks are placed in precedence order,
 * then by priority. Each task starts at the later of its assignee's next free day and the end of
 * its placed predecessors. GetTaskDurationInDays turns an estimate in minutes into calendar days
 * using a working schedule. Build fills the instance dictionaries and never clears them, so a
 * second call on the same builder adds duplicate keys and throws.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.GanttChart;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.Forms.ProjectManagement;

public class GanttChartDiagramBuilder
{
	private DateTime startDate;
	public DateTime StartDate
	{
		get { return startDate; }
		set { startDate = value; }
	}

	private List<Task> tasks = new List<Task>();
	private Dictionary<Task, ConcreteGcActivity> bars = new Dictionary<Task, ConcreteGcActivity>();
	private Dictionary<Task, int> rows = new Dictionary<Task, int>();
	/// <summary>
	/// Day index just after each placed task ends (start plus days); read as the earliest start for
	/// successors and for the chart's final index.
	/// </summary>
	private Dictionary<Task, int> lastDays = new Dictionary<Task, int>();
	/// <summary>
	/// Next free day index per assignee, so one person's tasks follow each other instead of
	/// overlapping.
	/// </summary>
	private Dictionary<Person, int> offsets = new Dictionary<Person, int>();

	private float unitSize = 1f;
	private float rowHeight = 1f;
	private float durationBarHeight = 0.6f;
	private float dependencyOffset = 0.75f;

	public GanttChartDiagramBuilder(IEnumerable<Task> tasks)
	{
		this.tasks.AddRange(FlattenTasks(tasks));
	}

	/// <summary>
	/// Depth-first pre-order: each parent comes before its subtasks, and a task reachable twice
	/// appears twice until Build applies Distinct.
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

	public Core.Diagrams.Other.GanttChart Build(Folder folder)
	{
		var diagram = new Core.Diagrams.Other.GanttChart(folder);

		int taskPartWidth = 150;

		var task_table = new GcTaskTable(diagram.Project, "");
		var concrete_task_table = task_table.CreateTypedDiagramElement();
		concrete_task_table.TaskPartWidth = taskPartWidth;
		diagram.AddElement(concrete_task_table);

		// Distinct is needed because rows and bars use Add, which throws on a task seen twice.
		var distinct_tasks = tasks
			.Distinct()
			.OrderBy(x => x.GetPrecedenceOrderIndex())
			.ThenBy(x => x.Priority);

		var y = 0f;
		int row = 0;
		int duration = 0;
		foreach (var t in distinct_tasks)
		{
			var person = t.Assignee;

			rows.Add(t, row);

			int period_offset = 0;

			// Unassigned tasks and a person's first task start at day 0 unless a predecessor
			// pushes them later.
			if (person != null && offsets.ContainsKey(person))
				period_offset = offsets[person];

			// Only predecessors already placed count; one sorted after this task is ignored.
			// Example: assignee free at day 3, predecessor ending at day 5, so the task starts at
			// day 5.
			foreach (var predecessor in t.Predecessors)
			{
				if (lastDays.ContainsKey(predecessor))
					period_offset = Math.Max(period_offset, lastDays[predecessor]);
			}

			int days = GetTaskDurationInDays(period_offset, t, t.EstimatedTime);
			// Pixel length is truncated, for example 3 days at unitSize 1.5 gives 4.
			var length = (int)(days * unitSize);

			var t_task = new GcTask(diagram.Project, "");
			t_task.Owner = task_table;
			t_task.Name = t.Name;
			t_task.Task = t;

			var concrete_t_task = t_task.CreateTypedDiagramElement();
			concrete_t_task.Bounds = new RectangleF(concrete_task_table.X, y, concrete_task_table.Width, rowHeight);
			concrete_t_task.Container = concrete_task_table;
			diagram.AddElement(concrete_t_task);

			duration = Math.Max(duration, length);

			var activity = new GcActivity(diagram.Project, "");
			activity.Assignee = t.Assignee;
			activity.FromIndex = period_offset;
			activity.Length = days;
			activity.BlockingLength = activity.Length;

			// The bar starts right of the fixed task column and is centred in its row: rowHeight 1
			// and bar height 0.6 leave 0.2 above it.
			var concrete_activity = activity.CreateTypedDiagramElement(new RectangleF(taskPartWidth + period_offset * unitSize, y + (rowHeight - durationBarHeight) / 2, length, durationBarHeight));
			diagram.AddElement(concrete_activity);

			concrete_activity.Container = concrete_t_task;

			bars.Add(t, concrete_activity);
			lastDays.Add(t, period_offset + days);

			for (int i = 0; i < t.Predecessors.Count; i++)
			{
				var predecessor = t.Predecessors[i];

				if (bars.ContainsKey(predecessor))
				{
					var polyline = new Polyline();
					var previousBarBounds = bars[predecessor].Bounds;
					// Each predecessor's vertical segment shifts right by its index times
					// dependencyOffset, so several arrows into one bar stay apart.
					var deltaX = dependencyOffset * (float)i;
					// from the middle of the bar's end, level to above the next bar's middle, then down into its top
					var x = concrete_activity.Bounds.X + concrete_activity.Bounds.Width / 2 + deltaX;
					polyline.Add(new PointF(previousBarBounds.Right, previousBarBounds.Y + previousBarBounds.Height / 2));
					polyline.Add(new PointF(x, previousBarBounds.Y + previousBarBounds.Height / 2));
					polyline.Add(new PointF(x, concrete_activity.Bounds.Y));

					var dependency = new GcDependency(diagram.Project, "");
					dependency.FromItem = bars[predecessor].ModelElement;
					dependency.ToItem = bars[t].ModelElement;

					var concrete_dependency = dependency.CreateTypedDiagramElement();
					concrete_dependency.FromItem = bars[predecessor];
					concrete_dependency.ToItem = bars[t];
					concrete_dependency.LineStyle = LineStyle.Straight;
					concrete_dependency.SetLinePoints(polyline.Points);
					concrete_dependency.LockedStartPoint = true;
					concrete_dependency.LockedEndPoint = true;
					// The start is fixed at 0.375 of the predecessor's perimeter, and the end is
					// computed from the last polyline point on this bar.
					concrete_dependency.StartPerimeterPosition = 0.375;
					concrete_dependency.EndPerimeterPosition = concrete_activity.GetPerimeterPosition(polyline.Points.Last());
					diagram.AddElement(concrete_dependency);
				}
			}

			// From here on, period_offset is this task's end day, stored as the assignee's next
			// free day.
			period_offset += days;

			if (person != null)
			{
				if (!offsets.ContainsKey(person))
					offsets.Add(person, 0);

				offsets[person] = period_offset;
			}

			y += rowHeight;

			row++;
		}

		if (bars.Count > 0)
		{
			// the rows were placed while the table had no width yet: they span it now
			concrete_task_table.Bounds = new RectangleF(concrete_task_table.X, concrete_task_table.Y, bars.Max(x => x.Value.Bounds.Right), y);
			foreach (var taskRow in concrete_task_table.NestedElements)
				taskRow.Bounds = new RectangleF(taskRow.Bounds.Location, new SizeF(concrete_task_table.Width, taskRow.Bounds.Height));
		}

		// FirstOrDefault gives 0 when no task was placed, so the clamp keeps the chart at least
		// one day wide.
		task_table.ToIndex = Math.Max(lastDays.OrderByDescending(x => x.Value).FirstOrDefault().Value, 1);

		return diagram;
	}

	/// <summary>
	/// Walks calendar days from StartDate plus the offset, subtracting each weekday's working hours
	/// (rounded up to whole minutes) until the estimate is used up. A day with no hours still
	/// counts. Example: 600 minutes with 8-hour days gives 480 and then 120, so 2 days. An estimate
	/// of zero or less gives 0 days.
	/// </summary>
	private int GetTaskDurationInDays(int periodOffset, Task task, int timeInMinutes)
	{
		var date = startDate.Date.AddDays(periodOffset);

		var workingSchedule = task.Owner.CommonData.WorkingSchedule;
		// Uses the assignee's schedule, otherwise the project owner's, otherwise a default one.
		var assigneeWorkingSchedule = task.Assignee?.WorkingSchedule ?? workingSchedule ?? new WorkingSchedule();

		var minutes = timeInMinutes;

		int days = 0;
		while (minutes > 0)
		{
			var workingHours = (int)Math.Ceiling(assigneeWorkingSchedule.GetWorkingHoursForDay(date.DayOfWeek) * 60);
			minutes = Math.Max(minutes - workingHours, 0);

			days++;
			date = date.AddDays(1);
		}

		return days;
	}
}
