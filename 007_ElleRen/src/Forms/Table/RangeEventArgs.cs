/*
 * Carries the named cell range chosen in the formula bar's address box, picked from its list or
 * typed by name; the parameterless constructor leaves it null.
 */
using System;
using CdCellRange = ElleRen.Core.DiagramItems.CalculationDiagram.CdCellRange;

namespace ElleRen.Forms.Table
{
    public class RangeEventArgs : EventArgs
    {
        private CdCellRange cellRange;

        public CdCellRange CellRange
        {
            get => cellRange;
        }

        public RangeEventArgs()
        {
        }

        public RangeEventArgs(CdCellRange cellRange)
        {
            this.cellRange = cellRange;
        }
    }
}
