using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen
{
	/// <summary>
	/// Translates a diagram's elements into a new alias group (a language): the group's name and,
	/// beside each element's name, its translation. After OK, Result is the group and Translations
	/// the elements given a translation, each with its text.
	/// </summary>
	public class TranslateForm : DialogForm
	{
		private const string TranslationColumnName = "Translation";
		private readonly TextBox groupNameTextBox = new TextBox();
		private readonly FastGrid grid = new FastGrid { AllowAddNewRow = false, AllowMultiSelect = false, FixedRows = 1, DefaultRowHeight = 25 };

		public override string LocalizedFormName => "TranslateForm";

		public AliasGroup Result { get; private set; }

		public Dictionary<INameAliasedItem, string> Translations { get; } = new Dictionary<INameAliasedItem, string>();

		public TranslateForm(Diagram diagram)
		{
			Text = "Translate";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ClientSize = new Size(460, 420);

			var groupNameLabel = new Label { Name = "Language", Text = "Language:", AutoSize = true };
			groupNameLabel.SetBounds(8, 11, 80, 20);
			groupNameTextBox.SetBounds(96, 8, 356, 22);
			groupNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			grid.SetBounds(8, 38, 444, 340);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grid.AddColumn("Name", "Name", 200);
			grid.AddEditableColumn(TranslationColumnName, TranslationColumnName, 230);
			foreach (IModelElement element in diagram?.Elements.Where(x => !string.IsNullOrEmpty(x.Name)).OrderBy(x => x.Name) ?? Enumerable.Empty<IModelElement>())
				grid.AddRow(new object[] { element.Name, "" }, element);

			var okButton = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK };
			var cancelButton = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			okButton.SetBounds(296, 386, 75, 26);
			cancelButton.SetBounds(377, 386, 75, 26);
			okButton.Anchor = cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Click += OkButton_Click;
			Controls.AddRange(new Control[] { groupNameLabel, groupNameTextBox, grid, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// A group needs a name; the dialog stays open until it has one.
			if (string.IsNullOrWhiteSpace(groupNameTextBox.Text))
			{
				DialogResult = DialogResult.None;
				groupNameTextBox.Focus();
				return;
			}
			Result = new AliasGroup(groupNameTextBox.Text.Trim());
			Translations.Clear();
			foreach (GridRow row in grid.Data.Rows.Where(x => x.Tag is INameAliasedItem))
			{
				string translation = row.GetCell(TranslationColumnName)?.GetValueString();
				if (!string.IsNullOrWhiteSpace(translation))
					Translations[(INameAliasedItem)row.Tag] = translation;
			}
		}
	}
}
