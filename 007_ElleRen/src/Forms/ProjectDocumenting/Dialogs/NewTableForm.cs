/*
 * Fixed-size dialog with two spin boxes: columns from 1 to 100, starting at 3, and rows from 1 to
 * 1000, starting at 2. TableSize reads the boxes on each call, so it returns their current values
 * whichever button closed the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace ElleRen
{
	/// <summary>
	/// Asks for the size of a new formatted-text table; after OK, TableSize holds its columns
	/// (Width) and rows (Height).
	/// </summary>
	public class NewTableForm : DialogForm
	{
		private readonly NumericUpDown columnsUpDown = new NumericUpDown { Minimum = 1, Maximum = 100, Value = 3 };
		private readonly NumericUpDown rowsUpDown = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 2 };

		public override string LocalizedFormName => "NewTableForm";

		/// <summary>
		/// Columns go to Width and rows to Height; the defaults give Size(3, 2).
		/// </summary>
		public Size TableSize => new Size((int)columnsUpDown.Value, (int)rowsUpDown.Value);

		public NewTableForm()
		{
			Text = "Insert Table";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(240, 116);

			var columnsLabel = new Label { Name = "Columns", Text = "Columns:", AutoSize = true };
			var rowsLabel = new Label { Name = "Rows", Text = "Rows:", AutoSize = true };
			columnsLabel.SetBounds(8, 13, 80, 20);
			columnsUpDown.SetBounds(100, 10, 132, 22);
			rowsLabel.SetBounds(8, 45, 80, 20);
			rowsUpDown.SetBounds(100, 42, 132, 22);
			// Each button closes the dialog with its DialogResult, and AcceptButton and
			// CancelButton map Enter and Escape to them.
			var okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			okButton.SetBounds(76, 82, 75, 26);
			cancelButton.SetBounds(157, 82, 75, 26);
			Controls.AddRange(new Control[] { columnsLabel, columnsUpDown, rowsLabel, rowsUpDown, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}
	}
}
