using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the horizontal resolution of a table chart; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetTableChartHorizontalResolutionCommand : SetPropertyCommand<TableChart, int>
    {
        public SetTableChartHorizontalResolutionCommand(TableChart item, int horizontalResolution)
            : base(item, horizontalResolution)
        {
        }

        protected override int Value
        {
            get { return Item.HorizontalResolution; }
            set { Item.HorizontalResolution = value; }
        }
    }
}
