/*
 * Wraps an array of cell values; the parameterless constructor leaves Values null, and the given
 * array is stored by reference, not copied.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    public class CellValueRange
    {
        private object[] values;

        public object[] Values
        {
            get { return values; }
        }

        public CellValueRange() 
        { 
        }
        public CellValueRange(object[] values)
        {
            this.values = values;
        }
    }
}
