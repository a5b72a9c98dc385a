using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;

namespace GarreTix.Controls.FormattedTextBox.Dialogs
{
	/// <summary>
	/// Asks for the number of columns and rows of a new table; TableSize holds them as width and
	/// height.
	/// </summary>
	public class NewTableForm : DialogForm
	{
		private NumericUpDown columnsNumericUpDown;
		private NumericUpDown rowsNumericUpDown;

		public override string LocalizedFormName => "NewTableForm";

		/// <summary>
		/// Columns as the width, rows as the height.
		/// </summary>
		public Size TableSize => new Size((int)columnsNumericUpDown.Value, (int)rowsNumericUpDown.Value);

		public NewTableForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
		}

		private void InitializeComponent()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			layout.Controls.Add(new Label { Name = "columnsLabel", Text = "##Columns", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(columnsNumericUpDown = new NumericUpDown { Name = "columnsNumericUpDown", Minimum = 1, Maximum = 100, Value = 3 }, 1, 0);
			layout.Controls.Add(new Label { Name = "rowsLabel", Text = "##Rows", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			layout.Controls.Add(rowsNumericUpDown = new NumericUpDown { Name = "rowsNumericUpDown", Minimum = 1, Maximum = 1000, Value = 2 }, 1, 1);
			Controls.Add(layout);
			AddDialogButtons(new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK },
				new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			ClientSize = new Size(280, 120);
			Name = "NewTableForm";
			Text = "##NewTable";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
