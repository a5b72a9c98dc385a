using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the relative bar size of an area chart; undo puts back the size read when the command ran.
    /// </summary>
    public class SetBarSizeCommand : SetPropertyCommand<AreaChart, decimal>
    {
        public SetBarSizeCommand(AreaChart item, decimal barSize)
            : base(item, barSize)
        {
        }

        protected override decimal Value
        {
            get { return (decimal)Item.BarSize; }
            set { Item.BarSize = (float)value; }
        }
    }
}
