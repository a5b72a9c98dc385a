/*
 * Shows a set of management tasks in an embedded task view and lets the user add, edit, delete,
 * schedule, export, print and chart them. Toolbar buttons and context menu items both funnel into
 * the same private helpers. Those helpers read the selected task from the task view and open
 * editor forms as non-modal MDI children of the main form. The ManagementData in the data field is
 * the one object shared with the task view. Each constructor runs InitializeComponent first so
 * taskControl exists before anything assigns its data or the toolbar is docked beside it.
 */
using System.ComponentModel;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using ElleRen.Client.Gui.Helpers;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Forms;
using ElleRen.Forms.ProjectManagement;
using ElleRen.Printing.Tables;
using ElleRen.ProjectManagement.Data;
using ElleRen.Svg;
using AppResources = ElleRen.Resources.Properties.Resources;
using Task = ElleRen.Core.Projecting.Management.Task;
using TaskStatus = ElleRen.Core.Projecting.Management.TaskStatus;
using GanttChart = ElleRen.Core.Diagrams.Other.GanttChart;

namespace ElleRen.ProjectManagement;

/// <summary>
/// Also supplies a thumbnail image and aspect-ratio flag through IThumbnailForm.
/// </summary>
public class TaskManagementForm : MainFormChild, IThumbnailForm
{
    /// <summary>
    /// Hidden so the designer never writes the data object into generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ManagementData Data
    {
        get => data;
        set
        {
            data = value;
            // The task view gets the same instance, so edits made through either side land in one
            // object.
            taskControl.Data = value;
        }
    }

    private BetterContextMenu contextMenu;

    private Item editTaskMenuItem;
    private Item deleteTaskMenuItem;
    private Item addSubTaskMenuItem;
    private Item convertToGlobalTaskMenuItem;
    private BetterToolbar mainToolbar;
    private Item commentButton;
    private Item addTaskButton;
    private Item addSubTaskButton;
    private Item editTaskButton;
    private Item deleteTaskButton;
    private Item setWorkingScheduleButton;
    private Item setTaskDatesButton;
    private Item freezeIdAndNameButton;
    private Item processButton;
    private Item exportMenuItem;
    private Item printMenuItem;
    private Item generateGanttChartMenuItem;
    private ManagementData data;
    /// <summary>
    /// Static, so every instance of the form reuses one icon image once GetThumbnail has built it.
    /// </summary>
    private static Image myIcon;

    /// <summary>
    /// Opens the form on a caller-supplied data set, which may be local or global.
    /// </summary>
    public TaskManagementForm(MainForm mainForm, ManagementData data)
        : base(mainForm)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        Data = data;

        InitializeToolbar();
        InitializeContextMenu();

