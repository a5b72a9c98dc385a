/*
 * Lets the user edit one project-management task across five tabs (general fields, predecessors,
 * attachments, watchers, progress) and writes the edits back to that task. The constructors build
 * the toolbar and fill the lookup combo boxes from the owning ManagementData, and the Load handler
 * then copies the task's current values into the controls. Change handlers on the controls set
 * IsChanged, which turns the Save button on and off. Save copies every control back onto the task,
 * uploads local attachments when a client exists, adds a new task to its parent or to the root
 * list, and asks an open TaskManagementForm to reload. Closing with unsaved edits asks whether to
 * save, discard or stay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using ElleRen.Forms;
using ElleRen.Core.Projecting.Management;
using GarreTix.Localization;
using ElleRen.ProjectManagement.Data;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Svg;
using ElleRen.Forms.ProjectManagement;
using System.IO;
using ElleRen.Core;
using ElleRen.Core.Client;
using System.Globalization;
using Task = ElleRen.Core.Projecting.Management.Task;
using TaskStatus = ElleRen.Core.Projecting.Management.TaskStatus;

namespace ElleRen.ProjectManagement {
    public class TaskEditorForm : MainFormChild {
        /// <summary>
        /// Toolbar docked at the top; it holds only the Save button.
        /// </summary>
        BetterToolbar mainToolbar;
        /// <summary>
        /// Created in InitializeToolbar; the IsChanged setter reads it, so the toolbar must exist
        /// before IsChanged is assigned.
        /// </summary>
        Item saveButton;
        /// <summary>
        /// Source of the persons, projects, modules and sprints offered in the combo boxes, and the
        /// list a new root task is added to on save.
        /// </summary>
        ManagementData data;
        /// <summary>
        /// The task being edited; Save writes straight into this instance.
        /// </summary>
        Task task;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Task Task {
            get { return task; }
            set { task = value; }
        }
        /// <summary>
        /// While true, the first Save also inserts the task into the data tree; Save then resets it
        /// so later saves only update.
        /// </summary>
        bool isNewTask = false;
        /// <summary>
        /// Dirty flag behind IsChanged; Save clears it directly without going through the setter.
        /// </summary>
        bool isChanged = false;
        /// <summary>
        /// Is the form changed?
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsChanged {
            // Setting the property keeps the Save button's Enabled state equal to the flag,
            // touching the button only when the two differ.
            get { return isChanged; }
            private set {
                isChanged = value;
                if (!isChanged && saveButton.Enabled)
                    saveButton.Enabled = false;
                else if (isChanged && !saveButton.Enabled)
                    saveButton.Enabled = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text {
            get {
                // The caption follows the task's ToString, so it reflects the saved name;
                // base.Text is used only when no task is set.
                return task?.ToString() ?? base.Text;
            }
            set {
                base.Text = value;
            }
        }

        /// <summary>
        /// New task
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="data"></param>
        /// <param name="parentTask"></param>
        public TaskEditorForm(MainForm mainForm, ManagementData data, Task parentTask)
            : this(mainForm, new Task(data) { StartDate = DateTime.Now.Date, EndDate = DateTime.Now.Date }) {
            // The chained constructor has already built the form around the fresh task; this one
            // then takes data from the argument, marks the task as new and preselects the given
            // parent.
            this.data = data;
            isNewTask = true;
            SetParentTask(parentTask);
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="task"></param>
        /// <param name="isNewTask">Set if it is a new Task. The new task will the be added to the Management Data form this task</param>
        public TaskEditorForm(MainForm mainForm, Task task, bool isNewTask = false)
            : base(mainForm)
        {
            // Owner of the task becomes the data source for all lookup lists.
            this.task = task;
            data = task.Owner;
            this.isNewTask = isNewTask;
            // Controls must exist before the attachment control, toolbar and combo boxes are
            // filled below.
            InitializeComponent();
            taskAttachmentControl.Task = task;
            InitializeToolbar();
            // Lists are filled here, before Load runs BindData, so that selecting the task's
            // values there finds matching items.
            InitializeComboBoxes();
            BindPersons();
            BindProjects();
            BindModules();
            BindSprints();
        }

        void InitializeToolbar() {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);
            saveButton = mainToolbar.AddButton("Save", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Save1), SaveButton_Click, true);
        }

        /// <summary>
        /// Sprints, modules, projects and persons are bound the same way: return when there is no
        /// data, clear, add each non-null entry inside BeginUpdate/EndUpdate.
        /// </summary>
        void BindSprints() {
            if (data == null)
                return;
            sprintComboBox.BeginUpdate();
            sprintComboBox.Clear();
            foreach (var sprint in data.CommonData.Sprints) {
                if (sprint != null)
                    sprintComboBox.AddItem(sprint);
            }
            sprintComboBox.EndUpdate();

        }

        void BindModules() {
            if (data == null)
                return;
            moduleComboBox.BeginUpdate();
            moduleComboBox.Clear();
            foreach (var module in data.CommonData.Modules) {
                if (module != null)
                    moduleComboBox.AddItem(module);
            }
            moduleComboBox.EndUpdate();
        }

        void BindProjects() {
            if (data == null)
                return;
            projectComboBox.BeginUpdate();
            projectComboBox.Clear();
            foreach (var project in data.CommonData.Projects) {
                if (project != null) {
                    projectComboBox.AddItem(project);
                }
            }
            projectComboBox.EndUpdate();
        }

        /// <summary>
        /// Versions belong to the selected project, so this list is rebuilt on each project
        /// selection change. With no ProductProject selected it returns early and leaves the
        /// version list as it was.
        /// </summary>
        void BindVersions() {
            ProductProject project = projectComboBox.SelectedValue as ProductProject;
            if (project == null)
                return;
            versionComboBox.BeginUpdate();
            versionComboBox.Clear();
            foreach (var version in project.Versions) {
                if (version != null)
                    versionComboBox.AddItem(version);
            }
            versionComboBox.EndUpdate();
        }

        /// <summary>
        /// The same person list feeds both the watcher list and the assignee combo box.
        /// </summary>
        void BindPersons() {
            if (data == null)
                return;
            assigneeComboBox.BeginUpdate();
            assigneeComboBox.Clear();
            personCheckedListBox.Clear();
            foreach (var person in data.CommonData.Persons) {
                if (person != null) {
                    personCheckedListBox.AddValue(person);
                    assigneeComboBox.AddItem(person);
                }
            }
            assigneeComboBox.EndUpdate();
        }

        /// <summary>
        /// Copies the task into the controls; Load calls it once the lists are filled.
        /// </summary>
        void BindData() {
            idTextBox.Text = task.Id.ToString();
            nameTextBox.Text = task.Name;
            // The task's own parent goes through SetParentTask so it is added to the combo box if
            // missing.
            SetParentTask(task.ParentTask);
            descriptionTextBox.Text = task.Description;
            ObjectUtils.SetNullableDateToPicker(startDateTimePicker, task.StartDate);
            ObjectUtils.SetNullableDateToPicker(endDateTimePicker, task.EndDate);
            // Stored times are work minutes; they are shown as text here and parsed back with
            // ParseWorkTimeSpanToMinutes in Save.
            estimatedTimeTextBox.Text = DateUtils.WorkMinutesToString(task.EstimatedTime);
            optimisticEstimatedTimeTextBox.Text = DateUtils.WorkMinutesToString(task.EstimatedTimeOptimistic);
            pesimisticEstimatedTimeTextBox.Text = DateUtils.WorkMinutesToString(task.EstimatedTimePesimistic);
            workedTimeTextBox.Text = DateUtils.WorkMinutesToString(task.WorkedTime);
            priorityComboBox.SetSelectedObjectItemValue(task.Priority, -1);
            progressComboBox.Text = task.Progress.ToString();
            phaseComboBox.Text = task.Phase;
            statusComboBox.SetSelectedObjectItemValue(task.Status, -1);
            taskTypeComboBox.SetSelectedObjectItemValue(task.TaskType, -1);
            assigneeComboBox.SelectedValue = task.Assignee;
            // The project is selected before the version so its selection change rebinds the
            // version list first; setting the version earlier would search the wrong list.
            projectComboBox.SelectedValue = task.Project;
            moduleComboBox.SelectedValue = task.Module;
            versionComboBox.SelectedValue = task.Version;
            sprintComboBox.SelectedValue = task.Sprint;

            // A watcher list item is checked when its Person tag is among the task's watchers;
            // unmatched items keep their state.
            foreach (var item in personCheckedListBox.Items) {
                Person person = (Person)item.Tag;
                if (task.Watchers.Contains(person)) {
                    item.IsChecked = true;
                }
            }

            foreach (var i in task.Predecessors) {
                predecessorsListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(i.Name, false, i), false);
            }
        }

        /// <summary>
        /// Localizer texts come from the section named by LocalizedFormName; each enum value is
        /// wrapped in an ObjectComboItem, which Save unwraps through ObjectItem.
        /// </summary>
        void InitializeComboBoxes() {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Lowest", true), TaskPriority.Lowest));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Low", true), TaskPriority.Low));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Normal", true), TaskPriority.Normal));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Hight", true), TaskPriority.High));
            priorityComboBox.AddItem(new ObjectComboItem(localizer.Get("Highest", true), TaskPriority.Highest));
            // Index 2 is the third item added, TaskPriority.Normal.
            priorityComboBox.SelectedIndex = 2;
            // Steps of 10 from 0 to 100 inclusive give eleven entries: "0", "10", ... "100"; index
            // 0 selects "0".
            for (int i = 0; i <= 100; i += 10) {
                progressComboBox.AddItem(i.ToString());
            }
            progressComboBox.SelectedIndex = 0;
            
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("Draft", true), TaskStatus.Draft));
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("New", true), TaskStatus.New));
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("Todo", true), TaskStatus.Todo));
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("Working", true), TaskStatus.Working));
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("Done", true), TaskStatus.Done));
            statusComboBox.AddItem(new ObjectComboItem(localizer.Get("Cancelled", true), TaskStatus.Cancelled));

            taskTypeComboBox.AddItem(new ObjectComboItem(localizer.Get("Unspecified", true), TaskType.Unspecified));
            taskTypeComboBox.AddItem(new ObjectComboItem(localizer.Get("Bug", true), TaskType.Bug));
            taskTypeComboBox.AddItem(new ObjectComboItem(localizer.Get("Improvement", true), TaskType.Improvement));
            taskTypeComboBox.AddItem(new ObjectComboItem(localizer.Get("NewFeature", true), TaskType.NewFeature));
            taskTypeComboBox.AddItem(new ObjectComboItem(localizer.Get("Task", true), TaskType.Task));
        }

        /// <summary>
        /// Runs after construction, when all lists are filled, so BindData can select existing
        /// items.
        /// </summary>
        void TaskEditorForm_Load(object sender, EventArgs e) {
            if (task != null) {
                BindData();
            } else {
                idTextBox.Text = task.Id.ToString();
            }
        }

        /// <summary>
        /// Used as the localizer section name when the combo box texts are built.
        /// </summary>
        public override string LocalizedFormName {
            get { return "TaskEditorForm"; }
        }


        /// <summary>
        /// The picker lists the tasks of the same owner; a null result and the edited task itself
        /// are not added as predecessors.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e) {
            using (TaskPickerForm taskPickerForm = new TaskPickerForm(task.Owner)) {
                taskPickerForm.Owner = this.ParentForm;
                if (taskPickerForm.ShowDialog() == DialogResult.OK) {
                    Task temp = taskPickerForm.Task;
                    if (temp != null && temp != task) {
                        predecessorsListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(temp.Name, false, temp), false);
                        IsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected predecessor entry; the task's own predecessor list is only rebuilt
        /// on Save.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e) {
            predecessorsListBox.RemoveSelected();
            IsChanged = true;
        }

        private void GeneralTabPage_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// This and the following one-line handlers only mark the form as changed; they are wired
        /// to the controls in InitializeComponent.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        /// <summary>
        /// The picked task goes through SetParentTask, so choosing the edited task itself leaves
        /// the current parent unchanged.
        /// </summary>
        private void BrowseParentTaskButton_Click(object sender, EventArgs e) {
            using (TaskPickerForm taskPickerForm = new TaskPickerForm(task.Owner)) {
                taskPickerForm.Owner = this.ParentForm;
                if (taskPickerForm.ShowDialog() == DialogResult.OK) {
                    Task temp = taskPickerForm.Task;
                    SetParentTask(temp);
                }
            }
        }

        /// <summary>
        /// The edited task is never accepted as its own parent. A null parent sets the text to an
        /// empty string and selects nothing; a non-null one is added to the combo box once and then
        /// selected and stored in Tag.
        /// </summary>
        void SetParentTask(Task task) {
            if (task != this.task) {
                parentTaskComboBox.Text = task?.ToString() ?? "";
                if (task != null && !parentTaskComboBox.ContainsValue(task))
                    parentTaskComboBox.AddItem(task);
                parentTaskComboBox.SelectedValue = task;
                parentTaskComboBox.Tag = task;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e) {
            Save();
        }

        /// <summary>
        /// Copies each control onto the task, rebuilds the watcher, predecessor and attachment
        /// lists, then inserts a new task and refreshes the task overview.
        /// </summary>
        private async void Save() {
            task.Name = nameTextBox.Text;
            task.Description = descriptionTextBox.Text;
            task.ParentTask = parentTaskComboBox.SelectedValue as Task;
            // Only the date part of each picker is kept.
            task.StartDate = startDateTimePicker.Value.Date;
            task.EndDate = endDateTimePicker.Value.Date;
            // Empty selections fall back to defaults: Normal priority, Draft status, Unspecified
            // type.
            if (priorityComboBox.SelectedValue == null)
                task.Priority = TaskPriority.Normal;
            else
                task.Priority = (TaskPriority)((ObjectComboItem)priorityComboBox.SelectedValue).ObjectItem;

            if (statusComboBox.SelectedValue == null)
                task.Status = TaskStatus.Draft;
            else
                task.Status = (TaskStatus)((ObjectComboItem)statusComboBox.SelectedValue).ObjectItem;
            
            if (taskTypeComboBox.SelectedValue == null)
                task.TaskType = TaskType.Unspecified;
            else
                task.TaskType = (TaskType)((ObjectComboItem)taskTypeComboBox.SelectedValue).ObjectItem;

            // Text that does not parse becomes 0; for example "50" stores 50 and "abc" stores 0.
            task.Progress = Parsers.ParseInt(progressComboBox.Text, 0);
            task.Phase = phaseComboBox.Text;
            task.EstimatedTime = Parsers.ParseWorkTimeSpanToMinutes(estimatedTimeTextBox.Text);
            task.EstimatedTimeOptimistic = Parsers.ParseWorkTimeSpanToMinutes(optimisticEstimatedTimeTextBox.Text);
            task.EstimatedTimePesimistic = Parsers.ParseWorkTimeSpanToMinutes(pesimisticEstimatedTimeTextBox.Text);
            task.WorkedTime = Parsers.ParseWorkTimeSpanToMinutes(workedTimeTextBox.Text);
            task.Assignee = assigneeComboBox.SelectedValue as Person;
            task.Sprint = sprintComboBox.SelectedValue as Sprint;
            task.Project = projectComboBox.SelectedValue as ProductProject;
            task.Module = moduleComboBox.SelectedValue as ProductModule;
            task.Version = versionComboBox.SelectedValue as ProductVersion;
            // Watchers are replaced, not merged: the list is emptied and refilled from the checked
            // persons.
            task.Watchers.Clear();

            {
                foreach (var item in personCheckedListBox.GetCheckedItems()) {
                    Person person = (Person)item.Tag;
                    task.Watchers.Add(person);
                }
            }

            // Predecessors are rebuilt from the list box; items whose Tag is not a Task are
            // skipped.
            task.Predecessors.Clear();
            {
                foreach (var item in predecessorsListBox.Items) {
                    object o = item.Tag;
                    Task predecessor = o as Task;
                    if (predecessor != null) {
                        task.AddPredecessor(predecessor);
                    }
                }
            }


            // Attachments are also replaced from the attachment control's current list.
            task.ClearAttachments();
            List<TaskAttachment> attachments = taskAttachmentControl.GetTaskAttachments();
            foreach (var attachment in attachments)
            {
                // Only files whose path kind is Local are uploaded, and only when the data has a
                // client; other attachments are kept as they are.
                if (data.Client != null && attachment.FileName.Kind == PathKind.Local)
                {
                    UploadAttachment(data.Client, attachment);
                }
                task.AddAttachment(attachment);
            }

            // A new task without a parent goes to the root task list; otherwise it becomes a
            // subtask of the chosen parent.
            if (isNewTask) {
                if (task.ParentTask == null)
                    data.Tasks.Add(task);
                else
                    task.ParentTask.AddSubTask(task);
                isNewTask = false;
            }

            saveButton.Enabled = false;
            isChanged = false;
            // If a task management window is open it reloads its data so the edit shows there.
            ElleRen.Forms.IMainFormChild form = MainForm.FindMdiChild(typeof(TaskManagementForm));
            TaskManagementForm taskManagementForm = form as TaskManagementForm;
            if (taskManagementForm != null) {
                await taskManagementForm.UpdateData();
            }
        }

        /// <summary>
        /// Stores a local attachment on the server under "Global/Tasks/Attachment/" and points the
        /// attachment at the stored copy.
        /// </summary>
        private async void UploadAttachment(GarreTixClient client, Core.Projecting.Management.TaskAttachment attachment) {

            string directoryInfo = "Global/Tasks/Attachment/";
            // The folder is created before the upload writes into it.
            await client.CreateFolder("Global/Tasks/Attachment");
            byte[] data = System.IO.File.ReadAllBytes(attachment.FileName.FullName);
            // The file name gets a GUID prefix in "N" form (32 hex digits, no dashes) so equal
            // names do not collide; "plan.pdf" becomes "Global/Tasks/Attachment/" + 32 hex digits
            // + "-plan.pdf".
            string serverFileName=directoryInfo + Guid.NewGuid().ToString("N",System.Globalization.CultureInfo.InvariantCulture)+ "-" + attachment.FileName.Name;
            await client.UploadByteFile(serverFileName, data);
            // After upload the attachment refers to the server path with Global kind instead of
            // the local file.
            attachment.FileName = new GarreTixPath(PathKind.Global, serverFileName);
        }

        private void ParentTaskComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void StartDateTimePicker_ValueChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void EndDateTimePicker_ValueChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void EstimatedTimeTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void OptimisticEstimatedTimeTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void PesimisticEstimatedTimeTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void PhaseComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void PriorityComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void StatusComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void WorkedTimeTextBox_TextChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void ProgressComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        private void PersonCheckedListBox_ItemChecked(object sender, EventArgs e) {
            IsChanged = true;
        }

        /// <summary>
        /// A person picked here is added to the assignee list if missing and then selected.
        /// </summary>
        private void BrowseAssigneeButton_Click(object sender, EventArgs e) {
            using (PersonPickerForm personPickerForm = new PersonPickerForm(data)) {
                personPickerForm.Owner = this.ParentForm;
                if (personPickerForm.ShowDialog() == DialogResult.OK) {
                    var person = personPickerForm.Person;
                    if (!assigneeComboBox.ContainsValue(person))
                        assigneeComboBox.AddItem(person);
                    assigneeComboBox.SelectedValue = personPickerForm.Person;
                }
            }
        }

        /// <summary>
        /// Only rebinds the version list; a project change by itself does not set IsChanged.
        /// </summary>
        private void ProjectComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            BindVersions();
        }

        private void TaskAttachmentControl_ContentChanged(object sender, EventArgs e) {
            IsChanged = true;
        }

        /// <summary>
        /// With unsaved edits the user can save (Yes), close without saving (No) or keep the form
        /// open (Cancel, which cancels the close).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            if (isChanged) {
                DialogResult result = Localizer.Instance.ShowLocalizedMessageBox("UnsavedTaskClose",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Yes) {
                    Save();
                } else if (result == DialogResult.Cancel) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Container for designer components; disposed together with the form.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer controls; Save reads them and the change handlers listen to them.
        /// </summary>
        private ThemedTextBox nameTextBox;
        private Label nameLabel;
        private ThemedTextBox idTextBox;
        private ThemedTextBox descriptionTextBox;
        private Label descriptionLabel;
        private Label startDateLabel;
        private DateTimePicker startDateTimePicker;
        private DateTimePicker endDateTimePicker;
        private Label endDateLabel;
        private Label priorityLabel;
        private ThemedComboBox priorityComboBox;
        private TabControl taskTabControl;
        private TabPage generalTabPage;
        private ThemedComboBox phaseComboBox;
        private Label phaseLabel;
        private TabPage personsTabPage;
        private ThemedComboBox progressComboBox;
        private Label progressLabel;
        private EnhancedListBox personCheckedListBox;
        private Label percentageLabel;
        private TabPage predecessorsTabPage;
        private Button removeButton;
        private Button addButton;
        private EnhancedListBox predecessorsListBox;
        private TabPage progressTabPage;
        private ThemedComboBox statusComboBox;
        private Label statusLabel;
        private Label workedTimeLabel;
        private ThemedTextBox workedTimeTextBox;
        private Label pesimisticEstimatedTimeLabel;
        private Label optimisticEstimatedTimeLabel;
        private Label estimatedTimeLabel;
        private ThemedTextBox pesimisticEstimatedTimeTextBox;
        private ThemedTextBox optimisticEstimatedTimeTextBox;
        private ThemedTextBox estimatedTimeTextBox;
        private TableLayoutPanel tableLayoutPanel;
        private Label normalEstimatedTimeLabel;
        private ThemedComboBox parentTaskComboBox;
        private Label parentTaskLabel;
        private Button browseParentTaskButton;
        private Button browseAssigneeButton;
        private ThemedComboBox assigneeComboBox;
        private Label assigneeLabel;
        private Label taskTypeLabel;
        private ThemedComboBox taskTypeComboBox;
        private ThemedComboBox sprintComboBox;
        private Label sprintLabel;
        private ThemedComboBox moduleComboBox;
        private Label moduleLabel;
        private ThemedComboBox projectComboBox;
        private Label projectLabel;
        private ThemedComboBox versionComboBox;
        private Label versionLabel;
        private TabPage attachmentsTabPage;
        private TaskAttachmentControl taskAttachmentControl;

        /// <summary>
        /// Builds the five tab pages and their controls and wires every change event to its
        /// handler; without these subscriptions IsChanged would never be set by edits.
        /// </summary>
        private void InitializeComponent() {
            this.taskTabControl = new TabControl();
            this.generalTabPage = new TabPage();
            this.versionComboBox = new ThemedComboBox();
            this.versionLabel = new Label();
            this.moduleComboBox = new ThemedComboBox();
            this.moduleLabel = new Label();
            this.projectComboBox = new ThemedComboBox();
            this.projectLabel = new Label();
            this.taskTypeLabel = new Label();
            this.taskTypeComboBox = new ThemedComboBox();
            this.descriptionTextBox = new ThemedTextBox();
            this.browseAssigneeButton = new Button();
            this.assigneeComboBox = new ThemedComboBox();
            this.browseParentTaskButton = new Button();
            this.parentTaskComboBox = new ThemedComboBox();
            this.priorityComboBox = new ThemedComboBox();
            this.nameTextBox = new ThemedTextBox();
            this.endDateTimePicker = new DateTimePicker();
            this.idTextBox = new ThemedTextBox();
            this.startDateTimePicker = new DateTimePicker();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.pesimisticEstimatedTimeLabel = new Label();
            this.pesimisticEstimatedTimeTextBox = new ThemedTextBox();
            this.optimisticEstimatedTimeLabel = new Label();
            this.estimatedTimeTextBox = new ThemedTextBox();
            this.optimisticEstimatedTimeTextBox = new ThemedTextBox();
            this.normalEstimatedTimeLabel = new Label();
            this.assigneeLabel = new Label();
            this.parentTaskLabel = new Label();
            this.estimatedTimeLabel = new Label();
            this.nameLabel = new Label();
            this.priorityLabel = new Label();
            this.endDateLabel = new Label();
            this.descriptionLabel = new Label();
            this.startDateLabel = new Label();
            this.predecessorsTabPage = new TabPage();
            this.removeButton = new Button();
            this.addButton = new Button();
            this.predecessorsListBox = new EnhancedListBox();
            this.attachmentsTabPage = new TabPage();
            this.taskAttachmentControl = new TaskAttachmentControl();
            this.personsTabPage = new TabPage();
            this.personCheckedListBox = new EnhancedListBox();
            this.progressTabPage = new TabPage();
            this.sprintComboBox = new ThemedComboBox();
            this.sprintLabel = new Label();
            this.statusComboBox = new ThemedComboBox();
            this.statusLabel = new Label();
            this.phaseLabel = new Label();
            this.workedTimeLabel = new Label();
            this.phaseComboBox = new ThemedComboBox();
            this.workedTimeTextBox = new ThemedTextBox();
            this.percentageLabel = new Label();
            this.progressComboBox = new ThemedComboBox();
            this.progressLabel = new Label();
            this.taskTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.predecessorsTabPage.SuspendLayout();
            this.attachmentsTabPage.SuspendLayout();
            this.personsTabPage.SuspendLayout();
            this.progressTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskTabControl
            // 
            this.taskTabControl.Controls.Add(this.generalTabPage);
            this.taskTabControl.Controls.Add(this.predecessorsTabPage);
            this.taskTabControl.Controls.Add(this.attachmentsTabPage);
            this.taskTabControl.Controls.Add(this.personsTabPage);
            this.taskTabControl.Controls.Add(this.progressTabPage);
            this.taskTabControl.Dock = DockStyle.Fill;
            this.taskTabControl.Location = new Point(0, 0);
            this.taskTabControl.Name = "taskTabControl";
            this.taskTabControl.SelectedIndex = 0;
            this.taskTabControl.Size = new Size(606, 479);
            this.taskTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.Controls.Add(this.versionComboBox);
            this.generalTabPage.Controls.Add(this.versionLabel);
            this.generalTabPage.Controls.Add(this.moduleComboBox);
            this.generalTabPage.Controls.Add(this.moduleLabel);
            this.generalTabPage.Controls.Add(this.projectComboBox);
            this.generalTabPage.Controls.Add(this.projectLabel);
            this.generalTabPage.Controls.Add(this.taskTypeLabel);
            this.generalTabPage.Controls.Add(this.taskTypeComboBox);
            this.generalTabPage.Controls.Add(this.descriptionTextBox);
            this.generalTabPage.Controls.Add(this.browseAssigneeButton);
            this.generalTabPage.Controls.Add(this.assigneeComboBox);
            this.generalTabPage.Controls.Add(this.browseParentTaskButton);
            this.generalTabPage.Controls.Add(this.parentTaskComboBox);
            this.generalTabPage.Controls.Add(this.priorityComboBox);
            this.generalTabPage.Controls.Add(this.nameTextBox);
            this.generalTabPage.Controls.Add(this.endDateTimePicker);
            this.generalTabPage.Controls.Add(this.idTextBox);
            this.generalTabPage.Controls.Add(this.startDateTimePicker);
            this.generalTabPage.Controls.Add(this.tableLayoutPanel);
            this.generalTabPage.Controls.Add(this.assigneeLabel);
            this.generalTabPage.Controls.Add(this.parentTaskLabel);
            this.generalTabPage.Controls.Add(this.estimatedTimeLabel);
            this.generalTabPage.Controls.Add(this.nameLabel);
            this.generalTabPage.Controls.Add(this.priorityLabel);
            this.generalTabPage.Controls.Add(this.endDateLabel);
            this.generalTabPage.Controls.Add(this.descriptionLabel);
            this.generalTabPage.Controls.Add(this.startDateLabel);
            this.generalTabPage.Location = new Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new Padding(3);
            this.generalTabPage.Size = new Size(598, 451);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            this.generalTabPage.Click += new EventHandler(this.GeneralTabPage_Click);
            // 
            // versionComboBox
            // 
            this.versionComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.versionComboBox.AutoCompleteFromDropDown = false;
            this.versionComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.versionComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.versionComboBox.AutoHeight = true;
            this.versionComboBox.BackColor = SystemColors.Window;
            this.versionComboBox.BorderColor = SystemColors.WindowFrame;
            this.versionComboBox.ButtonSize = 20;
            this.versionComboBox.CustomItemDrawing = false;
            this.versionComboBox.DataSource = null;
            this.versionComboBox.DisplayMember = null;
            this.versionComboBox.DropDownHeight = 0;
            this.versionComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.versionComboBox.DropDownWidth = 0;
            this.versionComboBox.ItemCreationFunc = null;
            this.versionComboBox.ItemHeight = null;
            this.versionComboBox.ItemOffset = 3;
            this.versionComboBox.ItemPadding = new Padding(2);
            this.versionComboBox.Localizer = null;
            this.versionComboBox.Location = new Point(162, 140);
            this.versionComboBox.MaxDropDownItems = 10;
            this.versionComboBox.MaxLength = 32767;
            this.versionComboBox.Name = "versionComboBox";
            this.versionComboBox.SelectedIndex = -1;
            this.versionComboBox.SelectedItem = null;
            this.versionComboBox.SelectedListItem = null;
            this.versionComboBox.SelectedValue = null;
            this.versionComboBox.SelectionLength = 0;
            this.versionComboBox.SelectionStart = 0;
            this.versionComboBox.ShowBorder = true;
            this.versionComboBox.Size = new Size(430, 24);
            this.versionComboBox.TabIndex = 13;
            this.versionComboBox.UseDefaultTheme = true;
            this.versionComboBox.UseSystemTheme = true;
            this.versionComboBox.ValueMember = null;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new Point(6, 143);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(59, 15);
            this.versionLabel.TabIndex = 12;
            this.versionLabel.Text = "##Version";
            // 
            // moduleComboBox
            // 
            this.moduleComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.moduleComboBox.AutoCompleteFromDropDown = false;
            this.moduleComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.moduleComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.moduleComboBox.AutoHeight = true;
            this.moduleComboBox.BackColor = SystemColors.Window;
            this.moduleComboBox.BorderColor = SystemColors.WindowFrame;
            this.moduleComboBox.ButtonSize = 20;
            this.moduleComboBox.CustomItemDrawing = false;
            this.moduleComboBox.DataSource = null;
            this.moduleComboBox.DisplayMember = null;
            this.moduleComboBox.DropDownHeight = 0;
            this.moduleComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.moduleComboBox.DropDownWidth = 0;
            this.moduleComboBox.ItemCreationFunc = null;
            this.moduleComboBox.ItemHeight = null;
            this.moduleComboBox.ItemOffset = 3;
            this.moduleComboBox.ItemPadding = new Padding(2);
            this.moduleComboBox.Localizer = null;
            this.moduleComboBox.Location = new Point(162, 113);
            this.moduleComboBox.MaxDropDownItems = 10;
            this.moduleComboBox.MaxLength = 32767;
            this.moduleComboBox.Name = "moduleComboBox";
            this.moduleComboBox.SelectedIndex = -1;
            this.moduleComboBox.SelectedItem = null;
            this.moduleComboBox.SelectedListItem = null;
            this.moduleComboBox.SelectedValue = null;
            this.moduleComboBox.SelectionLength = 0;
            this.moduleComboBox.SelectionStart = 0;
            this.moduleComboBox.ShowBorder = true;
            this.moduleComboBox.Size = new Size(430, 24);
            this.moduleComboBox.TabIndex = 11;
            this.moduleComboBox.UseDefaultTheme = true;
            this.moduleComboBox.UseSystemTheme = true;
            this.moduleComboBox.ValueMember = null;
            // 
            // moduleLabel
            // 
            this.moduleLabel.AutoSize = true;
            this.moduleLabel.Location = new Point(6, 116);
            this.moduleLabel.Name = "moduleLabel";
            this.moduleLabel.Size = new Size(62, 15);
            this.moduleLabel.TabIndex = 10;
            this.moduleLabel.Text = "##Module";
            // 
            // projectComboBox
            // 
            this.projectComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.projectComboBox.AutoCompleteFromDropDown = false;
            this.projectComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.projectComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.projectComboBox.AutoHeight = true;
            this.projectComboBox.BackColor = SystemColors.Window;
            this.projectComboBox.BorderColor = SystemColors.WindowFrame;
            this.projectComboBox.ButtonSize = 20;
            this.projectComboBox.CustomItemDrawing = false;
            this.projectComboBox.DataSource = null;
            this.projectComboBox.DisplayMember = null;
            this.projectComboBox.DropDownHeight = 0;
            this.projectComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.projectComboBox.DropDownWidth = 0;
            this.projectComboBox.ItemCreationFunc = null;
            this.projectComboBox.ItemHeight = null;
            this.projectComboBox.ItemOffset = 3;
            this.projectComboBox.ItemPadding = new Padding(2);
            this.projectComboBox.Localizer = null;
            this.projectComboBox.Location = new Point(162, 86);
            this.projectComboBox.MaxDropDownItems = 10;
            this.projectComboBox.MaxLength = 32767;
            this.projectComboBox.Name = "projectComboBox";
            this.projectComboBox.SelectedIndex = -1;
            this.projectComboBox.SelectedItem = null;
            this.projectComboBox.SelectedListItem = null;
            this.projectComboBox.SelectedValue = null;
            this.projectComboBox.SelectionLength = 0;
            this.projectComboBox.SelectionStart = 0;
            this.projectComboBox.ShowBorder = true;
            this.projectComboBox.Size = new Size(430, 24);
            this.projectComboBox.TabIndex = 9;
            this.projectComboBox.UseDefaultTheme = true;
            this.projectComboBox.UseSystemTheme = true;
            this.projectComboBox.ValueMember = null;
            this.projectComboBox.SelectedIndexChanged += new EventHandler(this.ProjectComboBox_SelectedIndexChanged);
            // 
            // projectLabel
            // 
            this.projectLabel.AutoSize = true;
            this.projectLabel.Location = new Point(6, 89);
            this.projectLabel.Name = "projectLabel";
            this.projectLabel.Size = new Size(58, 15);
            this.projectLabel.TabIndex = 8;
            this.projectLabel.Text = "##Project";
            // 
            // taskTypeLabel
            // 
            this.taskTypeLabel.AutoSize = true;
            this.taskTypeLabel.Location = new Point(6, 35);
            this.taskTypeLabel.Name = "taskTypeLabel";
            this.taskTypeLabel.Size = new Size(67, 15);
            this.taskTypeLabel.TabIndex = 3;
            this.taskTypeLabel.Text = "##TaskType";
            // 
            // taskTypeComboBox
            // 
            this.taskTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.taskTypeComboBox.AutoCompleteFromDropDown = false;
            this.taskTypeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.taskTypeComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.taskTypeComboBox.AutoHeight = true;
            this.taskTypeComboBox.BackColor = SystemColors.Window;
            this.taskTypeComboBox.BorderColor = SystemColors.WindowFrame;
            this.taskTypeComboBox.ButtonSize = 20;
            this.taskTypeComboBox.CustomItemDrawing = false;
            this.taskTypeComboBox.DataSource = null;
            this.taskTypeComboBox.DisplayMember = null;
            this.taskTypeComboBox.DropDownHeight = 0;
            this.taskTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.taskTypeComboBox.DropDownWidth = 0;
            this.taskTypeComboBox.ItemCreationFunc = null;
            this.taskTypeComboBox.ItemHeight = null;
            this.taskTypeComboBox.ItemOffset = 3;
            this.taskTypeComboBox.ItemPadding = new Padding(2);
            this.taskTypeComboBox.Localizer = null;
            this.taskTypeComboBox.Location = new Point(162, 32);
            this.taskTypeComboBox.MaxDropDownItems = 10;
            this.taskTypeComboBox.MaxLength = 32767;
            this.taskTypeComboBox.Name = "taskTypeComboBox";
            this.taskTypeComboBox.SelectedIndex = -1;
            this.taskTypeComboBox.SelectedItem = null;
            this.taskTypeComboBox.SelectedListItem = null;
            this.taskTypeComboBox.SelectedValue = null;
            this.taskTypeComboBox.SelectionLength = 0;
            this.taskTypeComboBox.SelectionStart = 0;
            this.taskTypeComboBox.ShowBorder = true;
            this.taskTypeComboBox.Size = new Size(430, 24);
            this.taskTypeComboBox.TabIndex = 4;
            this.taskTypeComboBox.UseDefaultTheme = true;
            this.taskTypeComboBox.UseSystemTheme = true;
            this.taskTypeComboBox.ValueMember = null;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.AcceptsTab = false;
            this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.descriptionTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.descriptionTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.descriptionTextBox.AutoHeight = true;
            this.descriptionTextBox.BackColor = SystemColors.Window;
            this.descriptionTextBox.BorderColor = SystemColors.WindowFrame;
            this.descriptionTextBox.CharacterCasing = CharacterCasing.Normal;
            this.descriptionTextBox.Location = new Point(9, 348);
            this.descriptionTextBox.MaxLength = 32767;
            this.descriptionTextBox.Modified = false;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.PasswordChar = '\0';
            this.descriptionTextBox.ReadOnly = false;
            this.descriptionTextBox.ScrollBars = ScrollBars.None;
            this.descriptionTextBox.SelectedText = "";
            this.descriptionTextBox.SelectionLength = 0;
            this.descriptionTextBox.SelectionStart = 0;
            this.descriptionTextBox.ShowBorder = true;
            this.descriptionTextBox.Size = new Size(583, 95);
            this.descriptionTextBox.TabIndex = 26;
            this.descriptionTextBox.TextAlign = HorizontalAlignment.Left;
            this.descriptionTextBox.UseDefaultTheme = true;
            this.descriptionTextBox.UseSystemPasswordChar = false;
            this.descriptionTextBox.UseSystemTheme = true;
            this.descriptionTextBox.WaterMarkText = "";
            this.descriptionTextBox.WordWrap = true;
            this.descriptionTextBox.TextChanged += new EventHandler(this.DescriptionTextBox_TextChanged);
            // 
            // browseAssigneeButton
            // 
            this.browseAssigneeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.browseAssigneeButton.Location = new Point(562, 217);
            this.browseAssigneeButton.Name = "browseAssigneeButton";
            this.browseAssigneeButton.Size = new Size(30, 23);
            this.browseAssigneeButton.TabIndex = 20;
            this.browseAssigneeButton.Text = "...";
            this.browseAssigneeButton.UseVisualStyleBackColor = true;
            this.browseAssigneeButton.Click += new EventHandler(this.BrowseAssigneeButton_Click);
            // 
            // assigneeComboBox
            // 
            this.assigneeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.assigneeComboBox.AutoCompleteFromDropDown = false;
            this.assigneeComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.assigneeComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.assigneeComboBox.AutoHeight = true;
            this.assigneeComboBox.BackColor = SystemColors.Window;
            this.assigneeComboBox.BorderColor = SystemColors.WindowFrame;
            this.assigneeComboBox.ButtonSize = 20;
            this.assigneeComboBox.CustomItemDrawing = false;
            this.assigneeComboBox.DataSource = null;
            this.assigneeComboBox.DisplayMember = null;
            this.assigneeComboBox.DropDownHeight = 0;
            this.assigneeComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.assigneeComboBox.DropDownWidth = 0;
            this.assigneeComboBox.ItemCreationFunc = null;
            this.assigneeComboBox.ItemHeight = null;
            this.assigneeComboBox.ItemOffset = 3;
            this.assigneeComboBox.ItemPadding = new Padding(2);
            this.assigneeComboBox.Localizer = null;
            this.assigneeComboBox.Location = new Point(162, 219);
            this.assigneeComboBox.MaxDropDownItems = 10;
            this.assigneeComboBox.MaxLength = 32767;
            this.assigneeComboBox.Name = "assigneeComboBox";
            this.assigneeComboBox.SelectedIndex = -1;
            this.assigneeComboBox.SelectedItem = null;
            this.assigneeComboBox.SelectedListItem = null;
            this.assigneeComboBox.SelectedValue = null;
            this.assigneeComboBox.SelectionLength = 0;
            this.assigneeComboBox.SelectionStart = 0;
            this.assigneeComboBox.ShowBorder = true;
            this.assigneeComboBox.Size = new Size(394, 24);
            this.assigneeComboBox.TabIndex = 19;
            this.assigneeComboBox.UseDefaultTheme = true;
            this.assigneeComboBox.UseSystemTheme = true;
            this.assigneeComboBox.ValueMember = null;
            // 
            // browseParentTaskButton
            // 
            this.browseParentTaskButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.browseParentTaskButton.Location = new Point(562, 57);
            this.browseParentTaskButton.Name = "browseParentTaskButton";
            this.browseParentTaskButton.Size = new Size(30, 23);
            this.browseParentTaskButton.TabIndex = 7;
            this.browseParentTaskButton.Text = "...";
            this.browseParentTaskButton.UseVisualStyleBackColor = true;
            this.browseParentTaskButton.Click += new EventHandler(this.BrowseParentTaskButton_Click);
            // 
            // parentTaskComboBox
            // 
            this.parentTaskComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.parentTaskComboBox.AutoCompleteFromDropDown = false;
            this.parentTaskComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.parentTaskComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.parentTaskComboBox.AutoHeight = true;
            this.parentTaskComboBox.BackColor = SystemColors.Window;
            this.parentTaskComboBox.BorderColor = SystemColors.WindowFrame;
            this.parentTaskComboBox.ButtonSize = 20;
            this.parentTaskComboBox.CustomItemDrawing = false;
            this.parentTaskComboBox.DataSource = null;
            this.parentTaskComboBox.DisplayMember = null;
            this.parentTaskComboBox.DropDownHeight = 0;
            this.parentTaskComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.parentTaskComboBox.DropDownWidth = 0;
            this.parentTaskComboBox.ItemCreationFunc = null;
            this.parentTaskComboBox.ItemHeight = null;
            this.parentTaskComboBox.ItemOffset = 3;
            this.parentTaskComboBox.ItemPadding = new Padding(2);
            this.parentTaskComboBox.Localizer = null;
            this.parentTaskComboBox.Location = new Point(162, 59);
            this.parentTaskComboBox.MaxDropDownItems = 10;
            this.parentTaskComboBox.MaxLength = 32767;
            this.parentTaskComboBox.Name = "parentTaskComboBox";
            this.parentTaskComboBox.SelectedIndex = -1;
            this.parentTaskComboBox.SelectedItem = null;
            this.parentTaskComboBox.SelectedListItem = null;
            this.parentTaskComboBox.SelectedValue = null;
            this.parentTaskComboBox.SelectionLength = 0;
            this.parentTaskComboBox.SelectionStart = 0;
            this.parentTaskComboBox.ShowBorder = true;
            this.parentTaskComboBox.Size = new Size(394, 24);
            this.parentTaskComboBox.TabIndex = 6;
            this.parentTaskComboBox.UseDefaultTheme = true;
            this.parentTaskComboBox.UseSystemTheme = true;
            this.parentTaskComboBox.ValueMember = null;
            this.parentTaskComboBox.SelectedIndexChanged += new EventHandler(this.ParentTaskComboBox_SelectedIndexChanged);
            // 
            // priorityComboBox
            // 
            this.priorityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.priorityComboBox.AutoCompleteFromDropDown = false;
            this.priorityComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.priorityComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.priorityComboBox.AutoHeight = true;
            this.priorityComboBox.BackColor = SystemColors.Window;
            this.priorityComboBox.BorderColor = SystemColors.WindowFrame;
            this.priorityComboBox.ButtonSize = 20;
            this.priorityComboBox.CustomItemDrawing = false;
            this.priorityComboBox.DataSource = null;
            this.priorityComboBox.DisplayMember = null;
            this.priorityComboBox.DropDownHeight = 0;
            this.priorityComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.priorityComboBox.DropDownWidth = 0;
            this.priorityComboBox.ItemCreationFunc = null;
            this.priorityComboBox.ItemHeight = null;
            this.priorityComboBox.ItemOffset = 3;
            this.priorityComboBox.ItemPadding = new Padding(2);
            this.priorityComboBox.Localizer = null;
            this.priorityComboBox.Location = new Point(162, 302);
            this.priorityComboBox.MaxDropDownItems = 10;
            this.priorityComboBox.MaxLength = 32767;
            this.priorityComboBox.Name = "priorityComboBox";
            this.priorityComboBox.SelectedIndex = -1;
            this.priorityComboBox.SelectedItem = null;
            this.priorityComboBox.SelectedListItem = null;
            this.priorityComboBox.SelectedValue = null;
            this.priorityComboBox.SelectionLength = 0;
            this.priorityComboBox.SelectionStart = 0;
            this.priorityComboBox.ShowBorder = true;
            this.priorityComboBox.Size = new Size(430, 24);
            this.priorityComboBox.TabIndex = 24;
            this.priorityComboBox.UseDefaultTheme = true;
            this.priorityComboBox.UseSystemTheme = true;
            this.priorityComboBox.ValueMember = null;
            this.priorityComboBox.SelectedIndexChanged += new EventHandler(this.PriorityComboBox_SelectedIndexChanged);
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = SystemColors.Window;
            this.nameTextBox.BorderColor = SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = CharacterCasing.Normal;
            this.nameTextBox.Location = new Point(251, 6);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = ScrollBars.None;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new Size(341, 22);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.TextAlign = HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new EventHandler(this.NameTextBox_TextChanged);
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.endDateTimePicker.Checked = false;
            this.endDateTimePicker.Location = new Point(162, 193);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.ShowCheckBox = true;
            this.endDateTimePicker.Size = new Size(430, 23);
            this.endDateTimePicker.TabIndex = 17;
            this.endDateTimePicker.ValueChanged += new EventHandler(this.EndDateTimePicker_ValueChanged);
            // 
            // idTextBox
            // 
            this.idTextBox.AcceptsReturn = false;
            this.idTextBox.AcceptsTab = false;
            this.idTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.idTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.idTextBox.AutoHeight = true;
            this.idTextBox.BackColor = SystemColors.Window;
            this.idTextBox.BorderColor = SystemColors.WindowFrame;
            this.idTextBox.CharacterCasing = CharacterCasing.Normal;
            this.idTextBox.Location = new Point(162, 6);
            this.idTextBox.MaxLength = 32767;
            this.idTextBox.Modified = false;
            this.idTextBox.Multiline = false;
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.PasswordChar = '\0';
            this.idTextBox.ReadOnly = true;
            this.idTextBox.ScrollBars = ScrollBars.None;
            this.idTextBox.SelectedText = "";
            this.idTextBox.SelectionLength = 0;
            this.idTextBox.SelectionStart = 0;
            this.idTextBox.ShowBorder = true;
            this.idTextBox.Size = new Size(83, 22);
            this.idTextBox.TabIndex = 1;
            this.idTextBox.TextAlign = HorizontalAlignment.Left;
            this.idTextBox.UseDefaultTheme = true;
            this.idTextBox.UseSystemPasswordChar = false;
            this.idTextBox.UseSystemTheme = true;
            this.idTextBox.WaterMarkText = "";
            this.idTextBox.WordWrap = true;
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.startDateTimePicker.Checked = false;
            this.startDateTimePicker.Location = new Point(162, 167);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.ShowCheckBox = true;
            this.startDateTimePicker.Size = new Size(430, 23);
            this.startDateTimePicker.TabIndex = 15;
            this.startDateTimePicker.ValueChanged += new EventHandler(this.StartDateTimePicker_ValueChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.Controls.Add(this.pesimisticEstimatedTimeLabel, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.pesimisticEstimatedTimeTextBox, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.optimisticEstimatedTimeLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.estimatedTimeTextBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.optimisticEstimatedTimeTextBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.normalEstimatedTimeLabel, 0, 0);
            this.tableLayoutPanel.Location = new Point(162, 246);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new Size(430, 50);
            this.tableLayoutPanel.TabIndex = 22;
            // 
            // pesimisticEstimatedTimeLabel
            // 
            this.pesimisticEstimatedTimeLabel.Dock = DockStyle.Fill;
            this.pesimisticEstimatedTimeLabel.Location = new Point(289, 0);
            this.pesimisticEstimatedTimeLabel.Name = "pesimisticEstimatedTimeLabel";
            this.pesimisticEstimatedTimeLabel.Size = new Size(138, 25);
            this.pesimisticEstimatedTimeLabel.TabIndex = 4;
            this.pesimisticEstimatedTimeLabel.Text = "##PesimisticEstimatedTime";
            this.pesimisticEstimatedTimeLabel.TextAlign = ContentAlignment.BottomLeft;
            // 
            // pesimisticEstimatedTimeTextBox
            // 
            this.pesimisticEstimatedTimeTextBox.AcceptsReturn = false;
            this.pesimisticEstimatedTimeTextBox.AcceptsTab = false;
            this.pesimisticEstimatedTimeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pesimisticEstimatedTimeTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.pesimisticEstimatedTimeTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.pesimisticEstimatedTimeTextBox.AutoHeight = true;
            this.pesimisticEstimatedTimeTextBox.BackColor = SystemColors.Window;
            this.pesimisticEstimatedTimeTextBox.BorderColor = SystemColors.WindowFrame;
            this.pesimisticEstimatedTimeTextBox.CharacterCasing = CharacterCasing.Normal;
            this.pesimisticEstimatedTimeTextBox.Location = new Point(289, 28);
            this.pesimisticEstimatedTimeTextBox.MaxLength = 32767;
            this.pesimisticEstimatedTimeTextBox.Modified = false;
            this.pesimisticEstimatedTimeTextBox.Multiline = false;
            this.pesimisticEstimatedTimeTextBox.Name = "pesimisticEstimatedTimeTextBox";
            this.pesimisticEstimatedTimeTextBox.PasswordChar = '\0';
            this.pesimisticEstimatedTimeTextBox.ReadOnly = false;
            this.pesimisticEstimatedTimeTextBox.ScrollBars = ScrollBars.None;
            this.pesimisticEstimatedTimeTextBox.SelectedText = "";
            this.pesimisticEstimatedTimeTextBox.SelectionLength = 0;
            this.pesimisticEstimatedTimeTextBox.SelectionStart = 0;
            this.pesimisticEstimatedTimeTextBox.ShowBorder = true;
            this.pesimisticEstimatedTimeTextBox.Size = new Size(138, 22);
            this.pesimisticEstimatedTimeTextBox.TabIndex = 5;
            this.pesimisticEstimatedTimeTextBox.TextAlign = HorizontalAlignment.Left;
            this.pesimisticEstimatedTimeTextBox.UseDefaultTheme = true;
            this.pesimisticEstimatedTimeTextBox.UseSystemPasswordChar = false;
            this.pesimisticEstimatedTimeTextBox.UseSystemTheme = true;
            this.pesimisticEstimatedTimeTextBox.WaterMarkText = "";
            this.pesimisticEstimatedTimeTextBox.WordWrap = true;
            this.pesimisticEstimatedTimeTextBox.TextChanged += new EventHandler(this.PesimisticEstimatedTimeTextBox_TextChanged);
            // 
            // optimisticEstimatedTimeLabel
            // 
            this.optimisticEstimatedTimeLabel.Dock = DockStyle.Fill;
            this.optimisticEstimatedTimeLabel.Location = new Point(146, 0);
            this.optimisticEstimatedTimeLabel.Name = "optimisticEstimatedTimeLabel";
            this.optimisticEstimatedTimeLabel.Size = new Size(137, 25);
            this.optimisticEstimatedTimeLabel.TabIndex = 2;
            this.optimisticEstimatedTimeLabel.Text = "##OptimisticEstimatedTime";
            this.optimisticEstimatedTimeLabel.TextAlign = ContentAlignment.BottomLeft;
            // 
            // estimatedTimeTextBox
            // 
            this.estimatedTimeTextBox.AcceptsReturn = false;
            this.estimatedTimeTextBox.AcceptsTab = false;
            this.estimatedTimeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.estimatedTimeTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.estimatedTimeTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.estimatedTimeTextBox.AutoHeight = true;
            this.estimatedTimeTextBox.BackColor = SystemColors.Window;
            this.estimatedTimeTextBox.BorderColor = SystemColors.WindowFrame;
            this.estimatedTimeTextBox.CharacterCasing = CharacterCasing.Normal;
            this.estimatedTimeTextBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.estimatedTimeTextBox.Location = new Point(4, 28);
            this.estimatedTimeTextBox.Margin = new Padding(4, 3, 4, 3);
            this.estimatedTimeTextBox.MaxLength = 32767;
            this.estimatedTimeTextBox.Modified = false;
            this.estimatedTimeTextBox.Multiline = false;
            this.estimatedTimeTextBox.Name = "estimatedTimeTextBox";
            this.estimatedTimeTextBox.PasswordChar = '\0';
            this.estimatedTimeTextBox.ReadOnly = false;
            this.estimatedTimeTextBox.ScrollBars = ScrollBars.None;
            this.estimatedTimeTextBox.SelectedText = "";
            this.estimatedTimeTextBox.SelectionLength = 0;
            this.estimatedTimeTextBox.SelectionStart = 0;
            this.estimatedTimeTextBox.ShowBorder = true;
            this.estimatedTimeTextBox.Size = new Size(135, 18);
            this.estimatedTimeTextBox.TabIndex = 1;
            this.estimatedTimeTextBox.TextAlign = HorizontalAlignment.Left;
            this.estimatedTimeTextBox.UseDefaultTheme = true;
            this.estimatedTimeTextBox.UseSystemPasswordChar = false;
            this.estimatedTimeTextBox.UseSystemTheme = true;
            this.estimatedTimeTextBox.WaterMarkText = "";
            this.estimatedTimeTextBox.WordWrap = true;
            this.estimatedTimeTextBox.TextChanged += new EventHandler(this.EstimatedTimeTextBox_TextChanged);
            // 
            // optimisticEstimatedTimeTextBox
            // 
            this.optimisticEstimatedTimeTextBox.AcceptsReturn = false;
            this.optimisticEstimatedTimeTextBox.AcceptsTab = false;
            this.optimisticEstimatedTimeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.optimisticEstimatedTimeTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.optimisticEstimatedTimeTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.optimisticEstimatedTimeTextBox.AutoHeight = true;
            this.optimisticEstimatedTimeTextBox.BackColor = SystemColors.Window;
            this.optimisticEstimatedTimeTextBox.BorderColor = SystemColors.WindowFrame;
            this.optimisticEstimatedTimeTextBox.CharacterCasing = CharacterCasing.Normal;
            this.optimisticEstimatedTimeTextBox.Location = new Point(146, 28);
            this.optimisticEstimatedTimeTextBox.MaxLength = 32767;
            this.optimisticEstimatedTimeTextBox.Modified = false;
            this.optimisticEstimatedTimeTextBox.Multiline = false;
            this.optimisticEstimatedTimeTextBox.Name = "optimisticEstimatedTimeTextBox";
            this.optimisticEstimatedTimeTextBox.PasswordChar = '\0';
            this.optimisticEstimatedTimeTextBox.ReadOnly = false;
            this.optimisticEstimatedTimeTextBox.ScrollBars = ScrollBars.None;
            this.optimisticEstimatedTimeTextBox.SelectedText = "";
            this.optimisticEstimatedTimeTextBox.SelectionLength = 0;
            this.optimisticEstimatedTimeTextBox.SelectionStart = 0;
            this.optimisticEstimatedTimeTextBox.ShowBorder = true;
            this.optimisticEstimatedTimeTextBox.Size = new Size(137, 22);
            this.optimisticEstimatedTimeTextBox.TabIndex = 3;
            this.optimisticEstimatedTimeTextBox.TextAlign = HorizontalAlignment.Left;
            this.optimisticEstimatedTimeTextBox.UseDefaultTheme = true;
            this.optimisticEstimatedTimeTextBox.UseSystemPasswordChar = false;
            this.optimisticEstimatedTimeTextBox.UseSystemTheme = true;
            this.optimisticEstimatedTimeTextBox.WaterMarkText = "";
            this.optimisticEstimatedTimeTextBox.WordWrap = true;
            this.optimisticEstimatedTimeTextBox.TextChanged += new EventHandler(this.OptimisticEstimatedTimeTextBox_TextChanged);
            // 
            // normalEstimatedTimeLabel
            // 
            this.normalEstimatedTimeLabel.Dock = DockStyle.Fill;
            this.normalEstimatedTimeLabel.Location = new Point(3, 0);
            this.normalEstimatedTimeLabel.Name = "normalEstimatedTimeLabel";
            this.normalEstimatedTimeLabel.Size = new Size(137, 25);
            this.normalEstimatedTimeLabel.TabIndex = 0;
            this.normalEstimatedTimeLabel.Text = "##NormalEstimatedTime";
            this.normalEstimatedTimeLabel.TextAlign = ContentAlignment.BottomLeft;
            // 
            // assigneeLabel
            // 
            this.assigneeLabel.AutoSize = true;
            this.assigneeLabel.Location = new Point(6, 222);
            this.assigneeLabel.Name = "assigneeLabel";
            this.assigneeLabel.Size = new Size(68, 15);
            this.assigneeLabel.TabIndex = 18;
            this.assigneeLabel.Text = "##Assignee";
            // 
            // parentTaskLabel
            // 
            this.parentTaskLabel.AutoSize = true;
            this.parentTaskLabel.Location = new Point(6, 62);
            this.parentTaskLabel.Name = "parentTaskLabel";
            this.parentTaskLabel.Size = new Size(77, 15);
            this.parentTaskLabel.TabIndex = 5;
            this.parentTaskLabel.Text = "##ParentTask";
            // 
            // estimatedTimeLabel
            // 
            this.estimatedTimeLabel.AutoSize = true;
            this.estimatedTimeLabel.Location = new Point(6, 277);
            this.estimatedTimeLabel.Name = "estimatedTimeLabel";
            this.estimatedTimeLabel.Size = new Size(99, 15);
            this.estimatedTimeLabel.TabIndex = 21;
            this.estimatedTimeLabel.Text = "##EstimatedTime";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.nameLabel.Location = new Point(6, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            // 
            // priorityLabel
            // 
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new Point(6, 305);
            this.priorityLabel.Name = "priorityLabel";
            this.priorityLabel.Size = new Size(59, 15);
            this.priorityLabel.TabIndex = 23;
            this.priorityLabel.Text = "##Priority";
            // 
            // endDateLabel
            // 
            this.endDateLabel.AutoSize = true;
            this.endDateLabel.Location = new Point(6, 196);
            this.endDateLabel.Name = "endDateLabel";
            this.endDateLabel.Size = new Size(65, 15);
            this.endDateLabel.TabIndex = 16;
            this.endDateLabel.Text = "##EndDate";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new Point(8, 332);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new Size(81, 15);
            this.descriptionLabel.TabIndex = 25;
            this.descriptionLabel.Text = "##Description";
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.Location = new Point(6, 170);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new Size(69, 15);
            this.startDateLabel.TabIndex = 14;
            this.startDateLabel.Text = "##StartDate";
            // 
            // predecessorsTabPage
            // 
            this.predecessorsTabPage.Controls.Add(this.removeButton);
            this.predecessorsTabPage.Controls.Add(this.addButton);
            this.predecessorsTabPage.Controls.Add(this.predecessorsListBox);
            this.predecessorsTabPage.Location = new Point(4, 24);
            this.predecessorsTabPage.Name = "predecessorsTabPage";
            this.predecessorsTabPage.Size = new Size(598, 451);
            this.predecessorsTabPage.TabIndex = 2;
            this.predecessorsTabPage.Text = "##Predecessors";
            this.predecessorsTabPage.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.removeButton.Location = new Point(520, 32);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(75, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.addButton.Location = new Point(520, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // predecessorsListBox
            // 
            this.predecessorsListBox.AllowDrop = true;
            this.predecessorsListBox.AllowItemMoving = false;
            this.predecessorsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.predecessorsListBox.AutoHideScrollbar = false;
            this.predecessorsListBox.BackColor = SystemColors.Window;
            this.predecessorsListBox.BasicGroupHeaderHeight = 18;
            this.predecessorsListBox.BasicItemHeight = 40;
            this.predecessorsListBox.CheckOnClick = false;
            this.predecessorsListBox.CustomItemDrawing = false;
            this.predecessorsListBox.DisplayMember = null;
            this.predecessorsListBox.ForeColor = SystemColors.WindowText;
            this.predecessorsListBox.GroupFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.predecessorsListBox.ItemPadding = new Padding(0);
            this.predecessorsListBox.LineBackgroundAlternating = true;
            this.predecessorsListBox.ListBoxType = null;
            this.predecessorsListBox.Location = new Point(3, 3);
            this.predecessorsListBox.Name = "predecessorsListBox";
            this.predecessorsListBox.ScrollY = 0;
            this.predecessorsListBox.SelectedIndex = -1;
            this.predecessorsListBox.SelectedValue = null;
            this.predecessorsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.predecessorsListBox.ShowCheckBoxes = false;
            this.predecessorsListBox.ShowEmptyGroups = true;
            this.predecessorsListBox.Size = new Size(511, 445);
            this.predecessorsListBox.TabIndex = 0;
            this.predecessorsListBox.UseDefaultTheme = true;
            this.predecessorsListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.predecessorsListBox.ValueMember = null;
            // 
            // attachmentsTabPage
            // 
            this.attachmentsTabPage.Controls.Add(this.taskAttachmentControl);
            this.attachmentsTabPage.Location = new Point(4, 24);
            this.attachmentsTabPage.Name = "attachmentsTabPage";
            this.attachmentsTabPage.Size = new Size(598, 451);
            this.attachmentsTabPage.TabIndex = 4;
            this.attachmentsTabPage.Text = "##Attachments";
            this.attachmentsTabPage.UseVisualStyleBackColor = true;
            // 
            // taskAttachmentControl
            // 
            this.taskAttachmentControl.Dock = DockStyle.Fill;
            this.taskAttachmentControl.Location = new Point(0, 0);
            this.taskAttachmentControl.Name = "taskAttachmentControl";
            this.taskAttachmentControl.Size = new Size(598, 451);
            this.taskAttachmentControl.TabIndex = 0;
            this.taskAttachmentControl.ContentChanged += new EventHandler(this.TaskAttachmentControl_ContentChanged);
            // 
            // personsTabPage
            // 
            this.personsTabPage.Controls.Add(this.personCheckedListBox);
            this.personsTabPage.Location = new Point(4, 24);
            this.personsTabPage.Name = "personsTabPage";
            this.personsTabPage.Padding = new Padding(3);
            this.personsTabPage.Size = new Size(598, 451);
            this.personsTabPage.TabIndex = 1;
            this.personsTabPage.Text = "##Persons";
            this.personsTabPage.UseVisualStyleBackColor = true;
            // 
            // personCheckedListBox
            // 
            this.personCheckedListBox.AllowDrop = true;
            this.personCheckedListBox.AllowItemMoving = false;
            this.personCheckedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.personCheckedListBox.AutoHideScrollbar = false;
            this.personCheckedListBox.BackColor = SystemColors.Window;
            this.personCheckedListBox.BasicGroupHeaderHeight = 18;
            this.personCheckedListBox.BasicItemHeight = 40;
            this.personCheckedListBox.CheckOnClick = false;
            this.personCheckedListBox.CustomItemDrawing = false;
            this.personCheckedListBox.DisplayMember = null;
            this.personCheckedListBox.ForeColor = SystemColors.WindowText;
            this.personCheckedListBox.GroupFont = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.personCheckedListBox.ItemPadding = new Padding(0);
            this.personCheckedListBox.LineBackgroundAlternating = true;
            this.personCheckedListBox.ListBoxType = null;
            this.personCheckedListBox.Location = new Point(6, 6);
            this.personCheckedListBox.Name = "personCheckedListBox";
            this.personCheckedListBox.ScrollY = 0;
            this.personCheckedListBox.SelectedIndex = -1;
            this.personCheckedListBox.SelectedValue = null;
            this.personCheckedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.personCheckedListBox.ShowCheckBoxes = false;
            this.personCheckedListBox.ShowEmptyGroups = true;
            this.personCheckedListBox.Size = new Size(586, 439);
            this.personCheckedListBox.TabIndex = 0;
            this.personCheckedListBox.UseDefaultTheme = true;
            this.personCheckedListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.personCheckedListBox.ValueMember = null;
            this.personCheckedListBox.ItemChecked += new EventHandler(this.PersonCheckedListBox_ItemChecked);
            // 
            // progressTabPage
            // 
            this.progressTabPage.Controls.Add(this.sprintComboBox);
            this.progressTabPage.Controls.Add(this.sprintLabel);
            this.progressTabPage.Controls.Add(this.statusComboBox);
            this.progressTabPage.Controls.Add(this.statusLabel);
            this.progressTabPage.Controls.Add(this.phaseLabel);
            this.progressTabPage.Controls.Add(this.workedTimeLabel);
            this.progressTabPage.Controls.Add(this.phaseComboBox);
            this.progressTabPage.Controls.Add(this.workedTimeTextBox);
            this.progressTabPage.Controls.Add(this.percentageLabel);
            this.progressTabPage.Controls.Add(this.progressComboBox);
            this.progressTabPage.Controls.Add(this.progressLabel);
            this.progressTabPage.Location = new Point(4, 24);
            this.progressTabPage.Name = "progressTabPage";
            this.progressTabPage.Padding = new Padding(4);
            this.progressTabPage.Size = new Size(598, 451);
            this.progressTabPage.TabIndex = 3;
            this.progressTabPage.Text = "##ProgressReport";
            this.progressTabPage.UseVisualStyleBackColor = true;
            // 
            // sprintComboBox
            // 
            this.sprintComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sprintComboBox.AutoCompleteFromDropDown = false;
            this.sprintComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.sprintComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.sprintComboBox.AutoHeight = true;
            this.sprintComboBox.BackColor = SystemColors.Window;
            this.sprintComboBox.BorderColor = SystemColors.WindowFrame;
            this.sprintComboBox.ButtonSize = 20;
            this.sprintComboBox.CustomItemDrawing = false;
            this.sprintComboBox.DataSource = null;
            this.sprintComboBox.DisplayMember = null;
            this.sprintComboBox.DropDownHeight = 0;
            this.sprintComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.sprintComboBox.DropDownWidth = 0;
            this.sprintComboBox.ItemCreationFunc = null;
            this.sprintComboBox.ItemHeight = null;
            this.sprintComboBox.ItemOffset = 3;
            this.sprintComboBox.ItemPadding = new Padding(2);
            this.sprintComboBox.Localizer = null;
            this.sprintComboBox.Location = new Point(109, 7);
            this.sprintComboBox.MaxDropDownItems = 10;
            this.sprintComboBox.MaxLength = 32767;
            this.sprintComboBox.Name = "sprintComboBox";
            this.sprintComboBox.SelectedIndex = -1;
            this.sprintComboBox.SelectedItem = null;
            this.sprintComboBox.SelectedListItem = null;
            this.sprintComboBox.SelectedValue = null;
            this.sprintComboBox.SelectionLength = 0;
            this.sprintComboBox.SelectionStart = 0;
            this.sprintComboBox.ShowBorder = true;
            this.sprintComboBox.Size = new Size(481, 24);
            this.sprintComboBox.TabIndex = 1;
            this.sprintComboBox.UseDefaultTheme = true;
            this.sprintComboBox.UseSystemTheme = true;
            this.sprintComboBox.ValueMember = null;
            // 
            // sprintLabel
            // 
            this.sprintLabel.AutoSize = true;
            this.sprintLabel.Location = new Point(8, 10);
            this.sprintLabel.Name = "sprintLabel";
            this.sprintLabel.Size = new Size(52, 15);
            this.sprintLabel.TabIndex = 0;
            this.sprintLabel.Text = "##Sprint";
            // 
            // statusComboBox
            // 
            this.statusComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.statusComboBox.AutoCompleteFromDropDown = false;
            this.statusComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.statusComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.statusComboBox.AutoHeight = true;
            this.statusComboBox.BackColor = SystemColors.Window;
            this.statusComboBox.BorderColor = SystemColors.WindowFrame;
            this.statusComboBox.ButtonSize = 20;
            this.statusComboBox.CustomItemDrawing = false;
            this.statusComboBox.DataSource = null;
            this.statusComboBox.DisplayMember = null;
            this.statusComboBox.DropDownHeight = 0;
            this.statusComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.statusComboBox.DropDownWidth = 0;
            this.statusComboBox.ItemCreationFunc = null;
            this.statusComboBox.ItemHeight = null;
            this.statusComboBox.ItemOffset = 3;
            this.statusComboBox.ItemPadding = new Padding(2);
            this.statusComboBox.Localizer = null;
            this.statusComboBox.Location = new Point(109, 34);
            this.statusComboBox.MaxDropDownItems = 10;
            this.statusComboBox.MaxLength = 32767;
            this.statusComboBox.Name = "statusComboBox";
            this.statusComboBox.SelectedIndex = -1;
            this.statusComboBox.SelectedItem = null;
            this.statusComboBox.SelectedListItem = null;
            this.statusComboBox.SelectedValue = null;
            this.statusComboBox.SelectionLength = 0;
            this.statusComboBox.SelectionStart = 0;
            this.statusComboBox.ShowBorder = true;
            this.statusComboBox.Size = new Size(481, 24);
            this.statusComboBox.TabIndex = 3;
            this.statusComboBox.UseDefaultTheme = true;
            this.statusComboBox.UseSystemTheme = true;
            this.statusComboBox.ValueMember = null;
            this.statusComboBox.SelectedIndexChanged += new EventHandler(this.StatusComboBox_SelectedIndexChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new Point(8, 37);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(53, 15);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "##Status";
            // 
            // phaseLabel
            // 
            this.phaseLabel.AutoSize = true;
            this.phaseLabel.Location = new Point(8, 116);
            this.phaseLabel.Name = "phaseLabel";
            this.phaseLabel.Size = new Size(52, 15);
            this.phaseLabel.TabIndex = 9;
            this.phaseLabel.Text = "##Phase";
            // 
            // workedTimeLabel
            // 
            this.workedTimeLabel.AutoSize = true;
            this.workedTimeLabel.Location = new Point(8, 63);
            this.workedTimeLabel.Name = "workedTimeLabel";
            this.workedTimeLabel.Size = new Size(88, 15);
            this.workedTimeLabel.TabIndex = 4;
            this.workedTimeLabel.Text = "##WorkedTime";
            // 
            // phaseComboBox
            // 
            this.phaseComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.phaseComboBox.AutoCompleteFromDropDown = false;
            this.phaseComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.phaseComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.phaseComboBox.AutoHeight = true;
            this.phaseComboBox.BackColor = SystemColors.Window;
            this.phaseComboBox.BorderColor = SystemColors.WindowFrame;
            this.phaseComboBox.ButtonSize = 20;
            this.phaseComboBox.CustomItemDrawing = false;
            this.phaseComboBox.DataSource = null;
            this.phaseComboBox.DisplayMember = null;
            this.phaseComboBox.DropDownHeight = 0;
            this.phaseComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.phaseComboBox.DropDownWidth = 0;
            this.phaseComboBox.ItemCreationFunc = null;
            this.phaseComboBox.ItemHeight = null;
            this.phaseComboBox.ItemOffset = 3;
            this.phaseComboBox.ItemPadding = new Padding(2);
            this.phaseComboBox.Localizer = null;
            this.phaseComboBox.Location = new Point(109, 113);
            this.phaseComboBox.MaxDropDownItems = 10;
            this.phaseComboBox.MaxLength = 32767;
            this.phaseComboBox.Name = "phaseComboBox";
            this.phaseComboBox.SelectedIndex = -1;
            this.phaseComboBox.SelectedItem = null;
            this.phaseComboBox.SelectedListItem = null;
            this.phaseComboBox.SelectedValue = null;
            this.phaseComboBox.SelectionLength = 0;
            this.phaseComboBox.SelectionStart = 0;
            this.phaseComboBox.ShowBorder = true;
            this.phaseComboBox.Size = new Size(481, 24);
            this.phaseComboBox.TabIndex = 10;
            this.phaseComboBox.UseDefaultTheme = true;
            this.phaseComboBox.UseSystemTheme = true;
            this.phaseComboBox.ValueMember = null;
            this.phaseComboBox.SelectedIndexChanged += new EventHandler(this.PhaseComboBox_SelectedIndexChanged);
            // 
            // workedTimeTextBox
            // 
            this.workedTimeTextBox.AcceptsReturn = false;
            this.workedTimeTextBox.AcceptsTab = false;
            this.workedTimeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.workedTimeTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.workedTimeTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.workedTimeTextBox.AutoHeight = true;
            this.workedTimeTextBox.BackColor = SystemColors.Window;
            this.workedTimeTextBox.BorderColor = SystemColors.WindowFrame;
            this.workedTimeTextBox.CharacterCasing = CharacterCasing.Normal;
            this.workedTimeTextBox.Location = new Point(109, 60);
            this.workedTimeTextBox.MaxLength = 32767;
            this.workedTimeTextBox.Modified = false;
            this.workedTimeTextBox.Multiline = false;
            this.workedTimeTextBox.Name = "workedTimeTextBox";
            this.workedTimeTextBox.PasswordChar = '\0';
            this.workedTimeTextBox.ReadOnly = false;
            this.workedTimeTextBox.ScrollBars = ScrollBars.None;
            this.workedTimeTextBox.SelectedText = "";
            this.workedTimeTextBox.SelectionLength = 0;
            this.workedTimeTextBox.SelectionStart = 0;
            this.workedTimeTextBox.ShowBorder = true;
            this.workedTimeTextBox.Size = new Size(481, 22);
            this.workedTimeTextBox.TabIndex = 5;
            this.workedTimeTextBox.TextAlign = HorizontalAlignment.Left;
            this.workedTimeTextBox.UseDefaultTheme = true;
            this.workedTimeTextBox.UseSystemPasswordChar = false;
            this.workedTimeTextBox.UseSystemTheme = true;
            this.workedTimeTextBox.WaterMarkText = "";
            this.workedTimeTextBox.WordWrap = true;
            this.workedTimeTextBox.TextChanged += new EventHandler(this.WorkedTimeTextBox_TextChanged);
            // 
            // percentageLabel
            // 
            this.percentageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.percentageLabel.AutoSize = true;
            this.percentageLabel.Location = new Point(575, 89);
            this.percentageLabel.Name = "percentageLabel";
            this.percentageLabel.Size = new Size(17, 15);
            this.percentageLabel.TabIndex = 6;
            this.percentageLabel.Text = "%";
            this.percentageLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // progressComboBox
            // 
            this.progressComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressComboBox.AutoCompleteFromDropDown = false;
            this.progressComboBox.AutoCompleteMode = AutoCompleteMode.None;
            this.progressComboBox.AutoCompleteSource = AutoCompleteSource.None;
            this.progressComboBox.AutoHeight = true;
            this.progressComboBox.BackColor = SystemColors.Window;
            this.progressComboBox.BorderColor = SystemColors.WindowFrame;
            this.progressComboBox.ButtonSize = 20;
            this.progressComboBox.CustomItemDrawing = false;
            this.progressComboBox.DataSource = null;
            this.progressComboBox.DisplayMember = null;
            this.progressComboBox.DropDownHeight = 0;
            this.progressComboBox.DropDownKind = ComboBoxKind.DropDown;
            this.progressComboBox.DropDownWidth = 0;
            this.progressComboBox.ItemCreationFunc = null;
            this.progressComboBox.ItemHeight = null;
            this.progressComboBox.ItemOffset = 3;
            this.progressComboBox.ItemPadding = new Padding(2);
            this.progressComboBox.Localizer = null;
            this.progressComboBox.Location = new Point(109, 86);
            this.progressComboBox.MaxDropDownItems = 10;
            this.progressComboBox.MaxLength = 32767;
            this.progressComboBox.Name = "progressComboBox";
            this.progressComboBox.SelectedIndex = -1;
            this.progressComboBox.SelectedItem = null;
            this.progressComboBox.SelectedListItem = null;
            this.progressComboBox.SelectedValue = null;
            this.progressComboBox.SelectionLength = 0;
            this.progressComboBox.SelectionStart = 0;
            this.progressComboBox.ShowBorder = true;
            this.progressComboBox.Size = new Size(460, 24);
            this.progressComboBox.TabIndex = 8;
            this.progressComboBox.UseDefaultTheme = true;
            this.progressComboBox.UseSystemTheme = true;
            this.progressComboBox.ValueMember = null;
            this.progressComboBox.SelectedIndexChanged += new EventHandler(this.ProgressComboBox_SelectedIndexChanged);
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new Point(8, 89);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(66, 15);
            this.progressLabel.TabIndex = 7;
            this.progressLabel.Text = "##Progress";
            // 
            // TaskEditorForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.taskTabControl);
            this.Name = "TaskEditorForm";
            this.Size = new Size(606, 479);
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Load += new EventHandler(this.TaskEditorForm_Load);
            this.taskTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.predecessorsTabPage.ResumeLayout(false);
            this.attachmentsTabPage.ResumeLayout(false);
            this.personsTabPage.ResumeLayout(false);
            this.progressTabPage.ResumeLayout(false);
            this.progressTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
