using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.Base;
using ElleRen.Forms.ProjectDocumenting.Controls;

namespace ElleRen.Forms.ProjectDocumenting.Dialogs
{
	/// <summary>
	/// Table properties of formatted text: the table page (size, unit, default cell padding) and
	/// the rows page (row heights), kept at one table height and unit. After OK, ResultCommand
	/// sets what the pages hold, as one command.
	/// </summary>
	public class TableForm : DialogForm
	{
		private readonly TableDefinitionControl tableControl = new TableDefinitionControl { Dock = DockStyle.Fill };
		private readonly TableRowsDefinitionControl rowsControl = new TableRowsDefinitionControl { Dock = DockStyle.Fill };

		public override string LocalizedFormName => "TableForm";

		public Command ResultCommand { get; private set; }

		public TableForm(TableObject table)
		{
			Text = "Table";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ClientSize = new Size(460, 420);

			var tabs = new TabControl();
			tabs.SetBounds(8, 8, 444, 370);
			tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			var tablePage = new TabPage("Table") { Name = "TablePage" };
			var rowsPage = new TabPage("Rows") { Name = "RowsPage" };
			tablePage.Controls.Add(tableControl);
			rowsPage.Controls.Add(rowsControl);
			tabs.TabPages.AddRange(new[] { tablePage, rowsPage });

			var okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			okButton.SetBounds(296, 386, 75, 26);
			cancelButton.SetBounds(377, 386, 75, 26);
			okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Click += (s, e) => ResultCommand = new CombinedCommand("SetTableProperties", new List<Command> { tableControl.GetCommand(), rowsControl.GetCommand() });
			Controls.AddRange(new Control[] { tabs, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;

			tableControl.Table = table;
			rowsControl.Unit = tableControl.Unit;
			rowsControl.Table = table;
			// The pages share the table height (the rows divide it) and the unit they show lengths in.
			tableControl.TableSizeChanged += (s, e) => rowsControl.TableHeight = tableControl.GetTableHeight();
			tableControl.UnitChanged += (s, e) =>
			{
				rowsControl.Unit = tableControl.Unit;
				rowsControl.TableHeight = tableControl.GetTableHeight();
			};
			rowsControl.TableSizeChanged += (s, e) => tableControl.SetTableHeight(rowsControl.GetTableHeight());
		}
	}
}
