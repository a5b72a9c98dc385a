/*
 * Adds to the shared print settings the table to print and the column indexes to include; an empty
 * or null list makes the renderer print every column.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace ElleRen.Printing.Tables
{
	public class TablePrintSettings : PrintSettings
	{
		private PrintDataTable table;
		public PrintDataTable Table
		{
			get { return table; }
			set { table = value; }
		}

		public object Default { get; internal set; }

		private List<int> includedColumns = new List<int>();
		public List<int> IncludedColumns
		{
			get { return includedColumns; }
			set { includedColumns = value; }
		}
	}
}
