using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets whether an area chart draws horizontal lines and their offset; undo puts back both values
    /// read when the command ran.
    /// </summary>
    public class SetHorizontalLinesCommand : SetPropertyCommand<AreaChart, (bool, decimal)>
    {
        public SetHorizontalLinesCommand(AreaChart item, bool horizontalLines, decimal offset)
            : base(item, (horizontalLines, offset))
        {
        }

        protected override (bool, decimal) Value
        {
            get { return (Item.HorizontalLines, Item.HorizontalLinesOffset); }
            set
            {
                Item.HorizontalLines = value.Item1;
                Item.HorizontalLinesOffset = (int)value.Item2;
            }
        }
    }
}
