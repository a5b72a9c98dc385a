/*
 * Writes the visible rows and columns of grid data to a UTF-8 text file, one line per visible row.
 * Each visible cell is written followed by a semicolon. Cells that are null, have no value or hold
 * an image are written as empty text.
 */
using System;
using System.Text;
using System.IO;
using GarreTix.Controls.FastGrid;

namespace ElleRen.Saving.Grid
{
	public class CsvGridSaver : GridSaver
	{
		public CsvGridSaver(IGridData data) : base(data)
		{
		}

		public override void Save(string filename)
		{
			// The false argument overwrites any existing file instead of appending to it.
			using (StreamWriter writer = new StreamWriter(filename, false, Encoding.UTF8))
			{
				for (int y = 0; y < Data.Rows.Count; y++)
				{
					if (Data.Rows[y].Visible)
					{
						StringBuilder sb = new StringBuilder();

						for (int x = 0; x < Data.Columns.Count; x++)
						{
							if (Data.Columns[x].Visible)
							{
								GridCell cell = Data.GetCell(x, y);
								string val = "";

								if (cell != null && cell.Value != null && !(cell.Value is System.Drawing.Image))
								{
									val = EscapeValue(cell.GetValueString());
								}

								sb.Append(val);
								// Every cell gets a trailing separator, including the last one, so
								// three visible cells give "a;b;c;".
								sb.Append(";");
							}
						}

						writer.WriteLine(sb.ToString());
					}
				}
			}
		}

		private string EscapeValue(string value)
		{
			// Only values containing a comma, semicolon, CR or LF are wrapped in quotes, and then
			// any embedded quotes are doubled: a;"b becomes "a;""b".
			if (value.IndexOfAny(new char[] { ',', ';', '\n', '\r' }) != -1)
				return "\"" + value.Replace("\"", "\"\"") + "\"";
			else
				return value;
		}
	}
}
