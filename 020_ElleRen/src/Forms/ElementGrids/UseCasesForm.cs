/*
 * Shows every use case in the project as a row of an editable grid and lets the user search it,
 * change use case fields in place, reorder priorities, add, delete, open, export and print use
 * cases. Each time the form is activated, BindData rebuilds the columns through InitializeGrid and
 * refills the rows, sorted by PrecisePriority from highest to lowest. A hidden last column holds
 * the UmlUseCase object itself, and every handler uses it to map the current row back to its model
 * element. Cell edits, priority swaps, additions and deletions are all sent to the project as
 * commands through Project.Execute rather than by setting properties directly. The order of
 * columns in InitializeGrid must match the order of values passed to AddRow in BindData.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Diagramming.Tools.Uml;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Forms.UseCases;
using ElleRen.Printing.Tables;
using Parsers = GarreTix.Common.Utils.Parsers;
using ElleRen.Properties;

#endregion

namespace ElleRen.Forms.ElementGrids
{
	public class UseCasesForm : EnhancedForm
	{
		/// <summary>
		/// This name is also the key passed to GetSpecializedLocalizer in InitializeGrid, so
		/// changing it changes which localized column headers are looked up.
		/// </summary>
		public override string LocalizedFormName
		{
			get { return "UseCasesForm"; }
		}

		private MainForm mainForm;
		/// <summary>
		/// One editor instance is created in the constructor and reused for every FormattedText
		/// cell that grid_EditorShowing routes to it.
		/// </summary>
		private FormattedTextEditor customTextEditor;
		/// <summary>
		/// Supplies the use cases and actors shown in the grid and receives every command; the
		/// Project property and this field are the same storage and are used interchangeably.
		/// </summary>
		private Project project;
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// These column fields are replaced on every InitializeGrid call; grid_CellEdited compares
		/// the edited column index against them, so they always describe the current grid layout.
		/// </summary>
		private GridColumn precisePriorityColumn;
		private GridColumn idColumn;
		private GridColumn nameColumn;
		private GridColumn customIDColumn;
		private GridColumn stateColumn;
		private GridColumn scopeColumn;
		private GridColumn levelColumn;
		private GridColumn briefDescriptionColumn;
		private GridColumn primaryActorColumn;
		private GridColumn preConditionColumn;
		private GridColumn minimalGuaranteesColumn;
		private GridColumn successGuaranteesColumn;
		private GridColumn frequencyOfUseColumn;
		private GridColumn triggersColumn;
		/// <summary>
		/// Holds the UmlUseCase object of each row; GetSelectedUseCase, SelectUseCase and
		/// grid_CellEdited read it to find the model element behind a row.
		/// </summary>
		private GridColumn itemColumn;
		/// <summary>
		/// Passed to UseCaseTool.CreateUmlUseCase when a new use case is added.
		/// </summary>
		private ICommonToolSettings settings;
		private IContainer components;
		private FastGrid grid;
		private ToolStrip mainToolStrip;
		private ToolStripLabel findToolStripLabel;
		private ToolStripTextBox filterTextBox;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton exportToolStripButton;
		private ToolStripButton refreshToolStripButton;
		private ToolStripSeparator toolStripSeparator2;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem openDefinitionToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton higherPriorityToolStripButton;
		private ToolStripButton lowerPriorityToolStripButton;
		private ToolStripButton addUseCaseToolStripButton;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem lowerPriorityToolStripMenuItem;
		private ToolStripMenuItem higherPriorityToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripButton printToolStripButton;

		/// <summary>
		/// The grid is left empty here; it is first filled when the form is activated.
		/// </summary>
		public UseCasesForm(MainForm mainForm, Project project, ICommonToolSettings settings)
		{
			InitializeComponent();

			this.customTextEditor = new FormattedTextEditor();

			this.settings = settings;
			this.mainForm = mainForm;
			this.project = project;

			mainToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
			contextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Reloads the icon from the resources of the runtime type, whereas InitializeComponent
			// used the resources of UseCasesForm itself.
			this.Icon = ((global::System.Drawing.Icon)(new global::System.ComponentModel.ComponentResourceManager(this.GetType()).GetObject("$this.Icon")));
		}

		public override SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = base.ApplyLocalization();
			// The context menu items carry ## placeholder texts from InitializeComponent and are
			// passed to the localizer here.
			localizer.LocalizeToolStrip(contextMenuStrip);
			return localizer;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.HasUseCases))
			{
				// The grid is rebuilt on every activation, so changes made in other windows show
				// up when the user returns to this form.
				BindData();
			}
			else
			{
				// The form is disabled first so it takes no input before the queued close runs.
				this.Enabled = false;
				// Close is queued with BeginInvoke, so it runs after the activation handler has
				// returned instead of inside it.
				BeginInvoke(new MethodInvoker(CloseIt));
			}
		}

		private void CloseIt()
		{
			this.Close();
		}

		/// <summary>
		/// Builds 16 columns in a fixed order: blank fixed column, ID, PrecisePriority, State,
		/// Scope, Level, Name, CID, PrimaryActor, BriefDescription, PreCondition,
		/// MinimalGuarantees, SuccessGuarantees, Triggers, FrequencyOfUse and Item, matching the
		/// AddRow arguments in BindData.
		/// </summary>
		private void InitializeGrid()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

			grid.FixedColumns = 1;
			grid.FixedRows = 1;
			grid.DefaultRowHeight = 40;
			// Clearing the grid and then adding the header row means data rows start at index 1,
			// which is why the loops over rows start at 1.
			grid.Clear();
			GridRow topRow = grid.AddRow(false);
			topRow.BasicHeight = 20;
			grid.AddColumn("", "", 20);

			idColumn = new GridColumn(grid.Data, "ID", "ID", false);
			grid.AddColumn(idColumn);

			precisePriorityColumn = grid.AddColumn("PrecisePriority", localizer.Get("PrecisePriority"), 50);
			precisePriorityColumn.EditorType = ValueEditorType.Integer;
			// The column is hidden, but its values still drive the row order and the priority
			// swaps.
			precisePriorityColumn.Visible = false;

			stateColumn = grid.AddColumn("State", localizer.Get("State"), 30);
			stateColumn.EditorType = ValueEditorType.Options;
			stateColumn.Items.AddRange(UseCaseState.States);
			stateColumn.IsEditable = true;

			scopeColumn = grid.AddColumn("Scope", localizer.Get("Scope"), 30);
			scopeColumn.EditorType = ValueEditorType.Options;
			scopeColumn.Items.AddRange(DesignScope.DesignScopes);
			scopeColumn.IsEditable = true;

			levelColumn = grid.AddColumn("Level", localizer.Get("Level"), 30);
			levelColumn.EditorType = ValueEditorType.Options;
			levelColumn.Items.AddRange(GoalLevel.GoalLevels);
			levelColumn.IsEditable = true;

			nameColumn = grid.AddColumn("Name", localizer.Get("Name"));
			nameColumn.IsEditable = true;

			customIDColumn = grid.AddColumn("CID", localizer.Get("ID"), 50);
			customIDColumn.IsEditable = true;

			primaryActorColumn = grid.AddColumn("PrimaryActor", localizer.Get("PrimaryActor"), 80);
			primaryActorColumn.EditorType = ValueEditorType.Options;
			// The actor list is taken once per rebuild, so actors added later appear as options
			// only after the next BindData.
			primaryActorColumn.Items.AddRange(project.GetElements(true, true, true, x => x is UmlActor).Select(x => (object)x));
			primaryActorColumn.IsEditable = true;

			briefDescriptionColumn = grid.AddColumn("BriefDescription", localizer.Get("BriefDescription"), 250);
			briefDescriptionColumn.EditorType = ValueEditorType.FormattedText;
			// Setting Type to FormattedText is what grid_EditorShowing checks to open the custom
			// text editor for this column.
			briefDescriptionColumn.Type = typeof(FormattedText);
			briefDescriptionColumn.IsEditable = true;

			preConditionColumn = grid.AddColumn("PreCondition", localizer.Get("PreCondition"));
			preConditionColumn.IsEditable = true;

			minimalGuaranteesColumn = grid.AddColumn("MinimalGuarantees", localizer.Get("MinimalGuarantees"));
			minimalGuaranteesColumn.IsEditable = true;

			successGuaranteesColumn = grid.AddColumn("SuccessGuarantees", localizer.Get("SuccessGuarantees"));
			successGuaranteesColumn.IsEditable = true;

			triggersColumn = grid.AddColumn("Triggers", localizer.Get("Triggers"));
			triggersColumn.IsEditable = true;

			frequencyOfUseColumn = grid.AddColumn("FrequencyOfUse", localizer.Get("FrequencyOfUse"));
			frequencyOfUseColumn.IsEditable = true;

			itemColumn = new GridColumn(grid.Data, "Item", "", false);
			grid.AddColumn(itemColumn);
		}

		private void BindData()
		{
			// BeginUpdate and EndUpdate bracket the whole rebuild.
			grid.BeginUpdate();

			InitializeGrid();

			// One style object is shared by all unused rows; alpha 40 makes the red a light tint
			// over the cell background.
			GridStyle unusedStyle = new GridStyle();
			unusedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);

			// Sorting descending puts the highest PrecisePriority at the top; for example,
			// priorities 30, 10 and 20 are listed as 30, 20, 10.
			foreach (UmlUseCase umlUseCase in project.GetElements(true, true, true, null)
				.Where(x => x is UmlUseCase)
				.Select(x => (UmlUseCase)x)
				.OrderByDescending(x => x.PrecisePriority)
				.ToList())
			{
				GridRow row = grid.AddRow(
					"",
					umlUseCase.Uid,
					umlUseCase.PrecisePriority,
					umlUseCase.State,
					umlUseCase.DesignScope,
					umlUseCase.GoalLevel,
					umlUseCase.Name,
					umlUseCase.CustomID,
					umlUseCase.PrimaryActor,
					umlUseCase.FormattedDescription,
					umlUseCase.PreCondition,
					umlUseCase.MinimalGuarantees,
					umlUseCase.SuccessGuarantees,
					umlUseCase.Triggers,
					umlUseCase.FrequencyOfUse,
					umlUseCase
				);

				// Use cases whose IsUsed is false are marked with the red style.
				if (!umlUseCase.IsUsed)
				{
					row.Style = unusedStyle;
				}
			}

			grid.EndUpdate();
		}

		private void exportToolStripButton_Click(object sender, EventArgs e)
		{
			// Export is entirely handled by the grid's own Save.
			grid.Save();
		}

		private void filterTextBox_TextChanged(object sender, EventArgs e)
		{
			ApplyNameFilter(filterTextBox.Text);
		}

		/// <summary>
		/// Despite the parameter name, the filter is a case-insensitive substring match against
		/// seven text columns: name, custom ID, brief description, precondition, both guarantees
		/// and triggers. For example, "LOGIN" becomes "login" and keeps a row named "User login"
		/// visible. An empty filter matches every row, because Contains("") is true. State, Scope,
		/// Level, PrimaryActor and FrequencyOfUse are not searched.
		/// </summary>
		private void ApplyNameFilter(string nameFilter)
		{
			nameFilter = nameFilter.ToLower();

			for (int rowIndex = 1; rowIndex < grid.Data.Rows.Count; rowIndex++)
			{
				string name = grid.Data.GetCell(nameColumn, rowIndex).Value.ToString().ToLower();
				string customID = grid.Data.GetCell(customIDColumn, rowIndex).Value.ToString().ToLower();
				// This cell holds a FormattedText, so whatever its ToString returns is what gets
				// matched.
				string description = grid.Data.GetCell(briefDescriptionColumn, rowIndex).Value.ToString().ToLower();
				string preCondition = grid.Data.GetCell(preConditionColumn, rowIndex).Value.ToString().ToLower();
				string minimalGuarantees = grid.Data.GetCell(minimalGuaranteesColumn, rowIndex).Value.ToString().ToLower();
				string successGuarantees = grid.Data.GetCell(successGuaranteesColumn, rowIndex).Value.ToString().ToLower();
				string triggers = grid.Data.GetCell(triggersColumn, rowIndex).Value.ToString().ToLower();

				if (name.Contains(nameFilter)
					|| customID.Contains(nameFilter)
					|| description.Contains(nameFilter)
					|| preCondition.Contains(nameFilter)
					|| minimalGuarantees.Contains(nameFilter)
					|| successGuarantees.Contains(nameFilter)
					|| triggers.Contains(nameFilter))
				{
					grid.Data.Rows[rowIndex].Visible = true;
				}
				else
				{
					grid.Data.Rows[rowIndex].Visible = false;
				}
			}

			// The layout is recomputed once, after all row visibility flags have been set.
			grid.Data.UpdateLayout();
		}

		/// <summary>
		/// The use case is read from the Item cell of the grid's current row. Each handled column
		/// becomes its own command run through project.Execute. Text columns turn a null value into
		/// an empty string. State, Scope and Level use "as", so a value of another type is passed
		/// on as null. Description and actor are cast directly. Edits to ID and Item are ignored,
		/// and the grid is not rebuilt afterwards, so a row keeps its position until the next
		/// BindData.
		/// </summary>
		private void grid_CellEdited(object sender, CellEditedEventArgs e)
		{
			GridCell itemCell = grid.Data.GetCell("Item", grid.CurrentRowIndex);

			if (itemCell != null)
			{
				UmlUseCase useCase = itemCell.Value as UmlUseCase;
				if (useCase != null)
				{
					// name column
					if (e.ColumnIndex == nameColumn.Index)
					{
						RenameCommand command = new RenameCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// customID column
					if (e.ColumnIndex == customIDColumn.Index)
					{
						SetCustomIDCommand command = new SetCustomIDCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// state column
					if (e.ColumnIndex == stateColumn.Index)
					{
						SetUseCaseStateCommand command = new SetUseCaseStateCommand(
							useCase,
							e.NewValue as UseCaseState);
						project.Execute(command);
					}
					else
					// brief description column
					if (e.ColumnIndex == briefDescriptionColumn.Index)
					{
						SetUseCaseDescriptionCommand command = new SetUseCaseDescriptionCommand(
							useCase,
							(FormattedText)e.NewValue);
						project.Execute(command);
					}
					else
					// pre condition column
					if (e.ColumnIndex == preConditionColumn.Index)
					{
						SetUseCasePreConditionCommand command = new SetUseCasePreConditionCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// minimal guarantee column
					if (e.ColumnIndex == minimalGuaranteesColumn.Index)
					{
						SetUseCaseMinimalGuaranteesCommand command = new SetUseCaseMinimalGuaranteesCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// success guarantee column
					if (e.ColumnIndex == successGuaranteesColumn.Index)
					{
						SetUseCaseSuccessGuaranteesCommand command = new SetUseCaseSuccessGuaranteesCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// scope column
					if (e.ColumnIndex == scopeColumn.Index)
					{
						SetUseCaseDesignScopeCommand command = new SetUseCaseDesignScopeCommand(
							useCase,
							e.NewValue as DesignScope);
						project.Execute(command);
					}
					else
					// level column
					if (e.ColumnIndex == levelColumn.Index)
					{
						SetUseCaseGoalLevelCommand command = new SetUseCaseGoalLevelCommand(
							useCase,
							e.NewValue as GoalLevel);
						project.Execute(command);
					}
					else
					// frequency of use column
					if (e.ColumnIndex == frequencyOfUseColumn.Index)
					{
						SetUseCaseFrequencyOfUseCommand command = new SetUseCaseFrequencyOfUseCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
					else
					// primary actor column
					if (e.ColumnIndex == primaryActorColumn.Index)
					{
						SetUseCasePrimaryActorCommand command = new SetUseCasePrimaryActorCommand(
							useCase,
							(UmlActor)e.NewValue);
						project.Execute(command);
					}
					else
					// precise priority column
					if (e.ColumnIndex == precisePriorityColumn.Index)
					{
						SetUseCasePrecisePriorityCommand command = new SetUseCasePrecisePriorityCommand(
							useCase,
							Parsers.ParseInt((e.NewValue ?? "").ToString(), 0));
						project.Execute(command);
					}
					else
					// triggers column
					if (e.ColumnIndex == triggersColumn.Index)
					{
						SetUseCaseTriggersCommand command = new SetUseCaseTriggersCommand(
							useCase,
							(e.NewValue ?? "").ToString());
						project.Execute(command);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilding recreates all rows and reloads the actor options; the text in filterTextBox
		/// is not applied again.
		/// </summary>
		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			BindData();
		}

		private void grid_DoubleClick(object sender, EventArgs e)
		{
		}

		private void openDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UmlUseCase useCase = GetSelectedUseCase();
			if (useCase != null)
			{
				UseCaseDialogs.ShowUseCaseDefinition(mainForm, useCase);
			}
		}

		/// <summary>
		/// Returns null when there is no current row or when the current row's Item cell does not
		/// hold a UmlUseCase.
		/// </summary>
		private UmlUseCase GetSelectedUseCase()
		{
			GridCell cell = grid.Data.GetCell(itemColumn, grid.CurrentRowIndex);
			if (cell != null)
			{
				if (cell.Value is UmlUseCase)
				{
					return (UmlUseCase)cell.Value;
				}
			}
			return null;
		}

		private void grid_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a right click opens the menu, at the mouse position in grid coordinates; the
			// menu acts on whatever row is current.
			if (e.Button == MouseButtons.Right)
			{
				contextMenuStrip.Show(grid, e.Location);
			}
		}

		private void higherPriorityToolStripButton_Click(object sender, EventArgs e)
		{
			HigherPriority();
		}

		/// <summary>
		/// Swaps the selected use case's priority with the next higher one. Example: with A=10,
		/// B=20 and C=30 and A selected, B is the nearest higher item, so A becomes 20 and B
		/// becomes 10. Both commands are built before the combined command runs, so the second one
		/// still reads A's old value of 10.
		/// </summary>
		private void HigherPriority()
		{
			UmlUseCase currentUseCase = GetSelectedUseCase();

			if (currentUseCase != null)
			{
				List<UmlUseCase> allUseCases = Project.GetAllModelElementsInProject()
					.Where(x => (x is UmlUseCase))
					.Select(x => (UmlUseCase)x)
					.ToList();

				// CheckPriorities decides whether the list must be normalized first; normalizing
				// runs before the neighbour search so that the search reads the updated values.
				if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(allUseCases))
				{
					Project.Execute(new NormalizeUseCasePrioritiesCommand(allUseCases));
				}

				// Only strictly greater priorities count, so an item with the same priority as the
				// selected one is never chosen.
				UmlUseCase higherItem = allUseCases
					.Where(x => x.PrecisePriority > currentUseCase.PrecisePriority)
					.OrderBy(x => x.PrecisePriority).FirstOrDefault();

				// If the selected use case already has the highest priority, nothing changes and
				// the grid is not rebuilt.
				if (higherItem != null)
				{
					List<Command> commands = new List<Command>();
					commands.Add(new SetUseCasePrecisePriorityCommand(currentUseCase, higherItem.PrecisePriority));
					commands.Add(new SetUseCasePrecisePriorityCommand(higherItem, currentUseCase.PrecisePriority));
					Project.Execute(new CombinedCommand("SetHigherPriority", commands));

					// The rebuild re-sorts the rows, so the moved use case is then found by
					// reference and made current again.
					BindData();
					SelectUseCase(currentUseCase);
				}
			}
		}

		private void lowerPriorityToolStripButton_Click(object sender, EventArgs e)
		{
			LowerPriority();
		}

		/// <summary>
		/// Mirror of HigherPriority: the nearest strictly lower priority is swapped in. With A=10,
		/// B=20 and C=30 and C selected, B is chosen, so C becomes 20 and B becomes 30.
		/// </summary>
		private void LowerPriority()
		{
			UmlUseCase currentUseCase = GetSelectedUseCase();
			if (currentUseCase != null)
			{
				List<UmlUseCase> allUseCases = Project.GetAllModelElementsInProject()
					.Where(x => (x is UmlUseCase))
					.Select(x => (UmlUseCase)x)
					.ToList();

				if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(allUseCases))
				{
					Project.Execute(new NormalizeUseCasePrioritiesCommand(allUseCases));
				}

				UmlUseCase lowerItem = allUseCases
					.Where(x => x.PrecisePriority < currentUseCase.PrecisePriority)
					.OrderByDescending(x => x.PrecisePriority).FirstOrDefault();

				if (lowerItem != null)
				{
					List<Command> commands = new List<Command>();
					commands.Add(new SetUseCasePrecisePriorityCommand(currentUseCase, lowerItem.PrecisePriority));
					commands.Add(new SetUseCasePrecisePriorityCommand(lowerItem, currentUseCase.PrecisePriority));
					Project.Execute(new CombinedCommand("SetLowerPriority", commands));

					BindData();

					SelectUseCase(currentUseCase);
				}
			}
		}

		/// <summary>
		/// Rows are compared by object reference in the Item column; if no row matches, the current
		/// row stays as it was.
		/// </summary>
		private void SelectUseCase(UmlUseCase useCase)
		{
			for (int rowIndex = 1; rowIndex < grid.Data.Rows.Count; rowIndex++)
			{
				if (grid.Data.GetCell(itemColumn, rowIndex).Value == useCase)
				{
					grid.CurrentRowIndex = rowIndex;
					break;
				}
			}
		}

		private void addUseCaseToolStripButton_Click(object sender, EventArgs e)
		{
			AddNewUseCase();
		}

		/// <summary>
		/// Creates a use case from the tool settings, adds it through a command, opens its editor
		/// as a window under the same MDI parent and then rebuilds the grid so the new row appears.
		/// </summary>
		private void AddNewUseCase()
		{
			UmlUseCase useCase = UseCaseTool.CreateUmlUseCase(project, settings);

			AddModelElementsCommand c1 = new AddModelElementsCommand(
				Project, new List<IModelElement>() { useCase });
			Project.Execute(c1);

			UseCaseEditorForm form = new UseCaseEditorForm(mainForm, useCase);
			form.MdiParent = this.MdiParent;
			form.Show();
			BindData();
		}

		private void lowerPriorityToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LowerPriority();
		}

		private void higherPriorityToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HigherPriority();
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Deletion goes through DeleteFromProjectCommand, and the grid is rebuilt afterwards
			// so the removed row disappears.
			UmlUseCase useCase = GetSelectedUseCase();

			if (useCase != null)
			{
				Project.Execute(new DeleteFromProjectCommand(new List<IModelElement>() { useCase }, project, false));
				BindData();
			}
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			// The print dialog receives the grid itself and is shown modally, owned by the parent
			// form.
			TablePrintForm form = new TablePrintForm(grid);
			form.ShowDialog(this.ParentForm);
		}

		private void grid_EditorShowing(object sender, CustomEditorEventArgs e)
		{
			// Only columns whose Type is FormattedText, here the brief description column, get the
			// custom editor; every other column uses the grid's own editors.
			if (e.Column.Type == typeof(FormattedText))
			{
				this.customTextEditor.ShowInGrid(e);
				this.customTextEditor.Project = this.project;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu strip, which InitializeComponent creates with
			// this.components as its container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::ElleRen.Forms.ElementGrids.UseCasesForm));
			this.grid = new global::GarreTix.Controls.FastGrid.FastGrid();
			this.mainToolStrip = new global::System.Windows.Forms.ToolStrip();
			this.findToolStripLabel = new global::System.Windows.Forms.ToolStripLabel();
			this.filterTextBox = new global::System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.addUseCaseToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
			this.higherPriorityToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.lowerPriorityToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
			this.exportToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.printToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.contextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.lowerPriorityToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.higherPriorityToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new global::System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.openDefinitionToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.mainToolStrip.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowAddNewRow = false;
			this.grid.AllowColumnDrag = false;
			this.grid.AllowMultiSelect = false;
			this.grid.AllowRowDrag = false;
			this.grid.AllowRowResizing = false;
			this.grid.AllowSort = true;
			this.grid.BackColor = global::System.Drawing.SystemColors.Window;
			this.grid.ColumnAutoSize = false;
			this.grid.CurrentColumnIndex = -1;
			this.grid.CurrentRowIndex = -1;
			this.grid.CustomEditor = null;
			this.grid.DefaultRowHeight = 20;
			this.grid.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.grid.EditStyle = global::GarreTix.Controls.FastGrid.EditStyle.Both;
			this.grid.ExtendLastColumn = false;
			this.grid.FixedCellEditStyle = ((global::GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.grid.FixedColumns = 1;
			this.grid.FixedRows = 1;
			this.grid.Location = new global::System.Drawing.Point(0, 25);
			this.grid.Name = "grid";
			this.grid.OffsetX = 0;
			this.grid.OffsetY = 0;
			this.grid.ShowColumnLines = true;
			this.grid.Size = new global::System.Drawing.Size(584, 390);
			this.grid.TabIndex = 0;
			this.grid.VerticalTextInColumns = false;
			this.grid.Zoom = 1F;
			this.grid.CellEdited += new global::GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.grid_CellEdited);
			this.grid.EditorShowing += new global::GarreTix.Controls.FastGrid.FastGrid.EditorShowingEventHandler(this.grid_EditorShowing);
			this.grid.DoubleClick += new global::System.EventHandler(this.grid_DoubleClick);
			this.grid.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.findToolStripLabel,
            this.filterTextBox,
            this.toolStripSeparator1,
            this.addUseCaseToolStripButton,
            this.toolStripSeparator4,
            this.higherPriorityToolStripButton,
            this.lowerPriorityToolStripButton,
            this.toolStripSeparator3,
            this.refreshToolStripButton,
            this.toolStripSeparator2,
            this.exportToolStripButton,
            this.printToolStripButton});
			this.mainToolStrip.Location = new global::System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new global::System.Drawing.Size(584, 25);
			this.mainToolStrip.TabIndex = 5;
			this.mainToolStrip.Text = "toolStrip1";
			// 
			// findToolStripLabel
			// 
			this.findToolStripLabel.Image = global::ElleRen.Properties.Resources.Search;
			this.findToolStripLabel.Name = "findToolStripLabel";
			this.findToolStripLabel.Size = new global::System.Drawing.Size(16, 22);
			// 
			// filterTextBox
			// 
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.Size = new global::System.Drawing.Size(150, 25);
			this.filterTextBox.TextChanged += new global::System.EventHandler(this.filterTextBox_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 25);
			// 
			// addUseCaseToolStripButton
			// 
			this.addUseCaseToolStripButton.Image = global::ElleRen.Properties.Resources.add;
			this.addUseCaseToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.addUseCaseToolStripButton.Name = "addUseCaseToolStripButton";
			this.addUseCaseToolStripButton.Size = new global::System.Drawing.Size(107, 22);
			this.addUseCaseToolStripButton.Text = "##AddUseCase";
			this.addUseCaseToolStripButton.Click += new global::System.EventHandler(this.addUseCaseToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new global::System.Drawing.Size(6, 25);
			// 
			// higherPriorityToolStripButton
			// 
			this.higherPriorityToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.higherPriorityToolStripButton.Image = global::ElleRen.Properties.Resources.MoveUp;
			this.higherPriorityToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.higherPriorityToolStripButton.Name = "higherPriorityToolStripButton";
			this.higherPriorityToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.higherPriorityToolStripButton.Text = "##HigherPriority";
			this.higherPriorityToolStripButton.Click += new global::System.EventHandler(this.higherPriorityToolStripButton_Click);
			// 
			// lowerPriorityToolStripButton
			// 
			this.lowerPriorityToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.lowerPriorityToolStripButton.Image = global::ElleRen.Properties.Resources.MoveDown;
			this.lowerPriorityToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.lowerPriorityToolStripButton.Name = "lowerPriorityToolStripButton";
			this.lowerPriorityToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.lowerPriorityToolStripButton.Text = "##LowerPriority";
			this.lowerPriorityToolStripButton.Click += new global::System.EventHandler(this.lowerPriorityToolStripButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new global::System.Drawing.Size(6, 25);
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.refreshToolStripButton.Image = global::ElleRen.Properties.Resources.Refresh;
			this.refreshToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.refreshToolStripButton.Text = "##Refresh";
			this.refreshToolStripButton.Click += new global::System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
			// 
			// exportToolStripButton
			// 
			this.exportToolStripButton.Image = global::ElleRen.Properties.Resources.Save;
			this.exportToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.exportToolStripButton.Name = "exportToolStripButton";
			this.exportToolStripButton.Size = new global::System.Drawing.Size(74, 22);
			this.exportToolStripButton.Text = "##Export";
			this.exportToolStripButton.Click += new global::System.EventHandler(this.exportToolStripButton_Click);
			// 
			// printToolStripButton
			// 
			this.printToolStripButton.Image = global::ElleRen.Properties.Resources.Print;
			this.printToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Size = new global::System.Drawing.Size(66, 22);
			this.printToolStripButton.Text = "##Print";
			this.printToolStripButton.Click += new global::System.EventHandler(this.printToolStripButton_Click);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.lowerPriorityToolStripMenuItem,
            this.higherPriorityToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.openDefinitionToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new global::System.Drawing.Size(194, 104);
			// 
			// lowerPriorityToolStripMenuItem
			// 
			this.lowerPriorityToolStripMenuItem.Name = "lowerPriorityToolStripMenuItem";
			this.lowerPriorityToolStripMenuItem.Size = new global::System.Drawing.Size(193, 22);
			this.lowerPriorityToolStripMenuItem.Text = "##LowerPriorityMenu";
			this.lowerPriorityToolStripMenuItem.Click += new global::System.EventHandler(this.lowerPriorityToolStripMenuItem_Click);
			// 
			// higherPriorityToolStripMenuItem
			// 
			this.higherPriorityToolStripMenuItem.Name = "higherPriorityToolStripMenuItem";
			this.higherPriorityToolStripMenuItem.Size = new global::System.Drawing.Size(193, 22);
			this.higherPriorityToolStripMenuItem.Text = "##HigherPriorityMenu";
			this.higherPriorityToolStripMenuItem.Click += new global::System.EventHandler(this.higherPriorityToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new global::System.Drawing.Size(190, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new global::System.Drawing.Size(193, 22);
			this.deleteToolStripMenuItem.Text = "##Delete";
			this.deleteToolStripMenuItem.Click += new global::System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new global::System.Drawing.Size(190, 6);
			// 
			// openDefinitionToolStripMenuItem
			// 
			this.openDefinitionToolStripMenuItem.Name = "openDefinitionToolStripMenuItem";
			this.openDefinitionToolStripMenuItem.Size = new global::System.Drawing.Size(193, 22);
			this.openDefinitionToolStripMenuItem.Text = "##Definition";
			this.openDefinitionToolStripMenuItem.Click += new global::System.EventHandler(this.openDefinitionToolStripMenuItem_Click);
			// 
			// UseCasesForm
			// 
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new global::System.Drawing.Size(584, 415);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.mainToolStrip);
			this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new global::System.Drawing.Point(0, 0);
			this.Name = "UseCasesForm";
			this.Text = "UseCasesForm";
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
