/*
 * Navigates through the main form to the first concrete diagram element of the model element given
 * to the constructor. Nothing happens without a project, a model element, or at least one concrete
 * element.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Actions.Diagrams
{
    public class NavigateToElementModelVersionAction: ApplicationAction
    {
        private readonly IModelElement modelElement;

        public NavigateToElementModelVersionAction(CommandContext context, IModelElement modelElement)
            :base(context)
        {
            this.modelElement = modelElement;
        }

        protected override void PerformAction()
        {
            if (Context.Project == null || modelElement==null)
                return;

            var concreteDiagramElements = modelElement.ConcreteElements.ToList();
            // A model element with no concrete elements has nothing to navigate to, so the action
            // stops.
            if (concreteDiagramElements == null || concreteDiagramElements.Count == 0)
                return;
           
            // When the model element appears in several places, the first in ConcreteElements
            // order is used.
            var concreteDiagramElement = concreteDiagramElements.FirstOrDefault();
            
            Context.Processor.MainApplicationForm.NavigateToElement(concreteDiagramElement, true, false);
        }
    }
}
