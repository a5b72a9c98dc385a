using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    /// <summary>
    /// Copies, cuts, deletes or selects all in a focused text control if there is one (as
    /// PasteAction pastes into it), and otherwise in the editor in context: the diagram items.
    /// </summary>
    public class ClipboardEditAction : ApplicationAction
    {
        public enum Operation
        {
            Copy,
            Cut,
            Delete,
            SelectAll
        }

        private readonly Operation operation;

        public ClipboardEditAction(CommandContext context, Operation operation)
            : base(context)
        {
            this.operation = operation;
        }

        protected override void PerformAction()
        {
            Control focusedControl = Context.Processor.MainApplicationForm?.GetFocusedControl();
            // Hidden controls are skipped, as for paste, so stale focus in a hidden pane does not
            // take the operation.
            if (focusedControl != null && focusedControl.Visible && EditText(focusedControl))
                return;

            switch (operation)
            {
                case Operation.Copy: Context.Processor.Copy(); break;
                case Operation.Cut: Context.Processor.Cut(); break;
                case Operation.Delete: Context.Processor.Delete(); break;
                case Operation.SelectAll: Context.Processor.SelectAll(); break;
            }
        }

        private bool EditText(Control control)
        {
            if (control is TextBoxBase textBox)
            {
                switch (operation)
                {
                    case Operation.Copy: textBox.Copy(); break;
                    case Operation.Cut: textBox.Cut(); break;
                    case Operation.Delete: textBox.SelectedText = ""; break;
                    case Operation.SelectAll: textBox.SelectAll(); break;
                }
                return true;
            }
            if (control is ComboBox comboBox)
            {
                // ComboBox has no clipboard methods, so its selected text goes to the clipboard.
                if ((operation == Operation.Copy || operation == Operation.Cut) && comboBox.SelectedText.Length > 0)
                    Clipboard.SetText(comboBox.SelectedText);
                if (operation == Operation.Cut || operation == Operation.Delete)
                    comboBox.SelectedText = "";
                if (operation == Operation.SelectAll)
                    comboBox.SelectAll();
                return true;
            }
            return false;
        }
    }
}
