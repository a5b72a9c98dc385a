/*
 * Dialog that edits a BPMN resource role: its name, its type (chosen with radio buttons), the
 * resource it points to, and an expression for each parameter of that resource. The constructor
 * sets up the grid and the resource picker, then copies any given role into the controls. Picking
 * a resource rebuilds the grid from that resource's parameters. Expressions already typed are kept
 * in savedBindings, keyed by parameter, and put back when the same parameter shows up again.
 * Clicking OK builds a new role from the controls and stores it in ResourceRole; the role passed
 * in is never changed.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ResourceRoleForm : DialogForm
    {
        /// <summary>
        /// Project handed to the resource picker so it can list and create resources.
        /// </summary>
        private Project project;
        private BpmnResourceRole resourceRole;

        private GridColumn parameterColumn;
        private GridColumn expressionColumn;

        /// <summary>
        /// Stays null until OK is clicked, so callers should read it only after the dialog returns
        /// OK. Hidden keeps the designer from writing the property into the designer file.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BpmnResourceRole ResourceRole
        {
            get { return this.resourceRole; }
            private set { this.resourceRole = value; }
        }

        /// <summary>
        /// Also the key under which InitializeGrid looks up the localized column headers.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ResourceRoleForm"; }
        }

        /// <summary>
        /// InitializeGrid has to run before BindResourceRole, because BindParameterBindings adds
        /// three-value rows that need the parameter and expression columns to exist.
        /// </summary>
        public ResourceRoleForm(Project project, BpmnResourceRole role = null)
        {
            InitializeComponent();

            InitializeScalingAndTheme();

            this.project = project;

            InitializeGrid();

            this.resourceReferenceBox.Project = project;
            // Limits the picker to BpmnResource elements and makes any element it creates a
            // BpmnResource.
            this.resourceReferenceBox.Filter = x => x is BpmnResource;
            this.resourceReferenceBox.NewElementType = typeof(BpmnResource);

            if (role != null)
                BindResourceRole(role);
        }

        private void BindResourceRole(BpmnResourceRole role)
        {
            this.nameTextBox.Text = role.Name;

            // A role whose Type matches none of the four values leaves every radio button
            // unchecked; GetResourceType then reads that as ResourceRole.
            this.resourceRoleRadioButton.Checked = (role.Type == ResourceRoleType.ResourceRole);
            this.performerRadioButton.Checked = (role.Type == ResourceRoleType.Performer);
            this.humanPerformerRadioButton.Checked = (role.Type == ResourceRoleType.HumanPerformer);
            this.potentialOwnerRadioButton.Checked = (role.Type == ResourceRoleType.PotentialOwner);

            this.resourceReferenceBox.SelectedReference = role.Resource;

            BindParameterBindings(role.ParameterBindings);
        }

        private void BindParameterBindings(ReadOnlyCollection<BpmnResourceParameterBinding> parameterBindings)
        {
            foreach (BpmnResourceParameterBinding x in parameterBindings)
            {
                // The first value fills the fixed narrow column 0, which holds no data.
                this.bindingsGrid.AddRow(new object[] { null, x.Parameter, x.Expression });
            }
        }

        /// <summary>
        /// Lives for the whole dialog, so expressions survive switching between resources. For
        /// example, with parameters P1 and P2, typing "x" for P1 and then picking a resource with
        /// only P3 saves P1 as "x" and P2 as "". Picking the first resource again rebuilds the P1
        /// and P2 rows empty, and RestoreBindings puts "x" back into P1.
        /// </summary>
        private Dictionary<BpmnResourceParameter, BpmnResourceParameterBinding> savedBindings = new Dictionary<BpmnResourceParameter, BpmnResourceParameterBinding>();

        private void InitializeGrid()
        {
            // Column 0 is a fixed, 20-pixel column. Row 0 is the fixed header row (FixedRows is
            // 1), which is why every row loop below starts at index 1.
            this.bindingsGrid.Data.FixedColumns = 1;
            this.bindingsGrid.Data.Columns[0].BasicWidth = 20;

            this.parameterColumn = new GridColumn(this.bindingsGrid.Data, "ParameterColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "ParameterColumn"));
            // The parameter cells come from the selected resource, so only the expression column
            // can be edited.
            this.parameterColumn.IsEditable = false;
            this.bindingsGrid.AddColumn(this.parameterColumn);

            this.expressionColumn = new GridColumn(this.bindingsGrid.Data, "ExpressionColumn", Localizer.Instance.GetLocalized(this.LocalizedFormName, "Control", "ExpressionColumn"));
            this.expressionColumn.IsEditable = true;
            this.bindingsGrid.AddColumn(this.expressionColumn);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.resourceRole = GetResourceRole();
        }

        private BpmnResourceRole GetResourceRole()
        {
            BpmnResourceRole resourceRole = new BpmnResourceRole();

            resourceRole.Name = this.nameTextBox.Text;
            resourceRole.Resource = this.resourceReferenceBox.SelectedReference as BpmnResource;
            resourceRole.Type = GetResourceType();

            resourceRole.SetParameterBindings(GetParameterBindings());

            return resourceRole;
        }

        private List<BpmnResourceParameterBinding> GetParameterBindings()
        {
            List<BpmnResourceParameterBinding> bindings = new List<BpmnResourceParameterBinding>();

            // Builds one binding per data row, in grid order. An empty grid gives an empty list.
            for (int i = 1; i < this.bindingsGrid.Data.Rows.Count; i++)
            {
                BpmnResourceParameterBinding binding = GetResourceParameterBinding(this.bindingsGrid.Data.Rows[i]);
                bindings.Add(binding);
            }

            return bindings;
        }

        private BpmnResourceParameterBinding GetResourceParameterBinding(GridRow row)
        {
            BpmnResourceParameterBinding binding = new BpmnResourceParameterBinding();

            BpmnResourceParameter parameter = row.GetCell(this.parameterColumn).Value as BpmnResourceParameter;
            string expression = row.GetCell(this.expressionColumn).GetValueString();

            binding.Parameter = parameter;
            binding.Expression = expression;

            return binding;
        }

        private ResourceRoleType GetResourceType()
        {
            // Checked in the order the buttons appear. If none is checked, as on a new role, it
            // falls back to ResourceRole.
            if (this.resourceRoleRadioButton.Checked)
                return ResourceRoleType.ResourceRole;
            else if (this.performerRadioButton.Checked)
                return ResourceRoleType.Performer;
            else if (this.humanPerformerRadioButton.Checked)
                return ResourceRoleType.HumanPerformer;
            else if (this.potentialOwnerRadioButton.Checked)
                return ResourceRoleType.PotentialOwner;
            else
                return ResourceRoleType.ResourceRole;
        }

        private void resourceReferenceBox_ReferenceSelected(object sender, EventArgs e)
        {
            BpmnResource resource = this.resourceReferenceBox.SelectedReference as BpmnResource;

            if (resource != null)
            {
                // Sets the parameter column's item list to the parameters of the newly selected
                // resource.
                this.parameterColumn.Items = resource.Parameters.Select(x => (object)x).ToList();

                if (resource != null)
                    AddParameters(resource.Parameters);
            }
        }

        private void AddParameters(IEnumerable<BpmnResourceParameter> parameters)
        {
            // Saves the current expressions before the rows are cleared; without this step,
            // switching resources would lose them.
            SaveBindings();

            this.bindingsGrid.Data.ClearNonFixedRows();

            foreach (BpmnResourceParameter x in parameters)
            {
                this.bindingsGrid.AddRow(new object[] { null, x, "" });
            }

            RestoreBindings();
        }

        private void SaveBindings()
        {
            for (int i = 1; i < this.bindingsGrid.Data.Rows.Count; i++)
            {
                BpmnResourceParameterBinding binding = GetResourceParameterBinding(this.bindingsGrid.Data.Rows[i]);

                // A later save of the same parameter overwrites the earlier one, so each parameter
                // keeps only its most recent expression.
                if (this.savedBindings.ContainsKey(binding.Parameter))
                    this.savedBindings[binding.Parameter] = binding;
                else
                    this.savedBindings.Add(binding.Parameter, binding);
            }
        }

        private void RestoreBindings()
        {
            for (int i = 1; i < this.bindingsGrid.Data.Rows.Count; i++)
            {
                GridRow row = this.bindingsGrid.Data.Rows[i];

                BpmnResourceParameter p = row.GetCell(this.parameterColumn).Value as BpmnResourceParameter;

                // Parameters with no saved entry keep the empty expression set in AddParameters.
                if(this.savedBindings.ContainsKey(p))
                    row.SetCell(this.expressionColumn, this.savedBindings[p].Expression);
            }
        }
    }
}
