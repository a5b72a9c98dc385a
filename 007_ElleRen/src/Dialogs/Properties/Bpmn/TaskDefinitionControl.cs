/*
 * Edits a BPMN task's type, start and completion quantities, compensation flag and loop
 * characteristics as one page of a properties dialog. LoadElement keeps the task and copies its
 * values into the controls, and GetSaveCommand reads them back into one CombinedCommand. Picking a
 * task type swaps a type-specific sub-editor onto the page; it is created on first use, cached per
 * type, and adds its own save command while active. Every field edit reports FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class TaskDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private SpecializedLocalizer localizer;
        /// <summary>
        /// Sub-editor currently docked on the page, or null when the selected type has none;
        /// GetSaveCommand adds its command only when this is non-null.
        /// </summary>
        private ITaskDefinitionControl activeTaskEditor;
        /// <summary>
        /// Set by LoadElement and handed to each sub-editor when it is shown; stays null until a
        /// load happens.
        /// </summary>
        private BpmnTask task;
        private Label completionQuantityLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown completionQuantityNumericUpDown;
        private Label startQuantityLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown startQuantityNumericUpDown;
        private CheckBox isForCompensationCheckBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox taskTypeComboBox;
        private Label taskTypeLabel;
        private GroupBox loopGroupBox;
        private LoopCharacteristicsControl loopCharacteristicsControl;
        private Panel panel;
        public string LocalizedFormName
        {
            get { return "TaskDefinitionControl"; }
        }

        /// <summary>
        /// One sub-editor per task type, created the first time that type is selected and reused on
        /// later selections rather than rebuilt.
        /// </summary>
        private Dictionary<TaskType, ITaskDefinitionControl> taskEditors = new Dictionary<TaskType, ITaskDefinitionControl>();

        private IContainer components = null;

        public TaskDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // Must run after ApplyLocalization, because the combo items are built with the
            // localizer field that call assigns.
            InitializeComboBoxes();
            // InitializeComponent leaves ParentEditor null, so the link back to this page is made
            // here once the page is built.
            loopCharacteristicsControl.ParentEditor = this;
        }

        private void InitializeComboBoxes()
        {
            taskTypeComboBox.Clear();
            foreach (TaskType type in TaskType.Values)
            {
                // Each item holds the TaskType object as its value and uses its Name as the
                // localization key; GetSelectedObjectItemValue reads that object back.
                taskTypeComboBox.AddItem(new LocalizedComboItem(localizer, type.Name, type, false));
            }
        }


        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Diagram elements are edited through their model element, so both overloads fill the
            // page the same way.
            return LoadElement(item.ModelElement);
        }
        
        protected override bool LoadElement(IModelElement item)
        {
            task = (BpmnTask)item;
            
            // task is assigned above first, so if this selection raises
            // taskTypeComboBox_SelectedIndexChanged, the installed sub-editor receives the task
            // being loaded.
            taskTypeComboBox.SetSelectedObjectItemValue(task.TaskType, -1);
            startQuantityNumericUpDown.Value = (decimal)task.StartQuantity;
            completionQuantityNumericUpDown.Value = (decimal)task.CompletionQuantity;
            isForCompensationCheckBox.Checked = task.IsForCompensation;
            loopCharacteristicsControl.Owner = task;
            loopCharacteristicsControl.Characteristics = task.LoopCharacteristics;
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // This overload produces no command; saving is done only through the model-element
            // overload below.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            BpmnTask bpmnTask = (BpmnTask)item;
            List<Command> commands = new List<Command>();
            commands.Add(new SetActivityTaskTypeCommand(bpmnTask, taskTypeComboBox.GetSelectedObjectItemValue<TaskType>()));
            commands.Add(new SetActivityForCompensationCommand(bpmnTask, isForCompensationCheckBox.Checked));
            // Both up-downs have Maximum set to int.MaxValue, so the value stays within int range
            // for this cast.
            commands.Add(new SetActivityStartQuantityCommand(bpmnTask, (int)startQuantityNumericUpDown.Value));
            commands.Add(new SetActivityCompletionQuantityCommand(bpmnTask, (int)completionQuantityNumericUpDown.Value));
            commands.Add(new SetLoopCharacteristicsCommand(bpmnTask, loopCharacteristicsControl.Characteristics));

            // The sub-editor's command goes in after the shared task properties, inside the same
            // combined command.
            if (activeTaskEditor != null)
            {
                commands.Add(activeTaskEditor.GetSaveCommand(bpmnTask));
            }
            
            return new CombinedCommand("SetTaskProperties", commands);
        }

        private void taskTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValueChanged();

            if (activeTaskEditor != null)
            {
                // The old sub-editor is only detached from the page; it stays in taskEditors for
                // reuse.
                Controls.Remove((Control)activeTaskEditor);
                activeTaskEditor = null;
            }

            TaskType taskType = taskTypeComboBox.GetSelectedObjectItemValue<TaskType>();
            // Task types with no branch below leave activeTaskEditor null, so no sub-editor is
            // shown for them.
            if (taskEditors.ContainsKey(taskType))
            {
                activeTaskEditor = taskEditors[taskType];
            }
            else if (taskType == TaskType.BusinessRuleTask)
            {
                activeTaskEditor = new BusinessRuleTaskControl(this);
            }
            else if (taskType == TaskType.ReceiveTask)
            {
                activeTaskEditor = new ReceiveTaskControl(this);
            }
            else if (taskType == TaskType.ScriptTask)
            {
                activeTaskEditor = new ScriptTaskControl(this);
            }
            else if (taskType == TaskType.SendTask)
            {
                activeTaskEditor = new SendTaskControl(this);
            }
            else if (taskType == TaskType.ServiceTask)
            {
                activeTaskEditor = new ServiceTaskControl(this);
            }
            else if (taskType == TaskType.UserTask)
            {
                activeTaskEditor = new UserTaskControl(this);
            }

            if (activeTaskEditor != null)
            {
                // Localization runs only when an editor is first cached, since a cached editor was
                // already localized then.
                if (!taskEditors.ContainsKey(taskType))
                {
                    taskEditors.Add(taskType, activeTaskEditor);
                    localizer.AutoLocalizeControl((Control)activeTaskEditor);
                }

                // Layout is suspended so the add and the two reorders are laid out once.
                SuspendLayout();
                // Set on every display, because a cached editor may still hold the task from an
                // earlier load.
                activeTaskEditor.Task = task;
                Control c = (Control)activeTaskEditor;
                c.Dock = DockStyle.Top;
                Controls.Add(c);
                c.BringToFront();
                // With top docking, controls further back in the z-order dock higher up. Both
                // BringToFront calls leave the order panel, sub-editor, loop group, so the
                // sub-editor sits between the fixed fields and the loop box.
                loopGroupBox.BringToFront();
                ResumeLayout();
            }
        }

        private void startQuantityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void completionQuantityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void isForCompensationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            completionQuantityLabel = new Label();
            completionQuantityNumericUpDown = new ThemedNumericUpDown();
            startQuantityLabel = new Label();
            startQuantityNumericUpDown = new ThemedNumericUpDown();
            isForCompensationCheckBox = new CheckBox();
            taskTypeComboBox = new ThemedComboBox();
            taskTypeLabel = new Label();
            loopGroupBox = new GroupBox();
            loopCharacteristicsControl = new LoopCharacteristicsControl();
            panel = new Panel();
            ((ISupportInitialize)completionQuantityNumericUpDown).BeginInit();
            ((ISupportInitialize)startQuantityNumericUpDown).BeginInit();
            loopGroupBox.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // completionQuantityLabel
            // 
            completionQuantityLabel.AutoSize = true;
            completionQuantityLabel.Location = new Point(3, 58);
            completionQuantityLabel.Name = "completionQuantityLabel";
            completionQuantityLabel.Size = new Size(112, 13);
            completionQuantityLabel.TabIndex = 2;
            completionQuantityLabel.Text = "##CompletionQuantity";
            // 
            // completionQuantityNumericUpDown
            // 
            completionQuantityNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            completionQuantityNumericUpDown.Location = new Point(133, 56);
            completionQuantityNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            completionQuantityNumericUpDown.Name = "completionQuantityNumericUpDown";
            completionQuantityNumericUpDown.Size = new Size(233, 20);
            completionQuantityNumericUpDown.TabIndex = 3;
            completionQuantityNumericUpDown.ValueChanged += new EventHandler(completionQuantityNumericUpDown_ValueChanged);
            // 
            // startQuantityLabel
            // 
            startQuantityLabel.AutoSize = true;
            startQuantityLabel.Location = new Point(3, 32);
            startQuantityLabel.Name = "startQuantityLabel";
            startQuantityLabel.Size = new Size(82, 13);
            startQuantityLabel.TabIndex = 0;
            startQuantityLabel.Text = "##StartQuantity";
            // 
            // startQuantityNumericUpDown
            // 
            startQuantityNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            startQuantityNumericUpDown.Location = new Point(133, 30);
            startQuantityNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            startQuantityNumericUpDown.Name = "startQuantityNumericUpDown";
            startQuantityNumericUpDown.Size = new Size(233, 20);
            startQuantityNumericUpDown.TabIndex = 1;
            startQuantityNumericUpDown.ValueChanged += new EventHandler(startQuantityNumericUpDown_ValueChanged);
            // 
            // isForCompensationCheckBox
            // 
            isForCompensationCheckBox.AutoSize = true;
            isForCompensationCheckBox.Location = new Point(6, 82);
            isForCompensationCheckBox.Name = "isForCompensationCheckBox";
            isForCompensationCheckBox.Size = new Size(130, 17);
            isForCompensationCheckBox.TabIndex = 4;
            isForCompensationCheckBox.Text = "##IsForCompensation";
            isForCompensationCheckBox.UseVisualStyleBackColor = true;
            isForCompensationCheckBox.CheckedChanged += new EventHandler(isForCompensationCheckBox_CheckedChanged);
            // 
            // taskTypeComboBox
            // 
            taskTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            taskTypeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            taskTypeComboBox.Location = new Point(133, 3);
            taskTypeComboBox.Name = "taskTypeComboBox";
            taskTypeComboBox.Size = new Size(233, 21);
            taskTypeComboBox.TabIndex = 23;
            taskTypeComboBox.SelectedIndexChanged += new EventHandler(taskTypeComboBox_SelectedIndexChanged);
            // 
            // taskTypeLabel
            // 
            taskTypeLabel.AutoSize = true;
            taskTypeLabel.Location = new Point(3, 6);
            taskTypeLabel.Name = "taskTypeLabel";
            taskTypeLabel.Size = new Size(69, 13);
            taskTypeLabel.TabIndex = 22;
            taskTypeLabel.Text = "##TaskType";
            // 
            // loopGroupBox
            // 
            loopGroupBox.Controls.Add(loopCharacteristicsControl);
            loopGroupBox.Dock = DockStyle.Top;
            loopGroupBox.Location = new Point(0, 109);
            loopGroupBox.Name = "loopGroupBox";
            loopGroupBox.Size = new Size(369, 188);
            loopGroupBox.TabIndex = 24;
            loopGroupBox.TabStop = false;
            loopGroupBox.Text = "##Loop";
            // 
            // loopCharacteristicsControl
            // 
            loopCharacteristicsControl.Dock = DockStyle.Fill;
            loopCharacteristicsControl.Location = new Point(3, 16);
            loopCharacteristicsControl.Name = "loopCharacteristicsControl";
            loopCharacteristicsControl.ParentEditor = null;
            loopCharacteristicsControl.Size = new Size(363, 169);
            loopCharacteristicsControl.TabIndex = 0;
            // 
            // panel
            // 
            panel.Controls.Add(taskTypeComboBox);
            panel.Controls.Add(taskTypeLabel);
            panel.Controls.Add(isForCompensationCheckBox);
            panel.Controls.Add(startQuantityLabel);
            panel.Controls.Add(startQuantityNumericUpDown);
            panel.Controls.Add(completionQuantityLabel);
            panel.Controls.Add(completionQuantityNumericUpDown);
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(369, 109);
            panel.TabIndex = 25;
            // 
            // TaskDefinitionControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(loopGroupBox);
            Controls.Add(panel);
            Name = "TaskDefinitionControl";
            Size = new Size(369, 320);
            ((ISupportInitialize)completionQuantityNumericUpDown).EndInit();
            ((ISupportInitialize)startQuantityNumericUpDown).EndInit();
            loopGroupBox.ResumeLayout(false);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
