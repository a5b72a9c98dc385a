/*
 * Feeds BatchAction the concrete fields of the context selection, so it builds one command per
 * field. Without a processor or selection the list is empty, so nothing is built.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.CommandProcessing.Actions
{
    /// <summary>
    /// An action on each selected field.
    /// </summary>
    public abstract class BatchFieldAction : BatchAction<ConcreteField>
    {
        protected BatchFieldAction(CommandContext context)
            : base(context)
        {
        }

        protected override IEnumerable<ConcreteField> SelectedItems
        {
            get { return Context.Processor?.ContextSelection?.ConcreteFields.ToList() ?? new List<ConcreteField>(); }
        }
    }
}