        taskControl.Data = data;
    }

    private void InitializeToolbar()
    {
        // The button and item keys below, such as "AddTask", are resolved to display text through
        // this localizer.
        SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

        mainToolbar = new BetterToolbar();
        mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        mainToolbar.Localizer = localizer;
        mainToolbar.AutoHeight = true;
        mainToolbar.Dock = DockStyle.Top;
        mainToolbar.Visible = true;

        // Added after the Fill-docked task view, so with WinForms docking from the last control in
        // the collection backward, the toolbar takes the top strip and the task view fills what
        // remains.
        Controls.Add(mainToolbar);

        addTaskButton = mainToolbar.AddButton("AddTask", SvgIcon.FromBytes(AppResources.Add1), AddTaskButton_Click, true);
        addSubTaskButton = mainToolbar.AddButton("AddSubTask", SvgIcon.FromBytes(AppResources.Add1), AddSubTaskButton_Click, true);
        editTaskButton = mainToolbar.AddButton("EditTask", SvgIcon.FromBytes(AppResources.Edit1), EditTaskButton_Click, true);
        deleteTaskButton = mainToolbar.AddButton("DeleteTask", SvgIcon.FromBytes(AppResources.Delete1), DeleteTaskButton_Click, true);
        mainToolbar.AddSeparator();
        setWorkingScheduleButton = mainToolbar.AddButton("SetWorkingSchedule", SvgIcon.FromBytes(AppResources.Calendar), SetWorkingScheduleButton_Click, true);
        setTaskDatesButton = mainToolbar.AddButton("SetTaskDates", SvgIcon.FromBytes(AppResources.SetTaskDates1), SetTaskDatesButton_Click, true);
        mainToolbar.AddSeparator();
        // CheckOnClick flips the checked state on each click before the handler runs, so the
        // handler only has to read IsChecked.
        freezeIdAndNameButton = mainToolbar.AddButton("FreezeIdAndName", FreezeIdAndNameButton_Click);
        freezeIdAndNameButton.CheckOnClick = true;
        mainToolbar.AddSeparator();
        processButton = mainToolbar.AddDropDownButton("Process", true);
        exportMenuItem = processButton.AddItem("Export", SvgIcon.FromBytes(AppResources.Export1), ExportMenuItem_Click);
        printMenuItem = processButton.AddItem("Print", SvgIcon.FromBytes(AppResources.Print1), PrintMenuItem_Click);
        processButton.AddSeparator();
        generateGanttChartMenuItem = processButton.AddItem("GenerateGanttChart", GenerateGanttChartMenuItem_Click);
    }

    private void InitializeContextMenu()
    {
        contextMenu = new BetterContextMenu();
        contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);
        // Hooked so the convert item's availability is recomputed every time the menu opens.
        contextMenu.Opening += ContextMenuStrip_Opening;

        editTaskMenuItem = contextMenu.AddItem("EditTask", EditTaskMenuItem_Click);
        deleteTaskMenuItem = contextMenu.AddItem("DeleteTask", DeleteTaskMenuItem_Click);
        contextMenu.AddItem(new SeparatorItem());
        addSubTaskMenuItem = contextMenu.AddItem("AddSubTask", AddSubTaskMenuItem_Click);
        contextMenu.AddItem(new SeparatorItem());
        convertToGlobalTaskMenuItem = contextMenu.AddItem("ConvertToGlobalTask", ConvertToGlobalTaskMenuItem_Click);
    }

    /// <summary>
    /// Opens the form on global tasks: the load is awaited through Result, so the constructor
    /// returns only once the data is available.
    /// </summary>
    public TaskManagementForm(MainForm mainForm) : base(mainForm)
    {
        InitializeComponent();
        InitializeToolbar();
        InitializeContextMenu();

        data = new ManagementData();

        // Assigned to the field rather than through Data, so the task view is given the data
        // explicitly on the next line.
        data = mainForm.ApplicationProcessor.LoadGlobalTasksAsync(new ClientBuilder(mainForm)).Result;
        taskControl.Data = data;

    }

    /// <summary>
    /// Refreshes the task view each time the form gains focus, picking up changes made in editor
    /// forms.
    /// </summary>
    protected override async void OnActivated(EventArgs e)
    {
        base.OnActivated(e);

        await taskControl.UpdateDataAsync();
    }

    private void AddTaskButton_Click(object sender, EventArgs e)
    {
        // A null parent makes the new task a top-level one.
        AddTask(null);
    }

    private void AddTask(Task parentTask)
    {
        // Shown with Show rather than ShowDialog, so this returns at once and the editor lives on
        // as its own MDI window.
        TaskEditorForm taskForm = new(MainForm, Data, parentTask)
        {
            MdiParent = MainForm
        };
        taskForm.Show();
    }

    private void TaskManagementForm_Load(object sender, EventArgs e)
    {
        // Reloads the form icon from the resources on each Load.
        Icon = (Icon)new ComponentResourceManager(typeof(TaskManagementForm)).GetObject("$this.Icon");
    }

    public override SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer localizer = base.ApplyLocalization();

        return localizer;
    }

    /// <summary>
    /// Lets other code trigger the same refresh that activation performs.
    /// </summary>
    public async System.Threading.Tasks.Task UpdateData()
    {
        await taskControl.UpdateDataAsync();
    }

    private void EditTaskButton_Click(object sender, EventArgs e)
    {
        EditTask();
    }

    private void EditTask()
    {
        Task currentTask = taskControl.GetCurrentTask();
        if (currentTask != null)
        {
            // If an editor for this exact task object is already open it is brought forward
            // instead of opening a second one.
            if (!MainForm.FindAndActivateMdiChild(x => x is TaskEditorForm form && form.Task == currentTask))
            {
                TaskEditorForm taskForm = new(MainForm, currentTask, false)
                {
                    MdiParent = MainForm
                };
                taskForm.Show();
            }
        }
    }

    private void DeleteTaskButton_Click(object sender, EventArgs e)
    {
        DeleteTask();
    }

    private void DeleteTask()
    {
        Task currentTask = taskControl.GetCurrentTask();

        if (currentTask != null)
        {
            // The task name is passed as an argument to the localized confirmation text.
            if (Localizer.Instance.ShowLocalizedMessageBox("DeleteTask", currentTask.Name, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The task is removed from the data first, then its row from the grid, so model
                // and view stay in agreement.
                Data.Tasks.Remove(currentTask);

                taskControl.DeleteCurrentTaskRow();
            }
        }
    }

    public override string LocalizedFormName => "TaskManagementForm";

    #region IThumbnailForm Members

    public Image GetThumbnail()
    {
        // Built on first request only, then returned unchanged.
        if (myIcon == null)
            myIcon = SvgIcon.FromBytes(AppResources.Tasks1).GetLargeIcon(this);
        return myIcon;
    }

    public bool MaintainAspectRatio()
    {
        return true;
    }

    #endregion

    private void TaskManagementForm_Activated(object sender, EventArgs e)
    {
        // On Mono only, the MDI child activation is forwarded to the parent's handler by hand; the
        // object cast makes the null test a plain reference comparison.
        if (GarreTix.Common.Utils.Framework.IsRunningOnMono() && (object)MdiParent != null)
        {
            MdiParent.MainForm_MdiChildActivate(this, new EventArgs());
        }
    }

    private Task GetCurrentTask()
    {
        return taskControl.GetCurrentTask();
    }

    private List<Task> GetListedTasks()
    {
        return taskControl.GetListedTasks();
    }

    private void AddSubTaskButton_Click(object sender, EventArgs e)
    {
        AddSubTask();
    }

    private void AddSubTask()
    {
        // With no selection this is null, so AddTask falls back to creating a top-level task.
        Task currentTask = GetCurrentTask();

        AddTask(currentTask);
    }

    private void FreezeIdAndNameButton_Click(object sender, EventArgs e)
    {
        taskControl.IsIdAndNameFrozen = freezeIdAndNameButton.IsChecked;
    }

    private void SetWorkingScheduleButton_Click(object sender, EventArgs e)
    {
        using ScheduleSettingsForm form = new();
        form.WorkingSchedule = Data.CommonData.WorkingSchedule;
        // The schedule is written back only on OK; cancelling leaves the common data untouched.
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            Data.CommonData.WorkingSchedule = form.WorkingSchedule;
        }
    }

    private void EditTaskMenuItem_Click(object sender, EventArgs e)
    {
        EditTask();
    }

    private void DeleteTaskMenuItem_Click(object sender, EventArgs e)
    {
        DeleteTask();
    }

    private void AddSubTaskMenuItem_Click(object sender, EventArgs e)
    {
        AddSubTask();
    }

    private async void ConvertToGlobalTaskMenuItem_Click(object sender, EventArgs e)
    {
        // Disabled while the global data loads so repeated clicks cannot start more loads; it is
        // enabled again on every path.
        convertToGlobalTaskMenuItem.Enabled = false;

        // Data that is already global has nothing to convert, so the handler does nothing for it.
        if (!Data.IsGlobal)
        {
            Task task = GetCurrentTask();
            if (task != null)
            {
                ManagementData globalData = await MainForm.ApplicationProcessor.LoadGlobalTasksAsync(new ClientBuilder(MainForm));
                // The copy is a new task belonging to the global data; the local task stays where
                // it was.
                Task newTask = new(globalData);
                newTask.CopyFrom(task, false, false, false);
                TaskEditorForm taskEditorForm = new(MainForm, newTask, true)
                {
                    MdiParent = MainForm
                };
                taskEditorForm.Show();
            }
        }

        convertToGlobalTaskMenuItem.Enabled = true;
    }

    private void TaskControl_TaskContextMenu(object sender, EventArgs e)
    {
        // Raised by the task view; the menu is shown over this form.
        contextMenu.ShowMenu(this);
    }

    private void ContextMenuStrip_Opening(object sender, EventArgs e)
    {
        // Hidden rather than disabled when the data is already global.
        convertToGlobalTaskMenuItem.Available = !Data.IsGlobal;
    }

    private void SetTaskDatesButton_Click(object sender, EventArgs e)
    {
        if (Localizer.Instance.ShowLocalizedMessageBox("SetTaskDatesConfirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Bar X and Right are taken as day offsets from today's midnight. For example, a bar
            // with X 2 and Right 5.5 gives a start two days ahead and an end five and a half days
            // ahead at noon, since AddDays accepts fractions.
            DateTime nowDate = DateTime.Now.Date;

            // Every row of the chart is rewritten, not just the selected task.
            foreach (KeyValuePair<Task, GanttChartRow> item in taskControl.Chart.Rows)
            {
                Task task = item.Key;
                GanttChartBar bar = item.Value.Bars.FirstOrDefault();

                float left = bar.Bounds.X;
                float right = bar.Bounds.Right;

                task.StartDate = nowDate.AddDays(left);
                task.EndDate = nowDate.AddDays(right);
            }
        }
    }

    private void ExportMenuItem_Click(object sender, EventArgs e)
    {
        // Export is delegated to the task grid's own Save.
        taskControl.GetTaskGrid().Save();
    }

    private void PrintMenuItem_Click(object sender, EventArgs e)
    {
        using TablePrintForm printForm = new(taskControl.GetTaskGrid());
        // Modal over the parent form; the using block disposes the print form once the dialog
        // closes.
        printForm.ShowDialog(ParentForm);
    }

    private void GenerateGanttChartMenuItem_Click(object sender, EventArgs e)
    {
        // The new diagram goes into the current context folder, which is created if it does not
        // exist.
        Folder folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();

        // Size values are passed to the builder in the same units for timeline steps, row height
        // and bar height, giving square cells of 30 with bars 0.6 of a row high, as the task view's chart.
        GanttChartDiagramBuilder builder = new(GetListedTasks())
        {
            UnitSize = 30,
            RowHeight = 30,
            DurationBarHeight = 18
        };

        GanttChart ganttChart = builder.Build(folder);

        AddNewDiagramCommand command = new(folder, ganttChart, false);

        // The diagram is added to the folder through the main form's command execution, not
        // inserted directly.
        MainForm.ExecuteCommand(command);
    }

    #region Component Designer generated code
    private TaskViewControl taskControl;

    private IContainer components = null;

    /// <summary>
    /// Only the designer container is disposed here; the base class handles the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires the task view's context-menu request and the form's Activated and Load handlers; the
    /// toolbar is built afterwards outside this method.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TaskManagementForm));
        taskControl = new TaskViewControl();
        SuspendLayout();
        // 
        // taskControl
        // 
        taskControl.Dock = DockStyle.Fill;
        taskControl.Location = new System.Drawing.Point(0, 25);
        taskControl.Name = "taskControl";
        taskControl.Size = new System.Drawing.Size(1149, 435);
        taskControl.TabIndex = 2;
        taskControl.TaskContextMenu += TaskControl_TaskContextMenu;
        // 
        // TaskManagementForm
        // 
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(taskControl);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Name = "TaskManagementForm";
        Size = new System.Drawing.Size(1149, 460);
        Activated += TaskManagementForm_Activated;
        Load += TaskManagementForm_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
