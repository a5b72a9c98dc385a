using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of a business rule task: its implementation (the rule engine). The editors of the
    /// other task types build on it.
    /// </summary>
    public class BusinessRuleTaskControl : UserControl, ITaskDefinitionControl
    {
        protected readonly TaskDefinitionControl parentEditor;
        private readonly TextBox implementationTextBox = new TextBox { Name = "implementationTextBox", Width = 242, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        private BpmnTask task;

        public BusinessRuleTaskControl(TaskDefinitionControl parentEditor) : this(parentEditor, 3)
        {
        }

        /// <summary>
        /// The implementation row is placed at top; the rows of a derived editor go above it.
        /// </summary>
        protected BusinessRuleTaskControl(TaskDefinitionControl parentEditor, int top)
        {
            this.parentEditor = parentEditor;
            implementationTextBox.Location = new System.Drawing.Point(133, top);
            implementationTextBox.TextChanged += (sender, e) => parentEditor.FieldValueChanged();
            Controls.Add(new Label { Name = "implementationLabel", Text = "##Implementation", AutoSize = true, Location = new System.Drawing.Point(0, top + 3) });
            Controls.Add(implementationTextBox);
            Size = new System.Drawing.Size(378, top + 27);
        }

        public BpmnTask Task
        {
            get { return task; }
            set
            {
                task = value;
                if (task != null) LoadTask(task);
            }
        }

        protected virtual void LoadTask(BpmnTask task)
        {
            implementationTextBox.Text = task.Implementation;
        }

        public virtual Command GetSaveCommand(BpmnTask task)
        {
            return new SetTaskImplementationCommand(task, implementationTextBox.Text);
        }
    }
}
