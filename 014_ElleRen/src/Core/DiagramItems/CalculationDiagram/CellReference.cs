/*
 * Carries a cell reference's source text together with either an address string or a numeric
 * column and row; -1 in Column and Row means no numeric position was given.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    public class CellReference
    {
        public string Input { get; set; }
        public string Address { get; set; }

        public int Column { get; set; }
        public int Row { get; set; }

        public CellReference(string address)
        {
            Column = -1;
            Row = -1;
            Address = address;
        }
        public CellReference(string input, string address)
        {
            Input = input;
            Address = address;
            Column = -1;
            Row = -1;
        }
        /// <summary>
        /// Leaves Address null.
        /// </summary>
        public CellReference(string input, int column, int row)
        {
            Input = input;            
            Column = column;
            Row = row;
        }
    }
}
