/*
 * Opens the use-case definition dialog for the context element's model element, with the main
 * window as its owner.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Forms.ElementGrids;

namespace ElleRen.Actions.Element
{
    internal class ShowUseCaseDefinitionAction : ApplicationAction
    {
        public ShowUseCaseDefinitionAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            // The cast requires the model element to be a UmlUseCase; otherwise it throws
            // InvalidCastException. mainForm is null if the main window is not a MainForm.
            var useCase = (UmlUseCase) Context.Element.ModelElement;
            UseCaseDialogs.ShowUseCaseDefinition(mainForm, useCase);
        }
    }
}
