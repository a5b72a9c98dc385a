/*
 * Checks InfiniteGridData: setting a cell past the last row creates rows up to it, with a row
 * number in column 0, and OrderByColumn sorts whole rows by one column.
 */
using GarreTix.Controls.FastGrid;
using Xunit;

namespace Tests.GarreTixTests
{
    public class InfiniteGridDataTests
    {
        [Fact]
        public void EditingAFarCellCreatesItsRowWithARowNumberAndSortingKeepsTheValues()
        {
            var data = new InfiniteGridData();
            // SetCell takes the column first, then the row.
            data.SetCell(2, 3, "beta");
            data.SetCell(2, 5, "alpha");

            Assert.Equal("alpha", data.GetCell(2, 5).Value);
            // Row 5's first cell holds 5 + 1 - FixedRows, which is "5" when FixedRows is 1.
            Assert.Equal((5 + 1 - data.FixedRows).ToString(), data.GetRow(5).GetCell(0).Value);

            data.OrderByColumn(2);

            // After sorting by column 2, "alpha" sits in the first row after the fixed rows, and
            // "beta" sits just below it.
            Assert.Equal("alpha", data.GetCell(2, data.FixedRows).Value);
            Assert.Equal("beta", data.GetCell(2, data.FixedRows + 1).Value);
        }
    }
}
