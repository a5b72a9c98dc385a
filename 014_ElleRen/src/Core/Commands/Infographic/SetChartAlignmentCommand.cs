using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the alignment of an area chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetChartAlignmentCommand : SetPropertyCommand<AreaChart, ChartAlignment>
    {
        public SetChartAlignmentCommand(AreaChart item, ChartAlignment alignment)
            : base(item, alignment)
        {
        }

        protected override ChartAlignment Value
        {
            get { return Item.Alignment; }
            set { Item.Alignment = value; }
        }
    }
}
