/*
 * Opens the source code linked to the context field, provided that field carries tagged values; a
 * missing field, or one that is not ITaggedValuable, makes the action do nothing.
 */
using ElleRen.Actions;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Forms.SourceCodes;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class NavigateToFieldSourceCodeAction : NavigateToSourceCodeAction
    {
        public NavigateToFieldSourceCodeAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            ITaggedValuable taggedValuable = Context.ContextField?.Field as ITaggedValuable;

            if (taggedValuable != null)
            {
                OpenSourceCode(taggedValuable);
            }
        }
    }
}
