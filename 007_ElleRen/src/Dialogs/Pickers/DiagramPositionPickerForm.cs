/*
 * Lets the user pick a diagram and a view on it (visible area, selected elements and view type)
 * and returns that as a DiagramViewDefinition. Diagrams come from the combo box or from a
 * DiagramPickerForm opened by the browse button. Picking one loads it into the embedded diagram
 * control. Toolbar buttons switch the control's active tool, and the zoom widget and the control
 * keep each other's zoom in step. An existing definition passed to the constructor is applied in
 * OnLoad. Result is built only in the OK handler, so it stays null if the dialog is cancelled.
 */
namespace ElleRen.Dialogs.Pickers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Core.DiagramItems.Presentation;
    using DiagramControl.Tools;
    using GarreTix.Controls;
    using GarreTix.Controls.Base;
    using GarreTix.Controls.BetterToolbars.Model;
    using GarreTix.Controls.BetterToolbars.Toolbar;
    using GarreTix.Controls.ThemedControls;
    using GarreTix.Localization;
    using ElleRen.Properties;
    using ElleRen.Core.Diagramming.Tools;
    using ElleRen.Core.Diagramming.Tools.Catalogs;
    using ElleRen.Core.Projecting;
    using ElleRen.Svg;
    using ElleRen.Resources.Properties;
    using Resources = ElleRen.Resources.Properties.Resources;
    public partial class DiagramPositionPickerForm : DialogForm
    {
        public DiagramPositionPickerForm(Project project, DiagramViewDefinition viewDefinition = null)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(500, 300);

            this.project = project;

            simDiagramControl.BackgroundColor1 = Settings.Default.DefaultDiagramBackgroundColor1;
            simDiagramControl.BackgroundColor2 = Settings.Default.DefaultDiagramBackgroundColor2;
            simDiagramControl.BackgroundType = Settings.Default.DefaultDiagramBackgroundType;
            simDiagramControl.MainForm = project.ApplicationProcessor.MainApplicationForm as MainForm;
            // The control stays hidden until a diagram has been bound or picked, so an empty
            // canvas is never shown.
            simDiagramControl.Visible = false;

            // Registers the control as a context editor with the application; OnFormClosed undoes
            // this with LeaveContextEditor, so each opened dialog must close for the registration
            // to be released.
            project.ApplicationProcessor.EnterContextEditor(simDiagramControl);
            editedViewDefinition = viewDefinition;
            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            var localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            // The toolbar is added to the panel after the fill-docked diagram control, so WinForms
            // docks it first: it takes the top strip and the diagram fills the rest.
            panel.Controls.Add(mainToolbar);

            // The trailing true makes each button a checkable toggle; UpdateToolCheck keeps
            // exactly the button for the active tool checked.
            panButton = mainToolbar.AddButton("Pan", SvgIcon.FromBytes(Resources.Pan), PanButton_Click, true);
            zoomButton = mainToolbar.AddButton("Zoom", SvgIcon.FromBytes(Resources.ZoomIn1), ZoomButton_Click, true);
            selectButton = mainToolbar.AddButton("Select", SvgIcon.FromBytes(Resources.Selection), SelectButton_Click, true);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Without a definition the dialog opens with no diagram selected and the default
            // absolute-bounds option.
            if (editedViewDefinition != null)
                BindData(editedViewDefinition);
        }

        private void BindData(DiagramViewDefinition viewDefinition)
        {
            // If the stored Type is neither value, both radio buttons end up unchecked.
            absoluteBoundsRadioButton.Checked = viewDefinition.Type == DiagramViewType.AbsoluteBounds;
            fitViewForSelectionRadioButton.Checked = viewDefinition.Type == DiagramViewType.FitViewToHighlightedElements;

            // The definition's diagram may not be in the list yet, so it is added first; otherwise
            // selecting it would not find a matching item.
            if (!diagramComboBox.Items.Contains(viewDefinition.Diagram))
                diagramComboBox.AddItem(viewDefinition.Diagram);
            diagramComboBox.SelectedItem = viewDefinition.Diagram;
            
            // The diagram is selected first so the selection-change handler has already loaded it
            // into the control when the stored bounds and highlighted elements are applied.
            simDiagramControl.ZoomView(viewDefinition.GetDiagramViewBounds());
            simDiagramControl.SelectElements(viewDefinition.HighlightedElements);
            simDiagramControl.Visible = true;
        }

        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            DiagramPickerForm pickerForm = new DiagramPickerForm(project);
            try {
                if (pickerForm.ShowDialog(this) == DialogResult.OK) {
                    if (!diagramComboBox.Items.Contains(pickerForm.Diagram))
                        diagramComboBox.AddItem(pickerForm.Diagram);
                    diagramComboBox.SelectedItem = pickerForm.Diagram;
                }
            }
            finally {
                pickerForm.Dispose();
            }
        }

        private void ZoomControl_Zoomed(object sender, System.EventArgs e)
        {
            // If setting zoomControl.Zoom in SimDiagramControl_ZoomChanged raises Zoomed again,
            // this equality check ends the round trip instead of zooming the control again.
            if (simDiagramControl.Zoom != zoomControl.Zoom) {
                simDiagramControl.Zoom = zoomControl.Zoom;
                simDiagramControl.Invalidate();
            }
        }

        private void PanButton_Click(object sender, System.EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(DiagramControlToolCatalog.PanTool);
            UpdateToolCheck();
        }

        private void UpdateToolCheck()
        {
            zoomButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == DiagramControlToolCatalog.ZoomTool;
            panButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == DiagramControlToolCatalog.PanTool;
            selectButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == CommonToolCatalog.SelectionTool;
        }

        private void ZoomButton_Click(object sender, System.EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(DiagramControlToolCatalog.ZoomTool);
            UpdateToolCheck();
        }

        private void SelectButton_Click(object sender, System.EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(CommonToolCatalog.SelectionTool);
            UpdateToolCheck();
        }

        private void SimDiagramControl_ZoomChanged(object sender, System.EventArgs e)
        {
            zoomControl.Zoom = simDiagramControl.Zoom;
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Takes a snapshot of what the control shows right now. The selection is copied into a
            // new list, so later selection changes in the control do not alter the result. The OK
            // button's DialogResult then closes the dialog.
            result = new DiagramViewDefinition(project);
            result.Diagram = simDiagramControl.Diagram;
            result.ViewBounds = simDiagramControl.CanvasProcessor.DisplayedBounds;
            result.HighlightedElements = new List<IConcreteDiagramElement>(simDiagramControl.CanvasProcessor.Selection.Elements);

            // The two radio buttons share one container, so at most one is checked and the second
            // test never overrides the first.
            if (absoluteBoundsRadioButton.Checked)
                result.Type = DiagramViewType.AbsoluteBounds;

            if (fitViewForSelectionRadioButton.Checked)
                result.Type = DiagramViewType.FitViewToHighlightedElements;
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The null-conditional keeps closing from failing when project is null.
            project?.ApplicationProcessor.LeaveContextEditor(simDiagramControl);
        }

        private void DiagramComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var selectedDiagram = diagramComboBox.SelectedItem as Diagram;
            // A null selection or an item that is not a Diagram leaves the control as it was.
            if (selectedDiagram != null) {
                simDiagramControl.Diagram = selectedDiagram;
                simDiagramControl.Visible = simDiagramControl.Diagram != null;
            }
        }

        public override string LocalizedFormName => "DiagramPositionPicker";

        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item panButton, zoomButton, selectButton;
        private Project project;
        private DiagramViewDefinition editedViewDefinition, result;
        private Button okButton;
        private Button cancelButton;
        private Button browseButton;
        private ThemedComboBox diagramComboBox;
        private Label diagramLabel;
        private Panel panel;
        private SimDiagramControl simDiagramControl;
        private GarreTix.Controls.ZoomControl.ZoomControl zoomControl;
        private Label typeLabel;
        private RadioButton absoluteBoundsRadioButton;
        private RadioButton fitViewForSelectionRadioButton;

        public DiagramViewDefinition Result => result;
    }
}
