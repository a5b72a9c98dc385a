/*
 * Takes an existing relation and, when performed, has a RelationshipBuilder on the processor's
 * canvas add that relation as a connection at the context point the processor recorded for the
 * drop.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class AddExistingConnectionHereAction : ApplicationAction
    {
        private IAbstractRelation relation;
        public AddExistingConnectionHereAction(CommandContext context, IAbstractRelation relation)
            : base(context)
        {
            this.relation = relation;
        }

        protected override void PerformAction()
        {
            base.PerformAction();
            var processor = Context.Processor;
            var builder = new RelationshipBuilder(processor.Canvas);
            builder.AddExistingConnection(relation, processor.ContextPoint);
        }

    }
}
