/*
 * Builds a diagram template command string and inserts it through the base dynamic-text action. In
 * template edit mode the text carries no diagram id; otherwise it names a diagram given to the
 * constructor or picked in a dialog, and nothing is inserted when none is chosen.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Utils;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Action to insert a diagram item with meta data.
    /// </summary>
    public class InsertDiagramTemplateCommandAction : InsertDynamicTextAction
    {
        private readonly string diagramCommand;
        /// <summary>
        /// Not readonly: a diagram picked in the dialog is stored here, so later runs of the same
        /// instance reuse it without prompting again.
        /// </summary>
        private string diagramId;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertDiagramTemplateCommandAction(CommandContext context, string command, string diagramId = null) : base(context, "", false)
        {
            this.diagramId = diagramId;
            diagramCommand = command;
        }

        /// <summary>
        /// Called when an action is performed.
        /// </summary>
        protected override void PerformAction()
        {
            if (Context.TextEditor.IsTemplateEditMode)
            {
                Command = "Diagram." + diagramCommand;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(diagramId))
                {
                    // Select a Diagram
                    ExistingDiagramsForm form = new ExistingDiagramsForm(Context.Project);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        diagramId = form.SelectedDiagram.Uid;
                    }
                }

                if (!string.IsNullOrWhiteSpace(diagramId))
                {
                    // For example, command "Name" with id "d1" gives "Diagram(d1).Name".
                    Command = "Diagram("+diagramId+")." + diagramCommand;
                }
                else
                {
                    // Returning before InsertCommand means a cancelled or empty pick inserts
                    // nothing.
                    return;
                }
            }

            InsertCommand();
        }
    }
}
