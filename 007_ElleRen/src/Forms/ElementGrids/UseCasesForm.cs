/*
 * Shows every use case in the project as a row of an editable grid and turns cell edits into
 * project commands. BindData rebuilds the grid from scratch each time: InitializeGrid clears it
 * and recreates the columns, then one row is added per use case in descending precise-priority
 * order. The UmlUseCase object itself sits in the hidden last Item column. Editing, opening,
 * deleting and priority handlers all find their target through that column at the grid's current
 * row. Changes go through project.Execute, and the grid is rebound after adds, deletes and
 * priority swaps so its rows match the model again.
 */
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Diagramming.Tools.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Forms.UseCases;
using ElleRen.Printing.Tables;
using GarreTix.Common.Commands;
using GarreTix.Common.CommonInterfaces;
using GarreTix.Common.Enumerations;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.FastGrid;
using ElleRen.Controls.FormattedTextEditor;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.ElementGrids
{
    using Resources = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// Child window of the main form that lists use cases; it also supplies a thumbnail image
    /// through IThumbnailForm.
    /// </summary>
    public class UseCasesForm : MainFormChild, IThumbnailForm
    {
        #region Fields

        private BetterToolbar mainToolbar;
        private Item openButton;
        private Item findLabel;
        private TextBoxItem filterTextBox;
        private Item addUseCaseButton;
        private Item higherPriorityButton;
        private Item lowerPriorityButton;
        private Item refreshButton;
        private Item exportButton;
        private Item printButton;
        /// <summary>
        /// Owner passed to the definition dialog and to editor windows opened from this grid.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Created once in the constructor and reused for every edit of a FormattedText cell,
        /// through Grid_EditorShowing.
        /// </summary>
        private FormattedTextEditor customTextEditor;
        private Project project;
        /// <summary>
        /// Holds each use case's PrecisePriority as a number but is hidden; the visible read-only
        /// Priority column shows the same value.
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
        private GridColumn priorityColumn;
        /// <summary>
        /// Keeps the UmlUseCase object of each row. GetSelectedUseCase, Grid_CellEdited and
        /// SelectUseCase all map a row back to its use case through this column.
        /// </summary>
        private GridColumn itemColumn;
        private ICommonToolSettings settings;
        private BetterContextMenu contextMenu;
        private Item lowerPriorityMenuItem;
        private Item higherPriorityMenuItem;
        private Item deleteMenuItem;
        private Item openDefinitionMenuItem;
        /// <summary>
        /// Static, so one thumbnail image is shared by every instance and built only on the first
        /// GetThumbnail call.
        /// </summary>
        private static System.Drawing.Image myIcon;
        /// <summary>
        /// Created and wired to its event handlers in InitializeComponent; its columns and rows are
        /// rebuilt on every BindData.
        /// </summary>
        private GarreTix.Controls.FastGrid.FastGrid grid;

        #endregion

        #region Properties

        public override string LocalizedFormName
        {
            // This fixed key is also the section InitializeGrid uses to look up the localized
            // column captions.
            get { return "UseCasesForm"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only builds the grid control, the menus and the toolbar; no rows are loaded here, as
        /// BindData first runs from NotifyWindowSwitch or the Refresh button.
        /// </summary>
        public UseCasesForm(MainForm mainForm, Project project, ICommonToolSettings settings)
            : base(mainForm)
        {
            // Must run first, because it creates the grid that the toolbar is added beside and the
            // handlers rely on.
            InitializeComponent();
            customTextEditor = new FormattedTextEditor();
            this.settings = settings;
            this.mainForm = mainForm;
            this.project = project;
            InitializeContextMenu();
            InitializeToolbar();
        }
        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);

            // The context menu items call the same LowerPriority and HigherPriority methods as the
            // toolbar buttons, so both paths act on the grid's current row.
            lowerPriorityMenuItem = contextMenu.AddItem("LowerPriorityMenu", SvgIcon.FromBytes(Resources.HigherPriority), LowerPriorityMenuItem_Click);
            higherPriorityMenuItem = contextMenu.AddItem("HigherPriorityMenu", SvgIcon.FromBytes(Resources.LowerPriority), HigherPriorityMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());
            deleteMenuItem = contextMenu.AddItem("Delete", SvgIcon.FromBytes(Resources.Delete1), DeleteMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());
            openDefinitionMenuItem = contextMenu.AddItem("Definition", SvgIcon.FromBytes(Resources.Open1), OpenDefinitionMenuItem_Click);
        }
        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);

            openButton = mainToolbar.AddButton("Open", SvgIcon.FromBytes(Resources.Open1), Open_Click);
            mainToolbar.AddSeparator();

            findLabel = mainToolbar.AddIcon(SvgIcon.FromBytes(Resources.Search1));
            // Each change of the text box reapplies the filter to the rows already in the grid.
            filterTextBox = mainToolbar.AddTextBox(FilterTextBox_TextChanged, 120);
            mainToolbar.AddSeparator();

            addUseCaseButton = mainToolbar.AddButton("AddUseCase", SvgIcon.FromBytes(Resources.Add1), AddUseCaseButton_Click);
            mainToolbar.AddSeparator();

            higherPriorityButton = mainToolbar.AddButton("HigherPriority", SvgIcon.FromBytes(Resources.HigherPriority), HigherPriorityButton_Click);
            lowerPriorityButton = mainToolbar.AddButton("LowerPriority", SvgIcon.FromBytes(Resources.LowerPriority), LowerPriorityButton_Click);
            mainToolbar.AddSeparator();

            refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.RefreshWide), RefreshButton_Click, false);
            mainToolbar.AddSeparator();

            exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Export1), ExportButton_Click);
            printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Print1), PrintButton_Click);
        }

        private void Open_Click(object sender, ItemEventArgs e)
        {
            OpenSelectedUseCase();
        }

        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Reloads the icon from this form's resource set, looked up by the runtime type.
            this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon")));
        }
        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = base.ApplyLocalization();

            return localizer;
        }
        /// <summary>
        /// When the use-case feature is not available, the form is disabled at once and closed
        /// later through BeginInvoke, so Close runs after the activation handling has returned.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.UseCases))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        /// <summary>
        /// Rebuilds the grid each time the window is switched to, but only when the use-case
        /// feature is available.
        /// </summary>
        public override void NotifyWindowSwitch()
        {
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.UseCases))
            {
                BindData();
            }
        }
        private void CloseIt()
        {
            Close();
        }
        #endregion

        #region Private members

        /// <summary>
        /// The column order set here must match the order of values passed to grid.AddRow in
        /// BindData. For example, value 0 fills the unnamed 20-pixel fixed column, value 1 (Uid)
        /// fills ID, and value 16 (the use case) fills Item.
        /// </summary>
        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            SpecializedLocalizer typeLocalizer = Localizer.Instance.GetSpecializedLocalizer("Types", "UseCase");

            // One fixed row serves as the header, so data rows start at index 1; that is why every
            // row loop in this class begins at 1.
            grid.FixedColumns = 1;
            grid.FixedRows = 1;
            grid.DefaultRowHeight = 40;
            // Clearing first lets BindData call this on every refresh without duplicating columns.
            grid.Clear();

            // Header row, added with false and kept at 20 pixels high while data rows default to
            // 40.
            GridRow columnRow = grid.AddRow(false);
            columnRow.BasicHeight = 20;

            grid.AddColumn("", "", 20);

            idColumn = new GridColumn(grid.Data, "ID", "ID", false);
            grid.AddColumn(idColumn);

            precisePriorityColumn = grid.AddColumn("PrecisePriority", localizer.Get("PrecisePriority", true), 50);
            precisePriorityColumn.EditorType = ValueEditorType.Number;
            precisePriorityColumn.Visible = false;

            stateColumn = grid.AddColumn("State", localizer.Get("State", true), 40);
            stateColumn.EditorType = ValueEditorType.ComboBox;
            // Each combo item carries its enumeration value in Tag, which Grid_CellEdited unwraps
            // when the cell changes.
            stateColumn.Items.AddRange(GetLocalizedIconItems(typeLocalizer, UseCaseState.States));
            stateColumn.IsEditable = true;
            stateColumn.DropDownWidth = 200;

            scopeColumn = grid.AddColumn("Scope", localizer.Get("Scope", true), 40);
            scopeColumn.EditorType = ValueEditorType.ComboBox;
            scopeColumn.Items.AddRange(GetLocalizedIconItems(typeLocalizer, DesignScope.DesignScopes));
            scopeColumn.IsEditable = true;
            scopeColumn.DropDownWidth = 200;

            levelColumn = grid.AddColumn("Level", localizer.Get("Level", true), 40);
            levelColumn.EditorType = ValueEditorType.ComboBox;
            levelColumn.Items.AddRange(GetLocalizedIconItems(typeLocalizer, GoalLevel.GoalLevels));
            levelColumn.IsEditable = true;
            levelColumn.DropDownWidth = 200;

            nameColumn = grid.AddColumn("Name", localizer.Get("Name", true));
            nameColumn.IsEditable = true;
            
            customIDColumn = grid.AddColumn("CID", localizer.Get("ID", true), 50);
            customIDColumn.IsEditable = true;

            primaryActorColumn = grid.AddColumn("PrimaryActor", localizer.Get("PrimaryActor", true), 80);
            primaryActorColumn.EditorType = ValueEditorType.ComboBox;
            // The actor list is taken when the grid is bound, so actors added later appear only
            // after the next BindData.
            primaryActorColumn.Items.AddRange(project.GetElements(true, true, true, x => x is UmlActor).Select(x => (object)x));
            primaryActorColumn.IsEditable = true;

            briefDescriptionColumn = grid.AddColumn("BriefDescription", localizer.Get("BriefDescription", true), 250);
            // Setting Type to FormattedText is what Grid_EditorShowing tests in order to show
            // customTextEditor for this column.
            briefDescriptionColumn.EditorType = ValueEditorType.FormattedText;
            briefDescriptionColumn.Type = typeof(FormattedText);
            briefDescriptionColumn.IsEditable = true;

            preConditionColumn = grid.AddColumn("PreCondition", localizer.Get("PreCondition", true));
            preConditionColumn.IsEditable = true;
            
            minimalGuaranteesColumn = grid.AddColumn("MinimalGuarantees", localizer.Get("MinimalGuarantees", true));
            minimalGuaranteesColumn.IsEditable = true;
            
            successGuaranteesColumn = grid.AddColumn("SuccessGuarantees", localizer.Get("SuccessGuarantees", true));
            successGuaranteesColumn.IsEditable = true;
            
            triggersColumn = grid.AddColumn("Triggers", localizer.Get("Triggers", true));
            triggersColumn.IsEditable = true;
            
            frequencyOfUseColumn = grid.AddColumn("FrequencyOfUse", localizer.Get("FrequencyOfUse", true));
            frequencyOfUseColumn.IsEditable = true;

            // Not editable; priorities change only through the higher and lower priority commands,
            // which swap values between use cases.
            priorityColumn = grid.AddColumn("Priority", localizer.Get("Priority", true));            
            priorityColumn.IsEditable = false;
            
            itemColumn = new GridColumn(grid.Data, "Item", "", false);
            grid.AddColumn(itemColumn);
        }
        /// <summary>
        /// Builds combo items with a localized caption, an icon and the original item in Tag. Items
        /// that do not implement IIconEnumeration are left out, and empty input gives an empty
        /// list.
        /// </summary>
        private IEnumerable<ImageListItem> GetLocalizedIconItems(SpecializedLocalizer localizer, IEnumerable<ITypedEnumerationItem> items)
        {
            List<ImageListItem> result = new List<ImageListItem>();

            foreach (var item in items)
            {
                IIconEnumeration iconEnum = item as IIconEnumeration;
                if (iconEnum != null)
                {
                    result.Add(new ImageListItem(localizer.Get(item.Name, true), false, iconEnum.Icon) { Tag = item });
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps the rebuild in SaveView and RestoreView so the grid's saved view is applied again
        /// after all rows are recreated, and in BeginUpdate and EndUpdate so the grid is updated
        /// once.
        /// </summary>
        private void BindData()
        {
            grid.SaveView();

            grid.BeginUpdate();
            InitializeGrid();

            GridStyle redStyle = new GridStyle();
            // Red at alpha 40 gives a faint tint instead of a solid background.
            redStyle.BackgroundColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);

            // Sorted highest precise priority first; use cases with priorities 3, 1 and 2 appear
            // as 3, 2, 1.
            List<UmlUseCase> useCases = project.GetElements(true, true, true).OfType<UmlUseCase>().OrderByDescending(x => x.PrecisePriority).ToList();
            foreach (UmlUseCase useCase in useCases)
            {
                // Seventeen values, one per column in InitializeGrid order. PrecisePriority is
                // passed twice: once for the hidden number column and once for the visible
                // Priority column.
                GridRow row = grid.AddRow("",
                        useCase.Uid,
                        useCase.PrecisePriority,
                        useCase.State,
                        useCase.DesignScope,
                        useCase.GoalLevel,
                        useCase.Name,
                        useCase.CustomID,
                        useCase.PrimaryActor,
                        useCase.FormattedDescription,
                        useCase.PreCondition,
                        useCase.MinimalGuarantees,
                        useCase.SuccessGuarantees,
                        useCase.Triggers,
                        useCase.FrequencyOfUse,
                        useCase.PrecisePriority,
                        useCase);

                // Rows for use cases not placed on any diagram get the red tint.
                if (!useCase.IsUsedOnDiagram)
                {
                    row.Style = redStyle;
                }
            }

            grid.EndUpdate();
            grid.RestoreView();
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            // Export is handled entirely by the grid's own Save.
            grid.Save();
        }

        private void FilterTextBox_TextChanged(object sender, EventArgs e)
        {
            ApplyNameFilter(filterTextBox.Text);            
        }
        /// <summary>
        /// Case-insensitive substring match across name, custom ID, description, pre-condition,
        /// both guarantees and triggers. A row stays visible if any of them contains the text. An
        /// empty filter matches every row, because Contains of an empty string is true. Rows are
        /// only hidden, never removed.
        /// </summary>
        private void ApplyNameFilter(string nameFilter)
        {
            nameFilter = nameFilter.ToLower();

            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                string name = grid.Data.GetCell(nameColumn, i).Value.ToString().ToLower();
                string cid = grid.Data.GetCell(customIDColumn, i).Value.ToString().ToLower();
                // Null cell values become empty strings before lowering, so an empty description
                // simply fails to match.
                string description = (grid.Data.GetCell(briefDescriptionColumn, i).Value ?? "").ToString().ToLower();
                string preCondition = (grid.Data.GetCell(preConditionColumn, i).Value ?? "").ToString().ToLower();
                string minimalGuarantees = (grid.Data.GetCell(minimalGuaranteesColumn, i).Value ?? "").ToString().ToLower();
                string successGuarantees = (grid.Data.GetCell(successGuaranteesColumn, i).Value ?? "").ToString().ToLower();
                string triggers = (grid.Data.GetCell(triggersColumn, i).Value?.ToString() ?? "").ToLower();

                if (name.Contains(nameFilter) || cid.Contains(nameFilter) || description.Contains(nameFilter) || preCondition.Contains(nameFilter) || minimalGuarantees.Contains(nameFilter) || successGuarantees.Contains(nameFilter) || triggers.Contains(nameFilter))
                {
                    grid.Data.Rows[i].Visible = true;
                }
                else
                {
                    grid.Data.Rows[i].Visible = false;
                }
            }
            // Visibility flags alone do not relayout the rows; this applies them.
            grid.Data.UpdateLayout();
        }        

        /// <summary>
        /// Finds the edited use case through the Item column at the current row and unwraps the new
        /// value. An ObjectComboItem gives its ObjectItem, an EnhancedListItem gives the
        /// enumeration stored in Tag by GetLocalizedIconItems, and anything else is used as is. The
        /// column index then selects one property command; edits in columns not matched here change
        /// nothing in the model.
        /// </summary>
        private void Grid_CellEdited(object sender, CellEditedEventArgs e)
        {
            GridCell cell = grid.Data.GetCell("Item", grid.CurrentRowIndex);
            if (cell != null)
            {
                UmlUseCase useCase = cell.Value as UmlUseCase;
                if (useCase != null)
                {
                    object obj;
                    ObjectComboItem comboItem = e.NewValue as ObjectComboItem;
                    if (comboItem != null) obj = comboItem.ObjectItem;
                    else
                    {
                        EnhancedListItem iconItem = e.NewValue as EnhancedListItem;
                        if (iconItem != null) obj = iconItem.Tag;
                        else obj = e.NewValue;
                    }
                        
                    if (e.ColumnIndex == nameColumn.Index)
                    {
                        // A null value becomes an empty name rather than being passed as null.
                        RenameModelElementCommand renameCommand = new RenameModelElementCommand(useCase, (obj ?? "").ToString());
                        project.Execute(renameCommand);
                    }
                    else if (e.ColumnIndex == customIDColumn.Index)
                    {
                        SetCustomIDCommand renameCommand = new SetCustomIDCommand(useCase, (obj ?? "").ToString());
                        project.Execute(renameCommand);
                    }
                    else if (e.ColumnIndex == stateColumn.Index)
                    {
                        // The as-cast yields null when the value is not a UseCaseState.
                        SetUseCaseStateCommand command = new SetUseCaseStateCommand(useCase, obj as UseCaseState);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == briefDescriptionColumn.Index)
                    {
                        // Direct cast: null passes through as null, while any value that is not
                        // FormattedText throws.
                        SetUseCaseDescriptionCommand command = new SetUseCaseDescriptionCommand(useCase, (FormattedText)obj);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == preConditionColumn.Index)
                    {
                        SetUseCasePreConditionCommand command = new SetUseCasePreConditionCommand(useCase, (obj ?? "").ToString());
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == minimalGuaranteesColumn.Index)
                    {
                        SetUseCaseMinimalGuaranteesCommand command = new SetUseCaseMinimalGuaranteesCommand(useCase, (obj ?? "").ToString());
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == successGuaranteesColumn.Index)
                    {
                        SetUseCaseSuccessGuaranteesCommand command = new SetUseCaseSuccessGuaranteesCommand(useCase, (obj ?? "").ToString());
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == scopeColumn.Index)
                    {
                        SetUseCaseDesignScopeCommand command = new SetUseCaseDesignScopeCommand(useCase, obj as DesignScope);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == levelColumn.Index)
                    {
                        SetUseCaseGoalLevelCommand command = new SetUseCaseGoalLevelCommand(useCase, obj as GoalLevel);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == frequencyOfUseColumn.Index)
                    {
                        SetUseCaseFrequencyOfUseCommand command = new SetUseCaseFrequencyOfUseCommand(useCase, (obj ?? "").ToString());
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == primaryActorColumn.Index)
                    {
                        // Direct cast to UmlActor, so a cleared cell passes null and any other
                        // type throws.
                        SetUseCasePrimaryActorCommand command = new SetUseCasePrimaryActorCommand(useCase, (UmlActor)obj);
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == preConditionColumn.Index)
                    {
                        SetUseCasePrecisePriorityCommand command = new SetUseCasePrecisePriorityCommand(useCase, Parsers.ParseInt((obj ?? "").ToString(), 0));
                        project.Execute(command);
                    }
                    else if (e.ColumnIndex == triggersColumn.Index)
                    {
                        // Like the other text fields, triggers are stored as a string, with null
                        // turned into an empty one.
                        SetUseCaseTriggersCommand command = new SetUseCaseTriggersCommand(useCase, (obj ?? "").ToString());
                        project.Execute(command);
                    }
                }
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            // Rebuilds all rows from the project, reloading values changed elsewhere.
            BindData();
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
        }

        private void OpenDefinitionMenuItem_Click(object sender, EventArgs e)
        {
            OpenSelectedUseCase();
        }
        /// <summary>
        /// Does nothing when no use case row is current.
        /// </summary>
        private void OpenSelectedUseCase()
        {
            UmlUseCase useCase = GetSelectedUseCase();
            if (useCase != null)
            {
                UseCaseDialogs.ShowUseCaseDefinition(mainForm, useCase);
            }
        }
        /// <summary>
        /// Returns null when the current row has no Item cell or holds something other than a use
        /// case, such as the header row.
        /// </summary>
        private UmlUseCase GetSelectedUseCase()
        {
            GridCell cell = grid.Data.GetCell(itemColumn, grid.CurrentRowIndex);
            if ((cell != null) && (cell.Value is UmlUseCase))
            {
                return (UmlUseCase)cell.Value;
            }
            return null;
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu opens anywhere on the grid; its items act on whatever row is current,
                // or do nothing if none holds a use case.
                contextMenu.ShowMenu(grid);
            }
        }

        private void HigherPriorityButton_Click(object sender, EventArgs e)
        {
            HigherPriority();
        }
        /// <summary>
        /// Reads every use case in the project and first runs a normalizing command if
        /// CheckPriorities rejects the current values. It then swaps the selected use case's
        /// priority with that of the use case holding the next larger one. With A=1, B=2, C=3 and A
        /// selected, B is the next one: A gets 2 and B gets 1. When nothing has a larger priority,
        /// no change is made.
        /// </summary>
        private void HigherPriority()
        {
            UmlUseCase useCase = GetSelectedUseCase();

            if (useCase != null)
            {
                List<UmlUseCase> useCases = project.GetAllModelElementsInProject().OfType<UmlUseCase>().ToList();
                if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(useCases))
                {
                    Project.Execute(new NormalizeUseCasePrioritiesCommand(useCases));
                }
                
                // This query runs after any normalization, so it compares the updated priorities.
                UmlUseCase next = useCases.Where(x => x.PrecisePriority > useCase.PrecisePriority).OrderBy(x => x.PrecisePriority).FirstOrDefault();

                if (next != null)
                {
                    List<Command> commands = new List<Command>();

                    // Both constructor arguments are read before either command executes, so each
                    // command receives the other's original value.
                    commands.Add(new SetUseCasePrecisePriorityCommand(useCase, next.PrecisePriority));
                    commands.Add(new SetUseCasePrecisePriorityCommand(next, useCase.PrecisePriority));

                    Project.Execute(new CombinedCommand("SetHigherPriority", commands));
                    // Rebinding recreates every row, so the moved use case is selected again by
                    // object reference.
                    BindData();

                    SelectUseCase(useCase);
                }
            }
        }

        private void LowerPriorityButton_Click(object sender, EventArgs e)
        {
            LowerPriority();
        }       
        /// <summary>
        /// Mirror of HigherPriority: swaps with the use case holding the next smaller priority, and
        /// does nothing when the selected one is already lowest.
        /// </summary>
        private void LowerPriority()
        {
            UmlUseCase useCase = GetSelectedUseCase();

            if (useCase != null)
            {
                List<UmlUseCase> useCases = project.GetAllModelElementsInProject().OfType<UmlUseCase>().ToList();                
                if (!NormalizeUseCasePrioritiesCommand.CheckPriorities(useCases))
                {
                    Project.Execute(new NormalizeUseCasePrioritiesCommand(useCases));
                }
                
                UmlUseCase prev = useCases.Where(x => x.PrecisePriority < useCase.PrecisePriority).OrderByDescending(x => x.PrecisePriority).FirstOrDefault();

                if (prev != null)
                {
                    List<Command> commands = new List<Command>();

                    commands.Add(new SetUseCasePrecisePriorityCommand(useCase, prev.PrecisePriority));
                    commands.Add(new SetUseCasePrecisePriorityCommand(prev, useCase.PrecisePriority));

                    Project.Execute(new CombinedCommand("SetLowerPriority", commands));
                    BindData();

                    SelectUseCase(useCase);
                }
            }
        }
        /// <summary>
        /// Compares by reference against the Item column, starting below the header row. The
        /// current row is left unchanged when the use case is not found, for example after it was
        /// removed.
        /// </summary>
        private void SelectUseCase(UmlUseCase useCase)
        {
            for (int i = 1; i < grid.Data.Rows.Count; i++)
            {
                if ((grid.Data.GetCell(itemColumn, i).Value) == useCase)
                {
                    grid.CurrentRowIndex = i;
                    break;
                }
            }                                        
        }

        private void AddUseCaseButton_Click(object sender, EventArgs e)
        {
            AddNewUseCase();
        }
        private void AddNewUseCase()
        {
            // New use case built from the tool settings, then added to the project through a
            // command rather than directly.
            UmlUseCase useCase = UseCaseTool.CreateUmlUseCase(project, settings);
            AddModelElementsCommand command = new AddModelElementsCommand(Project, new List<IModelElement>() { useCase });
            Project.Execute(command);
            
            // The editor opens as a sibling under the same MDI parent, without blocking this form.
            UseCaseEditorForm editor = new UseCaseEditorForm(mainForm, useCase);
            editor.MdiParent = this.MdiParent;
            editor.Show();            

            // Rebinding last makes the new use case appear as a grid row.
            BindData();
        }

        private void LowerPriorityMenuItem_Click(object sender, EventArgs e)
        {
            LowerPriority();
        }

        private void HigherPriorityMenuItem_Click(object sender, EventArgs e)
        {
            HigherPriority();
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only on the current row's use case and rebinds afterwards, so its row
            // disappears from the grid.
            UmlUseCase useCase = GetSelectedUseCase();

            if (useCase != null)
            {
                Project.Execute(new DeleteFromProjectCommand(new List<IModelElement>() { useCase }, project, false));
                BindData();
            }
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Modal print preview owned by the parent form and disposed when the dialog closes.
            using (TablePrintForm printForm = new TablePrintForm(grid))
            {
                printForm.ShowDialog(ParentForm);
            }
        }

        private void Grid_EditorShowing(object sender, CustomEditorEventArgs e)
        {
            // Only columns typed as FormattedText get the shared rich text editor; other columns
            // keep the grid's own editors.
            if (e.Column.Type == typeof(FormattedText))
            {
                customTextEditor.ShowInGrid(e);
                customTextEditor.Project = project;
            }
        }

        public System.Drawing.Image GetThumbnail()
        {
            // Builds the large icon on first use and caches it in the static field for all later
            // calls.
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.UseCases1).GetLargeIcon(this);
            return myIcon;
        }

        /// <summary>
        /// Tells the thumbnail consumer to keep the image's proportions.
        /// </summary>
        public bool MaintainAspectRatio() => true;

        #endregion

        #region Component Designer generated code
        #pragma warning disable
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer components only on explicit disposal, never from the finalizer
            // path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseCasesForm));
            this.grid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowDeleteRow = false;
            this.grid.AllowEditing = true;
            this.grid.AllowMultiSelect = false;
            this.grid.AllowPasteRows = true;
            this.grid.AllowRowDrag = false;
            this.grid.AllowRowResizing = false;
            this.grid.AllowSort = true;
            this.grid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.grid.AutoScrollAreaSize = 20;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.grid.CheckOnlyOnExactClick = false;
            this.grid.ColumnAutoSize = false;
            this.grid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.grid.DefaultRowHeight = 25;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ExcelEditing;
            this.grid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.grid.ExtendLastColumn = false;
            this.grid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.grid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.grid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.grid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.grid.FixedColumns = 1;
            this.grid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.grid.FixedRows = 1;
            this.grid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grid.IconColor = System.Drawing.SystemColors.WindowText;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.grid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.grid.OffsetOnlyTreeColumn = false;
            this.grid.SelectedArrowColor = System.Drawing.Color.Black;
            this.grid.ShowColumnLines = true;
            this.grid.ShowRowLines = true;
            this.grid.Size = new System.Drawing.Size(584, 390);
            this.grid.SymbolColor = System.Drawing.Color.Black;
            this.grid.TabIndex = 0;
            this.grid.VerticalTextInColumns = false;
            this.grid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.Grid_CellEdited);
            this.grid.EditorShowing += new GarreTix.Controls.FastGrid.FastGrid.EditorShowingEventHandler(this.Grid_EditorShowing);
            this.grid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            this.grid.MouseUp += new MouseEventHandler(Grid_MouseUp);
            // 
            // UseCasesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UseCasesForm";
            this.Size = new System.Drawing.Size(584, 415);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #pragma warning restore
        #endregion
    }
}
