/*
 * Extends the page layout settings with the table to print and a list of column indexes to
 * include. The list starts empty and can be replaced as a whole.
 */
using System.Collections.Generic;

namespace ElleRen.Printing.Tables
{
    public class TablePrintSettings : PrintSettings
    {
        private PrintDataTable table;
        private List<int> includedColumns = new List<int>();

        public PrintDataTable Table
        {
            get { return table; }
            set { table = value; }
        }
        
        public List<int> IncludedColumns
        {
            get { return includedColumns; }
            set { includedColumns = value; }
        }
    }
}
