using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Control for defining properties specific to a <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTask"/>
    /// with a <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTaskType"/> equal to
    /// <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTaskType.Script"/>.
    /// </summary>
    public class ScriptTaskControl : UserControl, ITaskDefinitionControl, ILocalizableControl
    {
        private TaskDefinitionControl parentEditor;
        private BpmnTask task;
        private System.ComponentModel.IContainer components;
        private TextBox scriptTextBox;
        private Label scriptLabel;
        private TextBox scriptFormatTextBox;
        private Label scriptFormatLabel;


        #region Properties
        /// <summary>
        /// Gets or sets the task to which this control applies.
        /// </summary>
        /// <value>The task to which this control applies.</value>
        public BpmnTask Task
        {
            get { return task; }
            set 
            { 
                // Setting null leaves the script and format boxes showing whatever they held
                // before.
                task = value;
                if (task != null)
                {
                    this.scriptTextBox.Text = task.Script;
                    this.scriptFormatTextBox.Text = task.ScriptFormat;
                }
            }
        }

        public string LocalizationKey
        {
            get { return null; }
        }

        Control.ControlCollection ILocalizableControl.Controls
        {
            get { return this.Controls; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptTaskControl"/> class.
        /// </summary>
        /// <param name="parentEditor">The <see cref="TaskDefinitionControl"/> that is the property page that
        /// hosts this control.</param>
        public ScriptTaskControl(TaskDefinitionControl parentEditor)
        {
            InitializeComponent();
            
            // The host page is stored only for FieldValueChanged and is not used during
            // InitializeComponent.
            this.parentEditor = parentEditor;
        }
        #endregion


        /// <summary>
        /// Gets a <see cref="GarreTix.Common.Commands.Command"/> which can save the changes made within 
        /// this control into the <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTask"/> provided.
        /// </summary>
        /// <param name="task">The <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTask"/> to use as the target
        /// of the <see cref="GarreTix.Common.Commands.Command"/>.</param>
        /// <returns>A  <see cref="GarreTix.Common.Commands.Command"/> that will save the changes made to this 
        /// property editor page into the task provided, if any such changes exist (and are valid);
        /// otherwise, null.</returns>
        public Command GetSaveCommand(BpmnTask task)
        {
            // The command is built on every call, even if neither box changed. The format is
            // passed before the script, which is the reverse of the order the fields are read
            // above.
            return new SetTaskScriptCommand(task, this.scriptFormatTextBox.Text, this.scriptTextBox.Text);
        }

        public void FieldValueChanged()
        {
            // Change notices are passed to the hosting page, which tracks whether anything was
            // edited.
            parentEditor.FieldValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.scriptTextBox = new System.Windows.Forms.TextBox();
            this.scriptLabel = new System.Windows.Forms.Label();
            this.scriptFormatTextBox = new System.Windows.Forms.TextBox();
            this.scriptFormatLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // scriptTextBox
            // 
            this.scriptTextBox.AcceptsReturn = true;
            this.scriptTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptTextBox.Location = new System.Drawing.Point(3, 49);
            this.scriptTextBox.Multiline = true;
            this.scriptTextBox.Name = "scriptTextBox";
            this.scriptTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.scriptTextBox.Size = new System.Drawing.Size(372, 209);
            this.scriptTextBox.TabIndex = 3;
            // 
            // scriptLabel
            // 
            this.scriptLabel.AutoSize = true;
            this.scriptLabel.Location = new System.Drawing.Point(3, 33);
            this.scriptLabel.Name = "scriptLabel";
            this.scriptLabel.Size = new System.Drawing.Size(48, 13);
            this.scriptLabel.TabIndex = 2;
            this.scriptLabel.Text = "##Script";
            // 
            // scriptFormatTextBox
            // 
            this.scriptFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptFormatTextBox.Location = new System.Drawing.Point(133, 3);
            this.scriptFormatTextBox.Name = "scriptFormatTextBox";
            this.scriptFormatTextBox.Size = new System.Drawing.Size(242, 20);
            this.scriptFormatTextBox.TabIndex = 1;
            // 
            // scriptFormatLabel
            // 
            this.scriptFormatLabel.AutoSize = true;
            this.scriptFormatLabel.Location = new System.Drawing.Point(3, 6);
            this.scriptFormatLabel.Name = "scriptFormatLabel";
            this.scriptFormatLabel.Size = new System.Drawing.Size(80, 13);
            this.scriptFormatLabel.TabIndex = 0;
            this.scriptFormatLabel.Text = "##ScriptFormat";
            // 
            // ScriptTaskControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scriptFormatTextBox);
            this.Controls.Add(this.scriptFormatLabel);
            this.Controls.Add(this.scriptTextBox);
            this.Controls.Add(this.scriptLabel);
            this.Name = "ScriptTaskControl";
            this.Size = new System.Drawing.Size(378, 261);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
