using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Forms.ProjectManagement;
using ElleRen.ProjectManagement.Data;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace ElleRen.ProjectManagement;

/// <summary>
/// The task list of the task window: one row per task (subtasks under their parents, indented),
/// each row's tag its task, and a last column that draws the task's Gantt bar from a chart laid
/// out in days from today.
/// </summary>
public class TaskViewControl : UserControl
{
    private const string GanttColumnName = "Gantt";

    /// <summary>Pixels per day in the Gantt column (the chart's unit is one day).</summary>
    private const int DayWidth = 20;

    private readonly FastGrid grid;
    private ManagementData data;
    private bool isIdAndNameFrozen;

    public event EventHandler TaskContextMenu;

    public TaskViewControl()
    {
        grid = new FastGrid
        {
            AllowAddNewRow = false,
            AllowMultiSelect = false,
            AllowEditing = false,
            AllowSort = false,
            Dock = DockStyle.Fill,
            FixedRows = 1,
            DefaultRowHeight = 25,
            CustomCellRendering = true,
            Name = "taskGrid"
        };
        grid.DrawCellBackground += Grid_DrawCellBackground;
        grid.MouseUp += Grid_MouseUp;
        Controls.Add(grid);

        SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("TaskViewControl", "Control");
        grid.AddColumn("Id", localizer.Get("Id", true), 50);
        grid.AddColumn("Name", localizer.Get("Name", true), 250);
        grid.AddColumn("Assignee", localizer.Get("Assignee", true), 120);
        grid.AddColumn("Status", localizer.Get("Status", true), 90);
        grid.AddColumn("StartDate", localizer.Get("StartDate", true), 90);
        grid.AddColumn("EndDate", localizer.Get("EndDate", true), 90);
        grid.AddColumn("Progress", localizer.Get("Progress", true), 70);
        grid.AddColumn(GanttColumnName, localizer.Get("GanttChart", true), DayWidth);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ManagementData Data
    {
        get => data;
        set
        {
            data = value;
            BindData();
        }
    }

    /// <summary>The chart of the listed tasks, in days from today (one unit a day, one a row).</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public GanttChart Chart { get; private set; } = new GanttChart();

    /// <summary>The Id and Name columns stay in place while the grid scrolls sideways.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsIdAndNameFrozen
    {
        get => isIdAndNameFrozen;
        set
        {
            isIdAndNameFrozen = value;
            grid.FixedColumns = value ? 2 : 0;
            grid.Invalidate();
        }
    }

    public FastGrid GetTaskGrid() => grid;

    /// <summary>The task of the current row; null when no task row is current.</summary>
    public Task GetCurrentTask() => grid.CurrentRowIndex > 0 ? grid.CurrentRow?.Tag as Task : null;

    /// <summary>The listed top-level tasks (their subtasks are listed under them).</summary>
    public List<Task> GetListedTasks() => data == null ? new List<Task>() : data.Tasks.ToList();

    public void DeleteCurrentTaskRow()
    {
        if (GetCurrentTask() != null)
            grid.RemoveRow(grid.CurrentRow);
    }

    /// <summary>Lists the data's tasks again, as the task editors may have changed them.</summary>
    public System.Threading.Tasks.Task UpdateDataAsync()
    {
        BindData();
        return System.Threading.Tasks.Task.CompletedTask;
    }

    private void BindData()
    {
        grid.ClearNonFixedRows();
        Chart = data == null ? new GanttChart() : new GanttChartBuilder(data.Tasks) { StartDate = DateTime.Now.Date }.Build();
        if (data == null)
            return;
        foreach (Task task in data.Tasks)
            AddTaskRows(task, 0);
        grid.Invalidate();
    }

    private void AddTaskRows(Task task, int level)
    {
        grid.AddRow(new object[]
        {
            task.Id,
            new string(' ', level * 4) + task.Name,
            task.Assignee?.Name ?? "",
            task.Status.ToString(),
            task.StartDate?.ToShortDateString() ?? "",
            task.EndDate?.ToShortDateString() ?? "",
            task.Progress + " %",
            new GanttChartCell(Chart, task)
        }, task);
        foreach (Task subTask in task.SubTasks)
            AddTaskRows(subTask, level + 1);
    }

    private void Grid_DrawCellBackground(object sender, CellPaintEventArgs e)
    {
        GridColumn column = grid.Data.GetColumn(e.ColumnIndex);
        if (e.Cell.Value is IRenderableCellValue renderable)
        {
            renderable.Draw(e.Graphics, e.CellBounds, column, e.RowIndex);
            return;
        }
        // The grid leaves the selection to custom rendering, so the selected row is filled here.
        if (grid.Data.IsRowDefined(e.RowIndex) && grid.Data.GetRow(e.RowIndex).IsSelected)
        {
            using var selectionBrush = new SolidBrush(grid.SelectionColor);
            e.Graphics.FillRectangle(selectionBrush, e.CellBounds);
        }
    }

    private void Grid_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right && GetCurrentTask() != null)
            TaskContextMenu?.Invoke(this, EventArgs.Empty);
    }
}
