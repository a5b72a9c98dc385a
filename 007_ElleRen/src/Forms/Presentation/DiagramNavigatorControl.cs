/*
 * Shows diagrams inside a read-only embedded diagram control, topped by a toolbar for paging
 * through views and picking the pan, zoom or selection tool. Callers either show one diagram or
 * pass a list of view definitions. Each view combines a diagram, an optional rectangle to zoom to
 * and the elements to select. An index into that list drives the next and previous buttons, and
 * the list must have been supplied through Show(IList) before either is used. Tool buttons change
 * the diagram control's associated processor tool and then refresh which button appears checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Presentation;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl.Tools;
using ElleRen.Properties;

namespace ElleRen.Forms.Presentation
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class DiagramNavigatorControl : UserControl
    {
        /// <summary>
        /// Last non-null diagram passed to Show(Diagram), or set directly through the property; the
        /// view navigation does not update it.
        /// </summary>
        private Core.Projecting.Diagram diagram;
        /// <summary>
        /// Set only by Show(IList) with a non-empty list; NextView and PreviousView index into it
        /// and throw while it is still null.
        /// </summary>
        private IList<DiagramViewDefinition> diagramViews;
        private int diagramViewIndex;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Core.Projecting.Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public DiagramNavigatorControl()
        {
            // The designer call creates simDiagramControl, so it must run before the settings
            // below override the background it configured.
            InitializeComponent();
            simDiagramControl.BackgroundColor1 = Settings.Default.DefaultDiagramBackgroundColor1;
            simDiagramControl.BackgroundColor2 = Settings.Default.DefaultDiagramBackgroundColor2;
            simDiagramControl.BackgroundType = Settings.Default.DefaultDiagramBackgroundType;
            InitializeToolbar();
        }

        

        private void InitializeToolbar()
        {
            // The toolbar receives this localizer, and each button is added under a key such as
            // "PreviousView" or "Pan".
            var localizer = Localizer.Instance.GetSpecializedLocalizer("PresentationForm", "Form");

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            // Docked to the top, beside the fill-docked diagram control added by the designer,
            // which takes the remaining area.
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);

            previousViewButton = mainToolbar.AddButton("PreviousView", Svg.SvgIcon.FromBytes(Resources.GoLeft), PreviousViewButton_Click, false);
            nextViewButton = mainToolbar.AddButton("NextView", Svg.SvgIcon.FromBytes(Resources.GoRight), NextViewButton_Click, false);
            mainToolbar.AddSeparator();
            panButton = mainToolbar.AddButton("Pan", Svg.SvgIcon.FromBytes(Resources.Pan), PanButton_Click, true);
            zoomButton = mainToolbar.AddButton("Zoom", Svg.SvgIcon.FromBytes(Resources.ZoomIn1), ZoomButton_Click, true);
            selectButton = mainToolbar.AddButton("Select", Svg.SvgIcon.FromBytes(Resources.Selection), SelectButton_Click, true);
            mainToolbar.AddSeparator();
            closeButton = mainToolbar.AddButton("Close", Svg.SvgIcon.FromBytes(Resources.CloseWindow1), CloseButton_Click, true);
        }

        private BetterToolbar mainToolbar;
        private Item previousViewButton;
        private Item nextViewButton;
        private Item panButton;
        private Item zoomButton;
        private Item selectButton;
        private Item closeButton;

        public void Show()
        {
            Show((Core.Projecting.Diagram)null);
        }

        public void Show(Core.Projecting.Diagram diagram)
        {
            // A null argument leaves the stored Diagram field as it was.
            if (diagram != null)
                this.diagram = diagram;
            ShowDiagram(diagram);
            Visible = true;
        }

        /// <summary>
        /// An empty list is ignored: the previous list, index and visibility stay as they were. A
        /// null list throws on Count.
        /// </summary>
        public void Show(IList<DiagramViewDefinition> diagramViews)
        {
            if (diagramViews.Count > 0)
            {
                this.diagramViews = diagramViews;
                diagramViewIndex = 0;
                var item = diagramViews[diagramViewIndex];
                ShowDiagramView(item);
                Visible = true;
            }
        }

        public void NextView()
        {
            // Clamped at the last view: with 3 views and index 2, Min(2, 3) keeps index 2 and
            // redisplays the same view.
            diagramViewIndex = Math.Min(diagramViews.Count - 1, diagramViewIndex + 1);
            var item = diagramViews[diagramViewIndex];
            ShowDiagramView(item);
        }

        public void PreviousView()
        {
            // Clamped at 0, so pressing previous on the first view shows it again.
            diagramViewIndex = Math.Max(0, diagramViewIndex - 1);
            var item = diagramViews[diagramViewIndex];
            ShowDiagramView(item);
        }

        /// <summary>
        /// The diagram is switched first, so the zoom and selection apply to the new diagram. An
        /// empty bounds rectangle means the view has no stored region, so the whole diagram is
        /// fitted instead.
        /// </summary>
        private void ShowDiagramView(DiagramViewDefinition diagramView)
        {
            ShowDiagram(diagramView.Diagram);
            Rectangle bounds = diagramView.GetDiagramViewBounds();
            if (bounds.IsEmpty)
                simDiagramControl.ZoomView(ZoomType.FitToWindow);
            else
                simDiagramControl.ZoomView(bounds);
            simDiagramControl.SelectElements(diagramView.HighlightedElements);
        }

        /// <summary>
        /// Skipped when the control already shows this diagram, so stepping between views of one
        /// diagram only rezooms and reselects. Otherwise the main form and context editor are set
        /// before the diagram is assigned and redrawn. The as cast leaves MainForm null when the
        /// application form is not a MainForm.
        /// </summary>
        private void ShowDiagram(Core.Projecting.Diagram diagram)
        {
            if (diagram != simDiagramControl.Diagram)
            {
                simDiagramControl.MainForm = diagram.Project.ApplicationProcessor.MainApplicationForm as MainForm;
                diagram.Project.ApplicationProcessor.EnterContextEditor(simDiagramControl);
                simDiagramControl.Diagram = diagram;
                simDiagramControl.Refresh();
            }
        }

        /// <summary>
        /// Each tool handler dereferences AssociatedProcessor, so it must be non-null by the time a
        /// tool button is clicked.
        /// </summary>
        private void PanButton_Click(object sender, EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(DiagramControlToolCatalog.PanTool);
            UpdateToolCheck();
        }

        /// <summary>
        /// Each of the three buttons is compared with the active tool, so at most one shows as
        /// checked, and none does when some other tool is active.
        /// </summary>
        private void UpdateToolCheck()
        {
            zoomButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == DiagramControlToolCatalog.ZoomTool;
            panButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == DiagramControlToolCatalog.PanTool;
            selectButton.Checked = simDiagramControl.AssociatedProcessor.ActiveTool == CommonToolCatalog.SelectionTool;
        }

        private void ZoomButton_Click(object sender, EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(DiagramControlToolCatalog.ZoomTool);
            UpdateToolCheck();
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            simDiagramControl.AssociatedProcessor.SetActiveTool(CommonToolCatalog.SelectionTool);
            UpdateToolCheck();
        }

        /// <summary>
        /// Only hides the control; the diagram, view list and index are kept, so a later Show
        /// resumes from them.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void PreviousViewButton_Click(object sender, EventArgs e)
        {
            PreviousView();
        }

        private void NextViewButton_Click(object sender, EventArgs e)
        {
            NextView();
        }
    }
}
