using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the vertical offset of a table chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTableChartYOffsetCommand : SetPropertyCommand<TableChart, int>
    {
        public SetTableChartYOffsetCommand(TableChart item, int offsetY)
            : base(item, offsetY)
        {
        }

        protected override int Value
        {
            get { return Item.OffsetY; }
            set { Item.OffsetY = value; }
        }
    }
}
