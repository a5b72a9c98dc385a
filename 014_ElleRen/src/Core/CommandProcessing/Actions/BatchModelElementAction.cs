/*
 * Feeds BatchAction the model elements of the processor's context selection, so it builds one
 * command per element. Without a processor or selection the list is empty, so no command is built.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.CommandProcessing.Actions
{
    /// <summary>
    /// An action on each selected model element.
    /// </summary>
    public abstract class BatchModelElementAction : BatchAction<IModelElement>
    {
        protected BatchModelElementAction(CommandContext context)
            : base(context)
        {
        }

        protected override IEnumerable<IModelElement> SelectedItems
        {
            get { return Context.Processor?.ContextSelection?.ModelElements.ToList() ?? new List<IModelElement>(); }
        }
    }
}
