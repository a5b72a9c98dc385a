using GarreTix;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Diagrams;
namespace ElleRen.Actions
{
    /// <summary>
    /// Defines the action that allows us to view and edit the properties of the 
    /// current diagram
    /// </summary>
    public class DiagramPropertiesAction : ApplicationAction
    {
        /// <summary>
        /// Creates a new instance of the action
        /// </summary>
        /// <param name="context">The command context containing the information 
        /// to run this action</param>
        public DiagramPropertiesAction(CommandContext context)
            : base(context)
        { }

        /// <summary>
        /// Performs the operations required of this action
        /// </summary>
        protected override void PerformAction()
        {
            // The first argument wins only when it is a Diagram; a missing argument or data of
            // another type falls back to the context's current diagram.
            ElleRen.Core.Projecting.Diagram? diagram = ((Context.Arguments.Count > 0) ? Context.Arguments[0].Data as ElleRen.Core.Projecting.Diagram : null) ??
                Context.Diagram;
            // With neither an argument diagram nor a current diagram, the action does nothing.
            if (diagram != null)
            {
                // The using block disposes the form once the modal dialog closes.
                using (DiagramPropertiesForm dialog = new DiagramPropertiesForm(diagram))
                {
                    dialog.ShowDialog(Context.Processor.MainApplicationForm);
                }
            }
        }
    }
}
