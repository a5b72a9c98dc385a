/*
 * Edits a mapping definition through a tree grid. BindData rebuilds the grid from the definition's
 * rules. It groups consecutive rules under a header row for their from-element, then appends rows
 * for to-element fields that no rule targets yet, and refreshes the two element lists on the
 * Elements tab. Grid edits, toolbar buttons and context-menu items do not change rules themselves;
 * they build command objects and run them through the project's Execute. The form then rebinds,
 * either explicitly or from the project's executed, undone and redone events while it is the
 * active MDI child. The column indexes set up in InitializeGrid are shared by the row arrays and
 * the edit dispatch, and OnLoad builds the columns before its first BindData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core.Commands.Mapping;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using GarreTix.Common.Commands;

namespace ElleRen.Forms.MappingDefinition
{
    public class MappingDefinitionForm : MainFormChild
    {
        /// <summary>
        /// Shown in the diagram labels when the definition has no from or to diagram;
        /// ApplyLocalization replaces this default with the localized "Any" text.
        /// </summary>
        private string anyDiagramText = "(Any)";
        /// <summary>
        /// Filled once by InitializeGrid and used twice: as the combo items of the name
        /// transformation column, and by AddRuleToGrid to find the item whose ObjectItem equals a
        /// rule's NameTransformation. Until InitializeGrid runs, that lookup finds nothing and the
        /// cell stays null.
        /// </summary>
        private List<LocalizedComboItem> nameTransformationTypes = new List<LocalizedComboItem>();
        private IContainer components = null;

        private GridColumn mappingRuleOrderIndexColumn;
        private GridColumn ruleNameColumn;
        private GridColumn mappingStatusColumn;
        private GridColumn mappingRuleConditionColumn;
        private GridColumn fromElementColumn;
        private GridColumn fromColumnColumn;
        private GridColumn fromDataTypeColumn;
        private GridColumn fromNullabilityColumn;
        private GridColumn nameTransformationColumn;
        private GridColumn toElementColumn;
        private GridColumn toColumnColumn;
        private GridColumn toDataTypeColumn;
        private GridColumn toNullabilityColumn;
        private GridColumn transformationFunctionColumn;
        private GridColumn noteColumn;
        private BetterContextMenu contextMenu;
        private Item ignoreMenuItem;
        private Item newRuleForAttributeMenuItem;
        private Item deleteRuleMenuItem;
        private Item deleteEntityMenuItem;
        private BetterToolbar mainToolBar;
        private Item addElementButton;
        private Item addFieldMappingButton;
        private Item deleteButton;
        private Item mapToElementButton;
        private Item applyButton;
        /// <summary>
        /// Row style for rules whose status is Ignored, created at the end of InitializeGrid from
        /// the grid's font with strikeout added.
        /// </summary>
        private GridStyle ignoredStyle;
        /// <summary>
        /// Set by ApplyLocalization and read by InitializeGrid for the grid and for every
        /// LocalizedComboItem it creates.
        /// </summary>
        private SpecializedLocalizer localizer;

        public ElleRen.Core.Projecting.Mapping.MappingDefinition MappingDefinition { get { return this.mappingDefinition; } }
        private ElleRen.Core.Projecting.Mapping.MappingDefinition mappingDefinition;
        private FastGrid mappingGrid;
        private TabControl tabControl;
        private TabPage mappingTabPage;
        private TabPage elementsTabPage;
        private SplitContainer splitContainer;
        private GroupBox fromElementsGroupBox;
        private EnhancedListBox fromElementsListBox;
        private GroupBox toElementsGroupBox;
        private EnhancedListBox toElementsListBox;
        private Panel panel;
        private Button changeToButton;
        private Button changeFromButton;
        private Label toLabel;
        private Label fromLabel;

        public override string LocalizedFormName
        {
            get
            {
                return "MappingDefinitionForm";
            }
        }

        /// <summary>
        /// The definition is stored after InitializeComponent, before the toolbar and menu are
        /// built. The three project events all go to the same handler, and Dispose removes them
        /// again.
        /// </summary>
        public MappingDefinitionForm(MainForm mainForm, ElleRen.Core.Projecting.Mapping.MappingDefinition mappingDefinition) : base(mainForm)
        {
            InitializeComponent();
            this.mappingDefinition = mappingDefinition;
            InitializeContextMenu();
            InitializeToolBar();
            MainForm.Project.CommandUndone += Project_CommandExecuted;
            MainForm.Project.CommandRedone += Project_CommandExecuted;
            MainForm.Project.CommandExecuted += Project_CommandExecuted;
        }

        /// <summary>
        /// The toolbar is created in code and added to Controls after InitializeComponent has added
        /// the tab control and the diagram panel. The Delete button is a drop-down whose two items
        /// reuse the same DeleteElement and DeleteRule methods as the context menu.
        /// </summary>
        private void InitializeToolBar()
        {
            this.mainToolBar = new BetterToolbar();
            this.mainToolBar.Dock = DockStyle.Top;
            this.mainToolBar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolBar.Localizer = Localizer.Instance.GetLocalizer(this);

            this.mainToolBar.AutoHeight = true;

            this.addElementButton = mainToolBar.AddButton("AddElement", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddElementToolStripButton_Click, true);
            this.addFieldMappingButton = mainToolBar.AddButton("AddNewRuleForField", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddFieldMappingToolStripButton_Click, true);
            this.deleteButton = mainToolBar.AddDropDownButton("Delete", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), true);
            this.deleteButton.AddItem("DeleteElement", DeleteElementToolStripMenuItem1_Click);
            this.deleteButton.AddItem("DeleteRule", DeleteRuleToolStripMenuItem1_Click);

            this.mainToolBar.AddButton(new SeparatorItem());

            this.mapToElementButton = mainToolBar.AddButton("MapToElement", MapToElementToolStripButton_Click);
            this.mainToolBar.AddButton(new SeparatorItem());

            this.applyButton = mainToolBar.AddButton("Apply", ApplyToolStripButton_Click);

            this.Controls.Add(mainToolBar);
        }

        /// <summary>
        /// The menu is shown on a right-button mouse-up over the grid, and every item acts on the
        /// grid's current row selection.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.contextMenu = new BetterContextMenu();
            this.contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);
            this.ignoreMenuItem = contextMenu.AddItem("Ignore", IgnoreToolStripMenuItem_Click);
            this.newRuleForAttributeMenuItem = contextMenu.AddItem("AddNewRuleForField", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), NewRuleForAttributeToolStripMenuItem_Click);
            this.contextMenu.AddItem(new SeparatorItem());
            this.deleteRuleMenuItem = contextMenu.AddItem("DeleteRule", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DeleteRuleToolStripMenuItem_Click);
            this.deleteEntityMenuItem = contextMenu.AddItem("DeleteElement", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DeleteElementToolStripMenuItem_Click);
        }

        /// <summary>
        /// Rebinds only while the form is visible and is the MDI parent's active child. Other open
        /// mapping forms skip the work here and catch up in OnActivated, which always rebinds.
        /// </summary>
        private void Project_CommandExecuted(object sender, CommandEventArgs e)
        {
            if (this.Visible && MdiParent.ActiveMdiChild == this)
            {
                this.BindData();
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            BindData();
        }
        
        /// <summary>
        /// InitializeGrid creates the columns and the name transformation items that BindData's row
        /// arrays depend on, so it runs before the first bind.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeGrid();
            BindData();
        }

        /// <summary>
        /// Keeps the returned localizer in a field, because InitializeGrid needs it later for the
        /// grid and its combo items.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            this.localizer = base.ApplyLocalization();
            this.anyDiagramText = localizer.Get("Any", true);
            return localizer;
        }

        // bind the data from the mapped element to the grid
        private void BindData()
        {
            // The diagram labels show the localized "Any" text when a diagram is null, otherwise
            // the diagram's ToString.
            if (mappingDefinition == null) return;

            if (mappingDefinition.FromDiagram == null) this.fromLabel.Text = anyDiagramText;
            else this.fromLabel.Text = mappingDefinition.FromDiagram.ToString();
            if (mappingDefinition.ToDiagram == null) this.toLabel.Text = anyDiagramText;
            else this.toLabel.Text = mappingDefinition.ToDiagram.ToString();

            // The grid is rebuilt from scratch on every bind: all non-fixed rows are cleared and
            // re-added between BeginUpdate and EndUpdate, then the columns are auto-sized.
            this.mappingGrid.BeginUpdate();

            this.mappingGrid.ClearNonFixedRows();

            // i numbers the rule rows in order and is passed by reference. It keeps counting
            // through the unmapped-field rows added afterwards.
            int i = 0;
            GridRow fromEntityRow = null;
            IModelElement currentFromModelElement = null;

            // A header row is added only when a rule's FromElement differs by reference from the
            // previous rule's, so grouping depends on rule order. For rules whose from-elements
            // run A, A, B, A there are three headers: A with two children, B with one, and a
            // second A with one. If the first rule's FromElement is null, no header is made and
            // that rule's row has a null Parent.
            foreach (MappingRule mappingRule in mappingDefinition.Rules)
            {
                if (currentFromModelElement != mappingRule.FromElement)
                {
                    // The header's element name lands in the sixth cell, which is the from-element
                    // column. The other cells stay empty or null.
                    fromEntityRow = mappingGrid.AddRow(new object[] { null, "", null, null, "", ((INamedItem)mappingRule.FromElement)?.Name });
                    fromEntityRow.TreeData = new TreeData() { HasChildren = true, Level = 0, IsCollapsed = false, Visible = true };
                    currentFromModelElement = mappingRule.FromElement;
                    AddRuleToGrid(mappingRule, fromEntityRow, ref i);
                }
                else
                {
                    AddRuleToGrid(mappingRule, fromEntityRow, ref i);
                }
            }

            // Runs after all real rules, so the unmapped target fields appear below them.
            AddUnmappedToElementAttributes(i);

            UpdateFromElementsList();
            UpdateToElementsList();

            this.mappingGrid.EndUpdate();
            this.mappingGrid.AutoSizeColumns();
        }

        /// <summary>
        /// Lists each distinct non-null ToElement among the rules. Distinct uses the elements'
        /// default equality, and each list item carries the element itself as its object.
        /// </summary>
        private void UpdateToElementsList()
        {
            var elements = mappingDefinition.Rules
                .Select(x => x.ToElement)
                .Where(x => x != null)
                .Distinct();

            toElementsListBox.BeginUpdate();
            toElementsListBox.Clear();

            foreach (IModelElement element in elements)
            {
                toElementsListBox.AddItem(new EnhancedListItem(element?.Name, true, element), false);
            }

            toElementsListBox.EndUpdate();
        }

        /// <summary>
        /// The same as UpdateToElementsList, but for the rules' FromElement.
        /// </summary>
        private void UpdateFromElementsList()
        {
            var elements = mappingDefinition.Rules
                .Select(x => x.FromElement)
                .Where(x => x != null)
                .Distinct();

            fromElementsListBox.BeginUpdate();
            fromElementsListBox.Clear();

            foreach (IModelElement element in elements)
            {
                fromElementsListBox.AddItem(new EnhancedListItem(element.Name, true, element), false);
            }

            fromElementsListBox.EndUpdate();
        }

        /// <summary>
        /// Collects every named field of each distinct ToElement, then drops the fields that some
        /// rule already uses as ToField. Each remaining BaseField becomes a virtual row under a
        /// header for its OwnerElement. A new header is added whenever the owner differs from the
        /// previous unmapped field's owner, so a target whose fields all have rules gets no header
        /// here.
        /// </summary>
        private void AddUnmappedToElementAttributes(int ruleIndex)
        {
            var mappedFields = new HashSet<BaseField>(mappingDefinition.Rules.Select(x => x.ToField).Where(x => x != null).Distinct());
            var allFields = new HashSet<INamedField>(
                mappingDefinition.Rules.Select(x => x.ToElement)
                .Where(x => x != null)
                .Distinct()
                .SelectMany(x => x.GetAllNamedFields())
                .Distinct());

            GridRow headerRow = null;
            ModelElementBase currentElement = null;
            foreach (var field in allFields)
            {
                if (field is BaseField bf)
                {
                    if (!mappedFields.Contains(bf))
                    {
                        ModelElementBase element = bf.OwnerElement;
                        
                        if (currentElement != element)
                        {
                            headerRow = mappingGrid.AddRow(new object[] { null, null, "", null, "", element.Name });
                            headerRow.TreeData = new TreeData() { HasChildren = true, Level = 0, IsCollapsed = false, Visible = true };
                            currentElement = element;
                        }
                        
                        AddVirtualRuleToGrid(bf, headerRow, ref ruleIndex);                        
                    }
                }
            }
        }

        /// <summary>
        /// The row has no MappingRule in its Tag, only the field. The field's owner, name, type and
        /// nullability fill the from-element side columns, and the status shows Unresolved. Because
        /// SetMappingValues and GetSelectedMappingRules look only for MappingRule tags, edits and
        /// menu actions on these rows create no commands.
        /// </summary>
        private void AddVirtualRuleToGrid(BaseField field, GridRow headerRow, ref int ruleIndex)
        {                        
            var row = mappingGrid.AddRow(new object[]
            {
                null,
                1,
                "",
                MappingStatus.Unresolved,
                "",
                field.OwnerElement,
                field.Name,
                field is ITypedField tf ? tf.Type : null,
                IsNullable(field),
            });

            row.Tag = field;
            row.TreeData = new TreeData() { HasChildren = false, Level = 1, IsCollapsed = false, Visible = true, Parent = headerRow };

            ruleIndex++;
        }

        /// <summary>
        /// The array order must match the column order built in InitializeGrid: the leading fixed
        /// column, order index, name, status, condition, four from-side cells, name transformation,
        /// four to-side cells, function and note. The row's Tag keeps the rule so that edits and
        /// menu actions can find it again.
        /// </summary>
        private GridRow AddRuleToGrid(MappingRule rule, GridRow headerRow, ref int ruleIndex)
        {
            var row = mappingGrid.AddRow(new object[]
            {
                null,
                ruleIndex,
                rule.Name,
                rule.MappingStatus,
                rule.Condition,

                rule.FromElement,
                rule.FromField?.Name,
                rule.FromField is ITypedField fromTf ? fromTf.Type : null,
                IsNullable(rule.FromField),

                nameTransformationTypes.FirstOrDefault(x => (NameTransformationType)x.ObjectItem == rule.NameTransformation),

                rule.ToElement,
                rule.ToField?.Name,
                rule.ToField is ITypedField toTf ? toTf.Type : null,
                IsNullable(rule.ToField),

                rule.TransformationFunction,
                rule.Note
            });
            row.Tag = rule;
            row.TreeData = new TreeData() { HasChildren = false, Level = 1, IsCollapsed = false, Visible = true, Parent = headerRow };

            // Ignored rules get the pink strikeout style; all other rules keep the grid's default
            // look.
            if(rule.MappingStatus == MappingStatus.Ignored)
            {
                row.Style = this.ignoredStyle;
            }
            ruleIndex++;

            return row;
        }

        /// <summary>
        /// An ERD attribute reports its own IsNullable flag. Any other typed field uses its type's
        /// IsNullable, or false when the type is null. A null field matches neither pattern and
        /// gives false.
        /// </summary>
        private bool IsNullable(BaseField field)
        {
            if(field is ErdEntityAttribute erdEntityAttribute)
            {
                return erdEntityAttribute.IsNullable;
            }
            else if(field is ITypedField tf)
            {
                return tf.Type?.IsNullable ?? false;
            }
            return false;
        }

        /// <summary>
        /// These settings replace the ones from InitializeComponent: multi-select and row drag
        /// become enabled, and editing starts on Enter instead of on double-click. The column
        /// indexes created here are what ProcessRulesChange compares against.
        /// </summary>
        private void InitializeGrid()
        {
            mappingGrid.OffsetOnlyTreeColumn = true;
            mappingGrid.AllowMultiSelect = true;
            mappingGrid.EditStyle = EditStyle.OnEnter;
            mappingGrid.AllowRowDrag = true;
            mappingGrid.Localizer = this.localizer;
            mappingGrid.ClearColumns();


            // An unnamed 20-pixel column at index 0 takes the null first cell of every row array.
            var firstColumn = mappingGrid.AddColumn("", "", 20);

            this.mappingRuleOrderIndexColumn = mappingGrid.AddColumn("MappingOrderIndex", "MappingOrderIndex");
            // The tree lines and the expand buttons are drawn in this column, and
            // OffsetOnlyTreeColumn indents only this column for child rows.
            this.mappingRuleOrderIndexColumn.ShowTree = true;

            this.ruleNameColumn = mappingGrid.AddColumn("RuleName", "RuleName");
            this.ruleNameColumn.IsEditable = true;

            this.mappingStatusColumn = mappingGrid.AddColumn("MappingStatus", "MappingStatus");
            this.mappingStatusColumn.Items.Add(new LocalizedComboItem(this.localizer, "Unresolved", MappingStatus.Unresolved));
            this.mappingStatusColumn.Items.Add(new LocalizedComboItem(this.localizer, "Mapped", MappingStatus.Mapped));
            this.mappingStatusColumn.Items.Add(new LocalizedComboItem(this.localizer, "Ignored", MappingStatus.Ignored));
            this.mappingStatusColumn.EditorType = ValueEditorType.ComboList;
            this.mappingStatusColumn.IsEditable = true;

            this.mappingRuleConditionColumn = mappingGrid.AddColumn("MappingCondition", "MappingCondition");
            this.mappingRuleConditionColumn.IsEditable = true;



            this.fromElementColumn = mappingGrid.AddColumn("FromElement", "FromElement");
            // Editable through a combo box whose items MappingGrid_BeforeEditing reloads with the
            // row's from-element fields before each edit.
            this.fromColumnColumn = mappingGrid.AddColumn("FromField", "FromField");
            this.fromColumnColumn.IsEditable = true;
            this.fromColumnColumn.AutoComplete = true;
            this.fromColumnColumn.EditorType = ValueEditorType.ComboBox;
            this.fromDataTypeColumn = mappingGrid.AddColumn("FromDataType", "FromDataType");
            this.fromNullabilityColumn = mappingGrid.AddColumn("FromNullability", "FromNullability");
            this.fromNullabilityColumn.Type = typeof(bool);

            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "Other", NameTransformationType.Other));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "Same", NameTransformationType.Same));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "CamelCase", NameTransformationType.CamelCase));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "PascalCase", NameTransformationType.PascalCase));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "Spaced", NameTransformationType.Spaced));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "Underscored", NameTransformationType.Underscored));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "LowerCase", NameTransformationType.LowerCase));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "UpperCase", NameTransformationType.UpperCase));
            this.nameTransformationTypes.Add(new LocalizedComboItem(this.localizer, "Custom", NameTransformationType.Custom));

            this.nameTransformationColumn = mappingGrid.AddColumn("NameTransformation", "NameTransformation");
            this.nameTransformationColumn.Items.AddRange(nameTransformationTypes);
            this.nameTransformationColumn.EditorType = ValueEditorType.ComboList;
            this.nameTransformationColumn.IsEditable = true;




            this.toElementColumn = mappingGrid.AddColumn("ToElement", "ToElement");
            this.toElementColumn.IsEditable = true;
            this.toElementColumn.EditorType = ValueEditorType.ComboBox;
            this.toElementColumn.AutoComplete = true;
            // The candidate target elements depend on the ToDiagram. ChangeToButton_Click reloads
            // this list when the diagram changes.
            this.toElementColumn.Items.AddRange(GetAllElementsWithAttributes());

            // Like the from-field column, the items come from the row's to-element in
            // MappingGrid_BeforeEditing. The type and nullability columns next to it are read-only
            // and change only through a rebind.
            this.toColumnColumn = mappingGrid.AddColumn("ToField", "ToField");
            this.toColumnColumn.IsEditable = true;
            this.toColumnColumn.AutoComplete = true;
            this.toColumnColumn.EditorType = ValueEditorType.ComboBox;
            this.toDataTypeColumn = mappingGrid.AddColumn("ToDataType", "ToDataType");
            this.toDataTypeColumn.IsEditable = false;
            this.toNullabilityColumn = mappingGrid.AddColumn("ToNullability", "ToNullability");
            this.toNullabilityColumn.Type = typeof(bool);
            this.toNullabilityColumn.IsEditable = false;

            this.transformationFunctionColumn = mappingGrid.AddColumn("TransformationFunction", "TransformationFunction");
            this.transformationFunctionColumn.IsEditable = true;

            this.noteColumn = mappingGrid.AddColumn("Note", "Note");
            this.noteColumn.IsEditable = true;

            this.ignoredStyle = new GridStyle
            {
                BackgroundColor = Color.Pink,
                Font = new Font(this.mappingGrid.Font, FontStyle.Strikeout)
            };
        }

        /// <summary>
        /// With a ToDiagram set, offers the model element behind every element on that diagram.
        /// Otherwise it searches the whole project for elements with attributes or ERD entities.
        /// </summary>
        private List<IModelElement> GetAllElementsWithAttributes()
        {
            if (mappingDefinition.ToDiagram != null)
            {
                return mappingDefinition.ToDiagram.AllElements
                    .Select(x => x.ModelElement)
                    .ToList();
            }
            else
            {
                return this.MainForm.Project.FindModelElements(x => x is IElementWithAttributes || x is IErdEntity);
            }
        }

        /// <summary>
        /// Each picked element becomes its own AddFromElementToMappingCommand. All of them run as
        /// one CombinedCommand, after which the grid is rebound.
        /// </summary>
        private void AddElementToolStripButton_Click(object sender, EventArgs e)
        {
            using (var addElement = new MultipleElementsPickerForm(this.MainForm.Project))
            {
                addElement.Owner = this.ParentForm;
                if (addElement.ShowDialog() == DialogResult.OK)
                {
                    List<Command> commands = new List<Command>();
                    foreach (IModelElement me in addElement.SelectedModelElements)
                    {
                        AddFromElementToMappingCommand addCommand = new AddFromElementToMappingCommand(mappingDefinition, me);
                        commands.Add(addCommand);
                    }
                    MainForm.Project.Execute(new CombinedCommand("AddElementsToMapping", commands));
                    BindData();
                }
            }
        }

        // updates the mapped element when changes occur in the grid
        private void MappingGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // With several rows selected, the edited value is copied into the same cell of every
            // selected row so that the display matches before the commands run.
            if (mappingGrid.SelectedRows.Count > 1)
            {
                foreach (GridRow row in mappingGrid.SelectedRows)
                {
                    row.SetCell(e.ColumnIndex, e.NewValue);
                }
                mappingGrid.Refresh();
            }

            var rows = new List<GridRow>(mappingGrid.SelectedRows);
            if (rows.Count == 0) rows.Add(mappingGrid.CurrentRow);

            // The change is applied to the model for the selected rows. After a to-element edit,
            // the to-elements list on the Elements tab is refreshed as well.
            SetMappingValues(mappingGrid.SelectedRows, e.ColumnIndex, e.NewValue);

            if (e.ColumnIndex == toElementColumn.Index)
            {
                UpdateToElementsList();
            }
        }

        /// <summary>
        /// If the rows include real rules, only those rules are changed. Otherwise a single
        /// selected row, normally a header, passes the edit to every rule below it. The grid is
        /// then rebound, because the header's own cell does not show the rules' new values.
        /// </summary>
        private void SetMappingValues(List<GridRow> rows, int columnIndex, object value)
        {
            var changedRules = rows
                .Select(x => x.Tag)
                .Where(x => x is MappingRule)
                .Select(x => (MappingRule)x)
                .ToList();

            if (changedRules.Count > 0)
            {
                ProcessRulesChange(changedRules, columnIndex, value);
            }
            else
            {
                if (rows.Count == 1)
                {
                    List<GridRow> subRows = rows[0].GetAllSubRows();
                    var subMappingRules = subRows
                        .Select(x => x.Tag)
                        .Where(x => x is MappingRule)
                        .Select(x => (MappingRule)x)
                        .ToList();

                    if (subMappingRules.Count > 0)
                    {
                        ProcessRulesChange(subMappingRules, columnIndex, value);
                        this.BindData();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a command by the edited column. Text columns pass the value's string form, and
        /// null stays null. Status and name transformation are skipped when the value is null. The
        /// from-field, to-element and to-field columns are skipped for null or for a plain string,
        /// which is what an autocomplete combo gives when the typed text matches no item.
        /// </summary>
        private void ProcessRulesChange(List<MappingRule> rules, int columnIndex, object value)
        {
            if (columnIndex == mappingRuleConditionColumn.Index)
            {
                SetRuleConditionCommand modifyCommand = new SetRuleConditionCommand(this.MappingDefinition, rules, value?.ToString());
                MainForm.Project.Execute(modifyCommand);
            }
            else if (columnIndex == noteColumn.Index)
            {
                SetRuleNoteCommand modifyCommand = new SetRuleNoteCommand(this.MappingDefinition, rules, value?.ToString());
                MainForm.Project.Execute(modifyCommand);
            }
            else if (columnIndex == ruleNameColumn.Index)
            {
                SetRuleInstanceNameCommand modifyCommand = new SetRuleInstanceNameCommand(this.MappingDefinition, rules, value?.ToString());
                MainForm.Project.Execute(modifyCommand);
            }
            else if (columnIndex == transformationFunctionColumn.Index)
            {
                SetRuleTransformationFunctionCommand modifyCommand3 = new SetRuleTransformationFunctionCommand(this.MappingDefinition, rules, value?.ToString());
                MainForm.Project.Execute(modifyCommand3);
            }
            else if (columnIndex == mappingStatusColumn.Index)
            {
                if (value != null)
                {
                    SetRuleMappingStatusCommand modifyCommand = new SetRuleMappingStatusCommand(this.MappingDefinition, rules, (MappingStatus)value);
                    MainForm.Project.Execute(modifyCommand);
                }
            }
            else if (columnIndex == nameTransformationColumn.Index)
            {
                if (value != null)
                {
                    SetRuleNameModificationCommand modifyCommand = new SetRuleNameModificationCommand(this.MappingDefinition, rules, (NameTransformationType)value);
                    MainForm.Project.Execute(modifyCommand);
                }
            }
            else if (columnIndex == fromColumnColumn.Index)
            {
                if (value != null && !(value is string))
                {
                    SetMapFromFieldCommand modifyCommand = new SetMapFromFieldCommand(this.MappingDefinition, rules, value as BaseField);
                    MainForm.Project.Execute(modifyCommand);
                }
            }
            else if (columnIndex == toElementColumn.Index)
            {
                if (value != null && !(value is string))
                {
                    SetMapToElementCommand modifyCommand2 = new SetMapToElementCommand(this.MappingDefinition, rules, value as IModelElement);
                    MainForm.Project.Execute(modifyCommand2);
                }
            }
            else if (columnIndex == toColumnColumn.Index)
            {
                if (value != null && !(value is string))
                {
                    SetMapToFieldCommand modifyCommand = new SetMapToFieldCommand(this.MappingDefinition, rules, value as BaseField);
                    MainForm.Project.Execute(modifyCommand);
                }
            }
        }

        /// <summary>
        /// Returns only the named fields that are BaseField. These become the items the field combo
        /// columns offer.
        /// </summary>
        private List<BaseField> GetFields(IModelElement modelElement)
        {
            return modelElement.GetAllNamedFields().OfType<BaseField>().ToList();
        }

        private void IgnoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IgnoreInNewMappedElement();
        }

        /// <summary>
        /// Marks every selected rule as Ignored through one command. No explicit rebind is needed
        /// here, since Project_CommandExecuted rebinds this active form.
        /// </summary>
        private void IgnoreInNewMappedElement()
        {
            List<GridRow> rows = mappingGrid.SelectedRows;

            var rules = rows
                .Select(x => x.Tag)
                .Where(x => x is MappingRule)
                .Select(x => (MappingRule)x)
                .ToList();

            if (rules.Count > 0)
            {
                SetRuleMappingStatusCommand modifyCommand = new SetRuleMappingStatusCommand(this.MappingDefinition, rules, MappingStatus.Ignored);
                MainForm.Project.Execute(modifyCommand);
            }
        }

        /// <summary>
        /// Header rows and unmapped-field rows carry no MappingRule and are skipped. Keying by row
        /// means each selected rule row appears once.
        /// </summary>
        private Dictionary<GridRow, MappingRule> GetSelectedMappingRules()
        {
            Dictionary<GridRow, MappingRule> selectedRules = new Dictionary<GridRow, MappingRule>();
            foreach (GridRow row in mappingGrid.SelectedRows)
            {
                if (row.Tag is MappingRule rule)
                {
                    if (!selectedRules.ContainsKey(row))
                    {
                        selectedRules.Add(row, rule);
                    }
                }
            }

            return selectedRules;
        }

        private void NewRuleForAttributeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewRuleForField();
        }

        private void AddNewRuleForField()
        {
            var rules = GetSelectedMappingRules();

            List<Command> commands = new List<Command>();

            // All indexes are read before any command runs, and the rules are handled from the
            // highest index down. Each copy is inserted just after its source, so earlier
            // positions are not shifted by later inserts. With rules selected at 2 and 5, copies
            // go to 6 and then 3. In ascending order, inserting at 3 first would move rule 5 to 6,
            // and its copy would then be placed at 6, ahead of it.
            foreach (var item in rules.OrderByDescending(x => mappingDefinition.Rules.IndexOf(x.Value)))
            {
                int ruleIndex = mappingDefinition.Rules.IndexOf(item.Value);
                // The new rule is built from the selected rule it copies.
                commands.Add(new AddRuleToMappingCommand(this.MappingDefinition, ruleIndex + 1, new MappingRule(item.Value, false)));
            }

            MainForm.Project.Execute(new CombinedCommand("AddNewRuleForField", commands));
            BindData();
        }

        private void DeleteRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRule();
        }

        /// <summary>
        /// Removes every selected rule row in a single command. With only header or unmapped-field
        /// rows selected, the collection passed is empty.
        /// </summary>
        private void DeleteRule()
        {
            var rules = GetSelectedMappingRules();
            RemoveRulesFromMappingCommand removeCommand = new RemoveRulesFromMappingCommand(this.mappingDefinition, rules.Values);
            MainForm.Project.Execute(removeCommand);
            BindData();
        }

        private void DeleteElementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteElement();
        }

        /// <summary>
        /// Deletes whole from-elements, found as the distinct FromElement of the selected rules,
        /// not the header rows themselves. Selecting one rule of an element is enough to remove
        /// that element.
        /// </summary>
        private void DeleteElement()
        {
            var rules = GetSelectedMappingRules();

            var elements = rules.Select(x => x.Value.FromElement).Distinct();
            RemoveFromElementFromMappingCommand removeCommand = new RemoveFromElementFromMappingCommand(this.mappingDefinition, elements);
            MainForm.Project.Execute(removeCommand);
            BindData();
        }

        // rebind the fields offered for the edited field column
        private void MappingGrid_BeforeEditing(object sender, CellEventArgs e)
        {
            if (e.ColumnIndex == this.toColumnColumn.Index)
            {
                var toElementCell = mappingGrid.Data.GetCell(toElementColumn, e.RowIndex);

                object toElement = toElementCell.Value;

                if (toElement is IModelElement me)
                {
                    var toFields = GetFields(me);
                    this.toColumnColumn.Items.Clear();
                    this.toColumnColumn.Items.AddRange(toFields);
                }
            }
            else if (e.ColumnIndex == this.fromColumnColumn.Index)
            {
                var fromElementCell = mappingGrid.Data.GetCell(fromElementColumn, e.RowIndex);

                object fromElement = fromElementCell.Value;

                if (fromElement is IModelElement me)
                {
                    var fromFields = GetFields(me);
                    this.fromColumnColumn.Items.Clear();
                    this.fromColumnColumn.Items.AddRange(fromFields);
                }
            }
        }

        /// <summary>
        /// Shows the context menu on right-button release over the grid.
        /// </summary>
        private void MappingGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenu.ShowMenu(mappingGrid);
            }
        }

        private void DeleteElementToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteElement();
        }

        private void DeleteRuleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteRule();
        }

        private void AddFieldMappingToolStripButton_Click(object sender, EventArgs e)
        {
            AddNewRuleForField();
        }

        /// <summary>
        /// Sets FromDiagram straight on the definition instead of going through a project command,
        /// and updates the label at once. The grid is not rebound here.
        /// </summary>
        private void ChangeFromButton_Click(object sender, EventArgs e)
        {
            using (var diagramPicker = new DiagramPickerForm(this.MainForm.Project))
            {
                diagramPicker.Owner = this.ParentForm;
                if (diagramPicker.ShowDialog() == DialogResult.OK)
                {
                    this.mappingDefinition.FromDiagram = diagramPicker.Diagram;
                    if (diagramPicker.Diagram == null) this.fromLabel.Text = anyDiagramText;
                    else this.fromLabel.Text = diagramPicker.Diagram.ToString();
                }
            }
        }

        private void ChangeToButton_Click(object sender, EventArgs e)
        {
            using (var diagramPicker = new DiagramPickerForm(this.MainForm.Project))
            {
                diagramPicker.Owner = this.ParentForm;
                if (diagramPicker.ShowDialog() == DialogResult.OK)
                {
                    // Besides the label, the to-element combo items are rebuilt, because
                    // GetAllElementsWithAttributes narrows its candidates to the newly picked
                    // diagram.
                    this.mappingDefinition.ToDiagram = diagramPicker.Diagram;
                    if (diagramPicker.Diagram == null) this.toLabel.Text = anyDiagramText;
                    else this.toLabel.Text = diagramPicker.Diagram.ToString();
                    this.toElementColumn.Items.Clear();
                    this.toElementColumn.Items.AddRange(GetAllElementsWithAttributes());
                }
            }
        }

        /// <summary>
        /// Asks the definition for a command that applies its rules, runs it through the
        /// definition's own project, and rebinds to show the results.
        /// </summary>
        private void ApplyToolStripButton_Click(object sender, EventArgs e)
        {
            Command command = this.mappingDefinition.GetCommandForApplyingMappingRules(null);
            mappingDefinition.Project.Execute(command);
            BindData();
        }

        /// <summary>
        /// When a ToDiagram is set, the picker only offers model elements that have a concrete
        /// element on that diagram. The chosen element becomes the target of every selected rule.
        /// </summary>
        private void MapToElementToolStripButton_Click(object sender, EventArgs e)
        {
            using (var elementPicker = new ElementPickerForm(this.mappingDefinition.Project, false))
            {
                if (this.MappingDefinition.ToDiagram != null)
                {
                    elementPicker.Filter = new ProjectItemFilter(x =>
                    {
                        return (x is IModelElement me) && me.ConcreteElements.Any(y => y.ParentDiagram == this.MappingDefinition.ToDiagram);
                    });
                }

                if (elementPicker.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    var rows = GetSelectedMappingRules().Values;
                    SetMapToElementCommand modifyCommand = new SetMapToElementCommand(this.MappingDefinition, rows, elementPicker.SelectedModelElement);
                    MainForm.Project.Execute(modifyCommand);
                    BindData();
                }
            }
        }

        /// <summary>
        /// Unsubscribes the three project events so the project does not keep calling a disposed
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            MainForm.Project.CommandUndone -= Project_CommandExecuted;
            MainForm.Project.CommandRedone -= Project_CommandExecuted;
            MainForm.Project.CommandExecuted -= Project_CommandExecuted;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the static layout: the diagram panel with its two labels and change buttons at
        /// the top, and a tab control filling the rest, with the mapping grid on one tab and the
        /// from and to element lists split side by side on the other. It also connects the grid's
        /// BeforeEditing, CellEdited and MouseUp events. Several grid settings made here are
        /// changed again by InitializeGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingDefinitionForm));
            this.mappingGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.mappingTabPage = new System.Windows.Forms.TabPage();
            this.elementsTabPage = new System.Windows.Forms.TabPage();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.fromElementsGroupBox = new System.Windows.Forms.GroupBox();
            this.fromElementsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.toElementsGroupBox = new System.Windows.Forms.GroupBox();
            this.toElementsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.panel = new System.Windows.Forms.Panel();
            this.changeToButton = new System.Windows.Forms.Button();
            this.changeFromButton = new System.Windows.Forms.Button();
            this.toLabel = new System.Windows.Forms.Label();
            this.fromLabel = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.mappingTabPage.SuspendLayout();
            this.elementsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.fromElementsGroupBox.SuspendLayout();
            this.toElementsGroupBox.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mappingGrid
            // 
            this.mappingGrid.AllowAddNewRow = false;
            this.mappingGrid.AllowColumnDrag = false;
            this.mappingGrid.AllowDeleteRow = false;
            this.mappingGrid.AllowEditing = true;
            this.mappingGrid.AllowMultiSelect = false;
            this.mappingGrid.AllowPasteRows = true;
            this.mappingGrid.AllowRowDrag = false;
            this.mappingGrid.AllowRowResizing = false;
            this.mappingGrid.AllowSort = true;
            this.mappingGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.mappingGrid.BackColor = System.Drawing.SystemColors.Window;
            this.mappingGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.mappingGrid.CheckOnlyOnExactClick = false;
            this.mappingGrid.ColumnAutoSize = false;
            this.mappingGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.mappingGrid.DefaultRowHeight = 25;
            this.mappingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnDoubleClick;
            this.mappingGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mappingGrid.ExtendLastColumn = false;
            this.mappingGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.mappingGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.mappingGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Undefined;
            this.mappingGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.mappingGrid.FixedColumns = 1;
            this.mappingGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.mappingGrid.FixedRows = 1;
            this.mappingGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mappingGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.mappingGrid.Location = new System.Drawing.Point(3, 3);
            this.mappingGrid.Name = "mappingGrid";
            this.mappingGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.mappingGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.mappingGrid.OffsetOnlyTreeColumn = false;
            this.mappingGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.mappingGrid.ShowColumnLines = true;
            this.mappingGrid.ShowRowLines = true;
            this.mappingGrid.Size = new System.Drawing.Size(542, 307);
            this.mappingGrid.SymbolColor = System.Drawing.Color.Black;
            this.mappingGrid.TabIndex = 0;
            this.mappingGrid.VerticalTextInColumns = false;
            this.mappingGrid.BeforeEditing += new GarreTix.Controls.FastGrid.FastGrid.CellEventHandler(this.MappingGrid_BeforeEditing);
            this.mappingGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.MappingGrid_CellEdited);
            this.mappingGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MappingGrid_MouseUp);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.mappingTabPage);
            this.tabControl.Controls.Add(this.elementsTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 88);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(556, 339);
            this.tabControl.TabIndex = 2;
            // 
            // mappingTabPage
            // 
            this.mappingTabPage.Controls.Add(this.mappingGrid);
            this.mappingTabPage.Location = new System.Drawing.Point(4, 22);
            this.mappingTabPage.Name = "mappingTabPage";
            this.mappingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mappingTabPage.Size = new System.Drawing.Size(548, 313);
            this.mappingTabPage.TabIndex = 0;
            this.mappingTabPage.Text = "##Mapping";
            this.mappingTabPage.UseVisualStyleBackColor = true;
            // 
            // elementsTabPage
            // 
            this.elementsTabPage.Controls.Add(this.splitContainer);
            this.elementsTabPage.Location = new System.Drawing.Point(4, 22);
            this.elementsTabPage.Name = "elementsTabPage";
            this.elementsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.elementsTabPage.Size = new System.Drawing.Size(548, 313);
            this.elementsTabPage.TabIndex = 1;
            this.elementsTabPage.Text = "##Elements";
            this.elementsTabPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 3);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.fromElementsGroupBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.toElementsGroupBox);
            this.splitContainer.Size = new System.Drawing.Size(542, 307);
            this.splitContainer.SplitterDistance = 271;
            this.splitContainer.TabIndex = 0;
            // 
            // fromElementsGroupBox
            // 
            this.fromElementsGroupBox.Controls.Add(this.fromElementsListBox);
            this.fromElementsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fromElementsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.fromElementsGroupBox.Name = "fromElementsGroupBox";
            this.fromElementsGroupBox.Size = new System.Drawing.Size(271, 307);
            this.fromElementsGroupBox.TabIndex = 1;
            this.fromElementsGroupBox.TabStop = false;
            this.fromElementsGroupBox.Text = "##FromElements";
            // 
            // fromElementsListBox
            // 
            this.fromElementsListBox.AllowDrop = true;
            this.fromElementsListBox.AllowItemMoving = false;
            this.fromElementsListBox.AutoHideScrollbar = false;
            this.fromElementsListBox.BackColor = System.Drawing.SystemColors.Window;
            this.fromElementsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fromElementsListBox.CheckOnClick = false;
            this.fromElementsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fromElementsListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fromElementsListBox.BasicGroupHeaderHeight = 18;
            this.fromElementsListBox.BasicItemHeight = 40;
            this.fromElementsListBox.ListBoxType = null;
            this.fromElementsListBox.Location = new System.Drawing.Point(3, 16);
            this.fromElementsListBox.Name = "fromElementsListBox";
            this.fromElementsListBox.ScrollY = 0;
            this.fromElementsListBox.SelectedIndex = -1;
            this.fromElementsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.fromElementsListBox.ShowCheckBoxes = false;
            this.fromElementsListBox.Size = new System.Drawing.Size(265, 288);
            this.fromElementsListBox.TabIndex = 0;
            // 
            // toElementsGroupBox
            // 
            this.toElementsGroupBox.Controls.Add(this.toElementsListBox);
            this.toElementsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toElementsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.toElementsGroupBox.Name = "toElementsGroupBox";
            this.toElementsGroupBox.Size = new System.Drawing.Size(267, 307);
            this.toElementsGroupBox.TabIndex = 2;
            this.toElementsGroupBox.TabStop = false;
            this.toElementsGroupBox.Text = "##ToElements";
            // 
            // toElementsListBox
            // 
            this.toElementsListBox.AllowDrop = true;
            this.toElementsListBox.AllowItemMoving = false;
            this.toElementsListBox.AutoHideScrollbar = false;
            this.toElementsListBox.BackColor = System.Drawing.SystemColors.Window;
            this.toElementsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toElementsListBox.CheckOnClick = false;
            this.toElementsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toElementsListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.toElementsListBox.BasicGroupHeaderHeight = 18;
            this.toElementsListBox.BasicItemHeight = 40;
            this.toElementsListBox.ListBoxType = null;
            this.toElementsListBox.Location = new System.Drawing.Point(3, 16);
            this.toElementsListBox.Name = "toElementsListBox";
            this.toElementsListBox.ScrollY = 0;
            this.toElementsListBox.SelectedIndex = -1;
            this.toElementsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.toElementsListBox.ShowCheckBoxes = false;
            this.toElementsListBox.Size = new System.Drawing.Size(261, 288);
            this.toElementsListBox.TabIndex = 1;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.changeToButton);
            this.panel.Controls.Add(this.changeFromButton);
            this.panel.Controls.Add(this.toLabel);
            this.panel.Controls.Add(this.fromLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 25);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(556, 63);
            this.panel.TabIndex = 1;
            // 
            // changeToButton
            // 
            this.changeToButton.Location = new System.Drawing.Point(4, 32);
            this.changeToButton.Name = "changeToButton";
            this.changeToButton.Size = new System.Drawing.Size(109, 23);
            this.changeToButton.TabIndex = 2;
            this.changeToButton.Text = "##ToDiagram";
            this.changeToButton.UseVisualStyleBackColor = true;
            this.changeToButton.Click += new System.EventHandler(this.ChangeToButton_Click);
            // 
            // changeFromButton
            // 
            this.changeFromButton.Location = new System.Drawing.Point(4, 3);
            this.changeFromButton.Name = "changeFromButton";
            this.changeFromButton.Size = new System.Drawing.Size(109, 23);
            this.changeFromButton.TabIndex = 0;
            this.changeFromButton.Text = "##FromDiagram";
            this.changeFromButton.UseVisualStyleBackColor = true;
            this.changeFromButton.Click += new System.EventHandler(this.ChangeFromButton_Click);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toLabel.Location = new System.Drawing.Point(130, 37);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(36, 13);
            this.toLabel.TabIndex = 3;
            this.toLabel.Text = "(Any)";
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fromLabel.Location = new System.Drawing.Point(130, 8);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(36, 13);
            this.fromLabel.TabIndex = 1;
            this.fromLabel.Text = "(Any)";
            // 
            // MappingDefinitionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel);
            this.Name = "MappingDefinitionForm";
            this.Size = new System.Drawing.Size(556, 427);
            this.tabControl.ResumeLayout(false);
            this.mappingTabPage.ResumeLayout(false);
            this.elementsTabPage.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.fromElementsGroupBox.ResumeLayout(false);
            this.toElementsGroupBox.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
