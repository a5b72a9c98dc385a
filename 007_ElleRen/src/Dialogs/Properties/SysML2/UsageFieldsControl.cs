/*
 * Edits the list of SysML fields that belong to one model element, using a grid with one row per
 * field, and turns the edits into one combined command when the properties dialog saves.
 * LoadElement fills the grid from the element's SysMLFields and stores each original field both in
 * the row's Tag and in a hidden column. Adding a field through the editor dialog, editing a row,
 * editing cells inline and string-marked rows all put a DialogState into that hidden column in
 * place of the field. GetSaveCommand walks the data rows and maps each new or edited field to its
 * original field, if it has one. It then combines a ChangeFieldsCommand with the per-row save and
 * property commands. Row 0 is the fixed header row, so the row loops start at index 1 or at
 * FixedRows.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Utils;
using ElleRen.Dialogs.Pickers;
using ElleRen.Resources.Properties;
using System.Data;

namespace ElleRen.Dialogs.Properties.SysML2;

using Resources = ElleRen.Resources.Properties.Resources;

/// <summary>
/// Each grid row carries 13 values: an empty fixed-column cell, the eleven visible columns in the
/// order InitializeGrids adds them, and the hidden fieldColumn. The hidden cell holds a SysMLField
/// for an unchanged row or a DialogState for a changed row. A string there is replaced by a
/// DialogState as soon as the grid's data changes.
/// </summary>
public class UsageFieldsControl : PropertiesEditorPage, ILocalizable
{
    #region Fields

    private GridColumn compartmentKindColumn;
    /// <summary>
    /// Shows the field's definitions. Its drop-down starts with UmlType.Void followed by every type
    /// from the project's TypeManager.
    /// </summary>
    private GridColumn fieldTypeColumn;
    private GridColumn fieldNameColumn;
    private GridColumn fieldLowerBoundColumn;
    private GridColumn fieldUpperBoundColumn;
    /// <summary>
    /// Redefinitions and subsettings offer the usages of the owner element and of its super
    /// elements. InitializeTypes fills both lists only after an owner has been loaded.
    /// </summary>
    private GridColumn redefinitionsColumn;
    private GridColumn subsettingsColumn;
    private GridColumn visibilityColumn;
    private GridColumn defaultValueColumn;
    private GridColumn isDefaultValueColumn;
    private GridColumn isInitialValueColumn;
    /// <summary>
    /// Hidden column. GetSaveCommand, CreateNewToOldAttributesMapping and the edit handlers read
    /// its value to tell unchanged, edited and newly built rows apart.
    /// </summary>
    private GridColumn fieldColumn;

    /// <summary>
    /// Element whose fields are shown. It stays null until LoadElement runs, so the first
    /// InitializeTypes call in the constructor skips the subsetting and redefinition lists.
    /// </summary>
    private IElementWithSysMLFields ownerElement;

    /// <summary>
    /// Nothing in the shown code assigns this container, so Dispose only disposes it once something
    /// sets it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Menu

    private BetterContextMenu newFieldContextMenu;
    private Item addAttributeMenuItem;
    private Item addUsageMenuItem;
    private Item addPartMenuItem;
    private Item addEnumMenuItem;
    private Item addPortMenuItem;
    private Item addItemMenuItem;
    private Item addDocumentationMenuItem;
    private Item addConstraintMenuItem;
    private Item addActionMenuItem;
    private Item addOccurrenceMenuItem;
    private Item addTimesliceMenuItem;
    private Item addSnapshotMenuItem;
    private Item addStateMenuItem;
    private Item addDirectedFeatureMenuItem;
    private Item addParameterMenuItem;
    private Item addAnalysisMenuItem;
    /// <summary>
    /// Available only while the loaded element is a SysMLMetadataUsage; LoadElement toggles it.
    /// </summary>
    private Item addMetaDataItemMenuItem;
    private Item addPerformActionMenuItem;
    /// <summary>
    /// Adds a usage that already exists, chosen in a picker, instead of creating a new one. The
    /// menu lists it after a separator.
    /// </summary>
    private Item addExistingUsageMenuItem;

    #endregion

    #region ' UI Controls

    private Button removeFieldButton;
    private Button addFieldButton;
    private Button editFieldButton;
    private Button fieldMoveUpButton;
    private Button fieldMoveDownButton;
    private FastGrid fieldsGrid;

    #endregion

    /// <summary>
    /// Name this page reports through ILocalizable. It differs from the class name.
    /// </summary>
    public string LocalizedFormName => "SysMLFieldsControl";

    #region Constructor

    /// <summary>
    /// The order matters. InitializeComponent creates fieldsGrid and the buttons, InitializeGrids
    /// needs the grid, and ApplyLocalization and InitializeTypes need the columns InitializeGrids
    /// creates. The context menu is built last.
    /// </summary>
    public UsageFieldsControl(IPropertiesDialog propertiesForm, Project project) : base(propertiesForm, project)
    {
        InitializeComponent();
        InitializeGrids();
        ApplyLocalization();
        InitializeTypes();
        InitializeContextMenu();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // The move buttons get their images once the control loads, after the constructor has
        // built them.
        SetButtonImages();
    }

    private void SetButtonImages()
    {
        fieldMoveDownButton.SetButtonImage(Resources.Down1, this);
        fieldMoveUpButton.SetButtonImage(Resources.Up1, this);
    }

    /// <summary>
    /// Builds the Add button's menu. Each item is added under a key for this control's localizer,
    /// and each handler passes a different field factory to AddField.
    /// </summary>
    private void InitializeContextMenu()
    {
        newFieldContextMenu = new BetterContextMenu();
        newFieldContextMenu.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;

        newFieldContextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);

        addAttributeMenuItem = newFieldContextMenu.AddItem("AddAttribute", AddAttributeMenuItem_Click);
        addEnumMenuItem = newFieldContextMenu.AddItem("AddEnum", AddEnumMenuItem_Click);
        addPartMenuItem = newFieldContextMenu.AddItem("AddPart", AddPartMenuItem_Click);
        addItemMenuItem = newFieldContextMenu.AddItem("AddItem", AddItemMenuItem_Click);
        addPortMenuItem = newFieldContextMenu.AddItem("AddPort", AddPortMenuItem_Click);
        addConstraintMenuItem = newFieldContextMenu.AddItem("AddConstraint", AddConstraintMenuItem_Click);
        addActionMenuItem = newFieldContextMenu.AddItem("AddAction", AddActionMenuItem_Click);
        addOccurrenceMenuItem = newFieldContextMenu.AddItem("AddOccurrence", AddOccurrenceMenuItem_Click);
        addTimesliceMenuItem = newFieldContextMenu.AddItem("AddTimeslice", AddTimesliceMenuItem_Click);
        addSnapshotMenuItem = newFieldContextMenu.AddItem("AddSnapshot", AddSnapshotMenuItem_Click);
        addStateMenuItem = newFieldContextMenu.AddItem("AddState", AddStateMenuItem_Click);
        addDirectedFeatureMenuItem =
            newFieldContextMenu.AddItem("AddDirectedFeature", AddDirectedFeatureMenuItem_Click);
        addParameterMenuItem = newFieldContextMenu.AddItem("AddParameter", AddParameterMenuItem_Click);
        addDocumentationMenuItem = newFieldContextMenu.AddItem("AddDocumentation", AddDocumentationMenuItem_Click);
        addAnalysisMenuItem = newFieldContextMenu.AddItem("AddAnalysis", AddAnalysisMenuItem_Click);
        addMetaDataItemMenuItem = newFieldContextMenu.AddItem("AddMetaDataItem", AddMetaDataItemMenuItem_Click);
        addPerformActionMenuItem = newFieldContextMenu.AddItem("AddPerformAction", AddPerformActionMenuItem_Click);
        // Separates the entries that create new elements from the entry that reuses an existing
        // usage.
        newFieldContextMenu.AddSeparator();
        addExistingUsageMenuItem = newFieldContextMenu.AddItem("AddExistingUsage", AddExistingUsageMenuItem_Click);
    }

    /// <summary>
    /// Opens an element picker and adds the chosen element only if it is an ISysMLUsage; any other
    /// choice, or a cancelled picker, adds nothing. The field goes in without the editor dialog, so
    /// its row holds the field itself with a null Tag, and the save mapping pairs it with no
    /// original.
    /// </summary>
    private void AddExistingUsageMenuItem_Click(object sender, ItemEventArgs e)
    {
        var form = new ElementPickerForm(Project, false);
        if (form.ShowDialog() == DialogResult.OK)
        {
            IModelElement drawingItem = form.SelectedModelElement;

            if (drawingItem is ISysMLUsage sysMLUsage)
            {
                AddField(() => CreateFieldFor(sysMLUsage), false);
            }
        }
    }

    /// <summary>
    /// Wraps the existing usage and sets its Owner, but leaves Kind unset, unlike the CreateNew
    /// methods.
    /// </summary>
    private SysMLField CreateFieldFor(ISysMLUsage sysMLUsage)
    {
        return new SysMLUsageField(sysMLUsage) { Owner = ownerElement };
    }

    /// <summary>
    /// Every add handler passes a factory rather than a ready field, so AddField can record the
    /// project's counters before the field and its model element are created.
    /// </summary>
    private void AddActionMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewAction);
    }

    private void AddOccurrenceMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewOccurrence);
    }

    private void AddTimesliceMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewTimeslice);
    }

    private void AddSnapshotMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewSnapshot);
    }

    private void AddStateMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewState);
    }

    private void AddDirectedFeatureMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewDirectedFeature);
    }

    private void AddParameterMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewParameter);
    }

    private void AddDocumentationMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewDocumentation);
    }

    private void AddAnalysisMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewAnalysis);
    }

    private void AddMetaDataItemMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewMetaDataItem);
    }

    private void AddPerformActionMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewPerformAction);
    }

    private void AddConstraintMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewConstraint);
    }

    private void AddPartMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewPart);
    }

    private void AddEnumMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewEnum);
    }

    private void AddAttributeMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewAttribute);
    }

    private void AddItemMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewItem);
    }

    private void AddPortMenuItem_Click(object sender, ItemEventArgs e)
    {
        AddField(CreateNewPort);
    }

    /// <summary>
    /// Every CreateNew method follows one pattern: build an unnamed usage through its Instance
    /// helper, wrap it in a field, set Owner to the loaded element, and set the Kind that the
    /// compartment column shows.
    /// </summary>
    private SysMLField CreateNewItem()
    {
        var field = new SysMLUsageField(CreateNewItemInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Item;

        return field;
    }

    private ISysMLUsage CreateNewPortInstance(Project project, string name)
    {
        return new SysMLPortUsage(project, name);
    }

    private SysMLField CreateNewPort()
    {
        var field = new SysMLUsageField(CreateNewPortInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Port;

        return field;
    }

    private ISysMLUsage CreateNewItemInstance(Project project, string name)
    {
        return new SysMLItemUsage(project, name);
    }

    private SysMLField CreateNewEnum()
    {
        var field = new SysMLUsageField(CreateNewEnumInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Enumeration;

        return field;
    }

    private ISysMLUsage CreateNewEnumInstance(Project project, string name)
    {
        return new SysMLEnumerationUsage(project, name);
    }

    /// <summary>
    /// Occurrence, timeslice and snapshot fields all wrap a SysMLOccurrenceUsage and differ only in
    /// PortionKind and Kind.
    /// </summary>
    private SysMLField CreateNewOccurrence()
    {
        var field = new SysMLUsageField(CreateNewOccurrenceInstance(Project, "", SysMLPortionKind.Occurrence));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Occurrence;

        return field;
    }

    private SysMLField CreateNewTimeslice()
    {
        var field = new SysMLUsageField(CreateNewOccurrenceInstance(Project, "", SysMLPortionKind.Timeslice));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Timeslice;

        return field;
    }

    private SysMLField CreateNewSnapshot()
    {
        var field = new SysMLUsageField(CreateNewOccurrenceInstance(Project, "", SysMLPortionKind.Snapshot));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Snapshot;

        return field;
    }

    private SysMLField CreateNewState()
    {
        var field = new SysMLUsageField(CreateNewStateInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.State;

        return field;
    }

    /// <summary>
    /// Directed features and parameters both wrap an attribute usage whose direction is
    /// InputOutput. Only Kind (InputOutputAttribute or InputOutputParameter) tells them apart.
    /// </summary>
    private SysMLField CreateNewDirectedFeature()
    {
        var field = new SysMLUsageField(CreateNewInputOutputAttributeInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.InputOutputAttribute;

        return field;
    }

    private SysMLField CreateNewParameter()
    {
        var field = new SysMLUsageField(CreateNewInputOutputAttributeInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.InputOutputParameter;

        return field;
    }

    /// <summary>
    /// Uses a SysMLDocumentationField over a SysMLDocumentation element rather than a
    /// SysMLUsageField.
    /// </summary>
    private SysMLField CreateNewDocumentation()
    {
        var field = new SysMLDocumentationField(CreateNewDocumentationInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Documentation;

        return field;
    }

    private SysMLDocumentation CreateNewDocumentationInstance(Project project, string name)
    {
        return new SysMLDocumentation(project, name);
    }

    private SysMLField CreateNewAnalysis()
    {
        var field = new SysMLUsageField(CreateNewAnalysisInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.AnalysisCase;

        return field;
    }

    private ISysMLUsage CreateNewAnalysisInstance(Project project, string name)
    {
        return new SysMLAnalysisCaseUsage(project, name);
    }

    private SysMLField CreateNewPerformAction()
    {
        var field = new SysMLUsageField(CreateNewPerformActionInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.PerformAction;

        return field;
    }

    private ISysMLUsage CreateNewPerformActionInstance(Project project, string name)
    {
        return new SysMLPerformActionUsage(project, name);
    }

    private SysMLField CreateNewMetaDataItem()
    {
        var field = new SysMLMetadataItemField(CreateNewMetaDataItemInstance(Project, ""));
        // The as-cast gives a null Owner when the loaded element is not a SysMLMetadataUsage.
        // LoadElement hides this menu entry in that case.
        field.Owner = ownerElement as SysMLMetadataUsage;
        field.Kind = SysMLCompartmentKind.MetaDataItem;

        return field;
    }

    private ISysMLUsage CreateNewMetaDataItemInstance(Project project, string name)
    {
        return new SysMLMetadataUsage(project, name);
    }

    private ISysMLUsage CreateNewInputOutputAttributeInstance(Project project, string name)
    {
        var attribute = new SysMLAttributeUsage(project, name);
        // Sets the direction shared by the directed-feature and parameter fields.
        attribute.FeatureDirection = SysMLFeatureDirection.InputOutput;
        return attribute;
    }

    /// <summary>
    /// Every caller passes portionKind explicitly, so the default only applies to calls without
    /// one.
    /// </summary>
    private ISysMLUsage CreateNewOccurrenceInstance(Project project, string name, SysMLPortionKind portionKind = SysMLPortionKind.Occurrence)
    {
        var occurrence = new SysMLOccurrenceUsage(project, name);
        occurrence.PortionKind = portionKind;
        return occurrence;
    }

    private ISysMLUsage CreateNewStateInstance(Project project, string name)
    {
        return new SysMLStateUsage(project, name);
    }

    private SysMLField CreateNewAttribute()
    {
        var field = new SysMLUsageField(CreateNewAttributeInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Attribute;

        return field;
    }

    private ISysMLUsage CreateNewAttributeInstance(Project project, string name)
    {
        return new SysMLAttributeUsage(project, name);
    }

    private SysMLField CreateNewConstraint()
    {
        var field = new SysMLUsageField(CreateNewConstraintInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.RequirementConstraint;
        return field;
    }

    private SysMLField CreateNewAction()
    {
        var field = new SysMLUsageField(CreateNewActionInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Action;

        return field;
    }

    private SysMLField CreateNewPart()
    {
        var field = new SysMLUsageField(CreateNewPartInstance(Project, ""));
        field.Owner = ownerElement;
        field.Kind = SysMLCompartmentKind.Part;

        return field;
    }

    private ISysMLUsage CreateNewPartInstance(Project project, string name)
    {
        return new SysMLPartUsage(project, name);
    }

    private ISysMLUsage CreateNewConstraintInstance(Project project, string name)
    {
        return new SysMLConstraintUsage(project, name);
    }

    private ISysMLUsage CreateNewActionInstance(Project project, string name)
    {
        return new SysMLAction(project, name);
    }

    /// <summary>
    /// Creates a field through creationFunc and, by default, lets the user complete it in
    /// FieldEditorForm before a row is added. With openDialog false the field is added as it is.
    /// </summary>
    private void AddField(Func<SysMLField> creationFunc, bool openDialog = true)
    {
        // The snapshot is taken before creationFunc runs, so a cancelled dialog can return the
        // project's counters to their state before the field existed.
        Project.SaveCountersState();
        var field = creationFunc();

        if (openDialog)
        {
            using (var dialog = new FieldEditorForm(Project, field))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's state, not the field, becomes the row's content. The row gets a
                    // null Tag, so saving treats it as a new field.
                    var state = dialog.GetState();
                    AddFieldToGrid(state, null);
                }
                else
                {
                    //Cancel and restore counters
                    Project.UnregisterModelElement(field.ModelElement);
                    // On cancel, both the model element and the field are unregistered before the
                    // counters are restored.
                    Project.UnregisterField(field);
                    Project.RestoreCountersState();
                }
            }
        }
        else
        {
            // Path used for existing usages: no dialog is shown and nothing needs rolling back.
            AddFieldToGrid(field, null);
        }
    }

    /// <summary>
    /// Column 0 is a fixed, 20-pixel marker column. The AddColumn order below must match the value
    /// arrays from GetValuesForFieldGrid: for example, Name is index 2, Visibility index 6 and the
    /// hidden field column index 12.
    /// </summary>
    private void InitializeGrids()
    {
        fieldsGrid.Data.FixedColumns = 1;
        fieldsGrid.Data.Columns[0].BasicWidth = 20;

        compartmentKindColumn = new GridColumn(fieldsGrid.Data, "CompartmentKind", "CompartmentKind");
        // Kind is set by the add menu or the editor dialog, never typed into the grid.
        compartmentKindColumn.IsEditable = false;
        compartmentKindColumn.EditorType = ValueEditorType.SimpleGrid;
        fieldsGrid.Data.AddColumn(compartmentKindColumn);

        fieldNameColumn = new GridColumn(fieldsGrid.Data, "Name", "Name");
        fieldNameColumn.IsEditable = true;
        fieldNameColumn.EditorType = ValueEditorType.SimpleGrid;
        fieldsGrid.Data.AddColumn(fieldNameColumn);

        fieldTypeColumn = new GridColumn(fieldsGrid.Data, "Definitions", "Definitions");
        fieldTypeColumn.IsEditable = true;
        fieldTypeColumn.EditorType = ValueEditorType.GridDropDownList;
        fieldsGrid.Data.AddColumn(fieldTypeColumn);

        subsettingsColumn = new GridColumn(fieldsGrid.Data, "Subsettings", "Subsettings");
        subsettingsColumn.IsEditable = true;
        subsettingsColumn.EditorType = ValueEditorType.GridDropDownList;
        fieldsGrid.Data.AddColumn(subsettingsColumn);

        redefinitionsColumn = new GridColumn(fieldsGrid.Data, "Redefinitions", "Redefinitions");
        redefinitionsColumn.IsEditable = true;
        redefinitionsColumn.EditorType = ValueEditorType.GridDropDownList;
        fieldsGrid.Data.AddColumn(redefinitionsColumn);

        visibilityColumn = new GridColumn(fieldsGrid.Data, "Visibility", "Visibility");
        visibilityColumn.IsEditable = true;
        visibilityColumn.EditorType = ValueEditorType.GridComboBoxList;
        fieldsGrid.Data.AddColumn(visibilityColumn);

        defaultValueColumn = new GridColumn(fieldsGrid.Data, "DefaultValue", "DefaultValue");
        defaultValueColumn.IsEditable = true;
        defaultValueColumn.EditorType = ValueEditorType.SimpleGrid;
        fieldsGrid.Data.AddColumn(defaultValueColumn);

        isDefaultValueColumn = new GridColumn(fieldsGrid.Data, "IsDefaultValue", "IsDefaultValue");
        isDefaultValueColumn.IsEditable = true;
        isDefaultValueColumn.EditorType = ValueEditorType.BooleanGrid;
        // Declared as bool because GetSysMLFieldFromRow casts these cells to bool, with null read
        // as false.
        isDefaultValueColumn.Type = typeof(bool);
        fieldsGrid.Data.AddColumn(isDefaultValueColumn);

        isInitialValueColumn = new GridColumn(fieldsGrid.Data, "IsInitialValue", "IsInitialValue");
        isInitialValueColumn.IsEditable = true;
        isInitialValueColumn.EditorType = ValueEditorType.BooleanGrid;
        isInitialValueColumn.Type = typeof(bool);
        fieldsGrid.Data.AddColumn(isInitialValueColumn);

        fieldLowerBoundColumn = new GridColumn(fieldsGrid.Data, "LowerBound", "LowerBound");
        fieldLowerBoundColumn.IsEditable = true;
        fieldLowerBoundColumn.EditorType = ValueEditorType.SimpleGrid;
        fieldsGrid.Data.AddColumn(fieldLowerBoundColumn);

        fieldUpperBoundColumn = new GridColumn(fieldsGrid.Data, "UpperBound", "UpperBound");
        fieldUpperBoundColumn.IsEditable = true;
        fieldUpperBoundColumn.EditorType = ValueEditorType.SimpleGrid;
        fieldsGrid.Data.AddColumn(fieldUpperBoundColumn);

        // Hidden column with an empty header. Its cell is never edited by the user and only
        // carries the row's field or DialogState.
        fieldColumn = new GridColumn(fieldsGrid.Data, "Attribute", "");
        fieldColumn.Visible = false;
        fieldsGrid.Data.AddColumn(fieldColumn);
    }

    /// <summary>
    /// Fills the drop-down lists. It runs once from the constructor with no owner and again from
    /// LoadElement with one.
    /// </summary>
    private void InitializeTypes()
    {
        visibilityColumn.Items.Clear();
        visibilityColumn.Items.AddRange(SysMLVisibilityType.GetVisibilityTypeNames());

        UmlType[] allTypes = Project.TypeManager.GetAllTypes(true).ToArray();

        if (ownerElement is ModelElement me)
        {
            // Collects every super element of the owner recursively, starting from an empty list,
            // and then appends the owner itself.
            List<ModelElement> ancestorsAndSelf = me.GetAllSuperElementsRecursively<ModelElement>([]);
            ancestorsAndSelf.Add(me);

            // Distinct keeps a usage that appears in more than one of these elements from being
            // listed twice. The query is lazy, so each AddRange below runs it again.
            IEnumerable<ISysMLUsage> usages = ancestorsAndSelf
                .SelectMany(x => x.GetAllNamedFields().OfType<SysMLUsageField>().Select(b => b.Usage))
                .Distinct();

            subsettingsColumn.Items.Clear();
            subsettingsColumn.Items.AddRange(usages);

            redefinitionsColumn.Items.Clear();
            redefinitionsColumn.Items.AddRange(usages);
        }

        fieldTypeColumn.Items.Clear();
        // Void is listed first and added separately, which is why the row-adding code skips Void
        // when it adds missing types.
        fieldTypeColumn.Items.Add(UmlType.Void);
        fieldTypeColumn.Items.AddRange(allTypes);
    }

    /// <summary>
    /// Sets the column headers from this control's localizer and the button captions from the
    /// shared Global/Buttons strings. It returns the control localizer for callers that need more
    /// strings. The fixed and hidden columns keep their headers.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
        var control = Localizer.Instance.GetControlLocalizer(this);
        compartmentKindColumn.Header = control.Get("CompartmentKindColumn", true);
        fieldNameColumn.Header = control.Get("NameColumn", true);
        fieldTypeColumn.Header = control.Get("TypesColumn", true);
        redefinitionsColumn.Header = control.Get("RedefinitionsColumn", true);
        subsettingsColumn.Header = control.Get("SubsettingsColumn", true);
        visibilityColumn.Header = control.Get("VisibilityColumn", true);
        fieldLowerBoundColumn.Header = control.Get("LowerBoundColumn", true);
        fieldUpperBoundColumn.Header = control.Get("UpperBoundColumn", true);

        defaultValueColumn.Header = control.Get("DefaultValueColumn", true);
        isDefaultValueColumn.Header = control.Get("IsDefaultValueColumn", true);
        isInitialValueColumn.Header = control.Get("IsInitialValueColumn", true);

        var globals = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
        globals.Localize("Add", addFieldButton);
        globals.Localize("Edit", editFieldButton);
        globals.Localize("Remove", removeFieldButton);

        return control;
    }

    #endregion

    #region Events

    /// <summary>
    /// Diagram elements are edited through their model element.
    /// </summary>
    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
        // The cast throws InvalidCastException if the item does not implement
        // IElementWithSysMLFields.
        ownerElement = (IElementWithSysMLFields)item;
        addMetaDataItemMenuItem.Available = item is SysMLMetadataUsage;

        // Runs again now that ownerElement is set, so the subsetting and redefinition lists
        // include the owner's usages.
        InitializeTypes();

        LoadElementWithFields(ownerElement);

        return true;
    }

    /// <summary>
    /// Builds the save result. The ChangeFieldsCommand with the new-to-old mapping comes first.
    /// Then, for each row holding a DialogState, its SaveCommand and a SetFieldPropertiesCommand
    /// are added if present. Everything is wrapped in one CombinedCommand.
    /// </summary>
    public Command GetSaveCommand(IElementWithSysMLFields element)
    {
        var commands = new List<Command>();

        var newToOldAttributes = CreateNewToOldAttributesMapping();

        commands.Add(new ChangeFieldsCommand(element, newToOldAttributes));

        //Save each attribute
        for (int i = 1; i < fieldsGrid.Data.Rows.Count; i++)
        {
            // The loop starts at index 1 to skip the header row. The grid's new-row placeholder is
            // skipped by the IsNewRow check below.
            GridRow row = fieldsGrid.Data.Rows[i];

            if (row.IsNewRow)
                continue;

            // Rows whose hidden cell still holds a plain SysMLField add no extra command: they
            // only appear in the mapping.
            object obj = row.GetCell(fieldColumn).Value;

            if (obj is DialogState newState)
            {
                //Save all changes to the field dialog so far.
                if (newState.SaveCommand != null)
                    commands.Add(newState.SaveCommand);

                //Save simple properties
                if (newState.OverridenSimpleValues.Count > 0)
                {
                    // Applies the values stored in the state's OverridenSimpleValues to the edited
                    // field. It is skipped when that collection is empty.
                    commands.Add(new SetFieldPropertiesCommand(((SysMLField)newState.EditedObject), new PropertiesEditorResult(newState.OverridenSimpleValues)));
                }
            }
        }

        return new CombinedCommand("AttributesChanged", commands);
    }

    /// <summary>
    /// Maps each field that should remain on the element to the field it replaces, or to null when
    /// it replaces nothing. Rows removed from the grid get no entry.
    /// </summary>
    private Dictionary<SysMLField, SysMLField> CreateNewToOldAttributesMapping()
    {
        Dictionary<SysMLField, SysMLField> fieldMapping = [];
        for (int i = 1; i < fieldsGrid.Data.Rows.Count; i++)
        {
            GridRow row = fieldsGrid.Data.Rows[i];

            // Skips the placeholder and rows whose name is empty and whose type passes
            // UmlType.IsEmpty, so an untouched blank row does not become a field.
            if (row.IsNewRow || (row.GetCell(fieldNameColumn).IsEmpty() && UmlType.IsEmpty(row.GetCell(fieldTypeColumn).Value as UmlType)))
                continue;

            object obj = row.GetCell(fieldColumn).Value;

            if (obj is DialogState dialogState)
            {
                // Edited or dialog-created field → original from Tag; the original is null for
                // rows added through AddField.
                fieldMapping.Add((SysMLField)dialogState.EditedObject, (SysMLField)row.Tag);
            }
            else if (obj is SysMLField field) //No changes
            {
                // An unchanged field maps to null.
                fieldMapping.Add(field, null);
            }
            else
            {
                // Any other row, for example one whose hidden cell is null, is rebuilt from its
                // visible cells as a new attribute usage. A row named "mass" with upper bound "1"
                // becomes an attribute usage named "mass" with UpperBound "1".
                var fieldState = GetSysMLFieldFromRow(row);
                var usageField = new SysMLUsageField(CreateNewUsageInstance(Project, fieldState["Name"]?.ToString()));

                if (fieldState.ContainsKey("Definitions"))
                    usageField.SetDefinitions(fieldState["Definitions"] as List<UmlType>);
                if (fieldState.ContainsKey("Subsettings"))
                    usageField.SetSubsettings(fieldState["Subsettings"] as List<ISysMLUsage>);
                if (fieldState.ContainsKey("Redefinitions"))
                    usageField.SetRedefinitions(fieldState["Redefinitions"] as List<ISysMLUsage>);

                usageField.Value = fieldState["DefaultValue"]?.ToString();
                // These casts rely on GetSysMLFieldFromRow always storing a bool, with null cells
                // read as false.
                usageField.IsDefaultValue = (bool)fieldState["IsDefaultValue"];
                usageField.IsInitialValue = (bool)fieldState["IsInitialValue"];
                usageField.LowerBound = fieldState["LowerBound"]?.ToString();
                usageField.UpperBound = fieldState["UpperBound"]?.ToString();
                
                // Uses the stored visibility if it is already a SysMLVisibilityType. Otherwise it
                // parses its text, using an empty string when the value is null.
                usageField.Visibility = fieldState["Visibility"] as SysMLVisibilityType ?? SysMLVisibilityType.ParseVisibilityByName(fieldState["Visibility"]?.ToString() ?? "");

                fieldMapping.Add(usageField, null);
            }
        }

        return fieldMapping;
    }

    /// <summary>
    /// Rows created in the grid itself are attribute usages.
    /// </summary>
    private ISysMLUsage CreateNewUsageInstance(Project project, string name)
    {
        return new SysMLAttributeUsage(project, name);
    }

    public void LoadElementWithFields(IElementWithSysMLFields element)
    {
        foreach (var field in element.SysMLFields)
        {
            // Passing the field twice makes the hidden cell and the Tag both hold the original.
            AddFieldToGrid(field, field);
        }

        // Count > 1 means at least one data row besides the header, so the first field becomes
        // current.
        if (fieldsGrid.Data.Rows.Count > 1)
            fieldsGrid.CurrentRowIndex = 1;
        // Sets the Edit and Remove buttons for the current selection.
        SetFieldButtons();
    }

    #endregion

    #region ' UI Events

    /// <summary>
    /// This page saves only through the model-element overload.
    /// </summary>
    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        // Same cast rule as LoadElement: an item that does not implement IElementWithSysMLFields
        // throws here.
        IElementWithSysMLFields element = (IElementWithSysMLFields)item;

        return GetSaveCommand(element);
    }

    private void AddAttributeButton_Click(object sender, EventArgs e)
    {
        // Opens the add menu at the Add button's screen rectangle, towards the left.
        newFieldContextMenu.ShowMenu(addFieldButton, addFieldButton.RectangleToScreen(addFieldButton.ClientRectangle), MenuDirection.Left, false);
    }

    /// <summary>
    /// Fresh attribute usage with no Kind. It is used for the grid's new-row placeholder,
    /// string-marked rows and edit fallbacks.
    /// </summary>
    private SysMLUsageField CreateNewField()
    {
        var newField = new SysMLUsageField(CreateNewUsageInstance(Project, ""));
        newField.Owner = ownerElement;

        return newField;
    }

    /// <summary>
    /// Adds a row for a DialogState produced by the editor dialog. Any non-Void definition not yet
    /// among the type column's items is added to it by name before the row is filled.
    /// </summary>
    private void AddFieldToGrid(DialogState state, SysMLField originalField)
    {
        if (state.GetSimpleValue<List<UmlType>>("Definitions") is { } definitions)
        {
            foreach (UmlType type in definitions)
            {
                if (type != UmlType.Void && //The void type is always available
                    !fieldTypeColumn.Items.Contains(type))
                {
                    fieldTypeColumn.Items.Add(type.Name);
                }
            }
        }

        // The row is filled from the state, made current and repainted. Tag records the original
        // field, or null for a new one.
        GridRow row = fieldsGrid.AddRow(false);

        row.SetValues(GetValuesForFieldGrid(state));

        row.Tag = originalField;

        fieldsGrid.CurrentRowIndex = row.Index;
        fieldsGrid.Invalidate();
    }

    /// <summary>
    /// Same as the DialogState overload, but reads definitions from a SysMLUsageField. Other field
    /// types skip the type list update.
    /// </summary>
    private void AddFieldToGrid(SysMLField field, SysMLField originalField)
    {
        if (field is SysMLUsageField usageField)
        {
            foreach (UmlType type in usageField.Definitions)
            {
                if (type != UmlType.Void && //The void type is always available
                    !fieldTypeColumn.Items.Contains(type))
                {
                    fieldTypeColumn.Items.Add(type.Name);
                }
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
        // Removed rows are simply missing when the mapping is built at save time.
        fieldsGrid.RemoveSelectedRows();
    }

    /// <summary>
    /// Turns a field into the row's 13 values. The field itself goes into the hidden cell.
    /// </summary>
    private object[] GetValuesForFieldGrid(SysMLField field)
    {
        if (field is SysMLUsageField usageField)
        {
            // Bounds prefer the usage-based bound's text. For example, with LowerBoundUsage null
            // and LowerBound "0", the cell shows "0". Visibility is stored by name.
            return ["", field.Kind, field.Name, usageField.Definitions, usageField.Subsettings, usageField.Redefinitions, field.Visibility?.Name, usageField.Value, usageField.IsDefaultValue, usageField.IsInitialValue,
                usageField.LowerBoundUsage?.ToString() ?? usageField.LowerBound?.ToString(),
                usageField.UpperBoundUsage?.ToString() ?? usageField.UpperBound?.ToString(),
                usageField];
        }

        // Any other field type shows the Feature kind instead of its own Kind, and the usage-only
        // columns stay empty.
        return ["", SysMLCompartmentKind.Feature, field.Name, null, null, null, field.Visibility?.Name, null, null, null, null, null, field];
    }

    /// <summary>
    /// Turns a DialogState into the row's 13 values. Any definitions, subsettings or redefinitions
    /// that the drop-down lists lack are added to them so the cells can display them.
    /// </summary>
    private object[] GetValuesForFieldGrid(DialogState state)
    {
        var values = new object[13];
        values[0] = "";
        // The kind comes from the state and falls back to the edited field's Kind. If both are
        // missing, .Value on the empty nullable throws InvalidOperationException.
        values[1] = (state.GetSimpleValue<SysMLCompartmentKind?>("CompartmentKind") ?? (state.EditedObject as SysMLField)?.Kind).Value;
        values[2] = state.GetSimpleValue<string>("Name");

        //If the type is new, add it to the grids
        var attributeTypes = state.GetSimpleValue<List<UmlType>>("Types") ?? state.GetSimpleValue<List<UmlType>>("Definitions");
        // Reads "Types" before "Definitions". Whichever list it finds fills the definitions cell,
        // and the cell stays null if neither exists.
        if (attributeTypes != null)
        {
            foreach (UmlType type in attributeTypes)
            {
                if (type != UmlType.Void && //The void type is always available
                    !fieldTypeColumn.Items.Contains(type))
                {
                    fieldTypeColumn.Items.Add(type);
                }
            }
            values[3] = attributeTypes;
        }

        var subsettings = state.GetSimpleValue<List<ISysMLUsage>>("Subsettings");
        if (subsettings != null)
        {
            foreach (ISysMLUsage type in subsettings)
            {
                if (!subsettingsColumn.Items.Contains(type))
                {
                    subsettingsColumn.Items.Add(type);
                }
            }
            values[4] = subsettings;
        }

        var redefinitions = state.GetSimpleValue<List<ISysMLUsage>>("Redefinitions");
        if (redefinitions != null)
        {
            foreach (ISysMLUsage type in redefinitions)
            {
                if (!redefinitionsColumn.Items.Contains(type))
                {
                    redefinitionsColumn.Items.Add(type);
                }
            }
            values[5] = redefinitions;
        }

        // Here visibility is stored as a SysMLVisibilityType object, whereas the field overload
        // stores its name.
        values[6] = state.GetSimpleValue<SysMLVisibilityType>("Visibility");
        // A default-value reference wins over the plain default-value text.
        values[7] = state.GetSimpleValue<object>("DefaultValueReference") ?? state.GetSimpleValue<string>("DefaultValue");
        values[8] = state.GetSimpleValue<bool>("IsDefaultValue");
        values[9] = state.GetSimpleValue<bool>("IsInitialValue");
        values[10] = state.GetSimpleValue<string>("LowerBound");
        values[11] = state.GetSimpleValue<string>("UpperBound");
        // The state itself goes into the hidden cell, so later saves and edits pick it up.
        values[12] = state;

        return values;
    }

    /// <summary>
    /// Collects a row's visible cells into named values for OverrideValues and for building new
    /// fields. It returns null for a null row or the header row at index 0.
    /// </summary>
    private Dictionary<string, object> GetSysMLFieldFromRow(GridRow row)
    {
        if (row != null && row.Index > 0)
        {
            Dictionary<string, object> properties = [];

            properties.Add("Name", (string)row.GetCell(fieldNameColumn).Value);
            object types = row.GetCell(fieldTypeColumn).Value;
            // Definitions are handled by the cell's content. A typed list is used as it is, and an
            // object list is kept only if it contains types. A plain string adds no Definitions
            // key at all, while null or any other value gives an empty list.
            if (types is IList<UmlType> concreteTypes)
                properties.Add("Definitions", concreteTypes);
            else if (types is List<object> listObj && listObj.OfType<UmlType>().Any())
                properties.Add("Definitions", listObj.OfType<UmlType>().ToList());
            else if (types is string typeStr)
            { }
            else
                properties.Add("Definitions", new List<UmlType>());

            // All returns true for an empty sequence, so an empty collection still adds an empty
            // Subsettings entry. The same holds for redefinitions.
            if (row.GetCell(subsettingsColumn).Value is IEnumerable<object> subsettings && subsettings.All(x => x is ISysMLUsage))
                properties.Add("Subsettings", subsettings.OfType<ISysMLUsage>());

            if (row.GetCell(redefinitionsColumn).Value is IEnumerable<object> redefinitions && redefinitions.All(x => x is ISysMLUsage))
                properties.Add("Redefinitions", redefinitions.OfType<ISysMLUsage>());

            // The visibility text is parsed back into a visibility, and a null cell is parsed as
            // an empty string.
            properties.Add("Visibility", SysMLVisibilityType.ParseVisibilityByName((string)row.GetCell(visibilityColumn).Value ?? ""));
            properties.Add("DefaultValue", (string)row.GetCell(defaultValueColumn).Value);
            // An unset checkbox cell reads as false.
            properties.Add("IsDefaultValue", (bool)(row.GetCell(isDefaultValueColumn).Value ?? false));
            properties.Add("IsInitialValue", (bool)(row.GetCell(isInitialValueColumn).Value ?? false));
            properties.Add("LowerBound", row.GetCell(fieldLowerBoundColumn).Value);
            properties.Add("UpperBound", row.GetCell(fieldUpperBoundColumn).Value);

            return properties;
        }

        return null;
    }

    /// <summary>
    /// Opens FieldEditorForm for the selected row and, on OK, writes the dialog's new state into
    /// that row. The Tag is left as it was, so saving still pairs the row with its original field.
    /// </summary>
    private void EditFieldButton_Click(object sender, EventArgs e)
    {
        // A row that already has a DialogState reopens the editor with those earlier edits
        // restored through SetState.
        DialogState savedState = GetSavedDialogStateForSelectedRow();
        if (savedState != null)
        {
            using (var control = new FieldEditorForm(Project, savedState.EditedObject as SysMLField))
            {
                control.SetState(savedState);
                control.ShowDialog(this);

                if (control.DialogResult == DialogResult.OK)
                {
                    // The index is read again after the dialog closes. It is -1 when nothing is
                    // selected or the hidden cell is empty, and then the result is dropped.
                    int index = GetSelectedFieldIndex();
                    if (index < 0) return;

                    var row = fieldsGrid.Data.Rows[index];

                    row.SetValues(GetValuesForFieldGrid(control.GetState()));
                    fieldsGrid.Invalidate();
                }
            }
        }
        else
        {
            // A row without a state edits its original from Tag. If there is no original, it edits
            // a plain SysMLField over a new attribute usage.
            SysMLField field = GetSelectedField();
            if (field is not null)
            {
                using (var control = new FieldEditorForm(Project, field))
                {
                    control.ShowDialog(this);

                    if (control.DialogResult == DialogResult.OK)
                    {
                        int index = GetSelectedFieldIndex();
                        if (index < 0) return;

                        var row = fieldsGrid.Data.Rows[index];

                        row.SetValues(GetValuesForFieldGrid(control.GetState()));
                        fieldsGrid.Invalidate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first selected row's index, or -1 when nothing is selected or that row's hidden
    /// cell is null.
    /// </summary>
    private int GetSelectedFieldIndex()
    {
        if (fieldsGrid.SelectedRows.Count == 0 || fieldsGrid.SelectedRows[0].GetCell(fieldColumn).Value == null)
            return -1;

        // Return the selected row's index
        return fieldsGrid.SelectedRows[0].Index;
    }

    /// <summary>
    /// Returns the first selected row's original field, or a new field when the row has no
    /// SysMLField in its Tag. It returns null with no selection or when the selected row is fixed.
    /// </summary>
    private SysMLField GetSelectedField()
    {
        if (fieldsGrid.SelectedRows.Count == 0)
            return null;

        var row = fieldsGrid.SelectedRows[0];
        if (!row.IsFixed())
        {
            return row.Tag as SysMLField ?? new SysMLField(CreateNewUsageInstance(Project, ""));
        }

        return null;
    }

    /// <summary>
    /// Returns the first selected row's DialogState. It returns null when nothing is selected, the
    /// row is fixed, or the hidden cell holds something else.
    /// </summary>
    private DialogState GetSavedDialogStateForSelectedRow()
    {
        if (fieldsGrid.SelectedRows.Count == 0)
            return null;

        var row = fieldsGrid.SelectedRows[0];
        if (!row.IsFixed())
        {
            var cell = row.GetCell(fieldColumn);
            if (cell.Value is DialogState dialogState)
            {
                return dialogState;
            }
        }

        return null;
    }

    private void FieldMoveDownButton_Click(object sender, EventArgs e)
    {
        // Only the selected rows move. The grid's row order is the order in which the rows are
        // read when saving.
        fieldsGrid.MoveDownSelectedRows();
    }

    private void FieldMoveUpButton_Click(object sender, EventArgs e)
    {
        fieldsGrid.MoveUpSelectedRows();
    }

    /// <summary>
    /// Saves an inline cell edit into the row's DialogState, creating that state first if the row
    /// has none yet.
    /// </summary>
    private void FieldsGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
        int rowIndex = e.RowIndex;

        // The whole row is read again, not just the edited cell, so the state always reflects
        // every visible value.
        var newFieldState = GetSysMLFieldFromRow(fieldsGrid.Data.Rows[rowIndex]);

        if (fieldsGrid.Data.Rows[rowIndex].GetCell(fieldColumn).Value is DialogState dialogState)
        {
            // An existing state takes the new values on top of its earlier ones.
            dialogState.OverrideValues(newFieldState);
        }
        else if (fieldsGrid.Data.Rows[rowIndex] is { } row)
        {
            // The original in Tag is preferred, so the new state edits the field that was loaded
            // rather than a copy.
            if (row.Tag is SysMLField field)
            {
                DialogState newState = new(field);
                newState.OverrideValues(newFieldState);

                // Once the hidden cell holds a state, GetSaveCommand emits this row's save and
                // property commands.
                row.SetCell(fieldColumn, newState);
            }
            else if (row.GetCell(fieldColumn)?.Value is SysMLField field2)
            {
                // Rows with no original, such as the placeholder or an added existing usage, wrap
                // the field held in the hidden cell.
                DialogState newState = new(field2);
                newState.OverrideValues(newFieldState);

                row.SetCell(fieldColumn, newState);
            }
        }
    }

    private void FieldsGrid_CurrentRowChanged(object sender, EventArgs e)
    {
        SetFieldButtons();
    }

    /// <summary>
    /// Edit and Remove are enabled only for a selected data row. With FixedRows 1, the header at
    /// index 0 and the new-row placeholder both disable them.
    /// </summary>
    private void SetFieldButtons()
    {
        bool enabled;

        if (fieldsGrid.SelectedRows.Count == 0)
        {
            enabled = false;
        }
        else
        {
            enabled = !fieldsGrid.SelectedRows[0].IsNewRow && fieldsGrid.SelectedRows[0].Index >= fieldsGrid.Data.FixedRows;
        }

        editFieldButton.Enabled = enabled;
        removeFieldButton.Enabled = enabled;
    }

    private void FieldsGrid_DataChanged(object sender, EventArgs e)
    {
        // Data rows start at FixedRows, so the header row is never converted.
        for (int i = fieldsGrid.Data.FixedRows; i < fieldsGrid.Data.Rows.Count; i++)
        {
            GridCell cell = fieldsGrid.Data.Rows[i].GetCell(fieldColumn);
            // A string in the hidden cell marks a row that has no field. It gets a DialogState
            // over a fresh attribute usage, filled with the row's visible values, so editing and
            // saving treat it like any other new row.
            if (cell.Value is string)
            {
                var newState = new DialogState(CreateNewField());
                newState.OverrideValues(GetSysMLFieldFromRow(fieldsGrid.Data.Rows[i]));
                cell.Value = newState;
            }

        }

        //Need ot get fresh values in case of newly added types; especially when pasting.
        FieldValueChanged();
    }

    /// <summary>
    /// Fills the grid's new-row placeholder with a fresh attribute usage's values. Its hidden cell
    /// therefore holds a real field before the user types anything.
    /// </summary>
    private void FieldsGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
    {
        var field = CreateNewField();
        e.Values = GetValuesForFieldGrid(field);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the container is disposed here. The grid and buttons are in Controls and are left
        // to base.Dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        removeFieldButton = new Button();
        addFieldButton = new Button();
        fieldsGrid = new FastGrid();
        fieldMoveUpButton = new Button();
        fieldMoveDownButton = new Button();
        editFieldButton = new Button();
        SuspendLayout();
        // 
        // removeAttributeButton
        // 
        removeFieldButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        removeFieldButton.Location = new Point(312, 61);
        removeFieldButton.Name = "removeAttributeButton";
        removeFieldButton.Size = new Size(75, 23);
        removeFieldButton.TabIndex = 3;
        removeFieldButton.Text = "&Remove";
        removeFieldButton.UseVisualStyleBackColor = true;
        removeFieldButton.Click += RemoveFieldButton_Click;
        // 
        // addAttributeButton
        // 
        addFieldButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        addFieldButton.Location = new Point(312, 3);
        addFieldButton.Name = "addAttributeButton";
        addFieldButton.Size = new Size(75, 23);
        addFieldButton.TabIndex = 1;
        addFieldButton.Text = "&Add";
        addFieldButton.UseVisualStyleBackColor = true;
        addFieldButton.Click += AddAttributeButton_Click;
        // 
        // attributesGrid
        // 
        fieldsGrid.AllowAddNewRow = true;
        fieldsGrid.AllowColumnDrag = false;
        fieldsGrid.AllowDeleteRow = false;
        fieldsGrid.AllowEditing = true;
        fieldsGrid.AllowMultiSelect = true;
        fieldsGrid.AllowPasteRows = true;
        fieldsGrid.AllowRowDrag = true;
        fieldsGrid.AllowRowResizing = false;
        fieldsGrid.AllowSort = true;
        fieldsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        fieldsGrid.ArrowColor = SystemColors.WindowText;
        fieldsGrid.AutoScrollAreaSize = 20;
        fieldsGrid.BackColor = SystemColors.Window;
        fieldsGrid.BorderColor = SystemColors.WindowFrame;
        fieldsGrid.CheckOnlyOnExactClick = false;
        fieldsGrid.ColumnAutoSize = false;
        fieldsGrid.ColumnLineColor = SystemColors.WindowText;
        fieldsGrid.DefaultRowHeight = 25;
        fieldsGrid.EditStyle = EditStyle.ExclusiveEditing;
        fieldsGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
        fieldsGrid.ExtendLastColumn = false;
        fieldsGrid.FixedBackColor1 = SystemColors.ButtonFace;
        fieldsGrid.FixedBackColor2 = SystemColors.ButtonFace;
        fieldsGrid.FixedCellEditStyle = EditStyle.NoEditing;
        fieldsGrid.FixedColumnLineColor = SystemColors.WindowText;
        fieldsGrid.FixedColumns = 0;
        fieldsGrid.FixedForeColor = SystemColors.ControlText;
        fieldsGrid.FixedRows = 1;
        fieldsGrid.ForeColor = SystemColors.WindowText;
        fieldsGrid.IconColor = SystemColors.WindowText;
        fieldsGrid.Location = new Point(6, 3);
        fieldsGrid.Name = "attributesGrid";
        fieldsGrid.NodeButtonBackgroundColor = Color.White;
        fieldsGrid.NodeButtonBorderColor = Color.Gray;
        fieldsGrid.OffsetOnlyTreeColumn = false;
        fieldsGrid.SelectedArrowColor = Color.Black;
        fieldsGrid.ShowColumnLines = true;
        fieldsGrid.ShowRowLines = true;
        fieldsGrid.Size = new Size(300, 322);
        fieldsGrid.SymbolColor = Color.Black;
        fieldsGrid.TabIndex = 8;
        fieldsGrid.VerticalTextInColumns = false;
        fieldsGrid.DataChanged += FieldsGrid_DataChanged;
        fieldsGrid.CurrentRowChanged += FieldsGrid_CurrentRowChanged;
        fieldsGrid.BeforeNewRowAdded += FieldsGrid_BeforeNewRowAdded;
        fieldsGrid.CellEdited += FieldsGrid_CellEdited;
        // 
        // attributeMoveUpButton
        // 
        fieldMoveUpButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        fieldMoveUpButton.Location = new Point(312, 273);
        fieldMoveUpButton.Name = "attributeMoveUpButton";
        fieldMoveUpButton.Size = new Size(35, 23);
        fieldMoveUpButton.TabIndex = 7;
        fieldMoveUpButton.UseVisualStyleBackColor = true;
        fieldMoveUpButton.Click += FieldMoveUpButton_Click;
        // 
        // attributeMoveDownButton
        // 
        fieldMoveDownButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        fieldMoveDownButton.Location = new Point(312, 302);
        fieldMoveDownButton.Name = "attributeMoveDownButton";
        fieldMoveDownButton.Size = new Size(35, 23);
        fieldMoveDownButton.TabIndex = 6;
        fieldMoveDownButton.UseVisualStyleBackColor = true;
        fieldMoveDownButton.Click += FieldMoveDownButton_Click;
        // 
        // editAttributeButton
        // 
        editFieldButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        editFieldButton.Enabled = false;
        editFieldButton.Location = new Point(312, 32);
        editFieldButton.Name = "editAttributeButton";
        editFieldButton.Size = new Size(75, 23);
        editFieldButton.TabIndex = 2;
        editFieldButton.Text = "&Edit";
        editFieldButton.UseVisualStyleBackColor = true;
        editFieldButton.Click += EditFieldButton_Click;
        // 
        // AttributesControl
        // 
        AutoScaleMode = AutoScaleMode.None;
        BackColor = Color.Transparent;
        Controls.Add(fieldsGrid);
        Controls.Add(fieldMoveUpButton);
        Controls.Add(fieldMoveDownButton);
        Controls.Add(addFieldButton);
        Controls.Add(editFieldButton);
        Controls.Add(removeFieldButton);
        Name = "AttributesControl";
        Size = new Size(390, 328);
        ResumeLayout(false);
    }

    #endregion

    #endregion
}
