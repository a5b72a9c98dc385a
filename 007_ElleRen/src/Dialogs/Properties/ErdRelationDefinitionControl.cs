/*
 * Property page that edits an ERD relation: its type, the multiplicity and role at each end, and
 * pairs of attributes that link the two ends. The constructor fills the combo boxes and builds the
 * grid columns. LoadElement copies a relation into the controls and grid rows. GetSaveCommand
 * reads the controls back into one combined command. The change handlers for the combos, role
 * boxes and grid call FieldValueChanged, and no value reaches the relation until the save command
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
namespace ElleRen.Dialogs.Properties;
public partial class ErdRelationDefinitionControl : PropertiesEditorPage, ILocalizable
{
    /// <summary>
    /// Set only by LoadElement and null before it, so GetStartAttributes, GetEndAttributes and
    /// AddPairToGrid only work after a load.
    /// </summary>
    private ErdRelation relationship;

    private GridColumn startColumn;
    private GridColumn endColumn;
    private ThemedComboBox endMultiplicityComboBox;
    private ThemedComboBox startMultiplicityComboBox;
    private Label endMultiplicityLabel;
    private Label startMultiplicityLabel;
    private ThemedComboBox typeComboBox;
    private Label typeLabel;
    private FastGrid attributesGrid;
    private Button removePairButton;
    private Label attributesLabel;
    private ThemedTextBox startRoleTextBox;
    private ThemedTextBox endRoleTextBox;
    private Label startRoleLabel;
    private Label endRoleLabel;
    public string LocalizedFormName
    {
        get { return "ErdRelationDefinition"; }
    }
    private string unspecifiedAttributeText = "";

    public ErdRelationDefinitionControl(IPropertiesDialog form, Project project)
        : base(form, project)
    {
        // The designer controls must exist first, because the later steps fill the combos and add
        // columns to attributesGrid.
        this.InitializeComponent();
        InitializeRelationshipTypeCombo();
        InitializeMultiplicityCombo(startMultiplicityComboBox);
        InitializeMultiplicityCombo(endMultiplicityComboBox);
        ApplyLocalization();
        InitializeGrid();
    }
    private void InitializeGrid()
    {
        // Column 0 stays fixed and narrow; AddPairToGrid puts null in it, so attributes live only
        // in the two columns added below.
        attributesGrid.Data.FixedColumns = 1;
        attributesGrid.Data.Columns[0].BasicWidth = 20;
        startColumn = new GridColumn(attributesGrid.Data, "StartAttributeColumn", Localizer.Instance.GetLocalized(LocalizedFormName,
            "Control", "StartAttributeColumn"));
        startColumn.IsEditable = true;
        // A List editor offers the values in Items, which UpdateGridDefinition fills from the
        // entities at the relation's ends.
        startColumn.EditorType = ValueEditorType.List;
        attributesGrid.AddColumn(startColumn);

        endColumn = new GridColumn(attributesGrid.Data, "EndAttributeColumn", Localizer.Instance.GetLocalized(LocalizedFormName,
            "Control", "EndAttributeColumn"));
        endColumn.IsEditable = true;
        endColumn.EditorType = ValueEditorType.List;
        attributesGrid.AddColumn(endColumn);
    }
    private void UpdateGridDefinition()
    {
        // Each end is read separately; an end that is not an ErdEntity gives an empty list, so its
        // column offers no choices.
        startColumn.Items = GetStartAttributes();
        endColumn.Items = GetEndAttributes();
    }
    private List<Object> GetEndAttributes()
    {
        ErdEntity entity = relationship.ToItem as ErdEntity;
        if (entity != null)
        {
            // Each attribute is cast to object so the result fits the List<Object> type that Items
            // takes.
            return entity.Attributes.Select(x => (object)x).ToList();
        }
        return new List<Object>();
    }

    private List<Object> GetStartAttributes()
    {
        ErdEntity entity = relationship.FromItem as ErdEntity;
        if (entity != null)
        {
            return entity.Attributes.Select(x => (object)x).ToList();
        }
        return new List<Object>();
    }

    private void InitializeMultiplicityCombo(ThemedComboBox comboBox)
    {
        // Clearing first keeps repeated calls from adding the five entries twice. These are only
        // suggestions, because LoadElement writes Text directly and the save reads Text back, so
        // any typed value passes through.
        comboBox.Clear();
        comboBox.AddItem("0..1");
        comboBox.AddItem("1");
        comboBox.AddItem("*");
        comboBox.AddItem("0..*");
        comboBox.AddItem("1..*");
    }
    private int GetComboIndexOfValue(ErdRelationType erdRelationType)
    {
        // Scans the Tag of each entry for an ObjectComboItem whose enum value matches, and returns
        // -1 when none does.
        for (int i = 0; i < typeComboBox.ItemsCount; i++)
        {
            ObjectComboItem item = (ObjectComboItem)typeComboBox.ListItems[i].Tag;
            if ((ErdRelationType)item.ObjectItem == erdRelationType)
            {
                return i;
            }
        }
        return -1;
    }
    private void InitializeRelationshipTypeCombo()
    {
        typeComboBox.ValueMember = "ItemObject";
        typeComboBox.Clear();
        typeComboBox.AddItem(new ObjectComboItem("Identifying", ErdRelationType.Identifying));
        typeComboBox.AddItem(new ObjectComboItem("Association", ErdRelationType.Association));
    }
    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer local = Localizer.Instance.GetControlLocalizer((ILocalizable)this);

        local.AutoLocalizeControl(this);
        unspecifiedAttributeText = Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "UnspecifiedAttribute");
        return local;
    }
    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        // A concrete diagram element is edited through its model element.
        return LoadElement(item.ModelElement);
    }
    protected override bool LoadElement(IModelElement item)
    {
        this.relationship = (ErdRelation)item;
        typeComboBox.SelectedIndex = GetComboIndexOfValue(relationship.RelationType);
        startMultiplicityComboBox.Text = relationship.StartMultiplicity;
        startRoleTextBox.Text = relationship.StartRole;
        endMultiplicityComboBox.Text = relationship.EndMultiplicity;
        endRoleTextBox.Text = relationship.EndRole;

        if (relationship.FromItem != null)
        {
            // The entity name is added to the existing header, so a header "Start" on a relation
            // from Customer reads "Start (Customer)".
            startColumn.Header += " (" + relationship.FromItem.Name + ")";
        }
        if (relationship.ToItem != null)
        {
            endColumn.Header += " (" + relationship.ToItem.Name + ")";
        }
        // Column choices are set before the rows are added, so the list editors offer the
        // attributes of the current end entities.
        UpdateGridDefinition();
        foreach (AttributePair pair in relationship.AttributePairs)
        {
            AddPairToGrid(pair);
        }
        return true;
    }

    private void AddPairToGrid(AttributePair pair)
    {
        ErdEntityAttribute startAttribute = null;
        ErdEntityAttribute endAttribute = null;
        if (relationship.FromItem is ErdEntity)
        {
            ErdEntity startItem = (ErdEntity)relationship.FromItem;
            // The attribute is found by reference in the entity's current list. The cell gets null
            // when the pair's attribute is not in that list or when the end is not an entity.
            startAttribute = startItem.Attributes.FirstOrDefault(x => x == pair.FromAttribute);
        }
        if (relationship.ToItem is ErdEntity)
        {
            ErdEntity endItem = (ErdEntity)relationship.ToItem;
            endAttribute = endItem.Attributes.FirstOrDefault(x => x == pair.ToAttribute);
        }
        // Values follow the column order: the fixed column, then start, then end.
        attributesGrid.AddRow(new object[] { null, startAttribute, endAttribute });
    }

    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        // Only the model-element overload builds commands; this overload returns none.
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        // Roles, multiplicity and attribute pairs are always written. The type is written only
        // when an entry is selected, so a relation type missing from the combo is left unchanged.
        List<Command> commands = new List<Command>();
        ErdRelation relationship = (ErdRelation)item;

        if (typeComboBox.SelectedItem != null)
        {
            commands.Add(new SetErdRelationTypeCommand(relationship, (ErdRelationType)((ObjectComboItem)typeComboBox.SelectedItem).ObjectItem));
        }

        commands.Add(new SetErdRelationRolesCommand(relationship, startRoleTextBox.Text, endRoleTextBox.Text));
        commands.Add(new SetErdRelationMultiplicityCommand(relationship, startMultiplicityComboBox.Text, endMultiplicityComboBox.Text));
        commands.Add(new SetErdRelationAttributesCommand(relationship, GetAttributePairs()));
        return new CombinedCommand("SetErdRelationProperties", commands);
    }
    private List<AttributePair> GetAttributePairs()
    {
        List<AttributePair> pairs = new List<AttributePair>();

        // Row 0 is skipped. A row is kept when at least one side holds an attribute, and the empty
        // side becomes null. For example, rows (A, B), (null, null) and (C, null) give two pairs:
        // (A, B) and (C, null).
        for (int i = 1; i < attributesGrid.Data.Rows.Count; i++)
        {
            ErdEntityAttribute startAttribute = attributesGrid.Data.GetCell(startColumn, i).Value as ErdEntityAttribute;
            ErdEntityAttribute endAttribute = attributesGrid.Data.GetCell(endColumn, i).Value as ErdEntityAttribute;
            if (startAttribute != null || endAttribute != null)
            {
                pairs.Add(new AttributePair(startAttribute, endAttribute));
            }
        }
        return pairs;
    }
    private void typeLabel_Click(object sender, EventArgs e)
    {

    }

    private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Each of these handlers only reports an edit to the base page.
        FieldValueChanged();
    }

    private void removePairButton_Click(object sender, EventArgs e)
    {
        // Only the grid changes here; the removed pairs drop out of the next GetAttributePairs
        // call.
        attributesGrid.RemoveSelectedRows();
    }

    private void attributesGrid_DataChanged(object sender, EventArgs e)
    {
        FieldValueChanged();
    }

    private void startMultiplicityComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldValueChanged();
    }

    private void endMultiplicityComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        FieldValueChanged();
    }

    private void startRoleTextBox_TextChanged(object sender, EventArgs e)
    {
        FieldValueChanged();
    }

    private void endRoleTextBox_TextChanged(object sender, EventArgs e)
    {
        FieldValueChanged();
    }
}
