using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Infographic;

namespace ElleRen.Core.Commands.Infographic
{
    /// <summary>
    /// Sets the cell shape type of a table chart; undo puts back the value read when the command ran.
    /// </summary>
    public class SetTableChartCellShapeTypeCommand : SetPropertyCommand<TableChart, ShapeType>
    {
        public SetTableChartCellShapeTypeCommand(TableChart item, ShapeType cellShapeType)
            : base(item, cellShapeType)
        {
        }

        protected override ShapeType Value
        {
            get { return Item.CellShapeType; }
            set { Item.CellShapeType = value; }
        }
    }
}
