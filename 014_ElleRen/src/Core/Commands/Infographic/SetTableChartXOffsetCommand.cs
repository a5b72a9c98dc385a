using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the horizontal offset of a table chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTableChartXOffsetCommand : SetPropertyCommand<TableChart, int>
    {
        public SetTableChartXOffsetCommand(TableChart item, int offsetX)
            : base(item, offsetX)
        {
        }

        protected override int Value
        {
            get { return Item.OffsetX; }
            set { Item.OffsetX = value; }
        }
    }
}
