/*
 * Lets the user set up a CSV data source and shows a live preview of it. Each option change goes
 * through OnDataSourceChanged, which rebuilds the preview by reading the file with a CsvLoader and
 * then raises DataSourceChanged. BindDataSource fills the controls from an existing
 * CsvFileDataSource, and GetUpdateDataSourceCommand turns the current control values back into an
 * update command. The fileName field is shared state, kept in step with the text box. The
 * initialized flag blocks previews until the constructor has finished filling the combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.IO;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.MultiValueComboBoxControl;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Dialogs.DataSources
{
	public partial class CsvImportControl : UserControl, IDataSourceControl, ILocalizable
	{
		/// <summary>
		/// Runs before initialized is set, so any change events raised while the defaults are
		/// selected here reach UpdateDataPreview and return early, without touching the file.
		/// </summary>
		private void InitializeComboBoxes()
		{
			CommonHelpers.InitializeEncodingComboBox(encodingComboBox);
			CommonHelpers.InitializeLineDelimitersComboBox(lineDelimitersComboBox);
			InitializeValueSeparators();
			InitializeStartQuoteSymbols();
			InitializeEndQuoteSymbols();
			InitializeQuoteEscapeSymbols();
		}

		/// <summary>
		/// The two escape forms are a doubled quote and a backslash before the quote. Index 0 makes
		/// the doubled form the default.
		/// </summary>
		private void InitializeQuoteEscapeSymbols()
		{
			quoteEscapeComboBox.AddItem(new ObjectComboItem("\"\"", "\"\""));
			quoteEscapeComboBox.AddItem(new ObjectComboItem(@"\""", @"\"""));
			quoteEscapeComboBox.SelectedIndex = 0;
		}

		private void InitializeStartQuoteSymbols()
		{
			var quoteCharsLocalizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "QuoteChars");

			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "QuotationMark", "\"", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Apostrophe", "'", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "LessThen", "<", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Parenthesis", "(", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Bracket", "[", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Brace", "{", true));
			startQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Guillemet", "«", true));

			startQuoteComboBox.SelectedIndex = 0;
		}

		private void InitializeEndQuoteSymbols()
		{
			var quoteCharsLocalizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "QuoteChars");

			// Clears the list before adding items, so calling this again does not duplicate the
			// entries. The start-quote list is not cleared this way.
			endQuoteComboBox.Clear();

			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "QuotationMark", "\"", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Apostrophe", "'", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "MoreThen", ">", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Parenthesis", ")", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Bracket", "]", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Brace", "}", true));
			endQuoteComboBox.AddItem(new LocalizedComboItem(quoteCharsLocalizer, "Guillemet", "»", true));

			endQuoteComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Puts each name through the Separators localizer, passing the raw delimiter as the second
		/// argument, and then selects only the first item, the semicolon.
		/// </summary>
		private void InitializeValueSeparators()
		{
			var separatorLocalizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "Separators");

			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Semicolon", ";"));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Comma", ","));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Tab", "\t"));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Space", " "));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("VerticalBar", "|"));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Hyphen", "-"));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Underscore", "_"));
			valueDelimitersComboBox.AvailableItems.Add(new ValueItem("Colon", ":"));

			foreach (var item in valueDelimitersComboBox.AvailableItems)
			{
				item.ShortName = separatorLocalizer.Localize(item.ShortName, item.Value.ToString());
				item.FullName = item.ShortName;
			}

			valueDelimitersComboBox.ClearSelectedItems();
			valueDelimitersComboBox.AddSelectedItem(valueDelimitersComboBox.AvailableItems[0]);
		}

		private void EncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Callers include every option handler, the FileName setter, the constructor and OnLoad.
		/// It does nothing while the control is hidden, while it is still being built, or while no
		/// file name is set.
		/// </summary>
		public void UpdateDataPreview()
		{
			if (!Visible || !initialized || string.IsNullOrEmpty(fileName))
				return;

			try
			{
				// A null encoding, meaning no ObjectComboItem is selected, is passed straight to
				// the loader.
				var fileLoader = new CsvLoader(FileName, GetSelectedEncoding());

				fileLoader.StartQuote = GetStartQuoteSymbol();
				fileLoader.EndQuote = GetEndQuoteSymbol();
				fileLoader.QuoteEscape = GetQuoteEscapeSymbol();
				fileLoader.ValueDelimiters = GetValueDelimiters();
				fileLoader.LineDelimiters = GetLineDelimiters();

				// Only a limited number of rows is requested, so the preview stays small even for
				// large files.
				var previewRows = fileLoader.Load(0, 50);

				// Without a header line the grid would take the first data row as column titles,
				// so generated names are put in front of it instead.
				if (!firstLineHeaderCheckBox.Checked)
				{
					AddAutoNamedColumns(previewRows);
				}

				// If anything above throws, the catch below absorbs it and the grid keeps whatever
				// it showed before.
				CommonHelpers.BindRows(dataGrid, previewRows);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds a header row that is as wide as the widest row. For rows with 2 and 3 values, it
		/// inserts Column1, Column2 and Column3 at index 0. An empty list makes Max throw, and the
		/// caller's catch absorbs that.
		/// </summary>
		private void AddAutoNamedColumns(List<List<string>> rows)
		{
			List<string> autoNames = new List<string>();

			var maxColumns = rows.Max(x => x.Count);

			for (int i = 1; i <= maxColumns; i++)
			{
				autoNames.Add("Column" + i);
			}

			rows.Insert(0, autoNames);
		}

		private string[] GetLineDelimiters()
		{
			return lineDelimitersComboBox.SelectedItems.Select(x => (string)x.Value).ToArray();
		}

		private string[] GetValueDelimiters()
		{
			return valueDelimitersComboBox.SelectedItems.Select(x => (string)x.Value).ToArray();
		}

		/// <summary>
		/// A predefined entry returns its stored string. Anything else returns the text the user
		/// typed. The two quote getters below follow the same rule.
		/// </summary>
		private string GetQuoteEscapeSymbol()
		{
			var o = quoteEscapeComboBox.SelectedItem as ObjectComboItem;
			if (o != null)
				return (string)o.ObjectItem;
			else
				return quoteEscapeComboBox.Text;
		}

		private string GetStartQuoteSymbol()
		{
			var o = startQuoteComboBox.SelectedItem as ObjectComboItem;
			if (o != null)
				return (string)o.ObjectItem;
			else
				return startQuoteComboBox.Text;
		}

		private string GetEndQuoteSymbol()
		{
			var o = endQuoteComboBox.SelectedItem as ObjectComboItem;
			if (o != null)
				return (string)o.ObjectItem;
			else
				return endQuoteComboBox.Text;
		}

		private Encoding GetSelectedEncoding()
		{
			return (encodingComboBox.SelectedItem as ObjectComboItem)?.ObjectItem as Encoding;
		}

		private void ValueSeparatorComboBox_SelectedItemsChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void LineSeparatorComboBox_SelectedItemsChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			using OpenFileDialog dlg = new OpenFileDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				fileTextBox.Text = dlg.FileName;
				// Setting the text has already raised TextChanged. Assigning fileName here as well
				// makes sure the field holds the chosen path before the preview is rebuilt.
				fileName = fileTextBox.Text;

				OnDataSourceChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The preview is refreshed when focus leaves the box, not on each keystroke, so typing a
		/// path does not reload the file for every character.
		/// </summary>
		private void FileTextBox_Leave(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Only records the name. The file is read later, when focus leaves the box or Preview is
		/// clicked.
		/// </summary>
		private void FileTextBox_TextChanged(object sender, EventArgs e)
		{
			fileName = fileTextBox.Text;
		}

		private void PreviewButton_Click(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Returns null for any source that is not a CsvFileDataSource. The header checkbox maps to
		/// 1 header line when checked and 0 when not. The columns are taken from the source as it
		/// is now, not from the preview.
		/// </summary>
		public Command GetUpdateDataSourceCommand(DataSource dataSource)
		{
			if (dataSource is CsvFileDataSource csvDataSource)
			{
				var cmd = new UpdateCsvDataSourcePropertiesCommand(csvDataSource, fileName, GetSelectedEncoding(), GetStartQuoteSymbol(), GetEndQuoteSymbol(), GetQuoteEscapeSymbol(), GetLineDelimiters().ToList(), GetValueDelimiters().ToList(), dataSource.GetColumns(), firstLineHeaderCheckBox.Checked ? 1 : 0);
				return cmd;
			}

			return null;
		}

		private void FirstLineHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			var localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			return localizer;
		}

		private void StartQuoteComboBox_TextUpdate(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void StartQuoteComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void EndQuoteComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void EndQuoteComboBox_TextUpdate(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void QuoteEscapeComboBox_TextUpdate(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		private void QuoteEscapeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnDataSourceChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Setting FileName rebuilds the preview at once, and each later assignment can raise its
		/// own change event and rebuild it again. Delimiter selections are cleared before they are
		/// set, so stored values replace the defaults instead of adding to them.
		/// </summary>
		public void BindDataSource(CsvFileDataSource dataSource)
		{
			FileName = dataSource.FileName;
			startQuoteComboBox.Text = dataSource.StartQuote;
			endQuoteComboBox.Text = dataSource.EndQuote;
			quoteEscapeComboBox.Text = dataSource.QuoteEscape;
			encodingComboBox.SetSelectedObjectItemValue(dataSource.Encoding);
			// Only a HeaderLines value of exactly 1 checks the box. Any other count leaves it
			// unchecked.
			firstLineHeaderCheckBox.Checked = (dataSource.HeaderLines == 1);

			valueDelimitersComboBox.ClearSelectedItems();
			valueDelimitersComboBox.SetSelectedItemsByValues(dataSource.ValueDelimiters);

			lineDelimitersComboBox.ClearSelectedItems();
			lineDelimitersComboBox.SetSelectedItemsByValues(dataSource.LineDelimiters);
		}
	}
}
