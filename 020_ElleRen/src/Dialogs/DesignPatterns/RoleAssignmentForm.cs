/*
 * A dialog that lists the given diagram elements in a grid and lets the user give each one a role
 * name, producing a map from element to role. The constructor builds the columns and then fills
 * one row per element. Non-relation elements start with their own name as their role, and those
 * names seed the list offered in the role combo box. Editing a role cell rebuilds that list from
 * the grid, and OK builds Result before the caller reads it. On activation the form closes itself
 * if the design-patterns feature is not available.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Generation;
using ElleRen.Core.MetaModel;
using ElleRen.Core.DiagramItems;
using GarreTix.Localization;

namespace ElleRen.Dialogs.DesignPatterns
{
    public class RoleAssignmentForm : DialogForm
    {
        #region Constructors

        public RoleAssignmentForm(List<IConcreteDiagramElement> items)
        {
            InitializeComponent();

            this.items = items;
            
            // The columns must exist before BindData adds its five-value rows, which fill them in
            // this order.
            InitializeGrid();
            BindData();
        }
       
        #endregion

        #region Overridden Methods


        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DesignPatterns))
            {
                Enabled = false;
                // The form is disabled at once, while closing is queued to run after the
                // activation handling returns.
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer result = base.ApplyLocalization();

            assignmentGrid.Localizer = result;

            return result;
        }

        #endregion

        #region Private Methods

        private void CloseIt()
        {
            Close();
        }

        private void InitializeGrid()
        {
            assignmentGrid.ClearColumns();

            // This untitled 30-pixel column is the fixed column (FixedColumns = 1) and gets null
            // in every row.
            assignmentGrid.AddColumn("", "", 30);
            elementNameColumn = assignmentGrid.AddColumn("ElementNameColumn", "ElementNameColumn");
            elementTypeColumn = assignmentGrid.AddColumn("ElementTypeColumn", "ElementTypeColumn");
            roleColumn = assignmentGrid.AddColumn("RoleColumn", "RoleColumn");
            roleColumn.EditorType = ValueEditorType.ComboBox;
            roleColumn.AutoComplete = true;
            // The roles list is assigned here while still empty; BindData and UpdateRoles fill it
            // afterwards.
            roleColumn.Items = roles;
            roleColumn.IsEditable = true;
            // This column is hidden and holds the element object itself, so each row stays paired
            // with its element whatever order the rows are in.
            elementColumn = assignmentGrid.AddColumn("ElementColumn", "ElementColumn");
            elementColumn.Visible = false;
        }

        private void BindData()
        {
            foreach (IConcreteDiagramElement element in items)
            {
                // Relations start with a null role and are not offered as roles. Other elements
                // start with their own name, so an element named "Order" starts with role "Order".
                if (element is ConcreteRelation)
                {
                    assignmentGrid.AddRow(new object[] { null, element.Name, MetaModel.Instance.GetElementType(element.ModelElement), null, element });
                }
                else
                {
                    assignmentGrid.AddRow(new object[] { null, element.Name, MetaModel.Instance.GetElementType(element.ModelElement), element.Name, element });
                    // Duplicate names are skipped, so two elements with the same name give one
                    // role entry.
                    if (!roles.Contains(element.Name))
                    {
                        roles.Add(element.Name);
                    }
                }
            }
        }

        private void assignmentGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            if (e.ColumnIndex == roleColumn.Index)
            {
                UpdateRoles();
            }
        }

        private void UpdateRoles()
        {
            roles.Clear();
            // The loop starts at 1 because row 0 is the fixed header row. The list is rebuilt from
            // the current cells, so a role no longer typed in any row drops out.
            for (int i = 1; i < assignmentGrid.Data.Rows.Count; i++)
            {
                GridCell cell = assignmentGrid.Data.GetCell(roleColumn, i);
                // Missing cells, empty text and names already listed are all skipped.
                if ((cell != null) && (!string.IsNullOrEmpty((string)cell.Value) && (!roles.Contains((string)cell.Value))))
                {
                    roles.Add((string)cell.Value);
                }
            }
        }
        
        /// <summary>
        /// Result is filled here; the button's DialogResult.OK then ends the modal dialog.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            BuildResult();
        }

        private void BuildResult()
        {
            result = new Dictionary<IConcreteDiagramElement, string>();
            // A row is left out only when either cell is missing. A role cell that exists but
            // holds no text still maps its element to that null or empty value.
            for (int i = 1; i < assignmentGrid.Data.Rows.Count; i++)
            {
                GridCell elementCell = assignmentGrid.Data.GetCell(elementColumn, i);
                GridCell roleCell = assignmentGrid.Data.GetCell(roleColumn, i);

                if ((roleCell != null) && (elementCell != null))
                {
                    IConcreteDiagramElement element = (IConcreteDiagramElement)elementCell.Value;
                    string role = (string)roleCell.Value;
                    // Add accepts each element once; the grid has one row per entry of items.
                    result.Add(element, role);
                }
            }
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        public override string LocalizedFormName
        {
            get
            {
                return "RoleAssignmentForm";
            }
        }

        /// <summary>
        /// Setting Items after construction does not refill the grid, since BindData runs only in
        /// the constructor.
        /// </summary>
        public List<IConcreteDiagramElement> Items
        {
            get { return items; }
            set { items = value; }
        }

        public Dictionary<IConcreteDiagramElement, string> Result
        {
            get { return result; }
        }
        #endregion

        #region Private Fields
        private List<IConcreteDiagramElement> items = new List<IConcreteDiagramElement>();
        Dictionary<IConcreteDiagramElement, string> result = new Dictionary<IConcreteDiagramElement, string>();

        List<object> roles = new List<object>();

        private GridColumn elementNameColumn;
        private GridColumn elementTypeColumn;
        private GridColumn roleColumn;
        private GridColumn elementColumn;
        #endregion

        #region Component Designer Methods

        private System.ComponentModel.IContainer components = null;

        private FastGrid assignmentGrid;
        private Button cancelButton;
        private Button okButton;

        /// <summary>
        /// The grid has one fixed row and one fixed column, allows sorting and no new rows. OK and
        /// Cancel set the form's DialogResult and act as its accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.assignmentGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(507, 361);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(426, 361);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // assignmentGrid
            // 
            this.assignmentGrid.AllowAddNewRow = false;
            this.assignmentGrid.AllowColumnDrag = false;
            this.assignmentGrid.AllowMultiSelect = false;
            this.assignmentGrid.AllowRowDrag = false;
            this.assignmentGrid.AllowSort = true;
            this.assignmentGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.assignmentGrid.BackColor = System.Drawing.SystemColors.Window;
            this.assignmentGrid.CurrentColumnIndex = 1;
            this.assignmentGrid.CurrentRowIndex = 1;
            this.assignmentGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Single;
            this.assignmentGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(((GarreTix.Controls.FastGrid.EditStyle.DblClick | GarreTix.Controls.FastGrid.EditStyle.SingleUpDown) 
            | GarreTix.Controls.FastGrid.EditStyle.Single)));
            this.assignmentGrid.FixedColumns = 1;
            this.assignmentGrid.FixedRows = 1;
            this.assignmentGrid.Location = new System.Drawing.Point(12, 12);
            this.assignmentGrid.Name = "assignmentGrid";
            this.assignmentGrid.OffsetX = 0;
            this.assignmentGrid.OffsetY = 0;
            this.assignmentGrid.Size = new System.Drawing.Size(570, 343);
            this.assignmentGrid.TabIndex = 0;
            this.assignmentGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.assignmentGrid_CellEdited);
            // 
            // RoleAssignmentForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(594, 396);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.assignmentGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleAssignmentForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Role Assignment";
            this.ResumeLayout(false);

        }
        #endregion
        }
}
