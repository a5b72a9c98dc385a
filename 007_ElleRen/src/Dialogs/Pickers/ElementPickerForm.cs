/*
 * Shows a project tree in which the user picks a single project item, optionally limited by a
 * filter or by requiring a diagram element. A preset SelectedElement is pushed into the tree on
 * load. Each selection in the tree updates SelectedElement and decides whether OK is enabled.
 * Confirming a choice in the tree acts like pressing OK.
 */
namespace ElleRen.Dialogs.Pickers
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using GarreTix.Controls.Base;
    using Core.Projecting;
    using ProjectTreeCreation;
    public partial class ElementPickerForm : DialogForm
    {
        public ElementPickerForm(Project project, bool diagramElementRequired = false)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);

            this.project = project;
            this.diagramElementRequired = diagramElementRequired;
            projectTreeControl.AllowMultipleSelection = false;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Each time the dialog is activated, focus returns to the tree's search box.
            projectTreeControl.FocusSearch();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindData();

            // OK starts enabled only when a preset element was given before the dialog was shown.
            projectTreeControl.SelectedElement = selectedElement;
            okButton.Enabled = selectedElement != null;
        }

        private void BindData()
        {
            if (filter != null) {
                // The lambda reads the filter field on each call, so the tree always uses the
                // current Filter value, not a copy taken here.
                projectTreeControl.Filter = x => filter(x);
            }

            projectTreeControl.Project = this.project;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement SelectedDiagramElement
        {
            get => SelectedElement as IConcreteDiagramElement;
            set => SelectedElement = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement SelectedModelElement
        {
            // Returns the item itself if it is a model element, otherwise the model element behind
            // a diagram element, otherwise null.
            get => SelectedElement as IModelElement ?? SelectedDiagramElement?.ModelElement;
            set => SelectedElement = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IIdentifiableProjectItem SelectedElement
        {
            get => selectedElement;
            set => selectedElement = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProjectItemFilter Filter
        {
            get => filter;
            set => filter = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeViewType ViewMode
        {
            get => projectTreeControl.ViewMode;
            set => projectTreeControl.ViewMode = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludeFields
        {
            get => projectTreeControl.IncludeFields;
            set => projectTreeControl.IncludeFields = value;
        }


        public override string LocalizedFormName => "ElementPicker";

        private void ProjectTreeControl_ElementSelected(object sender, EventArgs e)
        {
            selectedElement = projectTreeControl?.SelectedElement;
            // With diagramElementRequired, only a ConcreteDiagramElement enables OK. Otherwise,
            // with no filter, any non-null item does. With a filter, OK is enabled if the item
            // passes or its model element passes. For example, a diagram element whose own type
            // the filter rejects still enables OK when its model element is accepted.
            if (diagramElementRequired)
                okButton.Enabled = selectedElement is ConcreteDiagramElement;
            else
                okButton.Enabled = (filter == null && selectedElement != null) || (filter != null && filter(selectedElement)) || (filter != null && filter(SelectedModelElement));
        }

        private void ProjectTreeControl_ElementChoiceConfirmed(object sender, EventArgs e)
        {
            // PerformClick does nothing while OK is disabled, so confirming an item that failed
            // the check above does not close the dialog; when it is enabled, the button's
            // DialogResult closes the dialog with OK.
            okButton.PerformClick();
        }

        private Project project;
        private IIdentifiableProjectItem selectedElement;
        private ProjectItemFilter filter;
        private bool diagramElementRequired;
        private Button okButton;
        private Button cancelButton;
        private Controls.ReferencePicker.ProjectTreeControl projectTreeControl;
    }
}
