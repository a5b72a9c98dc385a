/*
 * Edits the receive-specific settings of a BPMN task. Assigning Task copies the task's
 * implementation text, message reference and instantiate flag into the child controls.
 * GetSaveCommand reads the controls back into one combined command aimed at the task it is given.
 * Change notifications go up to the hosting TaskDefinitionControl through FieldValueChanged.
 */
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Control for defining properties specific to a <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTask"/>
    /// with a <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTaskType"/> equal to
    /// <see cref="ElleRen.Core.DiagramItems.Bpmn.BpmnTaskType.Receive"/>.
    /// </summary>
    public class ReceiveTaskControl : UserControl, ITaskDefinitionControl, ILocalizableControl
    {
        /// <summary>
        /// Hosting page that receives every FieldValueChanged call; it is only stored here and
        /// never replaced.
        /// </summary>
        private TaskDefinitionControl parentEditor;
        private BpmnTask task;
        private System.ComponentModel.IContainer components;
        private TextBox implementationTextBox;
        private Label implementationLabel;
        private CheckBox instantiateCheckBox;
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox messageReferenceBox;
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox operationReferenceBox;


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
                task = value;
                // A null task only updates the field; the child controls keep whatever values they
                // last showed.
                if (task != null)
                {
                    this.implementationTextBox.Text = task.Implementation;
                    this.messageReferenceBox.SelectedReference = task.Message;
                    this.instantiateCheckBox.Checked = task.Instantiate;
                }
            }
        }

        public string LocalizationKey
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit interface implementation, so ILocalizableControl callers get the same child
        /// collection that Control.Controls returns.
        /// </summary>
        Control.ControlCollection ILocalizableControl.Controls
        {
            get { return this.Controls; }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReceiveTaskControl"/> class.
        /// </summary>
        /// <param name="parentEditor">The <see cref="TaskDefinitionControl"/> that is the property page that
        /// hosts this control.</param>
        public ReceiveTaskControl(TaskDefinitionControl parentEditor)
        {
            InitializeComponent();
            
            // The reference boxes are configured after InitializeComponent because the designer
            // code is what creates them.
            this.parentEditor = parentEditor;

            // Each reference box is tied to one element kind: its Filter lets through only
            // instances of that type, and NewElementType is set to the same type.
            messageReferenceBox.NewElementType = typeof(BpmnMessage);
            messageReferenceBox.Filter = (x) => x is BpmnMessage;

            operationReferenceBox.NewElementType = typeof(BpmnOperation);
            operationReferenceBox.Filter = (x) => x is BpmnOperation;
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
            // Commands are gathered in a list, and the reference boxes' Confirm results come
            // first, ahead of the setters that read their selections.
            List<Command> commands = new List<Command>();

            // Confirm may return null, and in that case nothing is added for that box.
            Command confirmMessageCommand = messageReferenceBox.Confirm();
            if (confirmMessageCommand != null) commands.Add(confirmMessageCommand);

            Command confirmOperationCommand = operationReferenceBox.Confirm();
            if (confirmOperationCommand != null) commands.Add(confirmOperationCommand);

            commands.Add(new SetTaskImplementationCommand(task, this.implementationTextBox.Text));
            // The 'as' casts yield null when nothing is selected or the selection is of another
            // type, so the setter then receives null.
            commands.Add(new SetTaskMessageCommand(task, this.messageReferenceBox.SelectedReference as BpmnMessage));
            commands.Add(new SetTaskOperationCommand(task, this.operationReferenceBox.SelectedReference as BpmnOperation));
            commands.Add(new SetTaskInstantiateCommand(task, this.instantiateCheckBox.Checked));

            // All the collected commands are wrapped into one CombinedCommand under a single name.
            return new CombinedCommand("SetSendTask", commands);
        }

        public void FieldValueChanged()
        {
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
            this.implementationTextBox = new System.Windows.Forms.TextBox();
            this.implementationLabel = new System.Windows.Forms.Label();
            this.instantiateCheckBox = new System.Windows.Forms.CheckBox();
            this.messageReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.operationReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // implementationTextBox
            // 
            this.implementationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.implementationTextBox.Location = new System.Drawing.Point(133, 89);
            this.implementationTextBox.Name = "implementationTextBox";
            this.implementationTextBox.Size = new System.Drawing.Size(242, 20);
            this.implementationTextBox.TabIndex = 4;
            // 
            // implementationLabel
            // 
            this.implementationLabel.AutoSize = true;
            this.implementationLabel.Location = new System.Drawing.Point(0, 92);
            this.implementationLabel.Name = "implementationLabel";
            this.implementationLabel.Size = new System.Drawing.Size(92, 13);
            this.implementationLabel.TabIndex = 3;
            this.implementationLabel.Text = "##Implementation";
            // 
            // instantiateCheckBox
            // 
            this.instantiateCheckBox.AutoSize = true;
            this.instantiateCheckBox.Location = new System.Drawing.Point(3, 65);
            this.instantiateCheckBox.Name = "instantiateCheckBox";
            this.instantiateCheckBox.Size = new System.Drawing.Size(89, 17);
            this.instantiateCheckBox.TabIndex = 2;
            this.instantiateCheckBox.Text = "##Instantiate";
            this.instantiateCheckBox.UseVisualStyleBackColor = true;
            // 
            // messageReferenceBox
            // 
            this.messageReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageReferenceBox.Label = "##Message";
            this.messageReferenceBox.Location = new System.Drawing.Point(3, 3);
            this.messageReferenceBox.Name = "messageReferenceBox";
            this.messageReferenceBox.ReferenceBoxOffset = 130;
            this.messageReferenceBox.SelectedReference = null;
            this.messageReferenceBox.Size = new System.Drawing.Size(372, 23);
            this.messageReferenceBox.TabIndex = 0;
            // 
            // operationReferenceBox
            // 
            this.operationReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.operationReferenceBox.Label = "##Operation";
            this.operationReferenceBox.Location = new System.Drawing.Point(3, 32);
            this.operationReferenceBox.Name = "operationReferenceBox";
            this.operationReferenceBox.ReferenceBoxOffset = 130;
            this.operationReferenceBox.SelectedReference = null;
            this.operationReferenceBox.Size = new System.Drawing.Size(372, 23);
            this.operationReferenceBox.TabIndex = 1;
            // 
            // ReceiveTaskControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.operationReferenceBox);
            this.Controls.Add(this.messageReferenceBox);
            this.Controls.Add(this.instantiateCheckBox);
            this.Controls.Add(this.implementationTextBox);
            this.Controls.Add(this.implementationLabel);
            this.Name = "ReceiveTaskControl";
            this.Size = new System.Drawing.Size(378, 117);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
