/*
 * Asks the user for a new diagram's type and name, then runs the AddNamedDiagram command with
 * them. The target folder comes from the processor, which may create it. If the processor returns
 * null, nothing happens, and a dialog closed without OK runs no command.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Diagrams;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Diagrams
{
    public class AddNewDiagramAction : ApplicationAction
    {
    	/// <summary>
    	/// Always returns true for this action.
    	/// </summary>
    	public override bool IsActionCreator
    	{
    			get
                {
                    return true;
                }
    	}
        public AddNewDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            Folder folder = Context.Processor.GetOrCreateContextFolder();
            if (folder != null)
            {
                var mainForm = (MainForm)Context.Processor.MainApplicationForm;
                var dialog = new NewDiagramForm(folder);
                // The dialog is modal and owned by the main form. Its result is read afterwards
                // from DialogResult.
                dialog.ShowDialog(mainForm);
                if (dialog.DialogResult == DialogResult.OK)
                {
                    // The dialog's type and name go in as two command arguments, type first. The
                    // change runs through the processor's command execution rather than editing
                    // the project here.
                    Context.Processor.ExecuteFromAction(DiagramCreationCommandCatalog.AddNamedDiagram, new CommandArgument(dialog.ResultDiagramType), new CommandArgument(dialog.ResultName));
                }
            }
        }
    }
}
