/*
 * Creates a new connection for a chosen allowed transition by running the processor's
 * CreateTransition command rather than building the connection here.
 */
using ElleRen.Core.MetaModel;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class AddNewConnectionHereAction : ApplicationAction
    {
        private AllowedTransition transition;
        public AddNewConnectionHereAction(CommandContext context, AllowedTransition transition)
            : base(context)
        {
            this.transition = transition;
        }

        protected override void PerformAction()
        {
            base.PerformAction();
            var processor = Context.Processor;
            // The arguments go in this order: the transition's Id, the context point, then the
            // element the drop landed on.
            processor.Execute(CommandCatalog.CreateTransition, new CommandArgument(this.transition.Id), new CommandArgument(processor.ContextPoint), new CommandArgument(processor.ContextDropOverElement));
        }

    }
}
