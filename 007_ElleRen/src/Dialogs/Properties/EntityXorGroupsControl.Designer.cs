using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using GarreTix.Controls.FastGrid;
using GarreTix.Common.Commands;
using GarreTix.Controls.Utils;


namespace ElleRen.Dialogs.Properties
{
    public class EntityXorGroupsControl : PropertiesEditorPage, ILocalizable
    {
        GridColumn nameColumn;
        GridColumn relationshipsColumn;

        private Label indexesLabel;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private FastGrid groupsGrid;
        private Button attributeMoveUpButton;
        private Button attributeMoveDownButton;

        private IContainer components = null;

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErdEntity Entity { get; private set; }


        #endregion


        public EntityXorGroupsControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();

            InitializeGrid();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(this.attributeMoveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(this.attributeMoveUpButton, Resources.Properties.Resources.Up1, this);
        }

        private void InitializeGrid()
        {
            groupsGrid.Data.FixedColumns = 1;
            groupsGrid.Data.Columns[0].BasicWidth = 20;

            nameColumn = new GridColumn(groupsGrid.Data, "NameColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NameColumn"));
            nameColumn.IsEditable = true;
            groupsGrid.AddColumn(nameColumn);

            relationshipsColumn = new GridColumn(groupsGrid.Data, "RelationshipsColumn", Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "RelationshipsColumn"));
            relationshipsColumn.IsEditable = false;
            relationshipsColumn.Visible = false;
            groupsGrid.AddColumn(relationshipsColumn);
        }

        #region Overrides from ProperitesEditorPage

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            this.Entity = (ErdEntity)item;
            foreach (ErdEntityXorGroup index in Entity.XorGroups)
            {
                groupsGrid.AddRow(new object[] { null, index.Name, index });
            }

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            ErdEntity entity = (ErdEntity)item;
            List<ErdEntityXorGroup> indexes = new List<ErdEntityXorGroup>();
            for (int i = 1; i < groupsGrid.Data.Rows.Count; i++)
            {
                GridRow row = groupsGrid.Data.Rows[i];
                indexes.Add(GetEntityXorGroupFromRow(row));
            }
            return new SetErdEntityXorGroupsCommand(entity, indexes);
        }

        private ErdEntityXorGroup GetEntityXorGroupFromRow(GridRow row)
        {
            if (!row.IsFixed())
            {
                ErdEntityXorGroup index;

                ErdEntityXorGroup origXorGroup = row.GetCell(relationshipsColumn).Value as ErdEntityXorGroup;
                if (origXorGroup != null)
                {
                    index = new ErdEntityXorGroup(origXorGroup);
                }
                else
                {
                    index = new ErdEntityXorGroup();
                }
                index.Name = (string)row.GetCell(nameColumn).Value;

                return index;
            }
            return null;
        }

        #endregion

        #region Events

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (var xorGroupEditor = new ErdXorGroupEditorForm(Entity, new ErdEntityXorGroup()) { Owner = this.ParentForm })
            {
                xorGroupEditor.ShowDialog();

                if (xorGroupEditor.DialogResult == DialogResult.OK)
                {
                    AddXorGroup(xorGroupEditor.XorGroup);
                }
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (groupsGrid.SelectedRows.Count == 1 && !groupsGrid.SelectedRows[0].IsNewRow)
            {
                int selectedRowIndex = groupsGrid.SelectedRows[0].Index;

                var origXorGroup = GetEntityXorGroupFromRow(groupsGrid.Data.Rows[selectedRowIndex]);

                if (origXorGroup != null)
                {
                    using (var xorGroupEditor = new ErdXorGroupEditorForm(Entity, origXorGroup) { Owner = this.ParentForm })
                    {
                        xorGroupEditor.XorGroup = GetEntityXorGroupFromRow(groupsGrid.SelectedRows[0]);
                        if (xorGroupEditor.ShowDialog() == DialogResult.OK)
                        {
                            groupsGrid.Data.Rows.RemoveAt(selectedRowIndex);
                            GridRow newRow = groupsGrid.InsertRow(selectedRowIndex, GetRowFromEntityXorGroup(xorGroupEditor.XorGroup));
                            groupsGrid.ClearSelection();
                            groupsGrid.CurrentRowIndex = newRow.Index;
                            newRow.IsSelected = true;
                        }
                    }
                }
            }
        }

        object[] GetRowFromEntityXorGroup(ErdEntityXorGroup index)
        {
            if (index != null)
            {
                return new object[]
                        {
                            null,
                            index.Name,
                            index
                        };
            }
            return null;
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            groupsGrid.RemoveSelectedRows();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ErdXorGroupsDefinition"; }
        }
        #endregion

        public void AddXorGroup(ErdEntityXorGroup erdEntityXorGroups)
        {
            GridRow newRow = groupsGrid.AddRow(GetRowFromEntityXorGroup(erdEntityXorGroups));
            groupsGrid.ClearSelection();
            newRow.IsSelected = true;
            groupsGrid.CurrentRowIndex = newRow.Index;
        }

        private void AttributeMoveDownButton_Click(object sender, EventArgs e)
        {
            groupsGrid.MoveDownSelectedRows();
        }

        private void AttributeMoveUpButton_Click(object sender, EventArgs e)
        {
            groupsGrid.MoveUpSelectedRows();
        }

        private void XorGroupsGrid_DataChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.indexesLabel = new Label();
            this.addButton = new Button();
            this.editButton = new Button();
            this.removeButton = new Button();
            this.groupsGrid = new FastGrid();
            this.attributeMoveUpButton = new Button();
            this.attributeMoveDownButton = new Button();
            this.SuspendLayout();
            // 
            // indexesLabel
            // 
            this.indexesLabel.AutoSize = true;
            this.indexesLabel.Location = new Point(3, 0);
            this.indexesLabel.Name = "indexesLabel";
            this.indexesLabel.Size = new Size(58, 13);
            this.indexesLabel.TabIndex = 7;
            this.indexesLabel.Text = "##Groups";
            // 
            // addButton
            // 
            this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.addButton.Location = new Point(394, 16);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "%%Buttons.Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.editButton.Location = new Point(394, 45);
            this.editButton.Name = "editButton";
            this.editButton.Size = new Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "%%Buttons.Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new EventHandler(this.EditButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.removeButton.Location = new Point(394, 74);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "%%Buttons.Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // groupsGrid
            // 
            this.groupsGrid.AllowAddNewRow = false;
            this.groupsGrid.AllowColumnDrag = false;
            this.groupsGrid.AllowDeleteRow = false;
            this.groupsGrid.AllowEditing = true;
            this.groupsGrid.AllowMultiSelect = true;
            this.groupsGrid.AllowRowDrag = false;
            this.groupsGrid.AllowRowResizing = false;
            this.groupsGrid.AllowSort = true;
            this.groupsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupsGrid.BackColor = SystemColors.Window;
            this.groupsGrid.ColumnAutoSize = false;
            this.groupsGrid.DefaultRowHeight = 25;
            this.groupsGrid.EditStyle = EditStyle.Click;
            this.groupsGrid.ExtendLastColumn = false;
            this.groupsGrid.FixedCellEditStyle = EditStyle.None;
            this.groupsGrid.FixedColumns = 0;
            this.groupsGrid.FixedRows = 1;
            this.groupsGrid.Location = new Point(6, 16);
            this.groupsGrid.Name = "indexesGrid";
            this.groupsGrid.OffsetOnlyTreeColumn = false;
            this.groupsGrid.ShowColumnLines = true;
            this.groupsGrid.ShowRowLines = true;
            this.groupsGrid.Size = new Size(385, 296);
            this.groupsGrid.TabIndex = 0;
            this.groupsGrid.VerticalTextInColumns = false;
            this.groupsGrid.DataChanged += new EventHandler(this.XorGroupsGrid_DataChanged);
            // 
            // attributeMoveUpButton
            // 
            this.attributeMoveUpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.attributeMoveUpButton.Location = new Point(394, 260);
            this.attributeMoveUpButton.Name = "attributeMoveUpButton";
            this.attributeMoveUpButton.Size = new Size(35, 23);
            this.attributeMoveUpButton.TabIndex = 9;
            this.attributeMoveUpButton.UseVisualStyleBackColor = true;
            this.attributeMoveUpButton.Click += new EventHandler(this.AttributeMoveUpButton_Click);
            // 
            // attributeMoveDownButton
            // 
            this.attributeMoveDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.attributeMoveDownButton.Location = new Point(394, 289);
            this.attributeMoveDownButton.Name = "attributeMoveDownButton";
            this.attributeMoveDownButton.Size = new Size(35, 23);
            this.attributeMoveDownButton.TabIndex = 8;
            this.attributeMoveDownButton.UseVisualStyleBackColor = true;
            this.attributeMoveDownButton.Click += new EventHandler(this.AttributeMoveDownButton_Click);
            // 
            // EntityXorGroupsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.attributeMoveUpButton);
            this.Controls.Add(this.attributeMoveDownButton);
            this.Controls.Add(this.groupsGrid);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.indexesLabel);
            this.Name = "EntityIndexesControl";
            this.Size = new Size(472, 312);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
