/*
 * A property-editor page that lists the SysML fields of a model element in a grid and turns the
 * user's edits into one undoable command. LoadElement stores the owner and fills the combo lists.
 * These are the project types, plus the named SysML fields of the owner and its super elements for
 * the subsetting and redefinition columns. Then one row is added per field, with the field in the
 * hidden column and in Tag. The Add and Edit buttons and inline cell edits replace the hidden cell
 * with a DialogState. GetSaveCommand later reads each row's hidden cell and Tag to build a
 * new-to-old field mapping and per-row commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using GarreTix.Controls.FastGrid;
using ElleRen.Dialogs.Properties.Uml;
using ElleRen.Resources.Properties;
using GarreTix.Controls.Utils;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.SysML2
{
    /// <summary>
    /// UI component displaying SysML fields in a grid.
    /// </summary>
    public class FieldsControl : PropertiesEditorPage, ILocalizable
    {
        #region Controls

        /// <summary>
        /// The column fields are created in InitializeGrids and added in the same order as the
        /// slots of both GetValuesForFieldGrid arrays. Index 0 is the fixed row-header column, then
        /// Name, Types, Subsettings, Redefinitions, DefaultValue, the two flags, the two bounds,
        /// and the hidden field column at index 10.
        /// </summary>
        private GridColumn fieldTypeColumn;
        private GridColumn fieldNameColumn;
        private GridColumn fieldLowerBoundColumn;
        private GridColumn fieldUpperBoundColumn;
        private GridColumn redefinitionsColumn;
        private GridColumn subsettingsColumn;
        private GridColumn defaultValueColumn;
        private GridColumn isDefaultValueColumn;
        private GridColumn isInitialValueColumn;
        /// <summary>
        /// Holds either the SysMLField a row was built from or the DialogState created once the row
        /// is edited. A string value is replaced in FieldsGrid_DataChanged. The save and edit paths
        /// branch on which of these it holds.
        /// </summary>
        private GridColumn fieldColumn; //hidden
        /// <summary>
        /// Set only by LoadElement. Until then it is null, so the constructor's InitializeTypes
        /// call fills only the type list, and CreateNewField gives fields a null Owner.
        /// </summary>
        private IElementWithSysMLFields ownerElement;
        
        #endregion

        public string LocalizedFormName
        {
            // A constant key, unrelated to the class name.
            get { return "SysMLAttributesControl"; }
        }

        public FieldsControl(IPropertiesDialog propertiesForm, Project project) :
            base(propertiesForm, project)
        {
            // The order matters: the columns must exist before ApplyLocalization sets their
            // headers, and before InitializeTypes fills their item lists.
            InitializeComponent();
            InitializeGrids();
            ApplyLocalization();
            InitializeTypes();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The button images are assigned after the base load handling has run, not in the
            // constructor.
            SetButtonImages();
        }

        private void SetButtonImages()
        {
            fieldMoveDownButton.SetButtonImage(Resources.Properties.Resources.Down1, this);
            fieldMoveUpButton.SetButtonImage(Resources.Properties.Resources.Up1, this);
        }

        #region Initialization

        private void InitializeGrids()
        {
            // The designer sets FixedColumns to 0 and FixedRows to 1. Here one fixed column is
            // added, so each row starts with a narrow header cell that the value arrays fill with
            // an empty string.
            fieldsGrid.Data.FixedColumns = 1;
            fieldsGrid.Data.Columns[0].BasicWidth = 20;

            fieldNameColumn = new GridColumn(fieldsGrid.Data, "Name");
            fieldNameColumn.IsEditable = true;
            fieldNameColumn.EditorType = ValueEditorType.TextBox;
            fieldsGrid.Data.AddColumn(fieldNameColumn);

            fieldTypeColumn = new GridColumn(fieldsGrid.Data, "Types");
            fieldTypeColumn.IsEditable = true;
            fieldTypeColumn.EditorType = ValueEditorType.ComboBox;
            fieldsGrid.Data.AddColumn(fieldTypeColumn);
            
            subsettingsColumn = new GridColumn(fieldsGrid.Data, "Subsettings");
            subsettingsColumn.IsEditable = true;
            subsettingsColumn.EditorType = ValueEditorType.ComboBox;
            fieldsGrid.Data.AddColumn(subsettingsColumn);
            
            redefinitionsColumn = new GridColumn(fieldsGrid.Data, "Redefinitions");
            redefinitionsColumn.IsEditable = true;
            redefinitionsColumn.EditorType = ValueEditorType.ComboBox;
            fieldsGrid.Data.AddColumn(redefinitionsColumn);
            
            defaultValueColumn = new GridColumn(fieldsGrid.Data, "DefaultValue");
            defaultValueColumn.IsEditable = true;
            defaultValueColumn.EditorType = ValueEditorType.TextBox;
            fieldsGrid.Data.AddColumn(defaultValueColumn);
            
            isDefaultValueColumn = new GridColumn(fieldsGrid.Data, "IsDefaultValue");
            isDefaultValueColumn.IsEditable = true;
            isDefaultValueColumn.EditorType = ValueEditorType.CheckBox;
            // Typing the checkbox columns as bool lets GetSysMLFieldFromRow unbox their cell
            // values directly with a (bool) cast.
            isDefaultValueColumn.Type = typeof(bool);
            fieldsGrid.Data.AddColumn(isDefaultValueColumn);
            
            isInitialValueColumn = new GridColumn(fieldsGrid.Data, "IsInitialValue");
            isInitialValueColumn.IsEditable = true;
            isInitialValueColumn.EditorType = ValueEditorType.CheckBox;
            isInitialValueColumn.Type = typeof(bool);
            fieldsGrid.Data.AddColumn(isInitialValueColumn);
            
            fieldLowerBoundColumn = new GridColumn(fieldsGrid.Data, "LowerBound");
            fieldLowerBoundColumn.IsEditable = true;
            fieldLowerBoundColumn.EditorType = ValueEditorType.TextBox;
            fieldsGrid.Data.AddColumn(fieldLowerBoundColumn);
          
            fieldUpperBoundColumn = new GridColumn(fieldsGrid.Data, "UpperBound");
            fieldUpperBoundColumn.IsEditable = true;
            fieldUpperBoundColumn.EditorType = ValueEditorType.TextBox;
            fieldsGrid.Data.AddColumn(fieldUpperBoundColumn);
            
            // Never shown to the user. It carries the field object or DialogState that the save
            // and edit logic needs.
            fieldColumn = new GridColumn(fieldsGrid.Data, "Attribute");
            fieldColumn.Visible = false;
            fieldsGrid.Data.AddColumn(fieldColumn);
        }

        private void InitializeTypes()
        {
            // Every type the project's type manager reports, taken once so the same array can fill
            // the combo list.
            UmlType[] types = Project.TypeManager.GetAllTypes(true).ToArray();

            fieldTypeColumn.Items.Clear();
            fieldTypeColumn.Items.AddRange(types);

            // The subsetting and redefinition lists are refilled only when the owner is a
            // ModelElement. With a null owner, as during construction, those lists keep whatever
            // items they had.
            if (ownerElement is ModelElement element)
            {
                // The super elements are collected recursively, starting from an empty exclusion
                // set. The element itself is appended so its own fields can be subsetted or
                // redefined too.
                List<ModelElement> mElements = element.GetAllSuperElementsRecursively<ModelElement>(Enumerable.Empty<ModelElement>());
                mElements.Add(element); // All element's attributes can be used in the same element.

                // Only named fields that are SysMLField instances are offered. Distinct keeps a
                // field reached through more than one super element from being listed twice.
                IEnumerable<INamedField> elementFields = mElements.SelectMany(x => x.GetAllNamedFields().Where(b => b is SysMLField)).Distinct();
                IEnumerable<IEditableField> attrs = element.GetFields(typeof(SysMLField));

                subsettingsColumn.Items.Clear();
                subsettingsColumn.Items.AddRange(elementFields);
                
                redefinitionsColumn.Items.Clear();
                redefinitionsColumn.Items.AddRange(elementFields);
            }

            // The type list ends up with UmlType.Void first, followed by all project types.
            fieldTypeColumn.Items.Clear();
            fieldTypeColumn.Items.Add(UmlType.Void);
            fieldTypeColumn.Items.AddRange(types);
        }

        #endregion

        #region Apply localization

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer is specific to this control and supplies the column headers. The
            // button captions come from the shared Global/Buttons set below.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);

            fieldNameColumn.Header = localizer.Get("NameColumn");
            fieldTypeColumn.Header = localizer.Get("TypesColumn");
            redefinitionsColumn.Header = localizer.Get("RedefinitionsColumn");
            subsettingsColumn.Header = localizer.Get("SubsettingsColumn");
            fieldLowerBoundColumn.Header = localizer.Get("LowerBoundColumn");
            fieldUpperBoundColumn.Header = localizer.Get("UpperBoundColumn");
            defaultValueColumn.Header = localizer.Get("DefaultValueColumn");
            isDefaultValueColumn.Header = localizer.Get("IsDefaultValueColumn");
            isInitialValueColumn.Header = localizer.Get("IsInitialValueColumn");

            SpecializedLocalizer globalLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");

            globalLocalizer.Localize("Add", addFieldButton);
            globalLocalizer.Localize("Edit", editFieldButton);
            globalLocalizer.Localize("Remove", removeFieldButton);

            return localizer;
        }

        #endregion

        #region Inherited members

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Diagram elements are handled through their model element, so both overloads share
            // one load path.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast: an item that does not implement IElementWithSysMLFields throws
            // InvalidCastException here.
            ownerElement = (IElementWithSysMLFields)item;

            // The combo lists are rebuilt for the new owner before any rows are added, so the
            // loaded rows' subsettings and redefinitions can be matched to list items.
            InitializeTypes();

            LoadElementWithFields((IElementWithSysMLFields)item);
            
            return true;
        }

        #endregion

        #region Save related methods

        public Command GetSaveCommand(IElementWithSysMLFields element)
        {
            List<Command> commands = new List<Command>();
            // The ChangeFieldsCommand goes first in the combined command, so the field list is
            // replaced before the per-row save and property commands run.
            Dictionary<SysMLField, SysMLField> updatedFieldsDictionary = CreateNewToOldAttributesMapping();
            commands.Add(new ChangeFieldsCommand(element, updatedFieldsDictionary));

            // Starts at 1 to skip the fixed header row. Only rows whose hidden cell holds a
            // DialogState contribute extra commands here; rows still holding a plain SysMLField
            // are covered by the mapping alone.
            for (int i = 1; i < fieldsGrid.Data.Rows.Count; i++)
            {
                GridRow row = fieldsGrid.Data.Rows[i];

                if (!row.IsNewRow)
                {
                    object value = row.GetCell(fieldColumn).Value;

                    if (value is DialogState state)
                    {
                        if (state.SaveCommand != null)
                            commands.Add(state.SaveCommand);
                        // Values overridden through inline cell edits are applied to the field's
                        // Usage as one SetPropertiesCommand per row.
                        if (state.OverridenSimpleValues.Count > 0)
                        {
                            commands.Add(new SetPropertiesCommand(((SysMLField)state.EditedObject).Usage, new PropertiesEditorResult(state.OverridenSimpleValues)));
                        }
                    }
                }
            }

            return new CombinedCommand("AttributesChanged", commands);
        }

        /// <summary>
        /// Builds a map from each field as it should exist after saving to the field it came from.
        /// A field loaded from the element maps to itself, an edited field maps from its
        /// DialogState's EditedObject to the row's Tag, and a row with no field object becomes a
        /// newly built field mapped to null.
        /// </summary>
        private Dictionary<SysMLField, SysMLField> CreateNewToOldAttributesMapping()
        {
            Dictionary<SysMLField, SysMLField> dictionary = new Dictionary<SysMLField, SysMLField>();

            for (int i = 1; i < fieldsGrid.Data.Rows.Count; i++)
            {
                GridRow row = fieldsGrid.Data.Rows[i];

                // New-row placeholders are skipped, and so are rows whose name is empty and whose
                // type cell holds no non-empty UmlType. For example, a row with a name but no type
                // is kept, while a row with neither is dropped.
                if (!row.IsNewRow &&
                    (!row.GetCell(fieldNameColumn).IsEmpty() || !UmlType.IsEmpty(row.GetCell(fieldTypeColumn).Value as UmlType)))
                {
                    object value = row.GetCell(fieldColumn).Value;
                    
                    // row.Tag is the original field for rows loaded from the element, and null for
                    // rows added through the Add button or typed in. A null value therefore marks
                    // a field as new.
                    if(value is DialogState state)
                    {
                        // Dictionary.Add throws ArgumentException if two rows carry the same key
                        // object.
                        dictionary.Add((SysMLField) state.EditedObject, (SysMLField) row.Tag);
                    }
                    else if (value is SysMLField sysMLField)
                    {
                        dictionary.Add(sysMLField, (SysMLField)row.Tag);
                    }
                    else
                    {
                        // This branch covers rows whose hidden cell holds neither a DialogState
                        // nor a SysMLField. The field is rebuilt from the visible cells, using the
                        // keys produced by GetSysMLFieldFromRow.
                        Dictionary<string, object> fieldValues = GetSysMLFieldFromRow(row);
                        SysMLField sysmlField = new SysMLField(CreateNewUsageInstance(Project, fieldValues["Name"]?.ToString()));
                        sysmlField.SetTypes ( fieldValues["Types"] as List<UmlType> );
                        sysmlField.SetSubsettings(fieldValues["Subsettings"] as List<SysMLField>);
                        sysmlField.SetRedefinitions(fieldValues["Redefinitions"] as List<SysMLField>);
                        sysmlField.Value = fieldValues["DefaultValue"]?.ToString();
                        sysmlField.IsDefaultValue = (bool)fieldValues["IsDefaultValue"];
                        sysmlField.IsInitialValue = (bool)fieldValues["IsInitialValue"];
                        // The bound cells hold text, which is parsed into nullable integers for
                        // the field.
                        sysmlField.LowerBound = Parsers.ParseNullableIntInvariant(fieldValues["LowerBound"]?.ToString());
                        sysmlField.UpperBound = Parsers.ParseNullableIntInvariant(fieldValues["UpperBound"]?.ToString());
                        dictionary.Add(sysmlField, null);
                    }
                }
            }

            return dictionary;
        }

        private ISysMLUsage CreateNewUsageInstance(Project project, string name)
        {
            // Every field created on this page, whether through Add, the new row, a reconstructed
            // row or an unselected edit, is backed by a SysMLAttributeUsage carrying the given
            // name.
            return new SysMLAttributeUsage(project, name);
        }

        public void LoadElementWithFields(IElementWithSysMLFields element)
        {
            // NOTE Fields take from element are of type SysMLField, SysMLField from rows are of type DialogState
            foreach (SysMLField field in element.SysMLFields)
            {
                // The same field fills both the displayed values and the row Tag, so an unedited
                // loaded row maps to itself when saving.
                AddFieldToGrid(field, field);
            }

            // Each AddFieldToGrid call moves the current row to the row just added. This resets
            // the selection to the first data row (index 1, after the header) whenever at least
            // one field was loaded.
            if (fieldsGrid.Data.Rows.Count > 1)
                fieldsGrid.CurrentRowIndex = 1;

            SetFieldButtons();
        }

        #endregion

        #region IPropertiesEditor

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // This page contributes no command for the diagram-element overload. Fields are saved
            // only through the model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The same cast as in LoadElement, so the same interface requirement applies.
            IElementWithSysMLFields element = (IElementWithSysMLFields)item;

            return GetSaveCommand(element);
        }

        #endregion

        #region Event handlers

        private void AddAttributeButton_Click(object sender, EventArgs e)
        {
            // The project's counters are snapshotted before the field is created. If the dialog is
            // cancelled, the usage and field are unregistered and the counters restored to that
            // snapshot.
            Project.SaveCountersState();
            SysMLField field = CreateNewField();

            using (FieldEditorForm form = new FieldEditorForm(Project, field))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    DialogState state = form.GetState();
                    // A null original marks the row as a new field in
                    // CreateNewToOldAttributesMapping.
                    AddFieldToGrid(state, null);
                }
                else
                {
                    Project.UnregisterModelElement(field.Usage.Uid);
                    Project.UnregisterField(field);
                    Project.RestoreCountersState();
                }
            }
        }

        private SysMLField CreateNewField()
        {
            SysMLField field = new SysMLField(CreateNewUsageInstance(Project, ""));
            // Linking the new field to the loaded owner. This is null if no element has been
            // loaded.
            field.Owner = this.ownerElement;
            return field;
        }

        private void AddFieldToGrid(DialogState state, SysMLField originalField)
        {
            // Types the combo does not yet list, other than Void, get an entry, so the row's type
            // cell has something to match. A null type list skips this step.
            List<UmlType> types = state.GetSimpleValue<List<UmlType>>("Types");

            if (types != null)
            {
                foreach (UmlType type in types)
                {
                    if (type != UmlType.Void && !fieldTypeColumn.Items.Contains(type))
                    {
                        fieldTypeColumn.Items.Add(type.Name);
                    }
                }
            }

            GridRow row = fieldsGrid.AddRow(false);
            row.SetValues(GetValuesForFieldGrid(state));
            // Tag is kept separate from the hidden column so the save mapping can still reach the
            // original field after the hidden cell is replaced by a DialogState.
            row.Tag = originalField;
            // The newly added row becomes the current row, and the grid is invalidated to repaint
            // it.
            fieldsGrid.CurrentRowIndex = row.Index;
            fieldsGrid.Invalidate();
        }

        private void AddFieldToGrid(SysMLField field, SysMLField originalField)
        {
            foreach (UmlType type in field.Types)
            {
                if (type != UmlType.Void && !fieldTypeColumn.Items.Contains(type))
                {
                    fieldTypeColumn.Items.Add(type.Name);
                }
            }

            GridRow row = fieldsGrid.AddRow(false);
            row.SetValues(GetValuesForFieldGrid(field));
            row.Tag = originalField;
            fieldsGrid.CurrentRowIndex = row.Index;
            fieldsGrid.Invalidate();
        }

        private void RemoveFieldButton_Click(object sender, EventArgs e)
        {
            // Only the grid rows are removed. Their fields disappear from the element because the
            // save mapping is rebuilt from the rows that remain.
            fieldsGrid.RemoveSelectedRows();
        }

        private object[] GetValuesForFieldGrid(SysMLField field)
        {
            // The slot order must match the column order built in InitializeGrids. The last slot
            // puts the field itself into the hidden column.
            object[] values = new object[]
            {
                "",
                field.Name, field.Types, field.Subsettings, field.Redefinitions, field.Value,
                field.IsDefaultValue, field.IsInitialValue, field.LowerBoundUsage?.ToString() ?? field.LowerBound?.ToString(), field.UpperBoundUsage?.ToString() ?? field.UpperBound?.ToString(), field
            };

            return values;
        }

        private object[] GetValuesForFieldGrid(DialogState state)
        {
            // Eleven slots, one per column including the fixed header and the hidden column.
            object[] values = new object[11];

            values[0] = "";
            values[1] = state.GetSimpleValue<string>("Name");

            List<UmlType> types = state.GetSimpleValue<List<UmlType>>("Types");

            // Any referenced type, subsetting or redefinition that the combo lists lack is added
            // first, so the edited values can be displayed and picked again.
            foreach (UmlType type in types)
            {
                if (type != UmlType.Void && !fieldTypeColumn.Items.Contains(type))
                {
                    fieldTypeColumn.Items.Add(type);
                }
            }

            values[2] = types;
            List<SysMLField> subsettings = state.GetSimpleValue<List<SysMLField>>("Subsettings");
            foreach (SysMLField subsetting in subsettings)
            {
                if (!subsettingsColumn.Items.Contains(subsetting))
                {
                    subsettingsColumn.Items.Add(subsetting);
                }
            }
            values[3] = subsettings;
            
            List<SysMLField> redefinitions = state.GetSimpleValue<List<SysMLField>>("Redefinitions");
            foreach (SysMLField redefinition in redefinitions)
            {
                if (!redefinitionsColumn.Items.Contains(redefinition))
                {
                    redefinitionsColumn.Items.Add(redefinition);
                }
            }
            values[4] = redefinitions;
            // A reference chosen as the default value takes precedence over its plain text.
            values[5] = state.GetSimpleValue<object>("DefaultValueReference") ?? state.GetSimpleValue<string>("DefaultValue");

            values[6] = state.GetSimpleValue<bool>("IsDefaultValue");
            values[7] = state.GetSimpleValue<bool>("IsInitialValue");
         
            values[8] = state.GetSimpleValue<string>("LowerBound");
            values[9] = state.GetSimpleValue<string>("UpperBound");

            // Storing the state in the hidden column makes later Edit clicks reopen the dialog
            // with these values, and makes GetSaveCommand emit its commands.
            values[10] = state;

            return values;
        }

        private Dictionary<string, object> GetSysMLFieldFromRow(GridRow row)
        {
            // Returns null for a missing row or for the header row at index 0.
            if (row != null && row.Index > 0)
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                values.Add("Name", (string)row.GetCell(fieldNameColumn).Value);

                object value = row.GetCell(fieldTypeColumn).Value;

                // The type cell may hold a typed list, a mixed list or plain text. A typed list is
                // used as is, and a mixed list is reduced to its UmlType items. Text adds no Types
                // key, and anything else, including null, becomes an empty list.
                if (value is IList<UmlType> types)
                    values.Add("Types", types);
                else if (value is List<object> objectTypes && objectTypes.OfType<UmlType>().Any())
                    values.Add("Types", objectTypes.OfType<UmlType>().ToList());
                else if (value is string)
                    { }
                else
                    values.Add("Types", new List<UmlType>());

                value = row.GetCell(subsettingsColumn).Value;
                
                // These values are only taken when every item is a SysMLField. An empty list also
                // passes, because All is true for an empty sequence.
                if (value is IEnumerable<object> subsettings &&
                    subsettings.All(x => x is SysMLField))
                    values.Add("Subsettings", subsettings.OfType<SysMLField>());
                
                value = row.GetCell(redefinitionsColumn).Value;
                
                if (value is IEnumerable<object> redefinitions &&
                    redefinitions.All(x => x is SysMLField))
                    values.Add("Redefinitions", redefinitions);
                
                // The key names match those read when building a field in
                // CreateNewToOldAttributesMapping.
                values.Add("DefaultValue", (string)row.GetCell(defaultValueColumn).Value);
                values.Add("IsDefaultValue", (bool)row.GetCell(isDefaultValueColumn).Value);
                values.Add("IsInitialValue", (bool)row.GetCell(isInitialValueColumn).Value);
                // The bounds are passed on as stored in the cell, without being parsed.
                values.Add("LowerBound", row.GetCell(fieldLowerBoundColumn).Value);
                values.Add("UpperBound", row.GetCell(fieldUpperBoundColumn).Value);

                return values;
            }

            return null;
        }

        private void EditFieldButton_Click(object sender, EventArgs e)
        {
            // Two paths follow. A row that already has a DialogState reopens the editor with that
            // state, so earlier unsaved edits are kept. Any other row opens the editor on the
            // field from GetSelectedField.
            DialogState savedState = GetSavedDialogStateForSelectedRow();

            if (savedState != null)
            {
                using (FieldEditorForm form = new FieldEditorForm(Project, savedState.EditedObject as SysMLField))
                {
                    form.SetState(savedState);
                    form.ShowDialog(this);
                    
                    if (form.DialogResult == DialogResult.OK)
                    {
                        int rowIndex = GetSelectedFieldIndex();

                        if (rowIndex >= 0)
                        {
                            GridRow row = fieldsGrid.Data.Rows[rowIndex];
                            // On OK the row's values, including the hidden cell, are replaced with
                            // the form's new state. The row Tag is left unchanged, so the link to
                            // the original field survives.
                            row.SetValues(GetValuesForFieldGrid(form.GetState()));
                            fieldsGrid.Invalidate();
                        }
                    }
                }
            }
            else
            {
                // For a row without a saved state, this is the Tag field or, if the Tag is empty,
                // a freshly created unowned field.
                SysMLField field = GetSelectedField();

                if (field != null)
                {
                    using (FieldEditorForm form = new FieldEditorForm(Project, field))
                    {
                        form.ShowDialog(this);

                        if (form.DialogResult == DialogResult.OK)
                        {
                            int rowIndex = GetSelectedFieldIndex();

                            if (rowIndex >= 0)
                            {
                                GridRow row = fieldsGrid.Data.Rows[rowIndex];
                                row.SetValues(GetValuesForFieldGrid(form.GetState()));
                                fieldsGrid.Invalidate();
                            }
                        }
                    }
                }
            }
        }

        private int GetSelectedFieldIndex()
        {
            // Returns -1 when nothing is selected or when the first selected row has an empty
            // hidden cell. Only the first selected row counts when several are selected.
            if (fieldsGrid.SelectedRows.Count == 0 || fieldsGrid.SelectedRows[0].GetCell(fieldColumn).Value == null)
                return -1;

            return fieldsGrid.SelectedRows[0].Index;
        }

        private SysMLField GetSelectedField()
        {
            if (fieldsGrid.SelectedRows.Count == 0)
                return null;

            GridRow row = fieldsGrid.SelectedRows[0];

            // Fixed rows, meaning the header, never yield a field.
            if (!row.IsFixed())
            {
                SysMLField field = row.Tag as SysMLField;

                if (field == null)
                    return new SysMLField(CreateNewUsageInstance(Project, ""));

                return field;
            }

            return null;
        }

        private DialogState GetSavedDialogStateForSelectedRow()
        {
            if (fieldsGrid.SelectedRows.Count == 0)
                return null;

            GridRow row = fieldsGrid.SelectedRows[0];

            if (!row.IsFixed())
            {
                // This is null when the hidden cell still holds a plain SysMLField, which sends
                // EditFieldButton_Click down its second path.
                DialogState field = row.GetCell(fieldColumn).Value as DialogState;
                return field;
            }

            return null;
        }

        private void FieldMoveDownButton_Click(object sender, EventArgs e)
        {
            // Row order matters because both save loops walk the rows from top to bottom.
            fieldsGrid.MoveDownSelectedRows();
        }

        private void FieldMoveUpButton_Click(object sender, EventArgs e)
        {
            fieldsGrid.MoveUpSelectedRows();
        }

        private void FieldsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // The whole row is re-read after any single cell edit, so the state receives every
            // visible value and not just the changed one.
            Dictionary<string, object> values = GetSysMLFieldFromRow(fieldsGrid.Data.Rows[rowIndex]);
            DialogState state = fieldsGrid.Data.Rows[rowIndex].GetCell(fieldColumn).Value as DialogState; // Store saved dialog state
            
            if (state != null)
            {
                state.OverrideValues(values);
            }
            else
            {
                GridRow row = fieldsGrid.Data.Rows[rowIndex];
                if (row != null)
                {
                    // Check attribute field referencing elements
                    if (row.Tag is SysMLField attributeFields)
                    {
                        DialogState dialogState = new DialogState(attributeFields);
                        dialogState.OverrideValues(values);
                        row.SetCell(fieldColumn, dialogState);
                    }
                    else if (row.GetCell(fieldColumn)?.Value is SysMLField field)
                    {
                        DialogState dialogState = new DialogState(field);
                        dialogState.OverrideValues(values);
                        row.SetCell(fieldColumn, dialogState);
                    }
                }
            }
        }

        private void FieldsGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetFieldButtons();
        }

        private void SetFieldButtons()
        {
            bool enabled;

            if (fieldsGrid.SelectedRows.Count == 0)
            {
                enabled = false;
            }
            else
            {
                // Edit and Remove are enabled only for a real data row: neither the placeholder
                // new row nor a header row, whose index is below FixedRows. The move buttons are
                // not affected.
                enabled = !fieldsGrid.SelectedRows[0].IsNewRow && fieldsGrid.SelectedRows[0].Index >= fieldsGrid.Data.FixedRows;
            }

            editFieldButton.Enabled = enabled;
            removeFieldButton.Enabled = enabled;
        }

        private void FieldsGrid_DataChanged(object sender, EventArgs e)
        {
            // Any hidden cell that holds a string is replaced by a DialogState. That state is
            // built around a new AttributeField over an unnamed UmlProperty and carries the row's
            // current values.
            for (int i = fieldsGrid.Data.FixedRows; i < fieldsGrid.Data.Rows.Count; i++)
            {
                GridCell cell = fieldsGrid.Data.Rows[i].GetCell(fieldColumn);
                if( cell.Value is string)
                {
                    DialogState dialogState = new DialogState(new AttributeField(new UmlProperty(Project, "")));
                    dialogState.OverrideValues(GetSysMLFieldFromRow(fieldsGrid.Data.Rows[i]));
                    cell.Value = dialogState;
                }
            }

            // Called after every data change, including row removal and reordering.
            FieldValueChanged();
        }

        private void FieldsGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
        {
            SysMLField field = CreateNewField();
            // The placeholder new row is filled from a fresh field, so a row typed in directly
            // holds a SysMLField in its hidden cell while its Tag stays null.
            e.Values = GetValuesForFieldGrid(field);
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Besides layout, this wires the grid events for data change, current-row change, new-row
        /// creation and cell edits, and the click handlers of the five buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.removeFieldButton = new System.Windows.Forms.Button();
            this.addFieldButton = new System.Windows.Forms.Button();
            this.fieldsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.fieldMoveUpButton = new System.Windows.Forms.Button();
            this.fieldMoveDownButton = new System.Windows.Forms.Button();
            this.editFieldButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeAttributeButton
            // 
            this.removeFieldButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeFieldButton.Location = new System.Drawing.Point(312, 61);
            this.removeFieldButton.Name = "removeAttributeButton";
            this.removeFieldButton.Size = new System.Drawing.Size(75, 23);
            this.removeFieldButton.TabIndex = 3;
            this.removeFieldButton.Text = "&Remove";
            this.removeFieldButton.UseVisualStyleBackColor = true;
            this.removeFieldButton.Click += new System.EventHandler(this.RemoveFieldButton_Click);
            // 
            // addAttributeButton
            // 
            this.addFieldButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addFieldButton.Location = new System.Drawing.Point(312, 3);
            this.addFieldButton.Name = "addAttributeButton";
            this.addFieldButton.Size = new System.Drawing.Size(75, 23);
            this.addFieldButton.TabIndex = 1;
            this.addFieldButton.Text = "&Add";
            this.addFieldButton.UseVisualStyleBackColor = true;
            this.addFieldButton.Click += new System.EventHandler(this.AddAttributeButton_Click);
            // 
            // attributesGrid
            // 
            this.fieldsGrid.AllowAddNewRow = true;
            this.fieldsGrid.AllowColumnDrag = false;
            this.fieldsGrid.AllowDeleteRow = false;
            this.fieldsGrid.AllowEditing = true;
            this.fieldsGrid.AllowMultiSelect = true;
            this.fieldsGrid.AllowPasteRows = true;
            this.fieldsGrid.AllowRowDrag = true;
            this.fieldsGrid.AllowRowResizing = false;
            this.fieldsGrid.AllowSort = true;
            this.fieldsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.fieldsGrid.AutoScrollAreaSize = 20;
            this.fieldsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.fieldsGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.fieldsGrid.CheckOnlyOnExactClick = false;
            this.fieldsGrid.ColumnAutoSize = false;
            this.fieldsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.fieldsGrid.DefaultRowHeight = 25;
            this.fieldsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ActiveCellControl;
            this.fieldsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fieldsGrid.ExtendLastColumn = false;
            this.fieldsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.fieldsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.fieldsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.fieldsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.fieldsGrid.FixedColumns = 0;
            this.fieldsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.fieldsGrid.FixedRows = 1;
            this.fieldsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fieldsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.fieldsGrid.Location = new System.Drawing.Point(6, 3);
            this.fieldsGrid.Name = "attributesGrid";
            this.fieldsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.fieldsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.fieldsGrid.OffsetOnlyTreeColumn = false;
            this.fieldsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.fieldsGrid.ShowColumnLines = true;
            this.fieldsGrid.ShowRowLines = true;
            this.fieldsGrid.Size = new System.Drawing.Size(300, 322);
            this.fieldsGrid.SymbolColor = System.Drawing.Color.Black;
            this.fieldsGrid.TabIndex = 8;
            this.fieldsGrid.VerticalTextInColumns = false;
            this.fieldsGrid.DataChanged += new System.EventHandler(this.FieldsGrid_DataChanged);
            this.fieldsGrid.CurrentRowChanged += new System.EventHandler(this.FieldsGrid_CurrentRowChanged);
            this.fieldsGrid.BeforeNewRowAdded += new GarreTix.Controls.FastGrid.FastGrid.NewRowEventHandler(this.FieldsGrid_BeforeNewRowAdded);
            this.fieldsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.FieldsGrid_CellEdited);
            // 
            // attributeMoveUpButton
            // 
            this.fieldMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldMoveUpButton.Location = new System.Drawing.Point(312, 273);
            this.fieldMoveUpButton.Name = "attributeMoveUpButton";
            this.fieldMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.fieldMoveUpButton.TabIndex = 7;
            this.fieldMoveUpButton.UseVisualStyleBackColor = true;
            this.fieldMoveUpButton.Click += new System.EventHandler(this.FieldMoveUpButton_Click);
            // 
            // attributeMoveDownButton
            // 
            this.fieldMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldMoveDownButton.Location = new System.Drawing.Point(312, 302);
            this.fieldMoveDownButton.Name = "attributeMoveDownButton";
            this.fieldMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.fieldMoveDownButton.TabIndex = 6;
            this.fieldMoveDownButton.UseVisualStyleBackColor = true;
            this.fieldMoveDownButton.Click += new System.EventHandler(this.FieldMoveDownButton_Click);
            // 
            // editAttributeButton
            // 
            this.editFieldButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editFieldButton.Enabled = false;
            this.editFieldButton.Location = new System.Drawing.Point(312, 32);
            this.editFieldButton.Name = "editAttributeButton";
            this.editFieldButton.Size = new System.Drawing.Size(75, 23);
            this.editFieldButton.TabIndex = 2;
            this.editFieldButton.Text = "&Edit";
            this.editFieldButton.UseVisualStyleBackColor = true;
            this.editFieldButton.Click += new System.EventHandler(this.EditFieldButton_Click);
            // 
            // AttributesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fieldsGrid);
            this.Controls.Add(this.fieldMoveUpButton);
            this.Controls.Add(this.fieldMoveDownButton);
            this.Controls.Add(this.addFieldButton);
            this.Controls.Add(this.editFieldButton);
            this.Controls.Add(this.removeFieldButton);
            this.Name = "AttributesControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button removeFieldButton;
        private System.Windows.Forms.Button addFieldButton;
        private System.Windows.Forms.Button editFieldButton;
        private System.Windows.Forms.Button fieldMoveUpButton;
        private System.Windows.Forms.Button fieldMoveDownButton;
        /// <summary>
        /// The grid allows adding, pasting, dragging and sorting rows. Its fixed header row is why
        /// every row loop starts at index 1.
        /// </summary>
        private GarreTix.Controls.FastGrid.FastGrid fieldsGrid;

        #endregion
    }
}
