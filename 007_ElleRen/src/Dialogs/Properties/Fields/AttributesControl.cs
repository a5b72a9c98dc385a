/*
 * A properties-dialog page that shows an element's attributes as grid rows and turns the edited
 * rows back into one combined command. Loading adds one row per attribute: the row's Tag holds the
 * original attribute, and a hidden last column holds either that attribute or a DialogState of
 * pending edits. In-grid edits, the Add and Edit dialogs, and DataChanged all replace or update
 * that hidden value with a DialogState. On save, each non-empty row's edited attribute is mapped
 * to its original (or to null when new) for a ChangeAttributesCommand, followed by each row's own
 * pending commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs;
using ElleRen.Resources.Properties;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Commands;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Types;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Fields
{
  ///<summary>
  /// Represent a panel for editing attributes.
  ///</summary>
  public class AttributesControl : PropertiesEditorPage, ILocalizable
  {
    #region fields
    /// <summary>
    /// All column fields are created in InitializeGrids, and ApplyLocalization and InitializeTypes
    /// dereference them, so the constructor must call InitializeGrids first.
    /// </summary>
    GridColumn defaultValueColumn;
    GridColumn attributeVisibilityColumn;
    GridColumn attributeTypeColumn;
    GridColumn attributeNameColumn;
    GridColumn attributeMultiplicityColumn;
    GridColumn attributeStaticColumn;

    /// <summary>
    /// Hidden column whose cell holds either the row's AttributeField or a DialogState; it is index
    /// 7 in the arrays built by GetValuesForAttributeGrid.
    /// </summary>
    GridColumn attributeColumn;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Stays null until LoadElement runs; CreateNewAttribute copies it into each new attribute's
    /// Owner.
    /// </summary>
    IElementWithAttributes ownerElement;

    private Button removeAttributeButton;
    private Button addAttributeButton;
    private Button editAttributeButton;
    private Button attributeMoveUpButton;
    private Button attributeMoveDownButton;
    private FastGrid attributesGrid;
    #endregion

    #region ILocalizable Members
    public string LocalizedFormName
    {
      get { return "AttributesControl"; }
    }
    #endregion

    #region constructors
    /// <summary>
    /// The order matters: the grid columns must exist before localization sets their headers and
    /// before the type and visibility lists are filled.
    /// </summary>
    public AttributesControl(IPropertiesDialog propertiesForm, Project project)
      : base(propertiesForm, project)
    {
      InitializeComponent();

      InitializeGrids();

      ApplyLocalization();

      InitializeTypes();
    }
    #endregion

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      SetButtonImages();
    }

    void SetButtonImages()
    {
      ControlUtils.SetButtonImage(attributeMoveDownButton, Resources.Properties.Resources.Down1, this);
      ControlUtils.SetButtonImage(attributeMoveUpButton, Resources.Properties.Resources.Up1, this);
    }

    /// <summary>
    /// Columns are appended after the existing fixed column 0, so their indices are Name 1, Type 2,
    /// Visibility 3, DefaultValue 4, Multiplicity 5, Static 6 and Attribute 7. This must match the
    /// value arrays built by GetValuesForAttributeGrid.
    /// </summary>
    void InitializeGrids()
    {
      // Column 0 becomes a narrow fixed leading column, which is why every value array starts with
      // an empty string. The designer also sets FixedRows to 1, so row 0 is a header and data
      // starts at row 1.
      attributesGrid.Data.FixedColumns = 1;
      attributesGrid.Data.Columns[0].BasicWidth = 20;

      attributeNameColumn = new GridColumn(attributesGrid.Data, "Name");
      attributeNameColumn.IsEditable = true;
      attributeNameColumn.EditorType = ValueEditorType.TextBox;
      attributesGrid.Data.AddColumn(attributeNameColumn);

      attributeTypeColumn = new GridColumn(attributesGrid.Data, "Type");
      attributeTypeColumn.IsEditable = true;
      attributeTypeColumn.EditorType = ValueEditorType.ComboBox;
      attributesGrid.Data.AddColumn(attributeTypeColumn);

      attributeVisibilityColumn = new GridColumn(attributesGrid.Data, "Visibility");
      attributeVisibilityColumn.IsEditable = true;
      attributeVisibilityColumn.EditorType = ValueEditorType.DropDownList;
      attributesGrid.Data.AddColumn(attributeVisibilityColumn);

      defaultValueColumn = new GridColumn(attributesGrid.Data, "DefaultValue");
      defaultValueColumn.IsEditable = true;
      defaultValueColumn.EditorType = ValueEditorType.TextBox;
      attributesGrid.Data.AddColumn(defaultValueColumn);

      attributeMultiplicityColumn = new GridColumn(attributesGrid.Data, "Multiplicity");
      attributeMultiplicityColumn.IsEditable = true;
      attributeMultiplicityColumn.EditorType = ValueEditorType.TextBox;
      attributesGrid.Data.AddColumn(attributeMultiplicityColumn);

      attributeStaticColumn = new GridColumn(attributesGrid.Data, "Static");
      attributeStaticColumn.IsEditable = true;
      // The bool type makes the column hold a checkbox-style value; GetAttributeFromRow reads it
      // as bool? and treats null as false.
      attributeStaticColumn.Type = typeof(bool);
      attributeStaticColumn.BasicWidth = 50;
      attributesGrid.Data.AddColumn(attributeStaticColumn);

      attributeColumn = new GridColumn(attributesGrid.Data, "Attribute");
      attributeColumn.Visible = false;
      attributesGrid.Data.AddColumn(attributeColumn);
    }

    /// <summary>
    /// Visibility choices are names, so rows store visibility as a string that GetAttributeFromRow
    /// parses back. The type list starts with Void and then lists every type the project's
    /// TypeManager returns.
    /// </summary>
    void InitializeTypes()
    {
      attributeVisibilityColumn.Items.AddRange(VisibilityType.GetVisibilityTypeNames());

      var types = Project.TypeManager.GetAllTypes(true).ToArray();

      attributeTypeColumn.Items.Clear();
      attributeTypeColumn.Items.Add(UmlType.Void);
      attributeTypeColumn.Items.AddRange(types);
    }
    /// <summary>
    /// Column headers come from this control's own localizer section, while the three text buttons
    /// use the shared "Global"/"Buttons" section. The move buttons get images instead of text.
    /// </summary>
    public SpecializedLocalizer ApplyLocalization()
    {
      SpecializedLocalizer attributesLocalizer = Localizer.Instance.GetControlLocalizer(this);

      attributeNameColumn.Header = attributesLocalizer.Get("NameColumn");
      attributeTypeColumn.Header = attributesLocalizer.Get("TypeColumn");
      attributeVisibilityColumn.Header = attributesLocalizer.Get("VisibilityColumn");
      attributeMultiplicityColumn.Header = attributesLocalizer.Get("MultiplicityColumn");
      defaultValueColumn.Header = attributesLocalizer.Get("DefaultValueColumn");
      attributeStaticColumn.Header = attributesLocalizer.Get("StaticColumn");

      SpecializedLocalizer buttonsLocalize = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
      buttonsLocalize.Localize("Add", addAttributeButton);
      buttonsLocalize.Localize("Edit", editAttributeButton);
      buttonsLocalize.Localize("Remove", removeAttributeButton);

      return attributesLocalizer;
    }

    #region PropertiesEditorPage Members
    protected override bool LoadElement(IConcreteDiagramElement item)
    {
      // A diagram element is edited through its model element, so both overloads end in the same
      // load path.
      return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
      // The cast throws InvalidCastException when the item does not implement
      // IElementWithAttributes.
      ownerElement = (IElementWithAttributes)item;

      LoadElementWithAttributes(ownerElement);

      return true;
    }

    /// <summary>
    /// The ChangeAttributesCommand goes first, so the attribute list is rebuilt before the per-row
    /// commands run against the edited attributes.
    /// </summary>
    public Command GetSaveCommand(IElementWithAttributes element)
    {
      var commandsList = new List<Command>();

      var attributesMapping = CreateNewToOldAttributesMapping();
      commandsList.Add(new ChangeAttributesCommand(element, attributesMapping));

      //add subcommands for stuff is contained within grid, last row is for adding new elements only so we need to exclude it
      for (int i = 1; i < attributesGrid.Data.Rows.Count; i++)
      {
        GridRow row = attributesGrid.Data.Rows[i];
        // The grid's trailing new row is only a placeholder for adding and carries no data to
        // save.
        if (row.IsNewRow == true)
          continue;
        
        // Rows whose hidden cell still holds a plain AttributeField were never edited and add no
        // subcommand.
        var cellValue = row.GetCell(attributeColumn).Value;
        if(cellValue is DialogState state)
        {
          if (state.SaveCommand != null)
            commandsList.Add(state.SaveCommand);

          if (state.OverridenSimpleValues.Count > 0)
          {
            // OverridenSimpleValues come from in-grid cell edits (see attributesGrid_CellEdited)
            // and are applied to the edited attribute's property.
            commandsList.Add(new SetPropertiesCommand(((AttributeField)state.EditedObject).Property, new PropertiesEditorResult(state.OverridenSimpleValues)));
          }
        }
      }

      return new CombinedCommand("AttributesChanged", commandsList);
    }

    /// <summary>
    /// Builds a map from each attribute to keep (key) to its original attribute from the row's Tag
    /// (value). A null value marks a new attribute: either one added through the Add dialog, whose
    /// Tag is null, or one built here from raw cell values.
    /// </summary>
    Dictionary<AttributeField, AttributeField> CreateNewToOldAttributesMapping()
    {
      var mapping = new Dictionary<AttributeField, AttributeField>();

      for (int i = 1; i < attributesGrid.Data.Rows.Count; i++)
      {
        var row = attributesGrid.Data.Rows[i];

        //skip new row, since its always empty
        if (row.IsNewRow)
          continue;

        //skip empty rows
        if(row.GetCell(attributeNameColumn).IsEmpty() && UmlType.IsEmpty(row.GetCell(attributeTypeColumn).Value as UmlType))
          continue;

        var cell = row.GetCell(attributeColumn);
        if(cell.Value is DialogState state)
        {
          // Dictionary.Add throws on a duplicate key, so each edited object may appear in only one
          // row.
          mapping.Add((AttributeField)state.EditedObject, (AttributeField)row.Tag);
        }
        else
        {
          if(cell.Value is AttributeField attributeField)
          {
            mapping.Add(attributeField, (AttributeField)row.Tag);
          }
          else
          {
            // GetAttributeFromRow never returns null here because the loop starts at 1. It always
            // stores a bool under "IsStatic", so the cast below cannot meet null.
            var attrValues = GetAttributeFromRow(row);

            var newAttr = new AttributeField(new UmlProperty(Project, attrValues["Name"]?.ToString()))
            {
              Type = attrValues["Type"] as UmlType,
              Visibility = attrValues["Visibility"] as VisibilityType,
              DefaultValue = attrValues["DefaultValue"]?.ToString(),
              Multiplicity = attrValues["Multiplicity"]?.ToString(),
              IsStatic = (bool)attrValues["IsStatic"]
            };

            mapping.Add(newAttr, null);
          }
        }
      }

      return mapping;
    }
    #endregion

    #region LoadImpl methods
    /// <summary>
    /// Each attribute is passed both as row content and as the original, so the hidden cell and the
    /// Tag start out as the same object. The first data row, index 1, is then selected because row
    /// 0 is the header.
    /// </summary>
    public void LoadElementWithAttributes(IElementWithAttributes element)
    {
      foreach (var attribute in element.Attributes)
      {
        AddAttributeToGrid(attribute, attribute);
      }
      if (attributesGrid.Data.Rows.Count > 1)
        attributesGrid.CurrentRowIndex = 1;
      SetAttributeButtons();
    }
    #endregion

    #region SaveImpl methods
    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
      // This page saves only through the model-element overload.
      return null; // has no effect in this page
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
      IElementWithAttributes element = (IElementWithAttributes)item;

      return GetSaveCommand(element);
    }
    #endregion

    #region Event handling methods
    /// <summary>
    /// Counters are saved before the attribute is created, so a cancel can roll back any name
    /// counters the creation advanced.
    /// </summary>
    void addAttributeButton_Click(object sender, EventArgs e)
    {
      Project.SaveCountersState();

      AttributeField attribute = CreateNewAttribute();

      //go straight to editing
      using (AttributeEditorForm attributeEditor = new AttributeEditorForm(Project, attribute))
      {
        if(attributeEditor.ShowDialog(this) == DialogResult.OK)
        {
          var state = attributeEditor.GetState();
          // The row's Tag is null, so the save mapping treats this attribute as new.
          AddAttributeToGrid(state, null);
        }
        else
        {
          //cleanup created attributes
          // remove property from Project.Properties list so that we dont end up with unused dependent objects in the project
          Project.UnregisterModelElement(attribute.Property);
          // On cancel, the property and field registered by the creation are removed again,
          // leaving the project as it was before the click.
          Project.UnregisterField(attribute);

          // restore old state of counters to ensure renamed objects get the right values
          Project.RestoreCountersState();
        }
      }
    }

    /// <summary>
    /// Visibility uses the global default, falling back to the last-used visibility when the
    /// default is null.
    /// </summary>
    AttributeField CreateNewAttribute()
    {
      AttributeField attribute = new AttributeField(
        new UmlProperty(Project, "") { Visibility = DefaultElementSettings.GlobalDefault.DefaultAttributeVisibility ?? LastUsedSettings.LastUsedAttributeVisibility }
      );
      attribute.Owner = ownerElement;

      return attribute;
    }

    /// <summary>
    /// The type list can end up holding names as well as UmlType objects; GetAttributeFromRow
    /// accepts both forms when reading the cell back.
    /// </summary>
    void AddAttributeToGrid(DialogState state, AttributeField originalAttribute)
    {
      //type of attribute, we need to add it if its new type
      var newType = state.GetSimpleValue<UmlType>("Type");
      if (newType != UmlType.Void && attributeTypeColumn.Items.Contains(newType) == false)
      {
        attributeTypeColumn.Items.Add(newType.Name);
      }

      GridRow row = attributesGrid.AddRow(false);
      row.SetValues(GetValuesForAttributeGrid(state));
      row.Tag = originalAttribute;
      // The newly added row becomes current, which fires CurrentRowChanged and updates the button
      // states.
      attributesGrid.CurrentRowIndex = row.Index;
      attributesGrid.Invalidate();
    }

    void AddAttributeToGrid(AttributeField attribute, AttributeField originalAttribute)
    {
      if (attribute.Type != UmlType.Void && attributeTypeColumn.Items.Contains(attribute.Type) == false)
      {
        attributeTypeColumn.Items.Add(attribute.Type.Name);
      }

      GridRow row = attributesGrid.AddRow(false);
      row.SetValues(GetValuesForAttributeGrid(attribute));
      row.Tag = originalAttribute;
      attributesGrid.CurrentRowIndex = row.Index;
      attributesGrid.Invalidate();
    }

    void removeAttributeButton_Click(object sender, EventArgs e)
    {
      attributesGrid.RemoveSelectedRows();
    }

    /// <summary>
    /// Visibility is stored by name to match the drop-down list of names. The attribute itself goes
    /// into the hidden column.
    /// </summary>
    object[] GetValuesForAttributeGrid(AttributeField attribute)
    {
      object[] attributeData = new object[8];
      attributeData[0] = "";
      attributeData[1] = attribute.Name;
      attributeData[2] = attribute.Type;
      attributeData[3] = attribute.Visibility != null ? attribute.Visibility.Name : null;
      attributeData[4] = attribute.DefaultValue;
      attributeData[5] = attribute.Multiplicity;
      attributeData[6] = attribute.IsStatic;
      attributeData[7] = attribute;

      return attributeData;
    }

    /// <summary>
    /// A non-null DefaultValueReference takes precedence over the plain DefaultValue text. The
    /// state goes into the hidden column, so GetSaveCommand collects its SaveCommand.
    /// </summary>
    object[] GetValuesForAttributeGrid(DialogState state)
    {
      object[] attributeData = new object[8];
      attributeData[0] = "";
      attributeData[1] = state.GetSimpleValue<string>("Name");
      var type = state.GetSimpleValue<UmlType>("Type");
      if (type != UmlType.Void && attributeTypeColumn.Items.Contains(type) == false)
      {
        attributeTypeColumn.Items.Add(type);
      }
      attributeData[2] = type;
      attributeData[3] = state.GetSimpleValue<string>("VisibilityName");
      attributeData[4] = state.GetSimpleValue<object>("DefaultValueReference") ?? state.GetSimpleValue<string>("DefaultValue");
      attributeData[5] = state.GetSimpleValue<string>("Multiplicity");
      attributeData[6] = state.GetSimpleValue<bool>("IsStatic");
      attributeData[7] = state;

      return attributeData;
    }

    /// <summary>
    /// Reads a data row back into named values using the same keys that
    /// CreateNewToOldAttributesMapping and DialogState.OverrideValues consume. Returns null for the
    /// header row (index 0) or a null row.
    /// </summary>
    Dictionary<string, object> GetAttributeFromRow(GridRow row)
    {
      if (row != null && row.Index > 0)
      {
        var attributeProperties = new Dictionary<string, object>();
        attributeProperties.Add("Name", (string)row.GetCell(attributeNameColumn).Value);

        var typeObj = row.GetCell(attributeTypeColumn).Value;
        if (typeObj is UmlType typeInstance)
          attributeProperties.Add("Type", typeInstance);
        else if (typeObj is string s)
        {
          // A type string with an id in parentheses, such as "Foo(42)", is looked up by the text
          // between the first '(' and the last ')', here "42". If the last ')' comes before the
          // first '(', or there are no parentheses, the whole string is looked up by name.
          if (s.Contains('(') && s.Contains(')'))
          {
            var startPos = s.IndexOf('(');
            var endPos = s.LastIndexOf(')');
            if (endPos > startPos)
            {
              var id = s.Substring(startPos + 1, endPos - startPos - 1);
              attributeProperties.Add("Type", Project.TypeManager.GetTypeById(id));
            }
            else
              attributeProperties.Add("Type", Project.TypeManager.GetTypeByName((string)typeObj, true));
          }
          else
          {
            attributeProperties.Add("Type", Project.TypeManager.GetTypeByName((string)typeObj, true));
          }
        }
        else
          attributeProperties.Add("Type", UmlType.Void);

        // An empty visibility cell is passed to the parser as an empty string rather than null.
        attributeProperties.Add("Visibility", VisibilityType.ParseVisibilityByName((string)row.GetCell(attributeVisibilityColumn).Value ?? ""));
        attributeProperties.Add("DefaultValue", (string)row.GetCell(defaultValueColumn).Value);
        attributeProperties.Add("Multiplicity", (string)row.GetCell(attributeMultiplicityColumn).Value);
        // A checkbox cell that was never set is null on a fresh row and is treated as not static.
        attributeProperties.Add("IsStatic", (bool?)row.GetCell(attributeStaticColumn).Value ?? false);

        return attributeProperties;
      }
      else
        return null;
    }

    /// <summary>
    /// If the row already has a DialogState, the editor reopens with it so earlier unsaved edits
    /// are kept. Otherwise the row's original attribute is edited, or a blank one when the Tag is
    /// null.
    /// </summary>
    void editAttributeButton_Click(object sender, EventArgs e)
    {
      var savedState = GetSavedDialogStateForSelectedRow();
      if(savedState != null)
      {
        using (var attrEditor = new AttributeEditorForm(Project, savedState.EditedObject as AttributeField))
        {
          attrEditor.SetState(savedState);
          attrEditor.ShowDialog(this);
          if(attrEditor.DialogResult == DialogResult.OK)
          {
            // The index is read again after the dialog closes. It is -1 when nothing is selected
            // or the hidden cell is empty.
            int attributeIndex = GetSelectedAttributeIndex();

            if (attributeIndex < 0)
              return;

            GridRow row = attributesGrid.Data.Rows[attributeIndex];

            // After OK, the hidden cell becomes the editor's DialogState, so GetSaveCommand picks
            // up its SaveCommand.
            row.SetValues(GetValuesForAttributeGrid(attrEditor.GetState()));
            attributesGrid.Invalidate();
          }
        }
      }
      else
      {
        AttributeField attribute = GetSelectedAttribute();

        if (attribute != null)
        {
          using (AttributeEditorForm attrEditor = new AttributeEditorForm(Project, attribute))
          {
            attrEditor.ShowDialog(this);

            if (attrEditor.DialogResult == DialogResult.OK)
            {
              int attributeIndex = GetSelectedAttributeIndex();

              if (attributeIndex < 0)
                return;

              GridRow row = attributesGrid.Data.Rows[attributeIndex];

              row.SetValues(GetValuesForAttributeGrid(attrEditor.GetState()));
              attributesGrid.Invalidate();
            }
          }
        }
      }      
    }

    int GetSelectedAttributeIndex()
    {
      // Only the first selected row counts, even though multi-select is allowed.
      if (attributesGrid.SelectedRows.Count == 0 || attributesGrid.SelectedRows[0].GetCell(attributeColumn).Value == null)
        return -1;
      return attributesGrid.SelectedRows[0].Index;
    }

    /// <summary>
    /// Fixed header rows yield null. A data row without an original attribute in its Tag yields a
    /// new blank attribute that is not attached to the grid.
    /// </summary>
    AttributeField GetSelectedAttribute()
    {
      if (attributesGrid.SelectedRows.Count == 0)
        return null;

      GridRow row = attributesGrid.SelectedRows[0];
      if (row.IsFixed() == false)
      {
        var attribute = row.Tag as AttributeField;
        if (attribute == null)
          return new AttributeField(new UmlProperty(Project, ""));
        else
          return attribute;
      }
      return null;
    }
    /// <summary>
    /// Returns null when the hidden cell holds a plain AttributeField, which sends the Edit button
    /// to the original-attribute branch.
    /// </summary>
    DialogState GetSavedDialogStateForSelectedRow()
    {
      if (attributesGrid.SelectedRows.Count == 0)
        return null;

      GridRow row = attributesGrid.SelectedRows[0];
      if (row.IsFixed() == false)
      {
        var state = row.GetCell(attributeColumn).Value as DialogState;
        return state;
      }
      return null;
    }

    void attributeMoveDownButton_Click(object sender, EventArgs e)
    {
      attributesGrid.MoveDownSelectedRows();
    }

    void attributeMoveUpButton_Click(object sender, EventArgs e)
    {
      attributesGrid.MoveUpSelectedRows();
    }

    /// <summary>
    /// The whole row is re-read after any cell edit, so every column's current value is overridden,
    /// not only the edited cell.
    /// </summary>
    void attributesGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
      int modifiedRowIndex = e.RowIndex;

      var attributeFromDataRow = GetAttributeFromRow(attributesGrid.Data.Rows[modifiedRowIndex]);

      if(attributesGrid.Data.Rows[modifiedRowIndex].GetCell(attributeColumn).Value is DialogState state)
      {
        state.OverrideValues(attributeFromDataRow);
      }
      else
      {
        var row = attributesGrid.Data.Rows[modifiedRowIndex];
        if(row != null)
        {
          // First edit of a loaded row: its original attribute is wrapped in a new DialogState, so
          // the row now yields a SetPropertiesCommand on save.
          if (row.Tag is AttributeField attributeField)
          {
            //change, create state and change all values
            var newState = new DialogState(attributeField);
            newState.OverrideValues(attributeFromDataRow);
            row.SetCell(attributeColumn, newState);
          }
          else
          {
            //change to empty row
            var cellAttrField = row.GetCell(attributeColumn)?.Value as AttributeField;
            if(cellAttrField != null)
            {
              //have an attribute field from dialog actually
              var newState = new DialogState(cellAttrField);
              newState.OverrideValues(attributeFromDataRow);
              row.SetCell(attributeColumn, newState);
            }
          }
        }
      }
    }

    void attributesGrid_CurrentRowChanged(object sender, EventArgs e)
    {
      SetAttributeButtons();
    }

    /// <summary>
    /// Edit and Remove are enabled only when the first selected row is neither the grid's new row
    /// nor a fixed header row. The move buttons are left as they are.
    /// </summary>
    void SetAttributeButtons()
    {
      bool enabled;
      //don't want to enable editing of new row
      if (attributesGrid.SelectedRows.Count == 0)
      {
        enabled = false;
      }
      else
      {
        enabled = attributesGrid.SelectedRows[0].IsNewRow == false &&
          !(attributesGrid.SelectedRows[0].Index < attributesGrid.Data.FixedRows);
      }

      editAttributeButton.Enabled = enabled;
      removeAttributeButton.Enabled = enabled;
    }

    void attributesGrid_DataChanged(object sender, EventArgs e)
    {
      // Any data row whose hidden cell holds a string gets a DialogState over a fresh blank
      // attribute, filled from the row's visible cells. FieldValueChanged then notifies the base
      // page.
      for (int i = attributesGrid.Data.FixedRows; i < attributesGrid.Data.Rows.Count; i++)
      {
        var attributeCell = attributesGrid.Data.Rows[i].GetCell(attributeColumn);
        if (attributeCell.Value is string)
        {
          DialogState state = new DialogState(new AttributeField(new UmlProperty(Project, "")));
          state.OverrideValues(GetAttributeFromRow(attributesGrid.Data.Rows[i]));
          attributeCell.Value = state;
        }
      }
      FieldValueChanged();
    }

    /// <summary>
    /// The grid's new row is seeded with a fresh attribute owned by ownerElement, so its hidden
    /// cell holds an AttributeField for attributesGrid_CellEdited to wrap later.
    /// </summary>
    void attributesGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
    {
      AttributeField newAttribute = CreateNewAttribute();

      e.Values = GetValuesForAttributeGrid(newAttribute);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; the grid and buttons are released through
      // base.Dispose.
      if (disposing && (components != null))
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
            this.removeAttributeButton = new System.Windows.Forms.Button();
            this.addAttributeButton = new System.Windows.Forms.Button();
            this.attributesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.attributeMoveUpButton = new System.Windows.Forms.Button();
            this.attributeMoveDownButton = new System.Windows.Forms.Button();
            this.editAttributeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // removeAttributeButton
            // 
            this.removeAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeAttributeButton.Location = new System.Drawing.Point(312, 61);
            this.removeAttributeButton.Name = "removeAttributeButton";
            this.removeAttributeButton.Size = new System.Drawing.Size(75, 23);
            this.removeAttributeButton.TabIndex = 3;
            this.removeAttributeButton.Text = "&Remove";
            this.removeAttributeButton.UseVisualStyleBackColor = true;
            this.removeAttributeButton.Click += new System.EventHandler(this.removeAttributeButton_Click);
            // 
            // addAttributeButton
            // 
            this.addAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addAttributeButton.Location = new System.Drawing.Point(312, 3);
            this.addAttributeButton.Name = "addAttributeButton";
            this.addAttributeButton.Size = new System.Drawing.Size(75, 23);
            this.addAttributeButton.TabIndex = 1;
            this.addAttributeButton.Text = "&Add";
            this.addAttributeButton.UseVisualStyleBackColor = true;
            this.addAttributeButton.Click += new System.EventHandler(this.addAttributeButton_Click);
            // 
            // attributesGrid
            // 
            this.attributesGrid.AllowAddNewRow = true;
            this.attributesGrid.AllowColumnDrag = false;
            this.attributesGrid.AllowDeleteRow = false;
            this.attributesGrid.AllowEditing = true;
            this.attributesGrid.AllowMultiSelect = true;
            this.attributesGrid.AllowPasteRows = true;
            this.attributesGrid.AllowRowDrag = true;
            this.attributesGrid.AllowRowResizing = false;
            this.attributesGrid.AllowSort = true;
            this.attributesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.attributesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.attributesGrid.AutoScrollAreaSize = 20;
            this.attributesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.attributesGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.attributesGrid.CheckOnlyOnExactClick = false;
            this.attributesGrid.ColumnAutoSize = false;
            this.attributesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.attributesGrid.DefaultRowHeight = 25;
            this.attributesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OneClickEdit;
            this.attributesGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.attributesGrid.ExtendLastColumn = false;
            this.attributesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.attributesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.attributesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(((GarreTix.Controls.FastGrid.EditStyle.NoEdit | GarreTix.Controls.FastGrid.EditStyle.OneClickEdit) 
            | GarreTix.Controls.FastGrid.EditStyle.InPlaceWithTextBoxEditor)));
            this.attributesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.attributesGrid.FixedColumns = 0;
            this.attributesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.attributesGrid.FixedRows = 1;
            this.attributesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.attributesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.attributesGrid.Location = new System.Drawing.Point(6, 3);
            this.attributesGrid.Name = "attributesGrid";
            this.attributesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.attributesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.attributesGrid.OffsetOnlyTreeColumn = false;
            this.attributesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.attributesGrid.ShowColumnLines = true;
            this.attributesGrid.ShowRowLines = true;
            this.attributesGrid.Size = new System.Drawing.Size(300, 322);
            this.attributesGrid.SymbolColor = System.Drawing.Color.Black;
            this.attributesGrid.TabIndex = 8;
            this.attributesGrid.VerticalTextInColumns = false;
            this.attributesGrid.DataChanged += new System.EventHandler(this.attributesGrid_DataChanged);
            this.attributesGrid.CurrentRowChanged += new System.EventHandler(this.attributesGrid_CurrentRowChanged);
            this.attributesGrid.BeforeNewRowAdded += new GarreTix.Controls.FastGrid.FastGrid.NewRowEventHandler(this.attributesGrid_BeforeNewRowAdded);
            this.attributesGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.attributesGrid_CellEdited);
            // 
            // attributeMoveUpButton
            // 
            this.attributeMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.attributeMoveUpButton.Location = new System.Drawing.Point(312, 273);
            this.attributeMoveUpButton.Name = "attributeMoveUpButton";
            this.attributeMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.attributeMoveUpButton.TabIndex = 7;
            this.attributeMoveUpButton.UseVisualStyleBackColor = true;
            this.attributeMoveUpButton.Click += new System.EventHandler(this.attributeMoveUpButton_Click);
            // 
            // attributeMoveDownButton
            // 
            this.attributeMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.attributeMoveDownButton.Location = new System.Drawing.Point(312, 302);
            this.attributeMoveDownButton.Name = "attributeMoveDownButton";
            this.attributeMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.attributeMoveDownButton.TabIndex = 6;
            this.attributeMoveDownButton.UseVisualStyleBackColor = true;
            this.attributeMoveDownButton.Click += new System.EventHandler(this.attributeMoveDownButton_Click);
            // 
            // editAttributeButton
            // 
            this.editAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editAttributeButton.Enabled = false;
            this.editAttributeButton.Location = new System.Drawing.Point(312, 32);
            this.editAttributeButton.Name = "editAttributeButton";
            this.editAttributeButton.Size = new System.Drawing.Size(75, 23);
            this.editAttributeButton.TabIndex = 2;
            this.editAttributeButton.Text = "&Edit";
            this.editAttributeButton.UseVisualStyleBackColor = true;
            this.editAttributeButton.Click += new System.EventHandler(this.editAttributeButton_Click);
            // 
            // AttributesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.attributesGrid);
            this.Controls.Add(this.attributeMoveUpButton);
            this.Controls.Add(this.attributeMoveDownButton);
            this.Controls.Add(this.addAttributeButton);
            this.Controls.Add(this.editAttributeButton);
            this.Controls.Add(this.removeAttributeButton);
            this.Name = "AttributesControl";
            this.Size = new System.Drawing.Size(390, 328);
            this.ResumeLayout(false);
        }
    #endregion

    #endregion
  }
}
