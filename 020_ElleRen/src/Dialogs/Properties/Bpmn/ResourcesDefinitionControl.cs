/*
 * Property page that lists a BPMN activity's resource roles in a grid and saves them back to the
 * model element. The constructor builds the designer layout, localizes it and then adds the data
 * columns. LoadElement adds one row per existing role and keeps the role object in the row's Tag.
 * The add, edit, remove and move buttons change only the grid rows. GetSaveCommand rebuilds a role
 * list from the rows and wraps it in one command, and grid changes are reported upward through
 * FieldValueChanged.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Control used to display a list of resource roles used by an activity.
    /// </summary>
    public class ResourcesDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Fields
        /// <summary>
        /// These four columns are created in InitializeGrid, not by the designer code;
        /// GetResourceRoles reads cells through nameColumn and typeColumn.
        /// </summary>
        private GridColumn nameColumn;
        private GridColumn typeColumn;
        private GridColumn resourceColumn;
        /// <summary>
        /// Hidden column that receives the role object itself as the last value set in GetRow.
        /// </summary>
        private GridColumn resourceRoleColumn;
        private System.ComponentModel.IContainer components;
        private FastGrid resourcesGrid;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button removeButton;
        private Button editButton;
        private Button addButton;
        #endregion


        #region Properties
        /// <summary>
        /// Gets the name of the property control as used by the localization engine.
        /// </summary>
        /// <value>A string representing the localization key of the property control.</value>
        public string LocalizedFormName
        {
            // Used as the form key when the column headers are looked up in InitializeGrid.
            get { return "ResourcesDefinitionControl"; }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourcesDefinitionControl"/> class.
        /// </summary>
        /// <param name="form">The form within which this property control is hosted.</param>
        /// <param name="project">The project within which the item which this property control is 
        /// editing resides.</param>
        public ResourcesDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // InitializeGrid runs last because it adds columns to resourcesGrid, which
            // InitializeComponent creates.
            InitializeComponent();
            ApplyLocalization();
            InitializeGrid();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Applies localization to the entire control.
        /// </summary>
        /// <returns>The <see cref="GarreTix.Localization.SpecializedLocalizer"/> used
        /// to apply the localization within this control, so that child controls can use it to
        /// add their own localization entries.</returns>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        private void InitializeGrid()
        {
            // Column 0 is the fixed row-header column, 20 wide, and the data columns are appended
            // after it.
            resourcesGrid.Data.FixedColumns = 1;
            resourcesGrid.Data.Columns[0].BasicWidth = 20;

            nameColumn = new GridColumn(resourcesGrid.Data, "NameColumn",
                Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "NameColumn"));
            nameColumn.IsEditable = true;
            resourcesGrid.AddColumn(nameColumn);

            typeColumn = new GridColumn(resourcesGrid.Data, "TypeColumn",
                Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "TypeColumn"));
            typeColumn.IsEditable = true;
            // The CustomList editor limits the type cell to the four enum values listed below,
            // which lets GetResourceRoles cast the cell value straight to ResourceRoleType.
            typeColumn.EditorType = ValueEditorType.CustomList;
            // Adds all possible values of the ResourceRoleType enumeration to the combo box.
            typeColumn.Items = new List<object>(new object[]
                { ResourceRoleType.Performer, ResourceRoleType.Potential, 
                    ResourceRoleType.Owner, ResourceRoleType.Users });
            resourcesGrid.AddColumn(typeColumn);

            resourceColumn = new GridColumn(resourcesGrid.Data, "ResourceColumn",
                Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "ResourceColumn"));
            // The resource cell cannot be edited in the grid; it changes only through the role
            // dialog opened by the Edit button.
            resourceColumn.IsEditable = false;
            resourceColumn.EditorType = ValueEditorType.DropdownArrow;
            resourcesGrid.AddColumn(resourceColumn);

            resourceRoleColumn = new GridColumn(resourcesGrid.Data, "ResourceRoleColumn",
                Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "ResourceRoleColumn"));
            resourceRoleColumn.Visible = false;
            resourcesGrid.AddColumn(resourceRoleColumn);
        }

        /// <summary>
        /// Loads the properties of the <see cref="ElleRen.Core.Projecting.IConcreteDiagramElement"/> provided into the 
        /// editor controls.
        /// </summary>
        /// <param name="item">The <see cref="ElleRen.Core.Projecting.IConcreteDiagramElement"/> whose properties are to 
        /// be edited.</param>
        /// <returns>True if the item's properties could be loaded into the editor; otherwise, false.</returns>
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The diagram element is handled through its model element, so both overloads share
            // one loading path.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast assumes the element is an IBpmnActivity, and any other element throws
            // InvalidCastException.
            foreach (BpmnResourceRole role in ((IBpmnActivity)item).Resources)
            {
                resourcesGrid.AddRow(GetRow(role), false);
            }
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Command"/> which can save the changes made within this property editor page
        /// into the <see cref="ElleRen.Core.Projecting.IConcreteDiagramElement"/> provided.
        /// </summary>
        /// <param name="item">The <see cref="ElleRen.Core.Projecting.IConcreteDiagramElement"/> to use as the target
        /// of the <see cref="Command"/>.</param>
        /// <returns>Always null; the changes of this page are saved into the model element.</returns>
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // This page stores nothing on the concrete element; its changes go through the
            // IModelElement overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            IBpmnActivity activity = (IBpmnActivity)item;
            List<Command> commands = new List<Command>();
            // The whole role list is rebuilt from the grid and handed over in one command, not as
            // per-row changes.
            commands.Add(new SetResourceRolesCommand(activity, GetResourceRoles()));

            return new CombinedCommand("SetTaskResources", commands);
        }

        private List<BpmnResourceRole> GetResourceRoles()
        {
            List<BpmnResourceRole> roles = new List<BpmnResourceRole>();
            // Row 0 is the fixed header row (FixedRows is 1), so data starts at index 1. With
            // three roles Rows.Count is 4 and i runs from 1 to 3; with no roles the loop does not
            // run and an empty list is passed on.
            for (int i = 1; i < resourcesGrid.Data.Rows.Count; i++) // skip header
            {
                // A new role object is built from the role kept in the row's Tag, and then its
                // name and type are taken from the editable cells.
                BpmnResourceRole role = new BpmnResourceRole(resourcesGrid.Data.Rows[i].Tag as BpmnResourceRole);
                role.Name = resourcesGrid.Data.GetCell(nameColumn, i).GetValueString();
                role.Type = (ResourceRoleType)resourcesGrid.Data.GetCell(typeColumn, i).Value;
                roles.Add(role);
            }
            return roles;
        }
        #endregion


        #region Events
        private void addButton_Click(object sender, EventArgs e)
        {
            // Passing null for the role opens the dialog to create a new role instead of editing
            // one.
            ResourceRoleForm form = new ResourceRoleForm(Project, null);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                BpmnResourceRole role = form.ResourceRole;
                resourcesGrid.AddRow(GetRow(role), true);
            }
        }

        /// <summary>
        /// Values fill the columns in order: null for the fixed column 0, then name, type, resource
        /// and the hidden role column. Tag keeps the role so that editing and saving can get it
        /// back.
        /// </summary>
        private GridRow GetRow(BpmnResourceRole resourceRole)
        {
            GridRow row = new GridRow(resourcesGrid.Data);
            row.SetValues(null, resourceRole.Name, resourceRole.Type, resourceRole.Resource, resourceRole);
            row.Tag = resourceRole;
            return row;
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // The guard skips the edit when no row is current or the current row holds no role.
            if (resourcesGrid.CurrentRow != null && resourcesGrid.CurrentRow.Tag is BpmnResourceRole)
            {
                BpmnResourceRole role = resourcesGrid.CurrentRow.Tag as BpmnResourceRole;
                ResourceRoleForm form = new ResourceRoleForm(Project, role);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    role = form.ResourceRole;
                    GridRow row = GetRow(role);
                    // The index is taken before removal so the rebuilt row goes back to the same
                    // place; for example, editing the row at index 3 removes it and inserts the
                    // new row at 3.
                    int index = resourcesGrid.CurrentRowIndex;
                    resourcesGrid.RemoveRow(resourcesGrid.CurrentRow);
                    resourcesGrid.InsertRow(index, row);
                }
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Multi-select is off in InitializeComponent, so this removes at most the one selected
            // row.
            resourcesGrid.RemoveSelectedRows();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            resourcesGrid.MoveDownSelectedRows();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            resourcesGrid.MoveUpSelectedRows();
        }

        private void resourcesGrid_DataChanged(object sender, EventArgs e)
        {
            // Any grid change marks the page as modified through the base class.
            this.FieldValueChanged();
        }

        private void resourcesGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grid and buttons are released
            // through the base Dispose of the control collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.resourcesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // resourcesGrid
            // 
            this.resourcesGrid.AllowAddNewRow = false;
            this.resourcesGrid.AllowColumnDrag = false;
            this.resourcesGrid.AllowMultiSelect = false;
            this.resourcesGrid.AllowRowDrag = false;
            this.resourcesGrid.AllowRowResizing = false;
            this.resourcesGrid.AllowSort = true;
            this.resourcesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourcesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.resourcesGrid.ColumnAutoSize = false;
            this.resourcesGrid.CurrentColumnIndex = -1;
            this.resourcesGrid.CurrentRowIndex = -1;
            this.resourcesGrid.DefaultRowHeight = 20;
            this.resourcesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnF2;
            this.resourcesGrid.ExtendLastColumn = false;
            this.resourcesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.resourcesGrid.FixedColumns = 1;
            this.resourcesGrid.FixedRows = 1;
            this.resourcesGrid.Location = new System.Drawing.Point(3, 3);
            this.resourcesGrid.Name = "resourcesGrid";
            this.resourcesGrid.OffsetX = 0;
            this.resourcesGrid.OffsetY = 0;
            this.resourcesGrid.ShowColumnLines = true;
            this.resourcesGrid.Size = new System.Drawing.Size(350, 378);
            this.resourcesGrid.TabIndex = 0;
            this.resourcesGrid.VerticalTextInColumns = false;
            this.resourcesGrid.Zoom = 1F;
            this.resourcesGrid.DataChanged += new System.EventHandler(this.resourcesGrid_DataChanged);
            this.resourcesGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.resourcesGrid_CellEdited);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Image = ElleRen.Properties.Resources.MoveUp;
            this.moveUpButton.Location = new System.Drawing.Point(399, 358);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(35, 23);
            this.moveUpButton.TabIndex = 14;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Image = ElleRen.Properties.Resources.MoveDown;
            this.moveDownButton.Location = new System.Drawing.Point(359, 358);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(35, 23);
            this.moveDownButton.TabIndex = 13;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(359, 61);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 12;
            this.removeButton.Text = "%%Buttons.Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Location = new System.Drawing.Point(359, 32);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 11;
            this.editButton.Text = "%%Buttons.Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(359, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 10;
            this.addButton.Text = "%%Buttons.Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // ResourcesDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.resourcesGrid);
            this.Name = "ResourcesDefinitionControl";
            this.Size = new System.Drawing.Size(437, 384);
            this.ResumeLayout(false);

        }
    }
}
