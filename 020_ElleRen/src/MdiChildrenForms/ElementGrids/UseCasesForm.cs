/*
 * Shows every use case in the project as one row of a FastGrid and turns user actions into project
 * commands. BindData rebuilds the columns and rows from the project each time the form is
 * activated or a structural action finishes. The hidden Item column stores each row's UmlUseCase
 * object, so edits, priority moves, deletion and the definition dialog can find the model element
 * behind the current row. Cell edits go through grid_CellEdited, which maps the edited column to
 * one command that the project executes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.FastGrid;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Forms.UseCases;
using ElleRen.Localization;
using ElleRen.Properties;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Utils;

namespace ElleRen.MdiChildrenForms.ElementGrids
{
    public partial class UseCasesForm : Gui.EnhancedForm
    {
        /// <summary>
        /// Key for the specialized localizer that InitializeGrid uses to look up the column titles.
        /// </summary>
        public override string LocalizedFormName { get { return "UseCasesForm"; } }

        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }


        /// <summary>
        /// The project must be set before the form is activated, because InitializeGrid and
        /// BindData read actors and use cases from it.
        /// </summary>
        public UseCasesForm(Project project)
        {
            InitializeComponent();


            this.project = project;

            mainToolStrip.Renderer = ApplicationInfo.DefaultToolStripRenderer;
            contextMenuStrip.Renderer = ApplicationInfo.DefaultToolStripRenderer;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reloads the "$this.Icon" resource for the runtime type of the form after the base
            // load has run.
            this.Icon = (System.Drawing.Icon)new System.ComponentModel.ComponentResourceManager(this.GetType()).GetObject("$this.Icon");
        }

        /// <summary>
        /// The context menu strip is a component and is not in the form's Controls collection, so
        /// its items are localized here explicitly on top of the base localization.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            var localizer = base.ApplyLocalization();

            localizer.LocalizeToolStrip(contextMenuStrip);
            return localizer;
        }

        /// <summary>
        /// The grid is rebuilt on every activation, so changes made in other windows show up when
        /// the user returns to this form. Without the feature, the form is disabled and Close is
        /// posted with BeginInvoke, so it runs after this activation handler has returned rather
        /// than inside it.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.ElementGrids))
                BindData();
            else
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            this.Close();
        }



        /// <summary>
        /// Clears the grid and builds the header row and all columns. The column order set here
        /// must match the positional values passed to AddRow in BindData. Column 0 is a blank
        /// 20-pixel column that serves as the fixed column.
        /// </summary>
        private void InitializeGrid()
        {
            var formLocalizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Form");


            grid.FixedColumns = 1;
            grid.FixedRows = 1;
            grid.Clear();
            grid.AddRow();

            grid.AddColumn("", "", 20);

            idColumn = new GridColumn(grid.Data, "ID", "ID", false);
            grid.AddColumn(idColumn);
            // The precise priority is loaded into the grid but hidden; it drives the row order and
            // the priority swaps.
            precisePriorityColumn = grid.AddColumn("PrecisePriority", formLocalizer.Get("PrecisePriority"), 50);
            precisePriorityColumn.EditorType = ValueEditorType.TextBox;
            precisePriorityColumn.Visible = false;

            stateColumn = grid.AddColumn("State", formLocalizer.Get("State"), 30);
            stateColumn.EditorType = ValueEditorType.DropDownList;
            foreach (var item in (UseCaseState.States))
                stateColumn.Items.Add(item);
            stateColumn.IsEditable = true;

            scopeColumn = grid.AddColumn("Scope", formLocalizer.Get("Scope"), 30);
            scopeColumn.EditorType = ValueEditorType.DropDownList;
            foreach (var item in (DesignScope.DesignScopes))
                scopeColumn.Items.Add(item);
            scopeColumn.IsEditable = true;

            levelColumn = grid.AddColumn("Level", formLocalizer.Get("Level"), 30);
            levelColumn.EditorType = ValueEditorType.DropDownList;
            foreach (var item in (GoalLevel.GoalLevels))
                levelColumn.Items.Add(item);
            levelColumn.IsEditable = true;

            nameColumn = grid.AddColumn("Name", formLocalizer.Get("Name"));
            nameColumn.IsEditable = true;

            customIDColumn = grid.AddColumn("CID", formLocalizer.Get("ID"), 50);
            customIDColumn.IsEditable = true;

            primaryActorColumn = grid.AddColumn("PrimaryActor", formLocalizer.Get("PrimaryActor"), 80);
            primaryActorColumn.EditorType = ValueEditorType.DropDownList;
            // The drop-down items are the UmlActor objects themselves rather than their names,
            // which is why grid_CellEdited casts the new value straight to UmlActor.
            primaryActorColumn.Items.AddRange(project.GetItems(true, true, true).Where(x => x is UmlActor).Select(x => (object)x));
            primaryActorColumn.IsEditable = true;

            briefDescriptionColumn = grid.AddColumn("BriefDescription", formLocalizer.Get("BriefDescription"), 250);
            briefDescriptionColumn.IsEditable = true;

            preConditionColumn = grid.AddColumn("PreCondition", formLocalizer.Get("PreCondition"));
            preConditionColumn.IsEditable = true;

            minimalGuaranteesColumn = grid.AddColumn("MinimalGuarantees", formLocalizer.Get("MinimalGuarantees"));
            minimalGuaranteesColumn.IsEditable = true;

            successGuaranteesColumn = grid.AddColumn("SuccessGuarantees", formLocalizer.Get("SuccessGuarantees"));
            successGuaranteesColumn.IsEditable = true;

            triggersColumn = grid.AddColumn("Triggers", formLocalizer.Get("Triggers"));
            triggersColumn.IsEditable = true;

            frequencyOfUseColumn = grid.AddColumn("FrequencyOfUse", formLocalizer.Get("FrequencyOfUse"));
            frequencyOfUseColumn.IsEditable = true;

            // Stores the UmlUseCase object of each row. GetSelectedUseCase and SelectUseCase find
            // a row's model element through it.
            itemColumn = new GridColumn(grid.Data, "Item", "", false);
            grid.AddColumn(itemColumn);

        }

        /// <summary>
        /// Rebuilds the whole grid between BeginUpdate and EndUpdate. Use cases are sorted by
        /// descending PrecisePriority, so the highest priority is at the top and the priority
        /// buttons move a row up or down by one place. Use cases whose IsUsed is false get a
        /// translucent red background with alpha 40.
        /// </summary>
        private void BindData()
        {
            grid.BeginUpdate();

            InitializeGrid();


            GridStyle unusedStyle = new GridStyle();
            unusedStyle.BackgroundColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);


            // Despite the variable names, this list holds use cases only, filtered to UmlUseCase.
            var primaryActors = project.GetItems(true, true, true).Where(x => x is UmlUseCase).Select(x => (UmlUseCase)x).OrderByDescending(x => x.PrecisePriority).ToList();
            foreach (var actor in primaryActors)
            {

                // Values are positional, one per column in InitializeGrid order, from the blank
                // fixed column through to the use case object in the Item column. A new column
                // needs its value inserted here at the same position.
                GridRow row = grid.AddRow("",
                    actor.Uid,
                    actor.PrecisePriority,
                    actor.State,
                    actor.DesignScope,
                    actor.GoalLevel,
                    actor.Name,
                    actor.CustomID,
                    actor.PrimaryActor,
                    actor.Description,
                    actor.PreCondition,
                    actor.MinimalGuarantees,
                    actor.SuccessGuarantees,
                    actor.Triggers,
                    actor.FrequencyOfUse,
                    actor
                    );

                if (!actor.IsUsed)
                    row.Style = unusedStyle;
            }

            grid.EndUpdate();
        }




        /// <summary>
        /// Assigned in InitializeGrid and compared by Index in grid_CellEdited to decide which
        /// property an edit changes.
        /// </summary>
        GridColumn briefDescriptionColumn;
        GridColumn precisePriorityColumn;
        GridColumn idColumn;
        GridColumn nameColumn;
        GridColumn customIDColumn;
        GridColumn stateColumn;
        GridColumn scopeColumn;
        GridColumn levelColumn;
        GridColumn primaryActorColumn;
        GridColumn preConditionColumn;
        GridColumn minimalGuaranteesColumn;
        GridColumn successGuaranteesColumn;
        GridColumn frequencyOfUseColumn;
        GridColumn priorityColumn;
        GridColumn triggersColumn;
        private GridColumn itemColumn;


        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            grid.Save();
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            ApplyNameFilter(filterTextBox.Text);
        }

        /// <summary>
        /// Case-insensitive substring match over seven text columns, not just the name. For
        /// example, the filter "Log" becomes "log" and keeps a row whose name is "User login"
        /// visible. An empty filter matches every row, because every string contains "". Row 0 is
        /// the header and is skipped. UpdateLayout is called once after all rows have their
        /// visibility set.
        /// </summary>
        private void ApplyNameFilter(string nameFilter)
        {
            nameFilter = nameFilter.ToLower();
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                string nameValue = grid.Data.GetCell(nameColumn, i).Value.ToString().ToLower();
                string customIDValue = grid.Data.GetCell(customIDColumn, i).Value.ToString().ToLower();
                string descriptionValue = grid.Data.GetCell(briefDescriptionColumn, i).Value.ToString().ToLower();
                string precondValue = grid.Data.GetCell(preConditionColumn, i).Value.ToString().ToLower();
                string minGuarValue = grid.Data.GetCell(minimalGuaranteesColumn, i).Value.ToString().ToLower();
                string succGuarValue = grid.Data.GetCell(successGuaranteesColumn, i).Value.ToString().ToLower();
                string triggersValue = grid.Data.GetCell(triggersColumn, i).Value.ToString().ToLower();

                if (nameValue.Contains(nameFilter) ||
                    customIDValue.Contains(nameFilter) ||
                    descriptionValue.Contains(nameFilter) ||
                    precondValue.Contains(nameFilter) ||
                    minGuarValue.Contains(nameFilter) ||
                    succGuarValue.Contains(nameFilter) || 
                    triggersValue.Contains(nameFilter))
                {
                    grid.Data.Rows[i].Visible = true;
                }
                else
                {
                    grid.Data.Rows[i].Visible = false;
                }
            }

            grid.Data.UpdateLayout();
        }

        /// <summary>
        /// Finds the edited row's use case through the Item cell of the current row and runs one
        /// command for the edited column. Text columns turn a null new value into an empty string.
        /// The state, scope and level columns use "as", so a value of another type is passed on as
        /// null. The primary actor column uses a direct cast. Edits to any other column, or rows
        /// without a use case, are ignored.
        /// </summary>
        private void grid_CellEdited(object sender, CellEditedEventArgs e)
        {

            GridCell itemCell = grid.Data.GetCell("Item", grid.CurrentRowIndex);
            if (itemCell != null)
            {
                UmlUseCase currentItem = itemCell.Value as UmlUseCase;
                if (currentItem != null)
                {
                    if (e.ColumnIndex == nameColumn.Index)
                    {
                        RenameCommand command = new RenameCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == customIDColumn.Index)
                    {
                        var command = new Core.Commands.SetCustomIDCommand(currentItem, (e.NewValue ?? "").ToString());
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == stateColumn.Index)
                    {
                        var command = new SetUseCaseStateCommand(currentItem, e.NewValue as UseCaseState);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == briefDescriptionColumn.Index)
                    {
                        var command = new SetUseCaseDescriptionCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == preConditionColumn.Index)
                    {
                        var command = new SetUseCasePreConditionCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == minimalGuaranteesColumn.Index)
                    {
                        var command = new SetUseCaseMinimalGuaranteesCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == successGuaranteesColumn.Index)
                    {
                        var command = new SetUseCaseSuccessGuaranteesCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == scopeColumn.Index)
                    {
                        var command = new SetUseCaseDesignScope(currentItem, e.NewValue as DesignScope);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == levelColumn.Index)
                    {
                        var command = new SetUseCaseGoalLevelCommand(currentItem, e.NewValue as GoalLevel);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == frequencyOfUseColumn.Index)
                    {
                        var command = new SetUseCaseFrequencyOfUseCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == primaryActorColumn.Index)
                    {
                        var command = new SetUseCasePrimaryActorCommand(currentItem, (UmlActor)e.NewValue);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == precisePriorityColumn.Index)
                    {
                        // The new value is turned into text, with null becoming an empty string,
                        // then parsed with ParseInt, passing 0 as the second argument.
                        var command = new SetUseCasePrecisePriorityCommand(currentItem, Parsers.ParseInt(((e.NewValue ?? "").ToString()), 0));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == triggersColumn.Index)
                    {
                        var command = new SetUseCaseTriggersCommand(currentItem, ((e.NewValue ?? "").ToString()));
                        project.Execute(command);
                    }
                }
            }
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void grid_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the use case in the Item column of the current row. It returns null when there
        /// is no such cell or the cell holds something else, for example the header row, whose Item
        /// cell has the empty title.
        /// </summary>
        private UmlUseCase GetSelectedUseCase()
        {
            GridCell itemCell = grid.Data.GetCell(itemColumn, grid.CurrentRowIndex);
            if (itemCell != null)
            {
                if (itemCell.Value is UmlUseCase)
                {
                    var useCase = (UmlUseCase)itemCell.Value;
                    return useCase;
                }
            }
            return null;
        }

        private void openDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UmlUseCase useCase = GetSelectedUseCase();
            if (useCase != null)
            {
                UseCaseDialogs.ShowUseCaseDefinition(MdiParent, useCase);
            }
        }

        /// <summary>
        /// Right-clicking opens the context menu at the mouse position within the grid. The menu
        /// items then act on whatever row is current, through GetSelectedUseCase.
        /// </summary>
        private void grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                contextMenuStrip.Show(grid, e.Location);
            }
        }

        private void higherPriorityToolStripButton_Click(object sender, EventArgs e)
        {
            HigherPriority();
        }

        /// <summary>
        /// Moves the selected use case one place up by swapping priorities with its nearest higher
        /// neighbour. All use cases are normalized by a command first whenever CheckPriorities
        /// returns false. The neighbour is the use case with the smallest priority above the
        /// selected one. For example, with priorities 1, 3 (selected), 5 and 8, the neighbour is 5;
        /// afterwards the selected use case has 5 and the other has 3. At the top nothing changes.
        /// </summary>
        private void HigherPriority()
        {
            UmlUseCase selectedUseCase = GetSelectedUseCase();
            if (selectedUseCase != null)
            {
                List<UmlUseCase> _useCases = project.GetAllModelElementsInProject().Where(x => x is UmlUseCase).Select(x => (UmlUseCase)x).ToList();
                if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(_useCases))
                {
                    Project.Execute(new NormalizeUseCasePrioritiesCommand(_useCases));
                }


                var nextUseCase = _useCases.Where(x => x.PrecisePriority > selectedUseCase.PrecisePriority).OrderBy(x => x.PrecisePriority).FirstOrDefault();
                if (nextUseCase != null)
                {
                    List<Command> commands = new List<Command>();
                    // Both commands are built before either one runs, so the second captures the
                    // selected use case's old priority. Building the second command after
                    // executing the first would give both use cases the same value.
                    commands.Add(new SetUseCasePrecisePriorityCommand(selectedUseCase, nextUseCase.PrecisePriority));
                    commands.Add(new SetUseCasePrecisePriorityCommand(nextUseCase, selectedUseCase.PrecisePriority));
                    // Both assignments are sent as one combined command, so the swap runs as a
                    // single step.
                    Project.Execute(new CombinedCommand("SetHigherPriority", commands));

                    // The rebind re-sorts the rows. SelectUseCase then puts the moved use case
                    // back as the current row, so repeated clicks keep moving the same item.
                    BindData();
                    SelectUseCase(selectedUseCase);
                }

            }
        }

        private void lowerPriorityToolStripButton_Click(object sender, EventArgs e)
        {
            LowerPriority();
        }

        /// <summary>
        /// Mirror of HigherPriority: the neighbour is the use case with the largest priority below
        /// the selected one. For example, with priorities 1, 3 (selected) and 5, the neighbour is 1
        /// and the two values are swapped. At the bottom nothing changes.
        /// </summary>
        private void LowerPriority()
        {
            UmlUseCase selectedUseCase = GetSelectedUseCase();
            if (selectedUseCase != null)
            {
                List<UmlUseCase> _useCases = project.GetAllModelElementsInProject().Where(x => x is UmlUseCase).Select(x => (UmlUseCase)x).ToList();
                if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(_useCases))
                {
                    Project.Execute(new NormalizeUseCasePrioritiesCommand(_useCases));
                }

                var nextUseCase = _useCases.Where(x => x.PrecisePriority < selectedUseCase.PrecisePriority).OrderByDescending(x => x.PrecisePriority).FirstOrDefault();
                if (nextUseCase != null)
                {
                    List<Command> commands = new List<Command>();
                    commands.Add(new SetUseCasePrecisePriorityCommand(selectedUseCase, nextUseCase.PrecisePriority));
                    commands.Add(new SetUseCasePrecisePriorityCommand(nextUseCase, selectedUseCase.PrecisePriority));
                    Project.Execute(new CombinedCommand("SetLowerPriority", commands));

                    BindData();
                    SelectUseCase(selectedUseCase);
                }

            }
        }

        /// <summary>
        /// Compares the Item cells by reference, starting after the header row. If the use case is
        /// not found, the current row stays as it is.
        /// </summary>
        private void SelectUseCase(UmlUseCase useCase)
        {
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                if (grid.Data.GetCell(itemColumn, i).Value == useCase)
                {
                    grid.CurrentRowIndex = i;
                    return;
                }
            }
        }

        private void addUseCaseToolStripButton_Click(object sender, EventArgs e)
        {
            AddNewUseCase();
        }

        /// <summary>
        /// Creates a use case with the project's default name, adds it through a command, and opens
        /// its editor as a non-modal MDI child. BindData runs right away, so the new row shows up
        /// with its default values. Changes made later in the editor show up on the next activation
        /// or refresh.
        /// </summary>
        private void AddNewUseCase()
        {
            UmlUseCase newUseCase = new UmlUseCase(project, project.GetDefaultName(typeof(UmlUseCase), null));
            AddModelElementsCommand command = new AddModelElementsCommand(Project, new List<ModelElement>() { newUseCase });
            Project.Execute(command);

            UseCaseEditorForm useCaseEditor = new UseCaseEditorForm(newUseCase);
            useCaseEditor.MdiParent = MdiParent;
            useCaseEditor.Show();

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

        /// <summary>
        /// Does nothing when the current row holds no use case. Otherwise the use case is removed
        /// through a project command and the grid is rebuilt without it.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UmlUseCase useCase = GetSelectedUseCase();
            if (useCase != null)
            {
                Project.Execute(new DeleteFromProjectCommand(new List<ModelElement>() { useCase }, project));
                BindData();
            }
        }

    }
}
