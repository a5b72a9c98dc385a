/*
 * Edits a documentation template script in two tabs: a code editor for the script and a grid of
 * named formatted texts. SetTemplate stores the template, and BindTemplate fills both tabs and
 * registers each text name as a custom autocomplete variable. GetTemplate builds a new script
 * object from the editor text and the grid rows, copying its other fields from the stored
 * template. Key, text and mouse events from the code editor all go to one shared syntax helper.
 * Until SetTemplate is called, GetTemplate, saving and the formatted-text cell editor do nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using GarreTix;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CodeEditorControl;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Generation.TemplateEvaluating.Commands;
using ElleRen.Forms.Templates.SourceCode.Editing;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.Forms.ProjectDocumenting
{
	public partial class DocumentationTemplateEditor : UserControl, ILocalizable
	{
		#region Fields

		/// <summary>
		/// Shared by every code-editor event handler; its custom variable list is rebuilt from the
		/// grid whenever a text name changes.
		/// </summary>
		TemplateCodeSyntaxHelper	syntaxHelper;
		FormattedTextEditor			customTextEditor;
		/// <summary>
		/// Gates syntaxHelper.Evaluate on each text change and is exposed through
		/// AutoCompleteEnabled.
		/// </summary>
		bool						autoCompleteEnabled = true;


		BetterToolbar codeToolbar;
		Item commentButton;
		Item uncommentButton;
		Item autoIndentButton;

        BetterToolbar saveToolbar;
        Item saveButton;
        Item saveAsButton;

		BetterToolbar templateToolbar;
		Item addTextButton;
		Item deleteTextButton;


		SpecializedLocalizer localizer;
		/// <summary>
		/// Null until SetTemplate; GetTemplate copies name, project, file and folder data from it,
		/// but not the script or texts.
		/// </summary>
		DocumentationTemplateScript template;
		/// <summary>
		/// Created in InitializeGrid; GetTemplate and UpdateCustomVariableAutoComplete read row
		/// cells back through these columns.
		/// </summary>
		GridColumn nameColumn;
		GridColumn textColumn;
		#endregion Fields 

		#region Constructors

		/// <summary>
		/// The order matters: InitializeComponent creates codeEditor before the syntax helper takes
		/// it, and the localizer must exist before InitializeGrid assigns it to the grid.
		/// </summary>
		public DocumentationTemplateEditor()
		{
			InitializeComponent();
			customTextEditor = new FormattedTextEditor();

			syntaxHelper = new TemplateCodeSyntaxHelper(AutoCompleteTargetType.Expression, codeEditor);
			localizer = ApplyLocalization();
			InitializeGrid();
			InitializeSyntaxHighlight();
			InitializeToolbar();
		}

		/// <summary>
		/// Builds three toolbars docked Top: the save toolbar on the control itself, next to the
		/// Fill-docked tab control, and one toolbar on each tab page.
		/// </summary>
		private void InitializeToolbar()
		{
			SpecializedLocalizer sl = Localizer.Instance.GetLocalizer(this);

			saveToolbar = new BetterToolbar();
			saveToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			saveToolbar.Localizer = sl;
			saveToolbar.AutoHeight = true;
			saveToolbar.Dock = DockStyle.Top;
			saveToolbar.Visible = true;
            Controls.Add(saveToolbar);

            saveButton = saveToolbar.AddButton("Save", SvgIcon.FromBytes(Resources.Properties.Resources.Save1), saveButton_Click, true);
            saveAsButton = saveToolbar.AddButton("SaveAs", SvgIcon.FromBytes(Resources.Properties.Resources.Save1), saveAsButton_Click, true);

            codeToolbar = new BetterToolbar();
			codeToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			codeToolbar.Localizer = sl;
			codeToolbar.AutoHeight = true;
			codeToolbar.Dock = DockStyle.Top;
			codeToolbar.Visible = true;
			codeTabPage.Controls.Add(codeToolbar);

			commentButton = codeToolbar.AddButton("Comment", commentButton_Click);
			uncommentButton = codeToolbar.AddButton("Uncomment", uncommentButton_Click);
			codeToolbar.AddSeparator();
			autoIndentButton = codeToolbar.AddButton("AutoIndent", autoIndentButton_Click);


			templateToolbar = new BetterToolbar();
			templateToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			templateToolbar.Localizer = sl;
			templateToolbar.AutoHeight = true;
			templateToolbar.Dock = DockStyle.Top;
			templateToolbar.Visible = true;
			formattedTextsTabPage.Controls.Add(templateToolbar);
			
			addTextButton = templateToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), addTextButton_Click, true);
			deleteTextButton = templateToolbar.AddButton("Remove", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), deleteTextButton_Click, true);

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
		}

		/// <summary>
		/// Maps regex patterns to text colours for the code editor; keywords and annotations end
		/// with a colon only where the script syntax writes one, such as If: and Template:.
		/// </summary>
		private void InitializeSyntaxHighlight()
		{
			Dictionary<string, TextFormat> dictionary = new Dictionary<string, TextFormat>();

            TextFormat keywordFormat = new TextFormat(0, 0, 0, Color.Blue);
            TextFormat commentFormat = new TextFormat(0, 0, 0, Color.Green);
			TextFormat decimalFormat = new TextFormat(0, 0, 0, Color.DarkBlue);
			TextFormat textFormat = new TextFormat(0, 0, 0, Color.DarkRed);
			TextFormat annotationFormat = new TextFormat(0, 0, 0, Color.DarkGoldenrod);

			dictionary.Add(@"\b(True)\b", keywordFormat);
			dictionary.Add(@"\b(False)\b", keywordFormat);
            dictionary.Add(@"\b(If:)\b", keywordFormat);
			dictionary.Add(@"\b(IfNot:)\b", keywordFormat);
            dictionary.Add(@"\b(ElseIf:)\b", keywordFormat);
            dictionary.Add(@"\b(Else)\b", keywordFormat);
            dictionary.Add(@"\b(EndIf)\b", keywordFormat);
			dictionary.Add(@"\b(ForEach)\b", keywordFormat);
			dictionary.Add(@"\b(EndFor)\b", keywordFormat);
			dictionary.Add(@"\b(Set)\b", keywordFormat);

			dictionary.Add(@"\b(Optional)\b", annotationFormat);
			dictionary.Add(@"\b(EndOptional)\b", annotationFormat);
			dictionary.Add(@"\b(UserInput)\b", annotationFormat);
			dictionary.Add(@"\b(Template:)\b", annotationFormat);
			dictionary.Add(@"\b(EndTemplate)\b", annotationFormat);


			dictionary.Add(@"(//(.*?)$)", commentFormat);
			dictionary.Add(@"(^[-+]?[0-9]*\.?[0-9]+$)", decimalFormat);
			dictionary.Add(@"""((\\[^\n]|[^""\n])*)""", textFormat); 

			// Runs after every pattern has been added so that all entries are converted together.
			if (ApplicationRenderer.BasicStyle.IsDarkMode)
			{
				dictionary = TextFormat.ConvertToDarkMode(dictionary);
			}

			codeEditor.Keywords = dictionary;
		}

		/// <summary>
		/// Column 0 is the grid's fixed column (FixedColumns is 1) and is narrowed to 20; the
		/// 80-pixel row height replaces the designer's 25 to give formatted texts room.
		/// </summary>
		private void InitializeGrid()
		{
            formattedTextsGrid.ClearNonFixedRows();

			formattedTextsGrid.DefaultRowHeight = 80;

			formattedTextsGrid.Data.Columns[0].BasicWidth = 20;

			formattedTextsGrid.Localizer = localizer;
			nameColumn = formattedTextsGrid.AddColumn("NameColumn", "NameColumn");
			nameColumn.EditorType = ValueEditorType.TextBox;
			nameColumn.IsEditable = true;

			textColumn = formattedTextsGrid.AddColumn("TextColumn", "TextColumn");
			// The Custom editor together with the FormattedText type is what
			// formattedTextsGrid_EditorShowing checks before it opens customTextEditor.
			textColumn.EditorType = ValueEditorType.Custom;
			textColumn.Type = typeof(FormattedText);
			textColumn.BasicWidth = 500;
			textColumn.IsEditable = true;
		}

		/// <summary>
		/// Replaces the editor text and all grid rows with the template's content, then registers
		/// each text name so the script can refer to it during autocomplete.
		/// </summary>
		private void BindTemplate()
		{
			codeEditor.Text = template.Script;
			syntaxHelper.CustomVariables.Clear();
			formattedTextsGrid.ClearNonFixedRows();
			
			foreach (KeyValuePair<string, FormattedText> pair in this.template.Texts)
			{
				// Values are given in column order: null for the fixed column, then name, then
				// text; a null text becomes an empty FormattedText so the cell editor never
				// receives null.
				formattedTextsGrid.AddRow(
					null,
					pair.Key,
					pair.Value ?? new FormattedText());

				syntaxHelper.CustomVariables.Add(new TemplateCommand(pair.Key, BuiltInTypes.FormattedText));
			}

			syntaxHelper.UnprefixedCommandGroups.Add("DocumentContext");
		}

		private void codeEditor_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void codeEditor_MouseDown(object sender, MouseEventArgs e)
		{
			syntaxHelper.HideAll();
		}

		private void codeEditor_ScreenFormatting(object sender, ScreenFormattingEventArgs e)
		{
		}

		/// <summary>
		/// When the syntax helper consumes a key, setting both Handled and SuppressKeyPress stops
		/// the editor from acting on it and keeps KeyPress from firing for it.
		/// </summary>
		private void codeEditor_PreProcessCmdKey(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyData;

			bool handled = syntaxHelper.ProcessKeys(key);
			e.Handled = handled;
			e.SuppressKeyPress = handled;
		}

		/// <summary>
		/// Turning AutoCompleteEnabled off skips evaluation on text changes only; key handling
		/// still goes through the helper.
		/// </summary>
		private void codeEditor_TextChanged(object sender, EventArgs e)
		{
			if (this.autoCompleteEnabled)
				syntaxHelper.Evaluate();
		}
		
		private void codeEditor_KeyPress(object sender, KeyPressEventArgs e)
		{
			syntaxHelper.ProcessKeyPress(e.KeyChar);
		}

		public void SetTemplate(DocumentationTemplateScript value)
		{
			template = value;
			BindTemplate();
		}

		/// <summary>
		/// Returns a new object rather than changing the stored template, so the caller gets a
		/// snapshot of the current editor and grid state.
		/// </summary>
		public DocumentationTemplateScript GetTemplate()
		{
			if (template == null)
				return null;


			DocumentationTemplateScript t = new DocumentationTemplateScript(template.Name);
			t.IsGlobal = this.template.IsGlobal;
			t.Script = codeEditor.Text;
			t.Project = this.template.Project;
			t.ProjectTreeOrderIndex = this.template.ProjectTreeOrderIndex;
			t.CreationDate = this.template.CreationDate;
			t.Filename = this.template.Filename;
			t.ParentFolder = this.template.ParentFolder;
			
			// Skip the fixed row
			for (int i = 1; i < formattedTextsGrid.Data.Rows.Count; i++)
			{
				// Check if the row is a regular text row
                GridRow row = formattedTextsGrid.Data.Rows[i];
				// Rows whose name cell is not a string are skipped, and a duplicate name keeps
				// only its first row: rows named Intro, Intro, Outro give two texts. An empty name
				// is still a string, so a freshly added row is kept under the key "".
				string? key = row.GetCell(nameColumn).Value as string;
				if (key != null)
				if (!t.Texts.ContainsKey(key))
				{
					FormattedText ft = row.GetCell(textColumn).Value as FormattedText;
					t.Texts.Add(key, ft);
				}
			}

			return t;
		}		

		#endregion Constructors 

		#region Methods

		/// <summary>
		/// The height is set directly because a row built by hand does not take the grid's 80-pixel
		/// default; the name starts as "", not null.
		/// </summary>
		private void addTextButton_Click(object sender, EventArgs e)
		{
			GridRow row = new GridRow(formattedTextsGrid.Data);
			row.BasicHeight = formattedTextsGrid.DefaultRowHeight;
			row.SetValues(null, "", new FormattedText());
			formattedTextsGrid.AddRow(row, true);
		}

		private void deleteTextButton_Click(object sender, EventArgs e)
		{
			formattedTextsGrid.RemoveSelectedRows();
		}

		/// <summary>
		/// Only cells of the FormattedText column open the shared customTextEditor, which receives
		/// the template's project after it is shown in the grid.
		/// </summary>
		private void formattedTextsGrid_EditorShowing(object sender, CustomEditorEventArgs e)
		{
			if (template == null)
				return;

			if (e.Column == null)
				return;

			if (e.Column.Type == typeof(FormattedText))
			{
				customTextEditor.ShowInGrid(e);
				customTextEditor.Project = this.template.Project;
			}
		}

		/// <summary>
		/// Only renaming a text changes which variables exist, so edits in the text column skip the
		/// refresh.
		/// </summary>
		private void formattedTextsGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			if (e.ColumnIndex == nameColumn.Index)
			{
				UpdateCustomVariableAutoComplete();
			}
		}

		/// <summary>
		/// Rebuilds the list from the grid, not from the template, so names that have not been
		/// saved yet are offered too; unlike GetTemplate, it keeps duplicate names.
		/// </summary>
		private void UpdateCustomVariableAutoComplete()
		{
			syntaxHelper.CustomVariables.Clear();

			// Skip the fixed row
			for (int i = 1; i < formattedTextsGrid.Data.Rows.Count; i++)
			{
				// Check if the row is a regular text row
                GridRow row = formattedTextsGrid.Data.Rows[i];
				string? key = row.GetCell(nameColumn).Value as string;
				if (key != null)
				{
					syntaxHelper.CustomVariables.Add(new TemplateCommand(key, BuiltInTypes.FormattedText));
				}
			}
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer lz = Localizer.Instance.GetControlLocalizer(this);
			lz.AutoLocalizeControl(this);
			return lz;
		}

		/// <summary>
		/// The patterns are anchored with ^, so a keyword counts only at the start of a line; Else
		/// is both a block end and a block start, so in If: x / Else / EndIf the Else line goes
		/// back to the If: level and the lines after it are indented again.
		/// </summary>
		private void autoIndentButton_Click(object sender, EventArgs e)
		{
			AutoIndenter autoIndenter = new AutoIndenter();
			autoIndenter.EvaluationType = AutoIndenterEvaluationType.Initial;
			autoIndenter.TrimLines = true;

			autoIndenter.BlockStarts.Add(@"^If:.*");
			autoIndenter.BlockStarts.Add(@"^IfNot:.*");
			autoIndenter.BlockStarts.Add(@"^ForEach:.*");
			autoIndenter.BlockStarts.Add(@"^ForEach\(.*");
			autoIndenter.BlockStarts.Add(@"^Else$");
			autoIndenter.BlockStarts.Add(@"^Else\s*//.*");

			autoIndenter.BlockStarts.Add(@"^Optional:.*");
			autoIndenter.BlockStarts.Add(@"^Template:.*");

			autoIndenter.BlockEnds.Add(@"^Else$");
			autoIndenter.BlockEnds.Add(@"^Else\s*\/\/.*");

			autoIndenter.BlockEnds.Add(@"^EndIf$");
			autoIndenter.BlockEnds.Add(@"^EndIf\s*\/\/.*");
			autoIndenter.BlockEnds.Add(@"^EndFor$");
			autoIndenter.BlockEnds.Add(@"^EndFor\s*\/\/.*");

			autoIndenter.BlockEnds.Add(@"^EndOptional$");
			autoIndenter.BlockEnds.Add(@"^EndOptional\s*\/\/.*");
			autoIndenter.BlockEnds.Add(@"^EndTemplate$");
			
			// Selecting everything and inserting replaces the whole script in one edit through the
			// editor rather than by setting Text.
			string formattedScript = autoIndenter.AutoIndent(codeEditor.Text);
			codeEditor.SelectAll();
			codeEditor.InsertText(formattedScript);
		}

		/// <summary>
		/// Prefixes each selected line with // and replaces the whole selected lines with the
		/// result.
		/// </summary>
		private void commentButton_Click(object sender, EventArgs e)
		{

			List<string> selectedLines = codeEditor.GetSelectedLines();

			if (selectedLines.Count > 0)
			{
				int fromLine = codeEditor.SelectionFromLine;
				int toLine = codeEditor.SelectionToLine;

				StringBuilder sb = new StringBuilder();
				foreach (string line in selectedLines)
				{
					sb.Append("//");
					sb.AppendLine(line);
				}
				// AppendLine adds Environment.NewLine after every line; removing the last two
				// characters drops the final two-character line break, so no extra empty line is
				// inserted.
				if (sb.Length > 0)
					sb.Remove(sb.Length - 2, 2);

				codeEditor.SelectWholeLines();
				codeEditor.InsertText(sb.ToString());

				// Workaround for changed selection (code editor setting it to the start of the whole text)
				if (fromLine < toLine)
				{
					codeEditor.SelectionFrom = new TextPosition(0, fromLine);
					codeEditor.SelectionTo = new TextPosition(codeEditor.Lines[toLine].Length, toLine);
				}
				else
				{
					codeEditor.SelectionFrom = new TextPosition(0, toLine);
					codeEditor.SelectionTo = new TextPosition(codeEditor.Lines[fromLine].Length, fromLine);
				}
			}
		}

		/// <summary>
		/// Works like commentButton_Click, but lines whose first non-blank text is // lose the
		/// marker and their leading whitespace: "    //Set x" becomes "Set x". Other lines are kept
		/// unchanged.
		/// </summary>
		private void uncommentButton_Click(object sender, EventArgs e)
		{

			List<string> selectedLines = codeEditor.GetSelectedLines();

			if (selectedLines.Count > 0)
			{
				int fromLine = codeEditor.SelectionFromLine;
				int toLine = codeEditor.SelectionToLine;

				StringBuilder sb = new StringBuilder();
				foreach (string line in selectedLines)
				{
					if (line.TrimStart().StartsWith("//"))
						sb.AppendLine(line.TrimStart().Substring(2));
					else
						sb.AppendLine(line);
				}
				if (sb.Length > 0)
					sb.Remove(sb.Length - 2, 2);

				codeEditor.SelectWholeLines();
				codeEditor.InsertText(sb.ToString());

				// Workaround for changed selection (code editor setting it to the start of the whole text)
				if (fromLine < toLine)
				{
					codeEditor.SelectionFrom = new TextPosition(0, fromLine);
					codeEditor.SelectionTo = new TextPosition(codeEditor.Lines[toLine].Length, toLine);
				}
				else
				{
					codeEditor.SelectionFrom = new TextPosition(0, toLine);
					codeEditor.SelectionTo = new TextPosition(codeEditor.Lines[fromLine].Length, fromLine);
				}
			}
		}

        private void saveButton_Click(object? sender, EventArgs e)
        {
            SaveCurrentDocument(false);
        }

        /// <summary>
        /// Starts in the documentation templates folder; the angle-bracket placeholders in the
        /// filter are resolved by Localizer before the dialog shows.
        /// </summary>
        private void saveAsButton_Click(object? sender, EventArgs e)
        {
            if (template == null)
                return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = ApplicationPaths.Instance.DocumentationTemplatesPath;
            sfd.Filter = Localizer.Instance.Localize(
                "<SimDocumentTemplate> (*.simdt)|*.simdt|<AllFiles> (*.*)|*.*");

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                template.Save(sfd.FileName);
            }
        }

        /// <summary>
        /// Only global templates are written, to their own Filename. With auto set, the user is
        /// asked through a localized Yes/No box, and only if the code editor reports a change;
        /// otherwise the file is saved at once.
        /// </summary>
        private void SaveCurrentDocument(bool auto)
        {
            DocumentationTemplateScript? script = GetTemplate();
            if (script == null)
                return;

            script.Script = script.Script;
            script.Texts.Set(script.Texts, false);

            if (script.IsGlobal)
            {
                if (auto)
                {
                    if (WasChanged)
                    {
                        if (Localizer.Instance.ShowLocalizedMessageBox(
                            "SaveDocumentationTemplate",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            script.Save(script.Filename);
                        }
                    }
                }
                else
                {
                    script.Save(script.Filename);
                }
            }
        }

        #endregion Methods 

		/// <summary>
		/// Reads and writes the editor text directly, without touching the stored template or the
		/// grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TemplateText
		{
			get { return codeEditor.Text; }
			set { codeEditor.Text = value; }
		}

		/// <summary>
		/// Reflects the code editor's flag only; nothing in this control sets it when grid cells
		/// change.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool WasChanged
		{
			get { return codeEditor.WasChanged; }
			set { codeEditor.WasChanged = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AutoCompleteEnabled
		{
			get { return autoCompleteEnabled; }
			set { autoCompleteEnabled = value; }
		}

		#region ILocalizable Members

		/// <summary>
		/// Fixed name that the localization system uses for this control.
		/// </summary>
		public string LocalizedFormName
		{
			get { return "DocumentationTemplateEditor"; }
		}

		#endregion

	}
}
