/*
 * Shows the failure modes of an FmeaDiagram as rows in a FastGrid and turns every edit, insert,
 * removal and reorder into a command against the diagram's project. Setting Diagram fills the grid
 * and subscribes to the project's undo and redo events, and each of those events rebuilds the rows
 * from the model. The grid keeps one header row and one fixed leading column. A hidden last column
 * and each row's Tag both hold the FailureMode itself, so handlers can map a row back to its model
 * object. Row order comes only from each failure mode's OrderIndex. Reordering therefore rewrites
 * OrderIndex values to consecutive integers and then rebinds the whole grid.
 */
using GarreTix.Common;
using GarreTix.Common.Commands;
using CommandStack = GarreTix.Common.Commands.CommandStack;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Fmea;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Fmea;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;
using ElleRen.Editors.RequirementsEditor;
using ElleRen.Printing.Tables;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Editors.FMEA
{
    public class FMEAEditorControl : UserControl, ILocalizable
    {
        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item newToolStripButton;
        private GarreTix.Controls.BetterToolbars.Model.Item removeToolStripButton;
        private GarreTix.Controls.BetterToolbars.Model.Item exportToolStripButton;
        private GarreTix.Controls.BetterToolbars.Model.Item printToolStripButton;
        private GridColumn idColumn;
        private GridColumn nameColumn;
        private GridColumn itemColumn;
        private GridColumn failureModeColumn;
        private GridColumn potentialCauseColumn;
        private GridColumn failureLocalEffectsColumn;
        private GridColumn nextHigherLevelEffectColumn;
        private GridColumn systemLevelEndEffectColumn;
        private GridColumn detectionDormancyPeriodColumn;
        private GridColumn evidenceColumn;
        private GridColumn mitigationColumn;
        private GridColumn severityColumn;
        private GridColumn occurenceProbabilityColumn;
        private GridColumn detectionProbabilityColumn;
        private GridColumn riskPreferenceNumberColumn;
        private GridColumn riskLevelColumn;
        private FmeaDiagram diagram;
        private GarreTix.Controls.FastGrid.FastGrid itemGrid;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Selects how ApplyCommand runs commands. Immediate mode hands them to the project's
        /// Execute. Confirmed mode calls Execute on the command itself and rebinds the grid.
        /// </summary>
        private DefinitionCommandExecutionMode commandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DefinitionCommandExecutionMode CommandExecutionMode
        {
            get { return commandExecutionMode; }
            set { commandExecutionMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FmeaDiagram Diagram
        {
            get { return diagram; }
            // Unsubscribing before the field is overwritten matters, because UnregisterEvents
            // reads the current diagram's project. Assigning null only unsubscribes and leaves the
            // existing rows on screen.
            set
            {
                if (diagram != null)
                {
                    UnregisterEvents();
                }

                diagram = value;

                if (diagram != null)
                {
                    // UpdateView runs before the handlers are attached. It needs a non-null
                    // diagram, because BindData reads diagram.FailureModes.
                    UpdateView();
                    diagram.Project.CommandUndone += new CommandStack.ExecutedEventHandler(Project_CommandUndone);
                    diagram.Project.CommandRedone += new CommandStack.ExecutedEventHandler(Project_CommandRedone);
                }
            }
        }

        public string LocalizedFormName
        {
            // Key that the localizer uses to look up this control's texts.
            get { return "FmeaEditorControl"; }
        }

        public FMEAEditorControl()
        {
            InitializeComponent();
            // Must run before InitializeGrid. ApplyLocalization assigns itemGrid.Localizer, and
            // InitializeGrid uses that localizer to build the texts of the combo items.
            ApplyLocalization();
            InitializeGrid();
            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

            // Each button is wired to its click handler here rather than in the designer. The
            // toolbar is created in code after InitializeComponent has laid out the grid and the
            // side panel.
            newToolStripButton = mainToolbar.AddButton("New", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), newToolStripButton_Click);
            mainToolbar.AddSeparator();
            removeToolStripButton = mainToolbar.AddButton("Remove", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), removeToolStripButton_Click);
            mainToolbar.AddSeparator();
            exportToolStripButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), exportToolStripButton_Click);
            printToolStripButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Properties.Resources.Print1), printToolStripButton_Click);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The move button images are set at load time, not in the constructor.
            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(moveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(moveUpButton, Resources.Properties.Resources.Up1, this);
        }

        public event EventHandler DataChanged;
        /// <summary>
        /// Raised at the end of every ApplyCommand call, whatever the execution mode.
        /// </summary>
        protected void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        private void InitializeGrid()
        {
            // Overrides the designer's row height of 25, so every data row is 60 pixels tall.
            itemGrid.DefaultRowHeight = 60;

            itemGrid.Clear();
            // Narrow unnamed leading column. It fills the single fixed column set in the designer
            // and always receives an empty string in AddItemToGrid.
            itemGrid.AddColumn("", "", 20);

            // Header row that matches the designer's FixedRows = 1. Row index 0 is therefore never
            // a failure mode, which is why several methods check for a row index greater than 0.
            GridRow headerRow = itemGrid.AddNewRow();
            headerRow.BasicHeight = 20;
            headerRow.IsEditable = false;

            // Columns are added in exactly the order of the value array in AddItemToGrid, and
            // cells are filled by position. Adding or moving a column means changing both places.
            idColumn = itemGrid.AddColumn("IDColumn", "IDColumn");
            idColumn.IsEditable = true;
            idColumn.ShowTree = true;
            idColumn.BasicWidth = 80;

            nameColumn = itemGrid.AddColumn("NameColumn", "NameColumn");
            nameColumn.IsEditable = true;
            nameColumn.BasicWidth = 100;

            itemColumn = itemGrid.AddColumn("ItemColumn", "ItemColumn");
            itemColumn.IsEditable = true;
            // A button editor. Clicks reach itemGrid_ButtonClicked, which opens an element picker
            // instead of taking typed text.
            itemColumn.EditorType = ValueEditorType.Button;
            itemColumn.BasicWidth = 100;

            potentialCauseColumn = itemGrid.AddColumn("PotentialCause", "PotentialCause");
            potentialCauseColumn.IsEditable = true;
            potentialCauseColumn.BasicWidth = 100;

            failureLocalEffectsColumn = itemGrid.AddColumn("FailureLocalEffects", "FailureLocalEffects");
            failureLocalEffectsColumn.IsEditable = true;
            failureLocalEffectsColumn.BasicWidth = 100;

            nextHigherLevelEffectColumn = itemGrid.AddColumn("NextHigherLevelEffect", "NextHigherLevelEffect");
            nextHigherLevelEffectColumn.IsEditable = true;
            nextHigherLevelEffectColumn.BasicWidth = 100;

            systemLevelEndEffectColumn = itemGrid.AddColumn("SystemLevelEndEffect", "SystemLevelEndEffect");
            systemLevelEndEffectColumn.IsEditable = true;
            systemLevelEndEffectColumn.BasicWidth = 100;

            detectionDormancyPeriodColumn = itemGrid.AddColumn("DetectionDormancyPeriod", "DetectionDormancyPeriod");
            detectionDormancyPeriodColumn.IsEditable = true;
            detectionDormancyPeriodColumn.BasicWidth = 100;

            evidenceColumn = itemGrid.AddColumn("Evidence", "Evidence");
            evidenceColumn.IsEditable = true;
            evidenceColumn.BasicWidth = 100;

            mitigationColumn = itemGrid.AddColumn("Mitigation", "Mitigation");
            mitigationColumn.IsEditable = true;
            mitigationColumn.BasicWidth = 100;

            severityColumn = itemGrid.AddColumn("Severity", "Severity");
            severityColumn.IsEditable = true;
            severityColumn.EditorType = ValueEditorType.Combo;
            // The combo entries come from GetEnumItems. Their displayed text is built with the
            // grid's localizer.
            severityColumn.Items.AddRange(GetEnumItems(itemGrid.Localizer, typeof(Severity)));
            severityColumn.BasicWidth = 100;

            occurenceProbabilityColumn = itemGrid.AddColumn("OccurenceProbability", "OccurenceProbability");
            occurenceProbabilityColumn.IsEditable = true;
            occurenceProbabilityColumn.BasicWidth = 100;
            occurenceProbabilityColumn.EditorType = ValueEditorType.Combo;
            occurenceProbabilityColumn.Items.AddRange(GetEnumItems(itemGrid.Localizer, typeof(OccurenceProbability)));

            detectionProbabilityColumn = itemGrid.AddColumn("DetectionProbability", "DetectionProbability");
            detectionProbabilityColumn.IsEditable = true;
            detectionProbabilityColumn.BasicWidth = 100;
            detectionProbabilityColumn.EditorType = ValueEditorType.Combo;
            detectionProbabilityColumn.Items.AddRange(GetEnumItems(itemGrid.Localizer, typeof(DetectionProbability)));

            riskPreferenceNumberColumn = itemGrid.AddColumn("RiskPreferenceNumber", "RiskPreferenceNumber");
            // Read-only. The cell is refreshed from the model after each edit in
            // itemGrid_CellEdited, not typed by the user.
            riskPreferenceNumberColumn.IsEditable = false;
            riskPreferenceNumberColumn.Type = typeof(int);
            riskPreferenceNumberColumn.BasicWidth = 80;

            riskLevelColumn = itemGrid.AddColumn("RiskLevel", "RiskLevel");
            riskLevelColumn.IsEditable = true;
            riskLevelColumn.BasicWidth = 100;
            riskLevelColumn.EditorType = ValueEditorType.Combo;
            riskLevelColumn.Items.AddRange(GetEnumItems(itemGrid.Localizer, typeof(RiskLevel)));

            // Hidden column that holds the FailureMode object of each row. GetCell on this column
            // is how the edit, button and lookup handlers find the model item.
            failureModeColumn = itemGrid.AddColumn("FailureModeColumn", "FailureModeColumn");
            failureModeColumn.Visible = false;
        }

        /// <summary>
        /// Builds one combo entry per value returned by Enum.GetValues, using the non-generic
        /// GetEnumGridItem overload.
        /// </summary>
        private IEnumerable<ObjectComboItem> GetEnumItems(SpecializedLocalizer localizer, Type type)
        {
            List<ObjectComboItem> items = new List<ObjectComboItem>();
            Array values = Enum.GetValues(type);
            foreach (var value in values)
            {
                items.Add(GetEnumGridItem(type, localizer, value));
            }

            return items;
        }

        private ObjectComboItem GetEnumGridItem<T>(SpecializedLocalizer localizer, T value) where T : Enum
        {
            return GetEnumGridItem(typeof(T), localizer, value);
        }

        /// <summary>
        /// Produces the combo text "value - name". For a member with value 3, the text is "3 - "
        /// followed by its localized name, or by RenamingUtils.AdjustName of the member name when
        /// the localizer has no entry. A member whose value is 0 yields null instead of an entry,
        /// so an unset value shows as an empty cell.
        /// </summary>
        private ObjectComboItem GetEnumGridItem(Type type, SpecializedLocalizer localizer, object value)
        {
            int intValue = Convert.ToInt32(value);
            if (intValue == 0) return null;

            string valueName = Enum.GetName(type, value);
            string valueText = intValue + " - " + (localizer.Get(valueName, false) ?? RenamingUtils.AdjustName(valueName));

            return new ObjectComboItem(valueText, value);
        }

        private void Project_CommandRedone(object sender, CommandEventArgs e)
        {
            // Undo and redo can change any failure mode, so the whole grid is rebuilt rather than
            // patched.
            UpdateView();
        }

        private void Project_CommandUndone(object sender, CommandEventArgs e)
        {
            UpdateView();
        }

        private void UpdateView()
        {
            // Any open cell editor is cancelled first, so a stale edit is not committed against
            // rows that BindData is about to replace.
            itemGrid.CancelEditing();
            BindData();
        }

        private void BindData()
        {
            // Only the header row survives. The rows are rebuilt in ascending OrderIndex order,
            // each appended at the current row count.
            itemGrid.ClearNonFixedRows();
            List<FailureMode> items = diagram.FailureModes.OrderBy(x => x.OrderIndex).ToList();

            foreach (FailureMode item in items)
            {
                AddItemToGrid(itemGrid.Data.Rows.Count, item, false);
            }
        }

        /// <summary>
        /// Fills one row in column order, from the leading empty cell through to the FailureMode in
        /// the hidden column. The item cell shows the linked element's ToString when an element is
        /// set, otherwise the stored ItemName text. The three rating columns get combo items, while
        /// RiskLevel gets the enum value itself, or null when it is 0.
        /// </summary>
        private void AddItemToGrid(int index, FailureMode item, bool startEditing)
        {
            SpecializedLocalizer localizer = itemGrid.Localizer;
            GridRow row = itemGrid.InsertRow(index, new object[]
            {
                "",
                item.CustomID,
                item.Name,
                item.Item?.ToString() ?? item.ItemName,
                item.PotentialCause,
                item.FailureLocalEffects,
                item.NextHigherLevelEffect,
                item.SystemLevelEndEffect,
                item.DetectionDormancyPeriod,
                item.Evidence,
                item.Mitigation,
                GetEnumGridItem(localizer, item.Severity),
                GetEnumGridItem(localizer, item.OccurenceProbability),
                GetEnumGridItem(localizer, item.DetectionProbability),
                item.RiskPreferenceNumber,
				ZeroAsNull(item.RiskLevel),
                item
            });

            // Tag holds the same object as the hidden column. Selection and drag handling read
            // Tag, while the cell handlers read the column.
            row.Tag = item;
        }

        /// <summary>
        /// Turns a zero enum value into null, so the cell appears empty. Any other value is
        /// returned boxed.
        /// </summary>
        private object ZeroAsNull<T>(T enumValue) where T : struct
        {
            if (Convert.ToInt32(enumValue) == 0) return null;
            return enumValue;
        }

        private void UnregisterEvents()
        {
            if (diagram != null && diagram.Project != null)
            {
                // Removing with a newly created delegate works because delegates compare equal by
                // target and method.
                diagram.Project.CommandUndone -= new CommandStack.ExecutedEventHandler(Project_CommandUndone);
                diagram.Project.CommandRedone -= new CommandStack.ExecutedEventHandler(Project_CommandRedone);
            }
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            // The print dialog receives the grid itself and is shown modally over the parent form.
            using (TablePrintForm form = new TablePrintForm(itemGrid))
            {
                form.ShowDialog(ParentForm);
            }
        }

        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            itemGrid.Save();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        /// <summary>
        /// The selection is captured before the move because MoveBy rebinds the grid. SelectRows
        /// then finds the same FailureMode objects in the new rows and selects them again.
        /// </summary>
        private void MoveDown()
        {
            List<FailureMode> items = GetSelectedItems();
            MoveBy(items, 1);
            SelectRows(items);
        }

        private void MoveUp()
        {
            List<FailureMode> items = GetSelectedItems();
            MoveBy(items, -1);
            SelectRows(items);
        }

        /// <summary>
        /// Collects the FailureMode tags of the selected rows. When nothing is selected, it falls
        /// back to the current row, but only if that row is not the header at index 0. The result
        /// can be empty.
        /// </summary>
        private List<FailureMode> GetSelectedItems()
        {
            var selectedItems = new List<FailureMode>();

            foreach (var row in itemGrid.SelectedRows)
            {
                var item = row.Tag;
                var typedItem = item as FailureMode;
                if (typedItem != null)
                {
                    selectedItems.Add(typedItem);
                }
            }

            if (selectedItems.Count == 0)
            {
                if (itemGrid.CurrentRowIndex > 0 && itemGrid.CurrentRow != null)
                {
                    var item = itemGrid.CurrentRow.Tag;
                    var typedItem = item as FailureMode;
                    if (typedItem != null)
                    {
                        selectedItems.Add(typedItem);
                    }
                }
            }

            return selectedItems;
        }

        /// <summary>
        /// Rows are matched by reference against their Tag. The current row ends up on the last
        /// matching row in grid order.
        /// </summary>
        private void SelectRows(List<FailureMode> items)
        {
            itemGrid.ClearSelection();
            if (items != null && items.Count > 0)
            {
                foreach (var row in itemGrid.Data.Rows)
                {
                    if (items.Contains<object>(row.Tag))
                    {
                        itemGrid.CurrentRowIndex = row.Index;
                        itemGrid.SelectedRows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Reorders by giving each moved item a fractional target and then renumbering everything.
        /// For example, with A=0, B=1, C=2, D=3, moving C down gives it 2 + 1 + 0.5 = 3.5. The sort
        /// then yields A, B, D, C, and only D (to 2) and C (to 3) receive commands. The extra half
        /// step keeps a moved item from tying with the neighbour it passes. Callers pass only +1 or
        /// -1, so moveBy / Math.Abs(moveBy) is the sign.
        /// </summary>
        private void MoveBy(List<FailureMode> items, int moveBy)
        {
            List<Command> commands = new List<Command>();

            if (moveBy > 0) items = items.AsEnumerable().Reverse().ToList();

            Dictionary<FailureMode, float> indexes = new Dictionary<FailureMode, float>();
            // Starts from every failure mode's current OrderIndex, so items that are not moved
            // keep their relative order.
            foreach (FailureMode item in diagram.FailureModes) indexes.Add(item, item.OrderIndex);
            foreach (FailureMode item in items) indexes[item] += moveBy + (moveBy / Math.Abs(moveBy)) * 0.5f;

            int index = 0;
            // Renumbers in sorted order from 0. Only items whose index actually changes get a
            // command, which keeps the combined command minimal.
            foreach (FailureMode item in indexes.OrderBy(x => x.Value).Select(x => x.Key))
            {
                if (item.OrderIndex != index)
                {
                    commands.Add(new SetFailureModeOrderIndexCommand(item, index));
                }
                index++;
            }

            // Moving the first item up (A goes from 0 to -1.5, still first) produces no commands,
            // so nothing is executed, rebound or raised.
            if (commands.Count > 0)
            {
                ApplyCommand(new CombinedCommand("MoveFailureModeItems", commands));
                BindData();
                itemGrid.BeginEditing();
            }
        }

        /// <summary>
        /// Every path raises DataChanged afterwards. Only the confirmed path rebinds here. In
        /// immediate mode, the grid is updated by whatever the caller does next.
        /// </summary>
        private void ApplyCommand(Command command)
        {
            // In this mode the command's Execute is called directly, without going through
            // diagram.Project.Execute.
            if (CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
            {
                command.Execute();
                BindData();
            }
            else if (CommandExecutionMode == DefinitionCommandExecutionMode.ImmediateExection)
            {
                diagram.Project.Execute(command);
            }

            OnDataChanged(EventArgs.Empty);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            // Auto-localizes the child controls and then gives the grid the same localizer. Column
            // headers and enum texts use it later.
            localizer.AutoLocalizeControl(this);
            itemGrid.Localizer = localizer;
            return localizer;
        }

        private void removeToolStripButton_Click(object sender, EventArgs e)
        {
            List<FailureMode> items = GetSelectedItems();
            RemoveItems(items);
        }

        /// <summary>
        /// Commits a pending cell edit first. The deletion then goes straight to the project's
        /// Execute, so CommandExecutionMode has no effect on removal.
        /// </summary>
        private void RemoveItems(List<FailureMode> items)
        {
            if (items == null || items.Count == 0) return;

            itemGrid.ConfirmEditing(ConfirmEditingReason.Enter);
            List<Command> commands = new List<Command>();

            // Deletes the diagram elements whose ModelElement is one of the chosen failure modes.
            // Null elements are skipped by the null-conditional check.
            List<IModelElement> deletedItems = diagram.AllElements.Where(item =>
            {
                var failureMode = item?.ModelElement as FailureMode;
                return failureMode != null && items.Contains(failureMode);
            }).Select(x => x.ModelElement).ToList();

            diagram.Project.Execute(new DeleteFromProjectCommand(deletedItems, diagram.Project, false));
            BindData();
        }

        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            FailureMode item = new FailureMode(diagram.Project, "");
            // Places the new item after the current highest OrderIndex. On an empty diagram,
            // FirstOrDefault yields 0, so the first item gets OrderIndex 1.
            item.OrderIndex = diagram.FailureModes.OrderByDescending(x => x.OrderIndex).Select(x => x.OrderIndex).FirstOrDefault() + 1;
            InsertFailureMode(new List<FailureMode>() { item }, false);
        }

        /// <summary>
        /// Reads the FailureMode from the hidden column of the current row. It returns null for the
        /// header row or an out-of-range index.
        /// </summary>
        private FailureMode GetSelectedItem()
        {
            if (itemGrid.CurrentRowIndex > 0 && itemGrid.CurrentRowIndex < itemGrid.Data.Rows.Count)
                return itemGrid.Data.GetCell(failureModeColumn, itemGrid.CurrentRowIndex)?.Value as FailureMode;

            return null;
        }

        private void InsertFailureMode(List<FailureMode> items, bool above)
        {
            if (items == null || items.Count == 0) return;
            // A pending cell edit is committed before the create command runs and the rows are
            // rebuilt.
            itemGrid.ConfirmEditing(ConfirmEditingReason.Enter);

            FailureMode failureMode = GetSelectedItem();
            int index;
            if (failureMode != null) index = failureMode.OrderIndex;
            else index = diagram.FailureModes.Count - 1;

            if (!above) index++;

            if (index < 0) index = 0;

            List<Command> commands = new List<Command>();
            foreach (FailureMode item in items)
            {
                // Each failure mode gets its own diagram element and CreateCommand. They are
                // grouped so the insert runs as one combined command.
                var element = item.CreateDiagramElement();
                commands.Add(new CreateCommand(element, diagram, ApplicationToolSettings.Default.DefaultElementProjectVisibility));
                index++;
            }

            var command = new CombinedCommand("AddFailureMode", commands);
            ApplyCommand(command);

            var lastItem = items.Last();
            // In immediate mode, ApplyCommand does not rebind, so the new item may not have a row
            // yet. One rebind followed by a second lookup covers that case.
            var row = GetFailureModeRow(lastItem);
            if (row == null)
            {
                BindData();
                row = GetFailureModeRow(lastItem);
            }

            if (row != null)
            {
                // Moves the cursor to the new row and opens an editor in the default column, so
                // the user can type straight away.
                itemGrid.CurrentRowIndex = row.Index;
                itemGrid.CurrentColumnIndex = GetDefaultColumnIndex();
                itemGrid.BeginEditing();
            }
        }

        /// <summary>
        /// Linear scan over the data rows below the fixed rows. It compares the hidden column's
        /// value by reference and returns null when the item has no row.
        /// </summary>
        private GridRow GetFailureModeRow(FailureMode item)
        {
            for (int index = itemGrid.FixedRows; index < itemGrid.Data.Rows.Count; index++)
            {
                if ((FailureMode)itemGrid.Data.GetCell(failureModeColumn, index).Value == item)
                {
                    return itemGrid.Data.Rows[index];
                }
            }

            return null;
        }

        private int GetDefaultColumnIndex()
        {
            // Treats a name column narrower than 5 pixels as hidden and starts editing in the item
            // column instead.
            if (nameColumn.BasicWidth < 5) return itemColumn.Index;
            else return nameColumn.Index;
        }

        private void itemGrid_BeforeRowMoved(object sender, RowMovedEventArgs e)
        {

        }

        /// <summary>
        /// Only the item column has a button. Its picker result is shown in the cell at once and
        /// stored through SetItemCommand on the project directly. When the picker returns no
        /// element, a null element is passed on.
        /// </summary>
        private void itemGrid_ButtonClicked(object sender, GridButtonEventArgs e)
        {
            FailureMode item = itemGrid.Data.GetCell(failureModeColumn, e.RowIndex).Value as FailureMode;
            if (item == null) return;

            Command command = null;

            if (e.ColumnIndex == itemColumn.Index)
            {
                using (var form = new Dialogs.Pickers.ElementPickerForm(diagram.Project, false))
                {
                    form.Owner = ParentForm;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        var modelElement = form.SelectedModelElement?.Base;
                        command = new SetItemCommand(item, modelElement);
                        itemGrid.Data.SetCell(itemColumn, e.RowIndex, modelElement);
                    }
                }
            }

            if (command != null && diagram != null && diagram.Project != null)
            {
                diagram.Project.Execute(command);
            }
        }

        /// <summary>
        /// Translates a grid row drag into OrderIndex changes. A target equal to the row count
        /// means the drop landed after the last row, so the last row's OrderIndex plus one is used.
        /// Otherwise the dropped-on row's OrderIndex is used.
        /// </summary>
        private void itemGrid_BeforeRowsMoved(object sender, RowsMovedEventArgs e)
        {
            bool deltaIndex = false;
            GridRow dropRow = null;

            if (e.TargetIndex == itemGrid.Data.Rows.Count)
            {
                dropRow = itemGrid.Data.Rows[e.TargetIndex - 1];
                deltaIndex = true;
            }
            else if (e.TargetIndex < itemGrid.Data.Rows.Count) dropRow = itemGrid.Data.Rows[e.TargetIndex];

            if (dropRow != null)
            {
                FailureMode item = (FailureMode)dropRow.Tag;
                if (item != null)
                {
                    int targetIndex = item.OrderIndex;
                    if (deltaIndex) targetIndex++;
                    var items = GetSelectedItems();
                    // MoveToIndex returns true whenever it applies its change. That cancels the
                    // grid's own row move, because the rebind has already drawn the new order.
                    e.Cancel = MoveToIndex(items, targetIndex);
                    SelectRows(items);
                }
            }
        }

        /// <summary>
        /// The selected items take consecutive indexes from targetIndex onward, in the order
        /// GetSelectedItems returned them. The other items at or after targetIndex follow, and
        /// items before targetIndex keep their values. For example, with A=0, B=1, C=2, D=3, moving
        /// D to 1 sets D=1, B=2 and C=3, giving A, D, B, C.
        /// </summary>
        private bool MoveToIndex(List<FailureMode> items, int targetIndex)
        {
            if (items == null || items.Count == 0 || targetIndex < 0) return false;

            var commands = new List<Command>();
            var index = targetIndex;

            var leftItems = diagram.FailureModes.OrderBy(x => x.OrderIndex).Where(x => x.OrderIndex >= targetIndex && !items.Contains(x)).ToList();

            foreach (var item in items)
            {
                if (item.OrderIndex != index) commands.Add(new SetFailureModeOrderIndexCommand(item, index));
                index++;
            }

            foreach (var item in leftItems)
            {
                if (item.OrderIndex != index) commands.Add(new SetFailureModeOrderIndexCommand(item, index));
                index++;
            }

            ApplyCommand(new CombinedCommand("MoveFailureModes", commands));
            BindData();
            itemGrid.BeginEditing();
            return true;
        }

        /// <summary>
        /// Maps the edited column to a property command and runs it on the project directly. Text
        /// columns use the new value's string form, with null becoming "". The item column is
        /// handled only when typed text arrives as a string, because picker results go through
        /// ButtonClicked.
        /// </summary>
        private void itemGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            FailureMode item = itemGrid.Data.GetCell(failureModeColumn, e.RowIndex).Value as FailureMode;
            if (item == null) return;

            string value = (e.NewValue ?? "").ToString();
            Command command = null;

            if (e.ColumnIndex == idColumn.Index) command = new SetCustomIDCommand(item, value);
            else if (e.ColumnIndex == itemColumn.Index && e.NewValue is string) command = new SetItemCommand(item, value);
            else if (e.ColumnIndex == nameColumn.Index) command = new RenameCommand(item, null, value);
            else if (e.ColumnIndex == potentialCauseColumn.Index) command = new SetPotentialCauseCommand(item, value);
            else if (e.ColumnIndex == failureLocalEffectsColumn.Index) command = new SetFailureLocalEffectsCommand(item, value);
            else if (e.ColumnIndex == nextHigherLevelEffectColumn.Index) command = new SetNextHigherLevelEffectCommand(item, value);
            else if (e.ColumnIndex == systemLevelEndEffectColumn.Index) command = new SetSystemLevelEndEffectCommand(item, value);
            else if (e.ColumnIndex == failureLocalEffectsColumn.Index) command = new SetFailureLocalEffectsCommand(item, value);
            else if (e.ColumnIndex == detectionDormancyPeriodColumn.Index) command = new SetDetectionDormancyPeriodCommand(item, value);
            else if (e.ColumnIndex == evidenceColumn.Index) command = new SetEvidenceCommand(item, value);
            else if (e.ColumnIndex == mitigationColumn.Index) command = new SetMitigationCommand(item, value);
            else if (e.ColumnIndex == severityColumn.Index) command = new SetSeverityCommand(item, ResolveEnumItem<Severity>(e.NewValue));
            else if (e.ColumnIndex == occurenceProbabilityColumn.Index) command = new SetOccurenceProbabilityCommand(item, ResolveEnumItem<OccurenceProbability>(e.NewValue));
            else if (e.ColumnIndex == detectionProbabilityColumn.Index) command = new SetDetectionProbabilityCommand(item, ResolveEnumItem<DetectionProbability>(e.NewValue));
            else if (e.ColumnIndex == riskLevelColumn.Index) command = new SetRiskLevelCommand(item, ResolveEnumItem<RiskLevel>(e.NewValue));

            if (command != null && diagram != null && diagram.Project != null)
            {
                diagram.Project.Execute(command);
            }

            // RiskPreferenceNumber is read back from the item after the command has run, so the
            // read-only cell shows the model's current value.
            itemGrid.Data.SetCell(riskPreferenceNumberColumn, e.RowIndex, item.RiskPreferenceNumber);
        }

        /// <summary>
        /// Converts a grid value into an enum. Null gives default(T). A combo item gives its stored
        /// value when that value is a T, and default(T) otherwise. A string, or any other value via
        /// ToString, goes through Enum.TryParse, which accepts member names and numeric text.
        /// Unparsable input gives default(T).
        /// </summary>
        private T ResolveEnumItem<T>(object value) where T : struct
        {
            if (value == null) return default(T);

            var objectComboItem = value as ObjectComboItem;
            if (objectComboItem != null)
            {
                if (objectComboItem.ObjectItem is T)
                {
                    var typedValue = (T)objectComboItem.ObjectItem;
                    return typedValue;
                }

                return default(T);
            }

            if (value is string stringValue)
            {
                if (Enum.TryParse<T>(stringValue, out var result))
                {
                    return result;
                }
            }
            else
            {
                if (Enum.TryParse<T>(value.ToString(), out var result))
                {
                    return result;
                }
            }

            return default(T);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout. The grid fills the control, and the move buttons sit in a 44-pixel
        /// panel docked right. Sorting and the grid's own add and delete are turned off, while
        /// multi-select and row dragging are on. Dragging rows raises BeforeRowsMoved, which
        /// reorders through the model.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.panel = new System.Windows.Forms.Panel();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemGrid
            // 
            this.itemGrid.AllowAddNewRow = false;
            this.itemGrid.AllowColumnDrag = false;
            this.itemGrid.AllowDeleteRow = false;
            this.itemGrid.AllowEditing = true;
            this.itemGrid.AllowMultiSelect = true;
            this.itemGrid.AllowPasteRows = true;
            this.itemGrid.AllowRowDrag = true;
            this.itemGrid.AllowRowResizing = false;
            this.itemGrid.AllowSort = false;
            this.itemGrid.BackColor = System.Drawing.SystemColors.Window;
            this.itemGrid.ColumnAutoSize = false;
            this.itemGrid.DefaultRowHeight = 25;
            this.itemGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.DirectDropdown;
            this.itemGrid.ExtendLastColumn = false;
            this.itemGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.itemGrid.FixedColumns = 1;
            this.itemGrid.FixedRows = 1;
            this.itemGrid.Location = new System.Drawing.Point(0, 25);
            this.itemGrid.Name = "itemGrid";
            this.itemGrid.OffsetOnlyTreeColumn = false;
            this.itemGrid.ShowColumnLines = true;
            this.itemGrid.ShowRowLines = true;
            this.itemGrid.Size = new System.Drawing.Size(490, 372);
            this.itemGrid.TabIndex = 3;
            this.itemGrid.VerticalTextInColumns = false;
            this.itemGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.itemGrid_CellEdited);
            this.itemGrid.BeforeRowMoved += new GarreTix.Controls.FastGrid.FastGrid.RowMovedEventHandler(this.itemGrid_BeforeRowMoved);
            this.itemGrid.BeforeRowsMoved += new GarreTix.Controls.FastGrid.FastGrid.RowsMovedEventHandler(this.itemGrid_BeforeRowsMoved);
            this.itemGrid.ButtonClicked += new GarreTix.Controls.FastGrid.FastGrid.GridButtonEventHandler(this.itemGrid_ButtonClicked);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.moveDownButton);
            this.panel.Controls.Add(this.moveUpButton);
            this.panel.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel.Location = new System.Drawing.Point(490, 25);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(44, 372);
            this.panel.TabIndex = 4;
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.moveDownButton.Location = new System.Drawing.Point(6, 346);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(31, 23);
            this.moveDownButton.TabIndex = 64;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.moveUpButton.Location = new System.Drawing.Point(6, 317);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(31, 23);
            this.moveUpButton.TabIndex = 65;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // FMEAEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.itemGrid);
            this.Controls.Add(this.panel);
            this.Name = "FMEAEditorControl";
            this.Size = new System.Drawing.Size(534, 397);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
