/*
 * Provides a properties-dialog page that edits an ERD entity's attribute list in a grid and turns
 * the result into a command. LoadElement fills one row per attribute and keeps the attribute
 * object itself in a hidden last column. Users then edit cells directly or through the add and
 * edit dialogs, and can reorder or remove rows. GetSaveCommand walks the rows in display order,
 * rebuilds each attribute from its cells and pairs it with the stored object for
 * SetErdEntityAttributesCommand. Row arrays from GetRowFromEntityAttribute must follow the column
 * order set up in InitializeGrid.
 */
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Resources.Properties;

namespace ElleRen.Dialogs.Properties
{
    public class EntityAttributesControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Set by LoadElement and null until then. The add, edit and free-text type lookups all
        /// reach its project, so they need a loaded entity.
        /// </summary>
        private IErdEntity entity;

        /// <summary>
        /// The position of each column in the grid comes from the order of the AddColumn calls in
        /// InitializeGrid. GetRowFromEntityAttribute fills values by position, so the two must
        /// change together.
        /// </summary>
        private GridColumn pkColumn;
        private GridColumn fkColumn;
        private GridColumn nameColumn;
        private GridColumn typeColumn;
        private GridColumn typeSizeColumn;
        private GridColumn nullableColumn;
        private GridColumn descriptionColumn;
        private GridColumn defaultValueColumn;
        private GridColumn attributeColumn;
        private GridColumn autoIncrementColumn;
        private GridColumn collationColumn;

        private Label attributesLabel;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private FastGrid attributesGrid;
        private Button createIndexButton;
        private Button attributeMoveUpButton;
        private Button attributeMoveDownButton;

        /// <summary>
        /// Receives indexes made with the Create Index button. Hidden from designer serialization,
        /// so the owning dialog has to assign it in code before that button is used.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EntityIndexesControl EntityIndexesControl { get; set; }

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the next two calls touch the controls it
        /// creates. InitializeGrid runs after it, so its FixedColumns = 1 replaces the designer's
        /// 0.
        /// </summary>
        public EntityAttributesControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            InitializeGrid();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The move buttons get their images here, when the control loads, not in the
            // constructor.
            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(attributeMoveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(attributeMoveUpButton, Resources.Properties.Resources.Up1, this);
        }
        
        /// <summary>
        /// Fills the type combo with a void entry followed by every type the project's TypeManager
        /// reports. It depends on entity and so is called from LoadElement, after entity is set.
        /// </summary>
        private void InitializeTypes()
        {
            UmlType[] types = ((IProjectOwned)entity).Project.TypeManager.GetAllTypes(true).ToArray();
            typeColumn.Items.Add(UmlType.Void);
            typeColumn.Items.AddRange(types);
        }

