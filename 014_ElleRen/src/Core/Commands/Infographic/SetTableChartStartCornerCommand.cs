using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the start corner of a table chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTableChartStartCornerCommand : SetPropertyCommand<TableChart, StartCorner>
    {
        public SetTableChartStartCornerCommand(TableChart item, StartCorner startCorner)
            : base(item, startCorner)
        {
        }

        protected override StartCorner Value
        {
            get { return Item.StartCorner; }
            set { Item.StartCorner = value; }
        }
    }
}
