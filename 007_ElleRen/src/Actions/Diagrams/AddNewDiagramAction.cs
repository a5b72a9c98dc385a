/*
 * Creates a new diagram in the context folder through a modal dialog. The dialog returns either a
 * template or a plain diagram type, together with a name. The matching
 * DiagramCreationCommandCatalog command is then run through the processor, so the diagram is
 * created by that command and not here.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Diagrams;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    public class AddNewDiagramAction : ApplicationAction
    {
        /// <summary>
        /// Returns true; this action does its work by starting another action through
        /// ExecuteFromAction.
        /// </summary>
        public override bool IsActionCreator
        {
            get { return true; }
        }

        public AddNewDiagramAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            // When no context folder can be found or created, no dialog is shown.
            var folder = Context.Processor.GetOrCreateContextFolder();
            if (folder != null)
            {
                // This is a direct cast, so it throws if the main application form is not a
                // MainForm.
                var mainForm = (MainForm)Context.Processor.MainApplicationForm;
                using (var form = new NewDiagramForm(folder))
                {
                    form.ShowDialog(mainForm);
                    if (form.DialogResult == DialogResult.OK)
                    {
                        // With no template, the diagram type and name are passed; with a template,
                        // the template and name are passed. In both cases the name comes second.
                        if (form.ResultDiagramTemplate == null)
                        {
                            Context.Processor.ExecuteFromAction(DiagramCreationCommandCatalog.AddNamedDiagram,
                                new CommandArgument(form.ResultDiagramType), new CommandArgument(form.ResultName));
                        }
                        else
                        {
                            Context.Processor.ExecuteFromAction(DiagramCreationCommandCatalog.AddDiagramByTemplate,
                                new CommandArgument(form.ResultDiagramTemplate), new CommandArgument(form.ResultName));
                        }
                    }
                }
            }
        }
    }
}
