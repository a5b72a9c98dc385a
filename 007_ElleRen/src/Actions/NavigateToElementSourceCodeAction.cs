/*
 * Opens the source code linked to the context diagram element's model element through the base
 * class's tagged-value lookup; it acts only when both the diagram element and the context's model
 * element are set.
 */
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Forms.SourceCodes;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class NavigateToElementSourceCodeAction : NavigateToSourceCodeAction
    {
        public NavigateToElementSourceCodeAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            if (Context.Element != null && Context.ModelElement != null)
            {
                IModelElement element = Context.Element.ModelElement;
                
                OpenSourceCode(element);
            }
        }
    }
}
