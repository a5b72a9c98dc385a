/*
 * Lists the distinct model elements of a diagram's elements, one row each, with an editable
 * translation cell, and on OK builds an AliasGroup from the trimmed name. The OK button stays
 * disabled until the name holds more than whitespace. Only rows whose element is an
 * INameAliasedItem and whose translation isn't blank go into Translations, trimmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen
{
	/// <summary>
	/// Asks for the name of a translation (an alias group) and a translated name for each model
	/// element of the diagram; Result and Translations hold them after OK. Elements left without a
	/// translation are not in Translations.
	/// </summary>
	public class TranslateForm : DialogForm
	{
		private TextBox nameTextBox;
		private DataGridView translationsGridView;
		private DataGridViewTextBoxColumn originalColumn;
		private DataGridViewTextBoxColumn translationColumn;
		private Button okButton;

		public override string LocalizedFormName => "TranslateForm";

		/// <summary>
		/// The new group; null until OK is clicked.
		/// </summary>
		public AliasGroup Result { get; private set; }

		public Dictionary<INameAliasedItem, string> Translations { get; } = new Dictionary<INameAliasedItem, string>();

		public TranslateForm(Diagram diagram)
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			// Elements without a model element are skipped and shared model elements appear once;
			// a null diagram gives an empty grid.
			var elements = diagram?.AllElements.Select(x => x.ModelElement).Where(x => x != null).Distinct()
				?? Enumerable.Empty<IModelElement>();
			foreach (IModelElement element in elements)
			{
				int row = translationsGridView.Rows.Add(element.Name, string.Empty);
				translationsGridView.Rows[row].Tag = element;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			Result = new AliasGroup(nameTextBox.Text.Trim());
			// Clearing first keeps a second OK from leaving stale entries behind.
			Translations.Clear();
			foreach (DataGridViewRow row in translationsGridView.Rows)
			{
				// An untouched cell may hold null, which the as cast keeps null and the blank
				// check then skips.
				string translation = row.Cells[translationColumn.Index].Value as string;
				if (row.Tag is INameAliasedItem item && !string.IsNullOrWhiteSpace(translation))
					Translations[item] = translation.Trim();
			}
		}

		private void NameTextBox_TextChanged(object sender, EventArgs e)
		{
			okButton.Enabled = nameTextBox.Text.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			var namePanel = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
			namePanel.ColumnStyles.Add(new ColumnStyle());
			namePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			namePanel.Controls.Add(new Label { Name = "nameLabel", Text = "##TranslationName", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			namePanel.Controls.Add(nameTextBox = new TextBox { Name = "nameTextBox", Dock = DockStyle.Fill }, 1, 0);
			nameTextBox.TextChanged += NameTextBox_TextChanged;
			translationsGridView = new DataGridView { Name = "translationsGridView", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
			originalColumn = new DataGridViewTextBoxColumn { Name = "originalColumn", HeaderText = "##Name", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
			translationColumn = new DataGridViewTextBoxColumn { Name = "translationColumn", HeaderText = "##Translation", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
			translationsGridView.Columns.AddRange(new DataGridViewColumn[] { originalColumn, translationColumn });
			Controls.Add(translationsGridView);
			Controls.Add(namePanel);
			okButton = new Button { Name = "okButton", Text = "##OK", DialogResult = DialogResult.OK, Enabled = false };
			okButton.Click += OkButton_Click;
			AddDialogButtons(okButton, new Button { Name = "cancelButton", Text = "##Cancel", DialogResult = DialogResult.Cancel });
			ClientSize = new Size(484, 373);
			Name = "TranslateForm";
			Text = "##NewTranslation";
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
