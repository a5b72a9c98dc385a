using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the vertical resolution of a table chart; undo puts back the value read when the command
    /// ran.
    /// </summary>
    public class SetTableChartVerticalResolutionCommand : SetPropertyCommand<TableChart, int>
    {
        public SetTableChartVerticalResolutionCommand(TableChart item, int verticalResolution)
            : base(item, verticalResolution)
        {
        }

        protected override int Value
        {
            get { return Item.VerticalResolution; }
            set { Item.VerticalResolution = value; }
        }
    }
}
