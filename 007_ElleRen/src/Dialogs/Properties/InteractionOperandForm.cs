using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Edits the name and the guard condition of one operand of a combined fragment; the values
    /// entered are read after OK, the operand given is not changed.
    /// </summary>
    public class InteractionOperandForm : NameEditorForm
    {
        private readonly TextBox guardTextBox;

        public string OperandName { get; private set; }

        public string GuardCondition { get; private set; }

        public InteractionOperandForm() : this(null)
        {
        }

        public InteractionOperandForm(UmlInteractionOperand operand) : this(operand, new TextBox { Name = "guardTextBox" })
        {
        }

        private InteractionOperandForm(UmlInteractionOperand operand, TextBox guardTextBox) : base("Interaction operand", "Guard:", guardTextBox)
        {
            this.guardTextBox = guardTextBox;
            OperandName = nameTextBox.Text = operand?.Name ?? "";
            GuardCondition = guardTextBox.Text = operand?.Guard ?? "";
        }

        public override string LocalizedFormName => "InteractionOperand";

        protected override void Apply()
        {
            OperandName = nameTextBox.Text.Trim();
            GuardCondition = guardTextBox.Text;
        }
    }
}
