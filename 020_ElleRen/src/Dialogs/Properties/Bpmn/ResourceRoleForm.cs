/*
 * A Windows Forms dialog for editing a BPMN resource role: its name, one of four role types chosen
 * by radio buttons, a resource picked from the project, and an expression for each of that
 * resource's parameters in a grid. The constructor builds the controls and grid columns and
 * restricts the picker to BpmnResource elements, then fills the controls from a given role if
 * there is one. Picking a resource rebuilds the grid rows from its parameters, carrying typed
 * expressions across through savedBindings. The OK click builds a new role from the controls, so
 * the role passed in is only read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class ResourceRoleForm : DialogForm
    {
        /// <summary>
        /// Stays null until okButton_Click runs, so a cancelled dialog leaves it null.
        /// </summary>
        public BpmnResourceRole ResourceRole
        {
            get { return resourceRole; }
            private set { resourceRole = value; }
        }

        #region Private Members
        private Project project;
        private GridColumn parameterColumn;
        private GridColumn expressionColumn;
        private BpmnResourceRole resourceRole;
        /// <summary>
        /// Holds the last expression typed for each parameter, keyed by the parameter object,
        /// across every resource switch; entries are overwritten but never removed while the form
        /// lives.
        /// </summary>
        private Dictionary<BpmnResourceParameter, BpmnResourceParameterBinding> savedBindings = new
            Dictionary<BpmnResourceParameter, BpmnResourceParameterBinding>();
        #endregion

        #region Controls
        private IContainer components;
        private Button cancelButton;
        private Button okButton;
        private TextBox nameTextBox;
        private Label nameLabel;
        private Label typeLabel;
        private RadioButton resourceRoleRadioButton;
        private RadioButton performerRadioButton;
        private RadioButton humanPerformerRadioButton;
        private RadioButton potentialOwnerRadioButton;
        private FastGrid bindingsGrid;
        private GroupBox bindingsGroupBox;
        private ElementReferenceBox resourceReferenceBox;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because it creates bindingsGrid, and InitializeGrid
        /// must run before BindResourceRole so the parameter and expression columns exist when rows
        /// are added. With no role, no radio button is checked and GetResourceType falls back to
        /// Role.
        /// </summary>
        public ResourceRoleForm(Project project, BpmnResourceRole role = null)
        {
            InitializeComponent();
            this.project = project;
            InitializeGrid();

            this.resourceReferenceBox.Project = project;
            this.resourceReferenceBox.Filter = (x => { return x is BpmnResource; });
            this.resourceReferenceBox.NewElementType = typeof(BpmnResource);

            if (role != null)
            {
                BindResourceRole(role);
            }
        }
        #endregion

        #region LocalizedForm
        public override string LocalizedFormName
        {
            get { return "ResourceRoleForm"; }
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region BindResourceRole
        private void BindResourceRole(BpmnResourceRole role) {
            this.nameTextBox.Text = role.Name;
            this.resourceRoleRadioButton.Checked = role.Type == ResourceRoleType.Role;
            this.performerRadioButton.Checked = role.Type == ResourceRoleType.Performer;
            this.humanPerformerRadioButton.Checked = role.Type == ResourceRoleType.HumanPerformer;
            this.potentialOwnerRadioButton.Checked = role.Type == ResourceRoleType.PotentialOwner;

            resourceReferenceBox.SelectedReference = role.Resource;

            BindParameterBindings(role.ParameterBindings);
        }

        /// <summary>
        /// Values follow the column order built by InitializeGrid: null for fixed column 0, then
        /// the parameter, then the expression.
        /// </summary>
        private void BindParameterBindings(IReadOnlyList<BpmnResourceParameterBinding> parameterBindings) {
            foreach (BpmnResourceParameterBinding binding in parameterBindings) {
                this.bindingsGrid.AddRow(null, binding.Parameter, binding.Expression);
            }
        }

        private void InitializeGrid() {
            // Column 0 is the fixed 20-pixel row-header column. The parameter column is read-only,
            // so parameters come only from the selected resource, while the expression column
            // takes edits.
            this.bindingsGrid.Data.FixedColumns = 1;
            this.bindingsGrid.Data.Columns[0].BasicWidth = 20;

            parameterColumn = new GridColumn(this.bindingsGrid.Data, "ParameterColumn",
                Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "ParameterColumn"));
            parameterColumn.IsEditable = false;
            bindingsGrid.AddColumn(parameterColumn);
            expressionColumn = new GridColumn(this.bindingsGrid.Data, "ExpressionColumn",
                Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "ExpressionColumn"));
            expressionColumn.IsEditable = true;
            bindingsGrid.AddColumn(expressionColumn);
        }
        #endregion

        #region okButton_Click
        private void okButton_Click(object sender, EventArgs e) {
            this.resourceRole = GetResourceRole();
        }

        private BpmnResourceRole GetResourceRole() {
            BpmnResourceRole role = new BpmnResourceRole() {
                Name = this.nameTextBox.Text,
                Resource = resourceReferenceBox.SelectedReference as BpmnResource,
                Type = GetResourceType()
            };
            role.SetParameterBindings(GetParameterBindings());

            return role;
        }

        private List<BpmnResourceParameterBinding> GetParameterBindings() {
            List<BpmnResourceParameterBinding> bindings = new List<BpmnResourceParameterBinding>();

            // skip first row because it is the fixed header row
            for (int i = 1, n = this.bindingsGrid.Data.Rows.Count; i < n; i++) {
                // A row with an empty expression still yields a binding, so the result has one
                // binding per non-fixed row.
                BpmnResourceParameterBinding binding = GetResourceParameterBinding(this.bindingsGrid.Data.Rows[i]);
                bindings.Add(binding);
            }

            return bindings;
        }

        /// <summary>
        /// The parameter is read from the cell's object value and the expression from its string
        /// form, which is the shape SaveBindings relies on too.
        /// </summary>
        private BpmnResourceParameterBinding GetResourceParameterBinding(GridRow row) {
            BpmnResourceParameterBinding binding = new BpmnResourceParameterBinding();
            BpmnResourceParameter parameter = row.GetCell(parameterColumn).Value as BpmnResourceParameter;
            string expression = row.GetCell(expressionColumn).GetValueString();
            binding.Parameter = parameter;
            binding.Expression = expression;

            return binding;
        }

        /// <summary>
        /// The first checked button wins, and Role is the fallback when none is checked, as in a
        /// new role opened without a type.
        /// </summary>
        private ResourceRoleType GetResourceType() {
            if (this.resourceRoleRadioButton.Checked) {
                return ResourceRoleType.Role;
            } else if (this.performerRadioButton.Checked) {
                return ResourceRoleType.Performer;
            } else if (this.humanPerformerRadioButton.Checked) {
                return ResourceRoleType.HumanPerformer;
            } else if (this.potentialOwnerRadioButton.Checked) {
                return ResourceRoleType.PotentialOwner;
            } else {
                return ResourceRoleType.Role;
            }
        }
        #endregion

        #region resourceReferenceBox_ReferenceSelected
        private void resourceReferenceBox_ReferenceSelected(object sender, EventArgs e)
        {
            BpmnResource resource = resourceReferenceBox.SelectedReference as BpmnResource;
            if (resource != null)
            {
                // The parameter column's item list is replaced by the new resource's parameters
                // before the rows are rebuilt.
                parameterColumn.Items = resource.Parameters.Select(x => { return (object)x; }).ToList();
                if (resource != null) {
                    AddParameters(resource.Parameters);
                }
            }
        }

        /// <summary>
        /// Expressions must be saved before ClearNonFixedRows drops the rows, and restored after
        /// the new rows are added with empty expressions. Example: resource A has p1 set to "x";
        /// switching to B saves p1="x", and switching back to A restores "x" on the p1 row.
        /// </summary>
        private void AddParameters(IEnumerable<BpmnResourceParameter> parameters) {
            SaveBindings();
            this.bindingsGrid.Data.ClearNonFixedRows();
            foreach (BpmnResourceParameter parameter in parameters) {
                this.bindingsGrid.AddRow(null, parameter, "");
            }
            RestoreBindings();
        }

        private void SaveBindings() {
            for (int i = 1, n = this.bindingsGrid.Data.Rows.Count; i < n; i++) {
                BpmnResourceParameterBinding binding = GetResourceParameterBinding(this.bindingsGrid.Data.Rows[i]);
                // Each non-fixed row must hold a BpmnResourceParameter in its parameter cell,
                // because a null key makes these Dictionary calls throw. A later value for the
                // same parameter replaces the earlier one.
                if (this.savedBindings.ContainsKey(binding.Parameter)) {
                    this.savedBindings[binding.Parameter] = binding;
                }
                else {
                    this.savedBindings.Add(binding.Parameter, binding);
                }
            }
        }

        private void RestoreBindings() {
            for (int i = 1, n = this.bindingsGrid.Data.Rows.Count; i < n; i++) {
                GridRow row = this.bindingsGrid.Data.Rows[i];
                BpmnResourceParameter parameter = row.GetCell(parameterColumn).Value as BpmnResourceParameter;
                // Parameters with no saved entry keep the empty expression that AddParameters gave
                // them.
                if (this.savedBindings.ContainsKey(parameter)) {
                    row.SetCell(expressionColumn, this.savedBindings[parameter].Expression);
                }
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The okButton carries DialogResult.OK, and WinForms closes the dialog only after the
        /// Click handler returns, so ResourceRole is set by the time ShowDialog reports OK. The
        /// grid's one fixed row is why the binding loops start at index 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.nameTextBox = new TextBox();
            this.nameLabel = new Label();
            this.typeLabel = new Label();
            this.resourceRoleRadioButton = new RadioButton();
            this.performerRadioButton = new RadioButton();
            this.humanPerformerRadioButton = new RadioButton();
            this.potentialOwnerRadioButton = new RadioButton();
            this.bindingsGrid = new FastGrid();
            this.bindingsGroupBox = new GroupBox();
            this.resourceReferenceBox = new ElementReferenceBox();
            this.bindingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // cancelButton
            //
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(394, 341);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(313, 341);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            //
            // nameTextBox
            //
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.Location = new Point(110, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(359, 20);
            this.nameTextBox.TabIndex = 2;
            //
            // nameLabel
            //
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.nameLabel.Location = new Point(9, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            //
            // typeLabel
            //
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new Point(9, 69);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new Size(45, 13);
            this.typeLabel.TabIndex = 4;
            this.typeLabel.Text = "##Type";
            //
            // resourceRoleRadioButton
            //
            this.resourceRoleRadioButton.AutoSize = true;
            this.resourceRoleRadioButton.Location = new Point(110, 67);
            this.resourceRoleRadioButton.Name = "resourceRoleRadioButton";
            this.resourceRoleRadioButton.Size = new Size(107, 17);
            this.resourceRoleRadioButton.TabIndex = 5;
            this.resourceRoleRadioButton.TabStop = true;
            this.resourceRoleRadioButton.Text = "##ResourceRole";
            this.resourceRoleRadioButton.UseVisualStyleBackColor = true;
            //
            // performerRadioButton
            //
            this.performerRadioButton.AutoSize = true;
            this.performerRadioButton.Location = new Point(110, 90);
            this.performerRadioButton.Name = "performerRadioButton";
            this.performerRadioButton.Size = new Size(84, 17);
            this.performerRadioButton.TabIndex = 6;
            this.performerRadioButton.TabStop = true;
            this.performerRadioButton.Text = "##Performer";
            this.performerRadioButton.UseVisualStyleBackColor = true;
            //
            // humanPerformerRadioButton
            //
            this.humanPerformerRadioButton.AutoSize = true;
            this.humanPerformerRadioButton.Location = new Point(110, 113);
            this.humanPerformerRadioButton.Name = "humanPerformerRadioButton";
            this.humanPerformerRadioButton.Size = new Size(118, 17);
            this.humanPerformerRadioButton.TabIndex = 7;
            this.humanPerformerRadioButton.TabStop = true;
            this.humanPerformerRadioButton.Text = "##HumanPerformer";
            this.humanPerformerRadioButton.UseVisualStyleBackColor = true;
            //
            // potentialOwnerRadioButton
            //
            this.potentialOwnerRadioButton.AutoSize = true;
            this.potentialOwnerRadioButton.Location = new Point(110, 136);
            this.potentialOwnerRadioButton.Name = "potentialOwnerRadioButton";
            this.potentialOwnerRadioButton.Size = new Size(111, 17);
            this.potentialOwnerRadioButton.TabIndex = 8;
            this.potentialOwnerRadioButton.TabStop = true;
            this.potentialOwnerRadioButton.Text = "##PotentialOwner";
            this.potentialOwnerRadioButton.UseVisualStyleBackColor = true;
            //
            // bindingsGrid
            //
            this.bindingsGrid.AllowAddNewRow = false;
            this.bindingsGrid.AllowColumnDrag = false;
            this.bindingsGrid.AllowMultiSelect = false;
            this.bindingsGrid.AllowRowDrag = false;
            this.bindingsGrid.AllowRowResizing = false;
            this.bindingsGrid.AllowSort = true;
            this.bindingsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bindingsGrid.BackColor = SystemColors.Window;
            this.bindingsGrid.ColumnAutoSize = false;
            this.bindingsGrid.CurrentColumnIndex = -1;
            this.bindingsGrid.CurrentRowIndex = -1;
            this.bindingsGrid.DefaultRowHeight = 20;
            this.bindingsGrid.EditStyle = EditStyle.SingleClick;
            this.bindingsGrid.ExtendLastColumn = false;
            this.bindingsGrid.FixedCellEditStyle = EditStyle.None;
            this.bindingsGrid.FixedColumns = 1;
            this.bindingsGrid.FixedRows = 1;
            this.bindingsGrid.Location = new Point(6, 19);
            this.bindingsGrid.Name = "bindingsGrid";
            this.bindingsGrid.OffsetX = 0;
            this.bindingsGrid.OffsetY = 0;
            this.bindingsGrid.ShowColumnLines = true;
            this.bindingsGrid.Size = new Size(445, 140);
            this.bindingsGrid.TabIndex = 0;
            this.bindingsGrid.VerticalTextInColumns = false;
            this.bindingsGrid.Zoom = 1F;
            //
            // bindingsGroupBox
            //
            this.bindingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bindingsGroupBox.Controls.Add(this.bindingsGrid);
            this.bindingsGroupBox.Location = new Point(12, 170);
            this.bindingsGroupBox.Name = "bindingsGroupBox";
            this.bindingsGroupBox.Size = new Size(457, 165);
            this.bindingsGroupBox.TabIndex = 9;
            this.bindingsGroupBox.TabStop = false;
            this.bindingsGroupBox.Text = "##ParameterBindings";
            //
            // resourceReferenceBox
            //
            this.resourceReferenceBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.resourceReferenceBox.Label = "##Resource";
            this.resourceReferenceBox.Location = new Point(12, 38);
            this.resourceReferenceBox.Name = "resourceReferenceBox";
            this.resourceReferenceBox.ReferenceBoxOffset = 98;
            this.resourceReferenceBox.SelectedReference = null;
            this.resourceReferenceBox.Size = new Size(457, 23);
            this.resourceReferenceBox.TabIndex = 3;
            this.resourceReferenceBox.ReferenceSelected += new ElementReferenceBox.ReferenceSelectedHandler(this.resourceReferenceBox_ReferenceSelected);
            //
            // ResourceRoleForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(481, 376);
            this.Controls.Add(this.resourceReferenceBox);
            this.Controls.Add(this.bindingsGroupBox);
            this.Controls.Add(this.potentialOwnerRadioButton);
            this.Controls.Add(this.humanPerformerRadioButton);
            this.Controls.Add(this.performerRadioButton);
            this.Controls.Add(this.resourceRoleRadioButton);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResourceRoleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ResourceRoleForm";
            this.bindingsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
