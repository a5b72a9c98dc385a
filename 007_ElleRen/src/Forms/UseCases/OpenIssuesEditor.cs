/*
 * Shows a use case's open issues in a grid with an ID column and a formatted-text description
 * column, and lets the user add, delete, paste and edit them. Setting UseCase stores the model and
 * calls BindData, which rebuilds the grid rows and tags each row with its issue; the other methods
 * map rows back to issues through that tag. Every change is wrapped in a command and passed to
 * ApplyCommand, which runs it according to CommandExecutionMode and then raises DataChanged. The
 * constructor must run InitializeComponent before InitializeGrid, because the grid is created
 * there.
 */
#region Using Directives

using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;

#endregion

using GarreTix.Controls;
using GarreTix.Controls.FastGrid;

using GarreTix.Localization;

using ElleRen.Resources.Properties;

using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Svg;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ElleRen.Forms.UseCases
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class OpenIssuesEditor : UserControl, ILocalizable
	{
		#region Visual Controls

		private BetterToolbar mainToolbar;
		private Item addButton;
		private Item editButton;
		private Item deleteButton;
		private Item pasteButton;

		/// <summary>
		/// A single editor instance, reused for every description cell; IssueGrid_EditorShowing
		/// places it in the grid.
		/// </summary>
		private FormattedTextEditor customTextEditor;

		private GridColumn idColumn;
		private GridColumn issueColumn;

		#endregion

		#region Form Lifecycle

		/// <summary>
		/// Order matters: InitializeComponent creates issuesGrid, which InitializeGrid then
		/// configures. The toolbar is docked to the top after the grid is added.
		/// </summary>
		public OpenIssuesEditor()
		{
			InitializeComponent();

			customTextEditor = new FormattedTextEditor();

			ApplyLocalization();
			InitializeToolbar();
			InitializeGrid();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Public Properties

		public string LocalizedFormName
		{
			get { return "OpenIssuesEditor"; }
		}

		/// <summary>
		/// Assigning rebinds the grid immediately. Assigning null leaves the existing rows
		/// untouched, because BindData returns early.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UmlUseCase UseCase
		{
			get { return useCase; }
			set
			{
				useCase = value;
				BindData();
			}
		}

		/// <summary>
		/// Requires UseCase to be set; with no use case this access fails.
		/// </summary>
		public Project Project
		{
			get { return useCase.Project; }
		}

		/// <summary>
		/// Selects how ApplyCommand runs commands; defaults to ImmediateExection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefinitionCommandExecutionMode CommandExecutionMode
		{
			get
			{
				return commandExecutionMode;
			}
			set
			{
				commandExecutionMode = value;
			}
		}

		#endregion

		#region Public Events

		public event EventHandler DataChanged;

		/// <summary>
		/// Raised once at the end of each ApplyCommand, whichever execution mode ran.
		/// </summary>
		private void OnDataChanged(EventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		#endregion

		#region Indirect Properties

		private DefinitionCommandExecutionMode commandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;

		private IContainer components = null;

		#endregion

		#region Grid Support

		/// <summary>
		/// Overrides several designer values: row height becomes 80 instead of 25, edit style
		/// becomes Hotkeys, and the last column now stretches. Column 0 is the single fixed column,
		/// narrowed to 20.
		/// </summary>
		private void InitializeGrid()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			issuesGrid.Localizer = localizer;

			issuesGrid.Data.Columns[0].BasicWidth = 20;

			issuesGrid.EditStyle = EditStyle.Hotkeys;
			issuesGrid.DefaultRowHeight = 80;

			idColumn = issuesGrid.AddEditableColumn("IdColumn", "IdColumn", 80);
			idColumn.EditorType = ValueEditorType.CheckBox;

			issueColumn = issuesGrid.AddEditableColumn("IssueColumn", "IssueColumn", 200);
			issueColumn.IsEditable = true;
			// The Custom editor type, together with the FormattedText column type, is what
			// IssueGrid_EditorShowing checks before showing customTextEditor.
			issueColumn.EditorType = ValueEditorType.Custom;
			issueColumn.Type = typeof(FormattedText);

			issuesGrid.ExtendLastColumn = true;
		}

		/// <summary>
		/// Rows are cleared and refilled between BeginUpdate and EndUpdate. The leading null fills
		/// the fixed column, and Tag links each row to its issue for later lookups.
		/// </summary>
		public void BindData()
		{
			if (useCase == null) return;

			issuesGrid.BeginUpdate();
			issuesGrid.ClearNonFixedRows();

			foreach (UmlUseCaseOpenIssue openIssue in useCase.OpenIssues)
			{
				GridRow gridRow = issuesGrid.AddRow(
					null
					, openIssue.CustomID
					, openIssue.Description
				);

				gridRow.Tag = openIssue;
			}

			issuesGrid.EndUpdate();
		}

		#endregion

		#region Toolbar Support

		private void InitializeToolbar()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

			addButton = mainToolbar.AddButton(
			  "Add"
			  , SvgIcon.FromBytes(Resources.Add1)
			  , new ItemEventHandler(AddButton_Click)
			  , true
		  );

			deleteButton = mainToolbar.AddButton(
				"Delete"
				, SvgIcon.FromBytes(Resources.Delete1)
				, new ItemEventHandler(DeleteButton_Click)
				, true
			);

			mainToolbar.AddSeparator();

			pasteButton = mainToolbar.AddButton(
			  "Paste"
			  , SvgIcon.FromBytes(Resources.Paste1)
			  , new ItemEventHandler(PasteButton_Click)
			  , true
			);

		}

		private void PasteButton_Click(object sender, ItemEventArgs e)
		{
			PasteOpenIssues();
		}

		/// <summary>
		/// The clipboard RTF is loaded into a hidden RichTextBox to get plain lines; if that yields
		/// no text, plain clipboard text is used instead. Every line, including an empty one,
		/// becomes an issue. A leading token becomes the CustomID only if
		/// StringUtils.ContainsNumber accepts it. For example, "12 Login fails" gives ID "12" and
		/// description "Login fails" if "12" is accepted. "Open question" gives an empty ID and the
		/// whole line as its description.
		/// </summary>
		private void PasteOpenIssues()
		{
			RichTextBox textBox = new RichTextBox();
			textBox.Rtf = Clipboard.GetText(TextDataFormat.Rtf);
			textBox.SelectAll();
			textBox.SelectionAlignment = HorizontalAlignment.Left;

			if (textBox.Text.Length == 0)
			{
				textBox.Text = Clipboard.GetText(TextDataFormat.Text);
				textBox.SelectAll();
				textBox.SelectionAlignment = HorizontalAlignment.Left;
			}

			if (textBox.Text.Length > 0)
			{
				List<Command> commands = new List<Command>();
				List<UmlUseCaseOpenIssue> openIssues = new List<UmlUseCaseOpenIssue>();

				int i = 0;

				foreach (string line in textBox.Lines)
				{
					string trimLine = line.Trim();

					// A line with no space or tab gives -1, so the whole trimmed line becomes the
					// description.
					int firstSpace = trimLine.IndexOfAny(new char[] { ' ', '\t' }, 0);
					string firstWord = "";
					string otherWords = trimLine;

					if (firstSpace > 0 && firstSpace < line.Length)
					{
						firstWord = trimLine.Substring(0, firstSpace).TrimEnd();

						if (StringUtils.ContainsNumber(firstWord))
						{
							otherWords = trimLine.Substring(firstSpace + 1).Trim();
						}
						else
						{
							firstWord = "";
						};
					}

					UmlUseCaseOpenIssue openIssue = new UmlUseCaseOpenIssue();
					openIssue.CustomID = firstWord;
					openIssue.Description = new FormattedText(otherWords);
					openIssues.Add(openIssue);

					AddUseCaseOpenIssueCommand openIssueCommand = new AddUseCaseOpenIssueCommand(useCase, openIssue);
					commands.Add(openIssueCommand);

					i++;
				}

				// All additions go into one combined command. BindData is needed afterwards
				// because ApplyCommand only rebinds in ConfirmedExecution mode.
				CombinedCommand commandList = new CombinedCommand("PasteOpenIssues", commands);
				ApplyCommand(commandList);

				BindData();
			}

			textBox.Dispose();
		}

		private void AddButton_Click(object sender, ItemEventArgs e)
		{
			InsertOpenIssue(false);
		}

		private void DeleteButton_Click(object sender, ItemEventArgs e)
		{
			DeleteSelectedOpenIssues();
		}

		/// <summary>
		/// Returns true only if at least one issue was selected and deleted. Any edit in progress
		/// is cancelled before the rows are removed and rebuilt.
		/// </summary>
		private bool DeleteSelectedOpenIssues()
		{
			List<UmlUseCaseOpenIssue> openIssues = GetSelectedOpenIssues();

			if (openIssues.Count > 0)
			{
				issuesGrid.CancelEditing();

				List<Command> commands = new List<Command>();

				foreach (UmlUseCaseOpenIssue openIssue in openIssues)
				{
					commands.Add(new DeleteUseCaseOpenIssueCommand(useCase, openIssue));
				}

				CombinedCommand commandList = new CombinedCommand("DeleteOpenIssue", commands);
				ApplyCommand(commandList);

				BindData();

				return true;
			}
			else
				return false;
		}

		#endregion

		#region Event Handlers

		private void InsertOpenIssue(bool above)
		{
			UmlUseCaseOpenIssue openIssue = new UmlUseCaseOpenIssue();
			InsertOpenIssue(openIssue, above);
		}

		private void InsertOpenIssue(UmlUseCaseOpenIssue openIssue, bool above)
		{
			InsertOpenIssues(new List<UmlUseCaseOpenIssue>() { openIssue }, above);
		}

		/// <summary>
		/// Returns null when there is no current row or its tag is not an issue, such as the fixed
		/// header row.
		/// </summary>
		private UmlUseCaseOpenIssue GetSelectedOpenIssue()
		{
			UmlUseCaseOpenIssue selectedOpenIssue = issuesGrid.CurrentRow?.Tag as UmlUseCaseOpenIssue;

			if (selectedOpenIssue != null)
			{
				return selectedOpenIssue;
			}
			else
				return null;
		}

		/// <summary>
		/// Uses the selected rows first. Only if none of them carries an issue does it fall back to
		/// the current row, and only past index 0, the single fixed header row.
		/// </summary>
		private List<UmlUseCaseOpenIssue> GetSelectedOpenIssues()
		{
			List<UmlUseCaseOpenIssue> selectedOpenIssues = new List<UmlUseCaseOpenIssue>();

			foreach (GridRow selectedGridRow in issuesGrid.SelectedRows)
			{
				UmlUseCaseOpenIssue selectedOpenIssue = selectedGridRow.Tag as UmlUseCaseOpenIssue;

				if (selectedOpenIssue != null)
				{
					selectedOpenIssues.Add(selectedOpenIssue);
				}
			}

			if (selectedOpenIssues.Count == 0 && issuesGrid.CurrentRowIndex > 0)
			{
				UmlUseCaseOpenIssue selectedOpenIssue = issuesGrid.CurrentRow?.Tag as UmlUseCaseOpenIssue;

				if (selectedOpenIssue != null)
				{
					selectedOpenIssues.Add(selectedOpenIssue);
				}
			}

			return selectedOpenIssues;
		}

		private IReadOnlyList<UmlUseCaseOpenIssue> GetOpenIssues()
		{
			return UseCase.OpenIssues;
		}

		#endregion

		/// <summary>
		/// Pending cell edits are committed first, so they are not lost when the rows are rebuilt.
		/// Each new issue gets the next number from GetOpenIssueNumber.
		/// </summary>
		private void InsertOpenIssues(List<UmlUseCaseOpenIssue> openIssues, bool above)
		{
			if (openIssues == null || openIssues.Count == 0) return;

			issuesGrid.ConfirmEditing(ConfirmEditingReason.Undefined);

			UmlUseCaseOpenIssue selectedOpenIssue = GetSelectedOpenIssue();

			if (selectedOpenIssue != null)
			{
				// Inserting above or below a selection

				int insertIndex = GetOpenIssues().IndexOf(selectedOpenIssue);

				// Inserting below moves the start one position down. For example, with the
				// selected issue at index 2, the new issues go to 3, 4 and so on; inserting above
				// starts at 2.
				if (!above) insertIndex++;

				List<Command> commands = new List<Command>();

				foreach (UmlUseCaseOpenIssue openIssue in openIssues)
				{
					// Set the ID
					openIssue.CustomID = useCase.GetOpenIssueNumber();

					// Add the command
					commands.Add(new InsertUseCaseOpenIssueCommand(useCase, openIssue, insertIndex));

					insertIndex++;
				}

				CombinedCommand commandList = new CombinedCommand("AddOpenIssue", commands);
				ApplyCommand(commandList);

				// Now get the row associated with the issue and set the current row

				UmlUseCaseOpenIssue lastOpenIssue = openIssues.Last();
				// In ImmediateExection mode nothing here has rebound the grid, so the new row may
				// not exist yet; BindData is then run and the lookup repeated.
				GridRow openIssueRow = GetOpenIssueRow(lastOpenIssue);

				if (openIssueRow == null) // A workaround to make sure the row exists
				{
					BindData();
					openIssueRow = GetOpenIssueRow(lastOpenIssue);
				}

				if (openIssueRow != null)
				{
					issuesGrid.CurrentRowIndex = openIssueRow.Index;
					issuesGrid.CurrentColumnIndex = GetDefaultColumnIndex();
					// Moves focus to the description of the last inserted issue and opens its
					// editor right away.
					issuesGrid.BeginEditing();
				}
			}
			else
			{
				// Inserting at the end
				List<Command> commands = new List<Command>();

				foreach (UmlUseCaseOpenIssue openIssue in openIssues)
				{
					// Set the ID
					openIssue.CustomID = useCase.GetOpenIssueNumber();
					commands.Add(new AddUseCaseOpenIssueCommand(useCase, openIssue));
				}

				// A single issue is applied as its own command; only batches are wrapped in a
				// combined command.
				if (commands.Count == 1)
					ApplyCommand(commands.First());
				else
				{
					CombinedCommand commandList = new CombinedCommand("AppendUseCaseOpenIssues", commands);
					ApplyCommand(commandList);
				}

				// Now get the row associated with the issue and set the current row

				UmlUseCaseOpenIssue lastOpenIssue = openIssues.Last();
				GridRow openIssueRow = GetOpenIssueRow(lastOpenIssue);

				if (openIssueRow == null) // A workaround to make sure the row exists
				{
					BindData();
					openIssueRow = GetOpenIssueRow(lastOpenIssue);
				}

				if (openIssueRow != null)
				{
					// When appending, the last new row becomes current, but editing is not
					// started.
					issuesGrid.CurrentRowIndex = openIssueRow.Index;
				}
			}
		}

		/// <summary>
		/// Scanning starts at FixedRows to skip the header. Matching is by reference on the row Tag
		/// set in BindData.
		/// </summary>
		private GridRow GetOpenIssueRow(UmlUseCaseOpenIssue openIssue)
		{
			for (int i = issuesGrid.FixedRows; i < issuesGrid.Data.Rows.Count; i++)
			{
				if (issuesGrid.Data.Rows[i].Tag == openIssue)
				{
					return issuesGrid.Data.Rows[i];
				}
			}

			return null;
		}

		private int GetDefaultColumnIndex()
		{
			return issueColumn.Index;
		}

		/// <summary>
		/// ConfirmedExecution runs the command directly and rebinds. ImmediateExection hands it to
		/// the project. Any other mode runs nothing, yet DataChanged is still raised.
		/// </summary>
		private void ApplyCommand(Command command)
		{
			if (CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
			{
				command.Execute();

				BindData();
			}
			else if (CommandExecutionMode == DefinitionCommandExecutionMode.ImmediateExection)
			{
				Project.Execute(command);
			}

			OnDataChanged(EventArgs.Empty);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			return localizer;
		}

		/// <summary>
		/// The issue is taken from the grid's current row, not from the event arguments. A command
		/// is issued only when the new value differs from the stored one. A null ID is stored as an
		/// empty string, and a description value that is not FormattedText is passed on as null.
		/// </summary>
		private void IssuesGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			// There is only one row we need to look at
			UmlUseCaseOpenIssue openIssue = issuesGrid.CurrentRow.Tag as UmlUseCaseOpenIssue;

			if (openIssue != null)
			{
				if (e.ColumnIndex == idColumn.Index)
				{
					if (e.NewValue == null || !e.NewValue.Equals(openIssue.CustomID))
					{
						SetUseCaseOpenIssueIDCommand command =
							new SetUseCaseOpenIssueIDCommand(
								openIssue
								, (e.NewValue ?? "").ToString()
							);

						ApplyCommand(command);
					}
				}
				else if (e.ColumnIndex == issueColumn.Index)
				{
					if (e.NewValue == null || !e.NewValue.Equals(openIssue.Description))
					{
						SetUseCaseOpenIssueDescriptionCommand command =
							new SetUseCaseOpenIssueDescriptionCommand(
								openIssue
								, e.NewValue as FormattedText
							);

						ApplyCommand(command);
					}
				}
			}
		}

		/// <summary>
		/// Only the FormattedText column gets the custom editor. Project and ActiveElement are
		/// assigned after ShowInGrid.
		/// </summary>
		private void IssueGrid_EditorShowing(object sender, CustomEditorEventArgs e)
		{
			if (e.Column.Type == typeof(FormattedText))
			{
				customTextEditor.ShowInGrid(e);
				customTextEditor.Project = this.Project;
				customTextEditor.ActiveElement = this.useCase;
			}
		}

		#region Keyboard Support

		/// <summary>
		/// Ctrl+V is turned into pasting issues, and Handled keeps the grid from processing the key
		/// itself.
		/// </summary>
		private void IssuesGrid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.V && e.Control)
			{
				PasteOpenIssues();
				e.Handled = true;
			}
		}

		#endregion

		#region InitializeComponent

		/// <summary>
		/// Designer-style setup. FixedRows and FixedColumns of 1 give the header row and the narrow
		/// leading column that BindData fills with null. Row height, edit style and column
		/// extension are later replaced by InitializeGrid.
		/// </summary>
		private void InitializeComponent()
		{
			issuesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			SuspendLayout();

			// issuesGrid
			issuesGrid.AllowAddNewRow = false;
			issuesGrid.AllowColumnDrag = false;
			issuesGrid.AllowDeleteRow = false;
			issuesGrid.AllowEditing = true;
			issuesGrid.AllowMultiSelect = false;
			issuesGrid.AllowPasteRows = false;
			issuesGrid.AllowRowDrag = false;
			issuesGrid.AllowRowResizing = false;
			issuesGrid.AllowSort = true;
			issuesGrid.ArrowColor = SystemColors.WindowText;
			issuesGrid.AutoScrollAreaSize = 20;
			issuesGrid.BackColor = SystemColors.Window;
			issuesGrid.BorderColor = SystemColors.ControlDark;
			issuesGrid.CheckOnlyOnExactClick = false;
			issuesGrid.ColumnAutoSize = false;
			issuesGrid.ColumnLineColor = SystemColors.WindowText;
			issuesGrid.DefaultRowHeight = 25;
			issuesGrid.Dock = DockStyle.Fill;
			issuesGrid.EditStyle = EditStyle.FocusClick;
			issuesGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
			issuesGrid.ExtendLastColumn = false;
			issuesGrid.FixedBackColor1 = SystemColors.ButtonFace;
			issuesGrid.FixedBackColor2 = SystemColors.ButtonFace;
			issuesGrid.FixedCellEditStyle = EditStyle.Undefined;
			issuesGrid.FixedColumnLineColor = SystemColors.WindowText;
			issuesGrid.FixedColumns = 1;
			issuesGrid.FixedForeColor = SystemColors.ControlText;
			issuesGrid.FixedRows = 1;
			issuesGrid.ForeColor = SystemColors.WindowText;
			issuesGrid.IconColor = SystemColors.WindowText;
			issuesGrid.Location = new Point(0, 0);
			issuesGrid.Name = "fastGrid";
			issuesGrid.NodeButtonBackgroundColor = Color.White;
			issuesGrid.NodeButtonBorderColor = Color.Gray;
			issuesGrid.OffsetOnlyTreeColumn = false;
			issuesGrid.SelectedArrowColor = Color.Black;
			issuesGrid.ShowColumnLines = true;
			issuesGrid.ShowRowLines = true;
			issuesGrid.Size = new Size(401, 356);
			issuesGrid.SymbolColor = Color.Black;
			issuesGrid.TabIndex = 0;
			issuesGrid.VerticalTextInColumns = false;
			issuesGrid.CellEdited += new FastGrid.CellEditedEventHandler(IssuesGrid_CellEdited);
			issuesGrid.EditorShowing += new FastGrid.EditorShowingEventHandler(IssueGrid_EditorShowing);
			issuesGrid.KeyDown += new KeyEventHandler(IssuesGrid_KeyDown);
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(issuesGrid);
			Name = "OpenIssuesEditor";
			Size = new Size(401, 356);
			ResumeLayout(false);
		}

		private GarreTix.Controls.FastGrid.FastGrid issuesGrid;

		/// <summary>
		/// Backing field for UseCase. Most members read it without a null check, so a use case must
		/// be assigned before the toolbar or grid is used.
		/// </summary>
		private UmlUseCase useCase;

		#endregion

	}
}