        private void InitializeGrid()
        {
            // Column 0 is a narrow fixed column with no data. That is why every row array starts
            // with a null.
            attributesGrid.Data.FixedColumns = 1;
            attributesGrid.Data.Columns[0].BasicWidth = 20;

            // Header texts come from the same "ErdEntityDefinition"/"Control" section as the
            // button captions.
            pkColumn = new GridColumn(attributesGrid.Data, "PkColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "PK"));
            pkColumn.IsEditable = true;
            pkColumn.Type = typeof(bool);
            pkColumn.BasicWidth = 25;
            attributesGrid.AddColumn(pkColumn);

            fkColumn = new GridColumn(attributesGrid.Data, "FkColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "FK"));
            fkColumn.IsEditable = true;
            fkColumn.Type = typeof(bool);
            fkColumn.BasicWidth = 25;
            attributesGrid.AddColumn(fkColumn);

            nameColumn = new GridColumn(attributesGrid.Data, "NameColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NameColumn"));
            nameColumn.IsEditable = true;
            attributesGrid.AddColumn(nameColumn);
            
            typeColumn = new GridColumn(attributesGrid.Data, "TypeColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "TypeColumn"));
            typeColumn.IsEditable = true;
            // Items are UmlType objects shown by their Name. A cell may still end up holding plain
            // text, which GetEntityAttributeFromRow resolves by name.
            typeColumn.EditorType = ValueEditorType.ComboBox;
            typeColumn.DisplayMember = "Name";
            attributesGrid.AddColumn(typeColumn);

            typeSizeColumn = new GridColumn(attributesGrid.Data, "TypeSizeColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "TypeSizeColumn"));
            typeSizeColumn.IsEditable = true;
            attributesGrid.AddColumn(typeSizeColumn);

            nullableColumn = new GridColumn(attributesGrid.Data, "NullableColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NullableColumn"));
            nullableColumn.IsEditable = true;
            nullableColumn.Type = typeof(bool);
            nullableColumn.BasicWidth = 35;
            attributesGrid.AddColumn(nullableColumn);
            
            autoIncrementColumn = new GridColumn(attributesGrid.Data, "AutoIncrementColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "AutoIncrementColumn"));
            autoIncrementColumn.IsEditable = true;
            autoIncrementColumn.Type = typeof(bool);
            autoIncrementColumn.BasicWidth = 35;
            attributesGrid.AddColumn(autoIncrementColumn);
            
            descriptionColumn = new GridColumn(attributesGrid.Data, "DescriptionColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "DescriptionColumn"));
            descriptionColumn.IsEditable = true;
            attributesGrid.AddColumn(descriptionColumn);

            defaultValueColumn = new GridColumn(attributesGrid.Data, "DefaultValueColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "DefaultValueColumn"));
            defaultValueColumn.IsEditable = true;
            attributesGrid.AddColumn(defaultValueColumn);
            
            collationColumn = new GridColumn(attributesGrid.Data, "CollationColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "CollationColumn"));
            collationColumn.IsEditable = true;
            attributesGrid.AddColumn(collationColumn);

            // The hidden column holds the ErdEntityAttribute object a row was built from. Saving,
            // editing and index creation read it back from there.
            attributeColumn = new GridColumn(attributesGrid.Data, "AttributeColumn", "Attribute");
            attributeColumn.Visible = false;
            attributesGrid.AddColumn(attributeColumn);
        }

        /// <summary>
        /// Diagram elements are loaded through their model element, so both overloads end up
        /// filling the same grid.
        /// </summary>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            entity = (IErdEntity)item;

            // Rows are appended in the entity's attribute order. Column types must exist first,
            // which InitializeGrid has already done.
            foreach (ErdEntityAttribute att in entity.Attributes)
            {
                attributesGrid.AddRow(GetRowFromEntityAttribute(att));
            }
            InitializeTypes();

            // Only a concrete ErdEntity shows the Create Index button, which matches the ErdEntity
            // check in its click handler.
            if (entity is ErdEntity)
            {
                createIndexButton.Visible = true;
            }
            else
            {
                createIndexButton.Visible = false;
            }

            return true;
        }
        
        /// <summary>
        /// Returns no command for the diagram element. Attribute changes become a command only
        /// through the model-element overload below.
        /// </summary>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }


        public override Command GetSaveCommand(ref IModelElement item)
        {
            IErdEntity entity = (IErdEntity)item;
            List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();

            Dictionary<ErdEntityAttribute, ErdEntityAttribute> map = new Dictionary<ErdEntityAttribute, ErdEntityAttribute>();
            
            // The loop starts at 1 because row 0 is the fixed header row (FixedRows = 1). Rows are
            // read in display order, so the move-up and move-down buttons decide the saved order.
            for (int i = 1; i < attributesGrid.Data.Rows.Count; i++)
            {
                GridRow row = attributesGrid.Data.Rows[i];
                ErdEntityAttribute att = GetEntityAttributeFromRow(row);
                // A row is dropped only when both its name and its type are empty, such as an
                // untouched new row. A row with a name but no type is still saved.
                if (string.IsNullOrEmpty(att.Name) && UmlType.IsEmpty(att.Type)) continue;

                ErdEntityAttribute oldAttribute = row.GetCell(attributeColumn).Value as ErdEntityAttribute;
                
                attributes.Add(att);
                // Each rebuilt attribute is the key and the object stored in the row is the value.
                // Rows added through the dialog or the new-row line also carry an object there, so
                // the value is that object rather than one already on the entity.
                map.Add(att, oldAttribute);
            }

            List<Command> commands = new List<Command>();
            
            commands.Add(new SetErdEntityAttributesCommand(entity, map));

            return new CombinedCommand("SetEntityProperties", commands);
        }

        /// <summary>
        /// Starts from an ErdEntityAttribute built from the row's stored object, when there is one,
        /// and then overwrites every property the grid shows. An empty checkbox cell (null) counts
        /// as false.
        /// </summary>
        private ErdEntityAttribute GetEntityAttributeFromRow(GridRow row)
        {
            ErdEntityAttribute oldAttribute = row.GetCell(attributeColumn).Value as ErdEntityAttribute;
            ErdEntityAttribute att = oldAttribute == null ? new ErdEntityAttribute() : new ErdEntityAttribute(oldAttribute);
            att.IsPrimaryKey = (bool?)row.GetCell(pkColumn).Value ?? false;
            att.IsForeignKey = (bool?)row.GetCell(fkColumn).Value ?? false;
            att.Name = (string)row.GetCell(nameColumn).Value;
            var typeObject = row.GetCell(typeColumn).Value;
            // A value picked from the combo is already a UmlType. Any other value is looked up by
            // its text, with null turned into "", through the field entity's project. For example,
            // typed text "int" resolves through GetTypeByName("int", true).
            var type = typeObject as UmlType;
            if (type != null)
            {
                att.Type = type;
            }
            else
            {
                att.Type = ((IProjectOwned)entity).Project.TypeManager.GetTypeByName((typeObject != null ? typeObject.ToString() : null) ?? "", true);
            }
            att.TypeSize = (string)row.GetCell(typeSizeColumn).Value;
            att.IsNullable = (bool?)row.GetCell(nullableColumn).Value ?? false;
            att.IsAutoIncrement = (bool?)row.GetCell(autoIncrementColumn).Value ?? false;
            att.Description = (string)row.GetCell(descriptionColumn).Value;
            att.DefaultValue = (string)row.GetCell(defaultValueColumn).Value;
            att.Collation = (string)row.GetCell(collationColumn).Value;
            return att;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new attribute is appended as a row and becomes the only selected and current
            // row. Nothing changes on Cancel.
            using (var dlg = new ErdAttributeForm(((IProjectOwned)entity).Project))
            {
                dlg.Owner = ParentForm;
                dlg.ShowDialog();

                if (dlg.DialogResult == DialogResult.OK)
                {
                    GridRow row = attributesGrid.AddRow(GetRowFromEntityAttribute(dlg.Result));
                    attributesGrid.ClearSelection();
                    attributesGrid.CurrentRowIndex = row.Index;
                    row.IsSelected = true;
                }
            }
        }
        
        private void editButton_Click(object sender, EventArgs e)
        {
            // Runs only for exactly one selected row that is neither the grid's new-row line nor a
            // fixed row.
            if (attributesGrid.SelectedRows.Count == 1 && !attributesGrid.SelectedRows[0].IsNewRow)
            {
                if (!attributesGrid.SelectedRows[0].IsFixed())
                {
                    using (var dlg = new ErdAttributeForm(((IProjectOwned)entity).Project))
                    {
                        dlg.Owner = ParentForm;
                        // The dialog is filled from the current cell values, so grid edits not yet
                        // saved show up in it.
                        dlg.Result = GetEntityAttributeFromRow(attributesGrid.SelectedRows[0]);

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            int index = attributesGrid.SelectedRows[0].Index;

                            // The row is replaced at the same index, which keeps its position in
                            // the attribute order, and the replacement is reselected.
                            attributesGrid.Data.Rows.RemoveAt(index);

                            GridRow row = attributesGrid.InsertRow(index, GetRowFromEntityAttribute(dlg.Result));
                            attributesGrid.ClearSelection();
                            attributesGrid.CurrentRowIndex = row.Index;
                            row.IsSelected = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The values follow the column order: the fixed column, then PK through Collation, then
        /// the attribute object for the hidden column. A null attribute gives a null array.
        /// </summary>
        private object[] GetRowFromEntityAttribute(ErdEntityAttribute attribute)
        {
            if (attribute != null)
            {
                return new object[]
                {
                    null,
                    attribute.IsPrimaryKey,
                    attribute.IsForeignKey,
                    attribute.Name,
                    attribute.Type,
                    attribute.TypeSize,
                    attribute.IsNullable,
                    attribute.IsAutoIncrement,
                    attribute.Description,
                    attribute.DefaultValue,
                    attribute.Collation,
                    attribute
                };
            }
            else
                return null;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            attributesGrid.RemoveSelectedRows();
        }

        /// <summary>
        /// Button and label captions are looked up by key under LocalizedFormName and "Control".
        /// Grid headers are localized separately in InitializeGrid. The method always returns null.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            Dictionary<string, System.ComponentModel.Component> localizeComponents = new Dictionary<string, System.ComponentModel.Component>();
            localizeComponents.Add("Attributes", attributesLabel);
            localizeComponents.Add("CreateIndex", createIndexButton);
            localizeComponents.Add("Add", addButton);
            localizeComponents.Add("Remove", removeButton);
            localizeComponents.Add("Edit", editButton);
           
            Localizer.Instance.LocalizeComponents(LocalizedFormName, "Control", localizeComponents);

            return null;
        }

        public string LocalizedFormName
        {
            get { return "ErdEntityDefinition"; }
        }

        private void createIndexButton_Click(object sender, EventArgs e)
        {
            // The new index starts with one ascending entry per selected row that carries an
            // attribute object. Those are the stored objects, so unsaved cell edits are not
            // reflected. On OK the index goes to EntityIndexesControl.
            var myEntity = entity as ErdEntity;
            if (myEntity != null)
            {
                List<ErdEntityAttribute> selectedAttributes = GetSelectedAttributes();

                ErdEntityIndex index =
                    new ErdEntityIndex();
                index.IndexAttributes.AddRange(selectedAttributes.Select(x => new ErdEntityIndexAttribute(x, ErdEntityIndexAttributeSortType.Ascending)).ToArray());
                index.Owner = myEntity;

                using (
                    ErdIndexForm dlg = new ErdIndexForm(myEntity, index))
                {
                    dlg.Owner = ParentForm;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        EntityIndexesControl.AddIndex(dlg.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Rows whose hidden cell holds no ErdEntityAttribute are skipped, so the list can be
        /// shorter than the selection, or empty.
        /// </summary>
        private List<ErdEntityAttribute> GetSelectedAttributes()
        {
            List<ErdEntityAttribute> atts = new List<ErdEntityAttribute>();
            List<GridRow> rows = attributesGrid.SelectedRows;
            foreach (GridRow row in rows)
            {
                object val = row.GetCell(attributeColumn).Value;
                ErdEntityAttribute att = val as ErdEntityAttribute;

                if (att != null)
                {
                    atts.Add(att);
                }
            }
            return atts;
        }

        private void attributeMoveDownButton_Click(object sender, EventArgs e)
        {
            attributesGrid.MoveDownSelectedRows();
        }

        private void attributeMoveUpButton_Click(object sender, EventArgs e)
        {
            attributesGrid.MoveUpSelectedRows();
        }

        /// <summary>
        /// Any grid edit is reported to the base page through FieldValueChanged.
        /// </summary>
        private void attributesGrid_DataChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void attributesGrid_NewRowAdded(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A row started on the grid's add-row line gets its values from a fresh
        /// ErdEntityAttribute. This gives it default checkbox values and an object in the hidden
        /// column.
        /// </summary>
        private void attributesGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
        {
            e.Values = GetRowFromEntityAttribute(new ErdEntityAttribute());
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
        /// The designer sets FixedRows = 1, which gives the header row that GetSaveCommand skips.
        /// Its FixedColumns = 0 is later replaced by InitializeGrid.
        /// </summary>
        private void InitializeComponent()
        {
            attributesLabel = new Label();
            addButton = new Button();
            editButton = new Button();
            removeButton = new Button();
            attributesGrid = new FastGrid();
            createIndexButton = new Button();
            attributeMoveUpButton = new Button();
            attributeMoveDownButton = new Button();
            SuspendLayout();

            attributesLabel.AutoSize = true;
            attributesLabel.Location = new Point(3, 0);
            attributesLabel.Name = "attributesLabel";
            attributesLabel.Size = new Size(54, 13);
            attributesLabel.TabIndex = 7;
            attributesLabel.Text = "Attributes:";

            addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            addButton.Location = new Point(376, 16);
            addButton.Name = "addButton";
            addButton.Size = new Size(93, 23);
            addButton.TabIndex = 8;
            addButton.Text = "Add";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += new EventHandler(addButton_Click);

            editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            editButton.Location = new Point(376, 45);
            editButton.Name = "editButton";
            editButton.Size = new Size(93, 23);
            editButton.TabIndex = 9;
            editButton.Text = "Edit";
            editButton.UseVisualStyleBackColor = true;
            editButton.Click += new EventHandler(editButton_Click);

            removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            removeButton.Location = new Point(376, 74);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(93, 23);
            removeButton.TabIndex = 10;
            removeButton.Text = "Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += new EventHandler(removeButton_Click);

            attributesGrid.AllowAddNewRow = true;
            attributesGrid.AllowColumnDrag = false;
            attributesGrid.AllowDeleteRow = false;
            attributesGrid.AllowEditing = true;
            attributesGrid.AllowMultiSelect = true;
            attributesGrid.AllowPasteRows = true;
            attributesGrid.AllowRowDrag = false;
            attributesGrid.AllowRowResizing = false;
            attributesGrid.AllowSort = true;
            attributesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            attributesGrid.ArrowColor = SystemColors.WindowText;
            attributesGrid.AutoScrollAreaSize = 20;
            attributesGrid.BackColor = SystemColors.Window;
            attributesGrid.BorderColor = SystemColors.WindowFrame;
            attributesGrid.CheckOnlyOnExactClick = false;
            attributesGrid.ColumnAutoSize = false;
            attributesGrid.ColumnLineColor = SystemColors.WindowText;
            attributesGrid.DefaultRowHeight = 25;
            attributesGrid.EditStyle = EditStyle.Flat;
            attributesGrid.EvenRowColor = Color.FromArgb(20, 0, 0, 0);
            attributesGrid.ExtendLastColumn = false;
            attributesGrid.FixedBackColor1 = SystemColors.ButtonFace;
            attributesGrid.FixedBackColor2 = SystemColors.ButtonFace;
            attributesGrid.FixedCellEditStyle = EditStyle.Inherit;
            attributesGrid.FixedColumnLineColor = SystemColors.WindowText;
            attributesGrid.FixedColumns = 0;
            attributesGrid.FixedForeColor = SystemColors.ControlText;
            attributesGrid.FixedRows = 1;
            attributesGrid.ForeColor = SystemColors.WindowText;
            attributesGrid.IconColor = SystemColors.WindowText;
            attributesGrid.Location = new Point(6, 16);
            attributesGrid.Name = "attributesGrid";
            attributesGrid.NodeButtonBackgroundColor = Color.White;
            attributesGrid.NodeButtonBorderColor = Color.Gray;
            attributesGrid.OffsetOnlyTreeColumn = false;
            attributesGrid.SelectedArrowColor = Color.Black;
            attributesGrid.ShowColumnLines = true;
            attributesGrid.ShowRowLines = true;
            attributesGrid.Size = new Size(364, 293);
            attributesGrid.SymbolColor = Color.Black;
            attributesGrid.TabIndex = 11;
            attributesGrid.VerticalTextInColumns = false;
            attributesGrid.DataChanged += new EventHandler(attributesGrid_DataChanged);
            attributesGrid.NewRowAdded += new EventHandler(attributesGrid_NewRowAdded);
            attributesGrid.BeforeNewRowAdded += new FastGrid.NewRowEventHandler(attributesGrid_BeforeNewRowAdded);

            createIndexButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            createIndexButton.Location = new Point(376, 132);
            createIndexButton.Name = "createIndexButton";
            createIndexButton.Size = new Size(93, 23);
            createIndexButton.TabIndex = 8;
            createIndexButton.Text = "Create Index";
            createIndexButton.UseVisualStyleBackColor = true;
            createIndexButton.Click += new EventHandler(createIndexButton_Click);

            attributeMoveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            attributeMoveUpButton.Location = new Point(425, 286);
            attributeMoveUpButton.Name = "attributeMoveUpButton";
            attributeMoveUpButton.Size = new Size(44, 23);
            attributeMoveUpButton.TabIndex = 13;
            attributeMoveUpButton.UseVisualStyleBackColor = true;
            attributeMoveUpButton.Click += new EventHandler(attributeMoveUpButton_Click);

            attributeMoveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            attributeMoveDownButton.Location = new Point(376, 286);
            attributeMoveDownButton.Name = "attributeMoveDownButton";
            attributeMoveDownButton.Size = new Size(44, 23);
            attributeMoveDownButton.TabIndex = 12;
            attributeMoveDownButton.UseVisualStyleBackColor = true;
            attributeMoveDownButton.Click += new EventHandler(attributeMoveDownButton_Click);

            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(attributeMoveUpButton);
            Controls.Add(attributeMoveDownButton);
            Controls.Add(attributesGrid);
            Controls.Add(removeButton);
            Controls.Add(editButton);
            Controls.Add(createIndexButton);
            Controls.Add(addButton);
            Controls.Add(attributesLabel);
            Name = "EntityAttributesControl";
            Size = new Size(472, 312);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
