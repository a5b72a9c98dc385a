using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands.Uml.Property
{
    /// <summary>
    /// Sets the aggregation kind of an uml property; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetAggregationKindCommand : SetPropertyCommand<IUmlProperty, UmlAggregationKind>
    {
        public SetAggregationKindCommand(IUmlProperty item, UmlAggregationKind aggregationKind)
            : base(item, aggregationKind)
        {
        }

        protected override UmlAggregationKind Value
        {
            get { return Item.AggregationKind; }
            set { Item.AggregationKind = value; }
        }
    }
}
