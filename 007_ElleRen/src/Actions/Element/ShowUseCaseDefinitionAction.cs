/*
 * Shows the use case definition for the context element by passing its model element, as a
 * UmlUseCase, to UseCaseDialogs together with the main window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Forms.ElementGrids;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Actions.Element
{
    public class ShowUseCaseDefinitionAction : ApplicationAction
    {
        public ShowUseCaseDefinitionAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // The cast throws when the model element is not a UmlUseCase.
            UmlUseCase useCase = (UmlUseCase)Context.Element.ModelElement;
            UseCaseDialogs.ShowUseCaseDefinition(mainForm, useCase);
        }
    }
}
