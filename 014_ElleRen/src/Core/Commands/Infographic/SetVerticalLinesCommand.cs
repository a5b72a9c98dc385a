using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets whether an area chart draws vertical lines and their offset; undo puts back both values
    /// read when the command ran.
    /// </summary>
    public class SetVerticalLinesCommand : SetPropertyCommand<AreaChart, (bool, decimal)>
    {
        public SetVerticalLinesCommand(AreaChart item, bool verticalLines, decimal offset)
            : base(item, (verticalLines, offset))
        {
        }

        protected override (bool, decimal) Value
        {
            get { return (Item.VerticalLines, Item.VerticalLinesOffset); }
            set
            {
                Item.VerticalLines = value.Item1;
                Item.VerticalLinesOffset = (int)value.Item2;
            }
        }
    }
}
