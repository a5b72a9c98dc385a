/*
 * Hosts one diagram in a child window of the main form, showing it in two SimDiagramControl views
 * stacked in a horizontal split container whose upper pane starts collapsed. The lower view is the
 * primary one: selection, zoom, draw area and status bar data are read from it and relayed to
 * MainForm, and its selection and zoom are mirrored into the upper view whenever that view is
 * visible. For matrix and requirement diagrams, a tab switch at the bottom toggles between a
 * table-style editor and the split diagram views. Choice requests from either view's canvas
 * processor appear in an inline message panel, whose answers run commands on the project and can
 * be remembered in user settings. Zoom and scroll position are written back into the diagram on
 * close and restored on load.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Controls.ModelPathBar;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Diagrams.Matrices;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Searching;
using ElleRen.DiagramControl;
using ElleRen.Editors.MatrixEditor;
using ElleRen.Editors.RequirementsEditor;
using DiagramEventArgs = ElleRen.Core.Projecting.DiagramEventArgs;
using ApplicationRenderer = ElleRen.Core.ApplicationRenderer;

#endregion

namespace ElleRen.Forms
{
    public class EditorForm : MainFormChild, ILocalizable, IThumbnailForm, IDiagramControlForm
    {
        #region Private data fields

        /// <summary>
        /// The edited diagram, assigned through the Diagram setter so the editor switch is rebuilt.
        /// Filter, thumbnail, commit and Dispose code read it without a null check.
        /// </summary>
        private Diagram diagram;
        /// <summary>
        /// Marks the cached thumbnail as stale. It starts true so the first GetThumbnail call
        /// renders, is set again on every activation and deactivation, and is cleared after each
        /// render.
        /// </summary>
        private bool diagramChanged = true;
        private Image thumbnail;
        /// <summary>
        /// Maps each editor tab to the control it shows; SwitchToEditor makes only the matching
        /// entry visible. EditorType.Diagram always maps to the split container holding both
        /// diagram views.
        /// </summary>
        private readonly Dictionary<EditorType, Control> editors = new Dictionary<EditorType, Control>();

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private SimDiagramControl diagramControl;
        private GarreTix.Controls.StyledPanel.StyledPanel filterPanel;
        private System.Windows.Forms.Button removeFilterButton;
        private System.Windows.Forms.Label filterWarningLabel;
        private SimDiagramControl diagramControl2;
        private System.Windows.Forms.SplitContainer splitContainer;
        private ElleRen.Controls.TabSwitch.TabSwitch editorSwitch;
        private ElleRen.Controls.ModelPathBar.ModelPathBar navigationBar;
        private ElleRen.Controls.MessageBoxPanel.MessageBoxPanel messageBoxPanel;

        #endregion

        /// <summary>
        /// Creates the controls, gives both views the main form, and overrides the designer colors
        /// of the navigation bar and filter banner with the application renderer colors. The arrow
        /// color is the foreground at alpha 128, about half opacity. User settings are then copied
        /// onto both views.
        /// </summary>
        public EditorForm(MainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            diagramControl.MainForm = mainForm;
            diagramControl2.MainForm = mainForm;

            navigationBar.BackColor = ApplicationRenderer.NavigationBarBackgroundColor;
            navigationBar.ForeColor = ApplicationRenderer.NavigationBarForeColor;
            navigationBar.TextColor = ApplicationRenderer.NavigationBarForeColor;
            navigationBar.ArrowColor = Color.FromArgb(128, ApplicationRenderer.NavigationBarForeColor);

            this.filterPanel.BackColor = ApplicationRenderer.FilterBarBackgroundColor;
            this.filterPanel.ForeColor = ApplicationRenderer.FilterBarForeColor;

            SetSettings();
        }

        /// <summary>
        /// Chains to the other constructor first, so the navigation bar and editor switch exist
        /// before the Diagram setter uses them. Both views show the same diagram; the name and
        /// filter handlers subscribed here are removed in Dispose.
        /// </summary>
        public EditorForm(MainForm mainForm, Diagram diagram)
            : this(mainForm)
        {
            Diagram = diagram;
            Text = this.diagram.Name;
            diagramControl.Diagram = diagram;
            diagramControl2.Diagram = diagram;
            this.diagram.NameChanged += diagram_NameChanged;
            this.diagram.FilterChanged += diagram_FilterChanged;
        }

        /// <summary>
        /// Setting it updates the window title, points the navigation bar at the diagram and
        /// rebuilds the editor tabs through InitializeEditorSwitch.
        /// </summary>
        public Diagram Diagram
        {
            private set
            {                                
                diagram = value;

                Text = diagram.Name;
                navigationBar.NavigatedItem = diagram;
                            
                InitializeEditorSwitch();
            }
            get
            {
                return diagram;
            }
        }

        public SimDiagramControl DiagramControl { get { return diagramControl; } }

        internal SimDiagramControl DiagramControl2 { get { return diagramControl2; } }

        #region events

        public delegate void DiagramDrawAreaChangedEventHandler(
            Object sender, EventArgs e);

        /// <summary>
        /// Raised through OnDiagramDrawAreaChanged with this form as the sender.
        /// </summary>
        public event DiagramDrawAreaChangedEventHandler DiagramDrawAreaChanged;

        protected virtual void OnDiagramDrawAreaChanged(EventArgs e)
        {
            if (DiagramDrawAreaChanged != null)
            {
                DiagramDrawAreaChanged(this, e);
            }
        }

        #endregion

        #region Access properties + methods

        internal RectangleF DiagramDrawArea
        {
            get { return diagramControl.DrawArea; }
        }

        internal RectangleF ZoomedDiagramDrawArea
        {
            get { return diagramControl.ZoomedDrawArea; }
        }

        public Tool ActiveTool
        {
            get { return CanvasProcessor.ActiveTool; }
        }

        /// <summary>
        /// The upper view counts as active only while it is both visible and focused; in every
        /// other case, including when neither view has focus, the lower view is returned.
        /// CanvasProcessor, EditedField, highlighting, delete, paste and navigation all route
        /// through this choice.
        /// </summary>
        public SimDiagramControl ActiveDiagramControl
        {
            get
            {
                if (diagramControl2.Visible && diagramControl2.Focused)
                    return diagramControl2;
                return diagramControl;
            }
        }

        public DiagramNavigableField EditedField
        {
            get { return ActiveDiagramControl.EditedField; }
        }

        /// <summary>
        /// Unlike the editing members, the selection members always read the lower view, whichever
        /// view is active.
        /// </summary>
        public IEnumerable<IConcreteDiagramElement> SelectedElements
        {
            get { return diagramControl.Selection.Elements; }
        }

        public IConcreteDiagramElement SelectedElement
        {
            get { return diagramControl.Selection.Element; }
        }

        #endregion
                                          
        /// <summary>
        /// Without the full editing feature, only the lower view is restricted: positions are
        /// locked, field editing is off and the context bar is hidden. A loaded diagram then gets
        /// its saved zoom and view location back; the location is rounded to whole pixels.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if(!ApplicationInfo.IsAvailableFeature(ApplicationFeature.FullEditing))
            {
                diagramControl.LockedPositions = true;
                diagramControl.AllowedFieldEditing = false;
                diagramControl.ContextBarVisible = false;
            }            

            if (diagram != null)
            {
                diagramControl.Zoom = diagram.LastZoom;
                diagramControl.NavigateViewTo(Point.Round(diagram.LastViewLocation));
            }
                         
            // The navigation bar collapses into the lower view's right panel, and its state comes
            // from the ShowNavigationBar setting that navigationBar_CollapsedChanged writes.
            navigationBar.CollapsedContainer = diagramControl.rightPanel;          
            navigationBar.IsCollapsed = Properties.Settings.Default.ShowNavigationBar;

            // Both canvas processors feed the same handler, so questions from either view end up
            // in the single message panel.
            diagramControl.CanvasProcessor.OptionChoiceRequested += CanvasProcessor_OptionChoiceRequested;
            diagramControl2.CanvasProcessor.OptionChoiceRequested += CanvasProcessor_OptionChoiceRequested;
            
            messageBoxPanel.OptionChosen += MessageBoxPanel_OptionChosen;
        }

        /// <summary>
        /// When an option was picked, it is first remembered if requested, then its command, if
        /// any, is executed on the project. Queued follow-up questions are shown one at a time:
        /// with three queued, the first is displayed and the other two are stored back as the
        /// panel's queue for the next answer.
        /// </summary>
        private void MessageBoxPanel_OptionChosen(object sender, ChoiceEventArgs e)
        {
            if (e.Result != null && e.Result.SelectedOption != null)
            {
                if(e.Result.RememberChoice)
                {
                    RememberMessagePanelChoice(e);
                }

                var command = e.Result.SelectedOption.Command;
                if (command != null)
                {                    
                    MainForm.Project.Execute(command);                    
                }
            }

            if(e.NextChoices != null && e.NextChoices.Count > 0)
            {
                var nextChoice = e.NextChoices.First();
                messageBoxPanel.NextChoices = e.NextChoices.Skip(1).ToList();
                messageBoxPanel.ShowChoices(nextChoice.ChoiceName, nextChoice.Question, nextChoice.Parameter,nextChoice.AllowRemember, nextChoice.Options.ToArray());
            }
        }

        /// <summary>
        /// Only the "InflateContainer" choice is persisted: its option value must be a bool, true
        /// stored as DialogResult.Yes and false as DialogResult.No. Any other choice name is
        /// ignored.
        /// </summary>
        private void RememberMessagePanelChoice(ChoiceEventArgs e)
        {
            if(!e.Result.RememberChoice)
            {
                return;
            }

            if(e.ChoiceName == "InflateContainer")
            {
                bool answer = (bool) e.Result.SelectedOption.Value;
                if(answer)
                {                    
                    Properties.Settings.Default.InflateContainerMsgBox = DialogResult.Yes;
                }
                else
                {
                    Properties.Settings.Default.InflateContainerMsgBox = DialogResult.No;
                }
            }
        }

        /// <summary>
        /// Turns the remembered setting back into a default option: for "InflateContainer" it
        /// returns the option whose bool value equals (setting == Yes), so a stored No or any other
        /// stored value selects the false option. Returns null for other names or when no option
        /// matches.
        /// </summary>
        private ChoiceOption GetDefaultMessagePanelOption(ChoiceEventArgs e)
        {
            if (e.ChoiceName == "InflateContainer")
            {
                bool remembered = Properties.Settings.Default.InflateContainerMsgBox == DialogResult.Yes;

                return e.Options.FirstOrDefault(x => (bool) x.Value == remembered);
            }

            return null;
        }

        /// <summary>
        /// The request is answered asynchronously: the default is filled from remembered settings,
        /// the question and any queued follow-ups go to the panel, and Result is set to null so the
        /// requester gets no answer now. The user's pick is handled later in
        /// MessageBoxPanel_OptionChosen.
        /// </summary>
        private void CanvasProcessor_OptionChoiceRequested(object sender, ChoiceEventArgs e)
        {
            e.DefaultOption = GetDefaultMessagePanelOption(e);

            this.messageBoxPanel.NextChoices = e.NextChoices;
            this.messageBoxPanel.ShowChoices(e.ChoiceName, e.Question, e.Parameter, e.AllowRemember, e.Options.ToArray());
            e.Result = null;
        }

        /// <summary>
        /// Entering the context editor uses whichever view is active at activation time;
        /// OnDeactivate leaves it for the view active at that moment.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            MainForm.NotifyFormActivation(this);        
            this.CanvasProcessor.Context.EnterContextEditor(ActiveDiagramControl);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.CanvasProcessor.Context.LeaveContextEditor(ActiveDiagramControl);
        }

        /// <summary>
        /// Focuses the active view and, when that view has an associated processor, enters that
        /// processor's context editor for it.
        /// </summary>
        public override void ActivateDefaultControl()
        {
            if (ActiveDiagramControl != null)
            {
                ActiveDiagramControl.Focus();
                if (ActiveDiagramControl.AssociatedProcessor != null)
                {
                    ActiveDiagramControl.AssociatedProcessor.EnterContextEditor(ActiveDiagramControl);
                }
            }
        }

        /// <summary>
        /// The title and the main form's window tabs follow renames of the diagram.
        /// </summary>
        private void diagram_NameChanged(object sender, EventArgs e)
        {
            Text = diagram.Name;
            MainForm.UpdateWindowsTabSwitch();
        }

        /// <summary>
        /// A filter change shows or hides the banner and repaints both views.
        /// </summary>
        private void diagram_FilterChanged(object sender, EventArgs e)
        {
            UpdateFilterPanel();
            InvalidateDiagram();
        }

        public void UpdateMainLayout(MainForm mainForm)
        {
            mainForm.OnActiveDiagramItemChanged(diagramControl.Selection.Element);
        }

        /// <summary>
        /// The lower view's selection goes to the main form both as the single active item and as
        /// the full element list, then is mirrored into the upper view when that view is shown.
        /// Nothing happens while MainForm is null.
        /// </summary>
        private void umlDiagram_SelectionChanged(object sender, EventArgs e)
        {
            if (MainForm != null)
            {
                MainForm.OnActiveDiagramItemChanged(diagramControl.Selection.Element);
                MainForm.OnSelectionChanged(diagramControl.Selection.CurrentSelection.Elements);

                if (diagramControl2.Visible)
                {
                    diagramControl2.SynchronizeSelectionWith(diagramControl);
                    diagramControl2.Invalidate();
                }
            }
        }

        /// <summary>
        /// Applies one zoom factor to both views, skipping the upper one when hidden, then reports
        /// the lower view's zoomed draw area and refreshes the rulers of both.
        /// </summary>
        public void ApplyZoom(float zoom)
        {
            diagramControl.Zoom = zoom;
            diagramControl.Invalidate();
            
            if (diagramControl2.Visible)
            {
                diagramControl2.Zoom = zoom;
                diagramControl2.Invalidate();
            }

            MainForm.DrawAreaChanged(diagramControl.ZoomedDrawArea);
            UpdateRulers();
        }

        /// <summary>
        /// Localizes the banner label and button under the "EditorForm" form name and "Form"
        /// section, then lets both views localize themselves.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            var result = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            result.Localize("FilterWarning", filterWarningLabel);
            result.Localize("RemoveFilter", removeFilterButton);
            
            DiagramControl.ApplyLocalization();
            DiagramControl2.ApplyLocalization();

            return result;
        }

        public override string LocalizedFormName
        {
            get { return "EditorForm"; }
        }

        /// <summary>
        /// Zoom and scroll position are saved into the diagram before the window hides, so OnLoad
        /// can restore them when the diagram is opened again.
        /// </summary>
        private void EditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CommitUnsavedWork();
            Visible = false;
            MainForm.UpdateWindowsTabSwitch();
        }

        /// <summary>
        /// Reselects in the active view but reports the lower view's element to the main form.
        /// </summary>
        internal void ReselectItem()
        {
            ActiveDiagramControl.Reselect();
            MainForm.OnActiveDiagramItemChanged(diagramControl.Selection.Element);
        }

        /// <summary>
        /// Opening a diagram from inside the view is delegated to the main form by the diagram's
        /// Uid.
        /// </summary>
        private void umlDiagram_DiagramOpening(object sender, DiagramEventArgs e)
        {
            MainForm.NavigateToFolderOrDiagram(e.Diagram.Uid);
        }

        /// <summary>
        /// Reloads the icon from resources and marks the thumbnail stale on every activation. Under
        /// Mono the MDI child activation handler is called explicitly here.
        /// </summary>
        private void EditorForm_Activated(object sender, EventArgs e)
        {
            Icon = ((Icon)(new ComponentResourceManager(typeof(EditorForm)).GetObject("$this.Icon")));
            diagramChanged = true;

            if (Framework.IsRunningOnMono())
                MainForm.MainForm_MdiChildActivate(this, new EventArgs());

            MainForm.NotifyFormActivation(this);
        }

        /// <summary>
        /// The banner is visible exactly when the diagram has a filter.
        /// </summary>
        private void UpdateFilterPanel()
        {
            if (diagram.Filter == null)
                filterPanel.Visible = false;
            else
                filterPanel.Visible = true;
        }

        /// <summary>
        /// Refresh repaints at once, while InvalidateDiagram below only queues a repaint; in both,
        /// a hidden upper view is skipped.
        /// </summary>
        public void RefreshDiagram()
        {
            diagramControl.Refresh();
            if(diagramControl2.Visible)
            {
                diagramControl2.Refresh();
            }
        }

        public void InvalidateDiagram()
        {
            diagramControl.Invalidate();
            if (diagramControl2.Visible)
            {
                diagramControl2.Invalidate();
            }
        }

        /// <summary>
        /// Reapplies user settings to both views, then invalidates the form together with all child
        /// controls.
        /// </summary>
        public void NotifySettingsChange()
        {
            SetSettings();
            Invalidate(true);
        }

        /// <summary>
        /// Copies the same user settings onto both views, so the panes never differ in background,
        /// grid, snapping, indicators, paper, rulers or rendering quality. Called from the
        /// constructor and NotifySettingsChange.
        /// </summary>
        private void SetSettings()
        {
            foreach (SimDiagramControl umlDiagram in new[]{diagramControl, diagramControl2})
            {
                umlDiagram.BackgroundColor1 = Properties.Settings.Default.DiagramBackgroundColor1;
                umlDiagram.BackgroundColor2 = Properties.Settings.Default.DiagramBackgroundColor2;

                umlDiagram.GridSettings.VerticalSpacing = Properties.Settings.Default.GridVerticalSpacing;
                umlDiagram.GridSettings.HorizontalSpacing = Properties.Settings.Default.GridHorizontalSpacing;
                umlDiagram.GridSettings.VisibleGrid = Properties.Settings.Default.ShowGrid;
                umlDiagram.GridSettings.SnapToGrid = Properties.Settings.Default.SnapToGrid;
                umlDiagram.GridSettings.SnapToBorders = Properties.Settings.Default.SnapToBorders;
                umlDiagram.GridSettings.SnapToCenter = Properties.Settings.Default.SnapToCenters;
                umlDiagram.GridSettings.SnapToPreferredSizes = Properties.Settings.Default.SnapToPreferredSizes;
                umlDiagram.GridSettings.SnapToPreferredDistance = Properties.Settings.Default.SnapToPreferredDistance;
                umlDiagram.GridSettings.SnapToBorderSnapPoints = Properties.Settings.Default.SnapToBorderPoints;
                umlDiagram.GridSettings.SnappingDistance = Properties.Settings.Default.AutoSnapLinesSnappingDistance;
                umlDiagram.GridSettings.GridType = Properties.Settings.Default.GridType;


                umlDiagram.ShowAssociatedDiagrams = Properties.Settings.Default.ShowAssociatedDiagrams;
                umlDiagram.ShowMultipleUsageOfElement = Properties.Settings.Default.ShowMultipleUsage;
                umlDiagram.ShowDocumentationIndicator = Properties.Settings.Default.ShowDocumentationIndicator;
                umlDiagram.ShowCreatorsAndParticipants = Properties.Settings.Default.ShowCreatorsAndParticipants;

                umlDiagram.ShowDiagramBorders = Properties.Settings.Default.ShowDiagramBorders;
                umlDiagram.ShowPaper = Properties.Settings.Default.ShowDiagramPaper;

                umlDiagram.ShowRulers = Properties.Settings.Default.ShowRulers;

                umlDiagram.RenderingQuality = Properties.Settings.Default.RenderingQuality;
                umlDiagram.AntiAliasing = Properties.Settings.Default.RenderingAntiAliasing;
            }
        }

        public void NavigateToElement(IConcreteDiagramElement element, Boolean selectElement)
        {
            ActiveDiagramControl.NavigateToElement(element, selectElement);
        }

        /// <summary>
        /// The lower view's zoom and zoomed draw area go to the main form, and the zoom is copied
        /// into the upper view when it is shown. diagramControl2_ZoomChanged copies in the other
        /// direction.
        /// </summary>
        private void umlDiagram_ZoomChanged(object sender, EventArgs e)
        {
            MainForm.ZoomChanged(diagramControl.Zoom);
            MainForm.DrawAreaChanged(diagramControl.ZoomedDrawArea);
            if(diagramControl2.Visible)
            {
                diagramControl2.SynchronizeZoomWith(DiagramControl);
            }
        }

        /// <summary>
        /// Skipped while MainForm is null, like the other lower-view relays.
        /// </summary>
        void umlDiagram_DrawAreaChanged(object sender, EventArgs e)
        {
            if (MainForm != null)
                MainForm.DrawAreaChanged(diagramControl.ZoomedDrawArea);
        }

        private void umlDiagram_ItemChanged(object sender, ItemChangeEventArgs e)
        {
            if (MainForm != null)
                MainForm.OnActiveDiagramItemChanged(diagramControl.Selection.Element);
        }

        /// <summary>
        /// Cancels the filter and repaints the lower view; UpdateFilterPanel then rereads the
        /// diagram's filter to decide whether the banner stays.
        /// </summary>
        private void cancelFilterButton_Click(object sender, EventArgs e)
        {
            diagram.CancelFilter();
            diagramControl.Invalidate();
            UpdateFilterPanel();
        }

        internal void SelectElements(IEnumerable<IConcreteDiagramElement> elements)
        {
            diagramControl.SelectElements(elements);
        }

        /// <summary>
        /// Draws a one-pixel black line along the banner's bottom edge. Subtracting 1 keeps it
        /// inside the panel: in a 30-pixel-high banner the line lies at y = 29.
        /// </summary>
        private void filterPanel_PaintBackground(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            var rect = new RectangleF(0, 0, filterPanel.Width - 1, filterPanel.Height - 1);
            g.DrawLine(Pens.Black, new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom));
        }

        #region IThumbnailForm Members

        /// <summary>
        /// Renders a 160×120 thumbnail at the form's DPI only when it is stale or missing and
        /// otherwise returns the cached image. Because activation and deactivation both mark it
        /// stale, the next request after a focus change renders again.
        /// </summary>
        public Image GetThumbnail()
        {
            if (diagramChanged || thumbnail == null)
            {
                thumbnail = BitmapDiagramExporter.GetThumbnail(diagram, new Size(160, 120), this.DeviceDpi);
                diagramChanged = false;
            }
            return thumbnail;
        }

        public bool MaintainAspectRatio()
        {
            return false;
        }

        #endregion

        private void EditorForm_Deactivate(object sender, EventArgs e)
        {
            diagramChanged = true;
        }

        /// <summary>
        /// Clicking the splitter strip drawn inside a view uncollapses the upper pane, revealing
        /// the second view.
        /// </summary>
        private void umlDiagram_SplitterClicked(object sender, EventArgs e)
        {
            splitContainer.Panel1Collapsed = false;
        }

        /// <summary>
        /// Reacts only while the split container itself has focus. The upper view's SplitterMoved
        /// event is also routed here.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitContainer.Focused)
            {
                UpdateSplitContainer();
            }
        }

        /// <summary>
        /// A pane dragged below 25 pixels is collapsed and the splitter strip is handed to the
        /// remaining view so it can be reopened. The upper pane is checked first: at 20 pixels it
        /// collapses and the lower view shows the strip; if only the lower pane is under 25, it
        /// collapses and the upper view shows the strip. Otherwise nothing changes.
        /// </summary>
        private void UpdateSplitContainer()
        {
            if (splitContainer.Panel1.Height < 25)
            {
                splitContainer.Panel1Collapsed = true;
                diagramControl.ShowHorizontalSplitter = true;
                diagramControl2.ShowHorizontalSplitter = false;
                return;
            }
            if (splitContainer.Panel2.Height < 25)
            {
                splitContainer.Panel2Collapsed = true;
                diagramControl.ShowHorizontalSplitter = false;
                diagramControl2.ShowHorizontalSplitter = true;
                return;
            }
        }

        /// <summary>
        /// Clamps SplitY to the range 0 to the container height before moving the splitter: in a
        /// 303-pixel container, -15 becomes 0 and 500 becomes 303.
        /// </summary>
        private void umlDiagram_SplitterMoving(object sender, SplitterEventArgs e)
        {
            splitContainer.SplitterDistance = Math.Min(Math.Max(e.SplitY, 0), splitContainer.Height);
        }

        private void umlDiagram_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitContainer.Focused)
            {
                UpdateSplitContainer();
            }
        }

        private void umlDiagram_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// With no mouse button pressed, the status bar shows the cursor converted to diagram
        /// coordinates. While a button is held it shows bounds instead: the non-empty
        /// SelectionBounds, otherwise the single selected element's bounds, or for several elements
        /// the selection group's bounds via a cast to ConcreteDiagramElement. The element count is
        /// sent in every case.
        /// </summary>
        private void UpdateStatusBarInfo(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None)
            {
                var position = diagramControl.GetRealLocation(e.X, e.Y);
                this.MainForm.UpdateStatusInfo(position, diagramControl.Selection.ElementCount);
            }
            else
                if (diagramControl.SelectionBounds.IsEmpty)
                {
                    if (diagramControl.Selection.ElementCount == 1)
                        this.MainForm.UpdateStatusInfo(diagramControl.Selection.Element.Bounds, diagramControl.Selection.ElementCount);
                    else
                        this.MainForm.UpdateStatusInfo(((ConcreteDiagramElement)diagramControl.Selection.Group).Bounds, diagramControl.Selection.ElementCount);
                }
                else
                    this.MainForm.UpdateStatusInfo(diagramControl.SelectionBounds, diagramControl.Selection.ElementCount);
        }

        private void umlDiagram_CursorMoved(object sender, MouseEventArgs e)
        {
            this.UpdateStatusBarInfo(e);
        }

        /// <summary>
        /// Smart keys are allowed only when the lower view is visible and agrees.
        /// </summary>
        internal bool AreAllowedDiagramSmartKeys()
        {
            return diagramControl.Visible && diagramControl.AreAllowedDiagramSmartKeys();
        }

        /// <summary>
        /// With the selection tool, smart keys are shown for the current selection. Any other tool
        /// supplies its element type and default size for candidate placement spots; if it reports
        /// no element type, nothing is shown.
        /// </summary>
        internal void ShowSmartNewLocations()
        {
            if (diagramControl.ActiveTool is SelectionTool)
            {
                diagramControl.ShowSmartKeysForSelection();
                return;
            }

            Type elementType = diagramControl.ActiveTool.GetConcreteElementType();
            SizeF elementSize = diagramControl.ActiveTool.GetDefaultSize();
            if (elementType != null)
                diagramControl.ShowSmartNewLocations(elementType, null, elementSize);
        }

        /// <summary>
        /// A key is consumed only when smart keys are allowed and the main form maps it to a tool;
        /// placement hints are then shown and true stops further handling. ChooseToolByKeys is not
        /// called at all when smart keys are not allowed, and every other key goes to standard
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!this.AreAllowedDiagramSmartKeys() || !MainForm.ChooseToolByKeys(keyData))
                return base.ProcessCmdKey(ref msg, keyData);
            
                ShowSmartNewLocations();
                return true;
        }

        /// <summary>
        /// Only when this form is not an MDI child is the key also offered to the main form's menu
        /// shortcuts, after normal handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!IsMdiChild)
                MainForm.TryUseMenuItemByShortcutKeys(e.KeyData);
        }

        private void diagramControl2_ZoomChanged(object sender, EventArgs e)
        {
            diagramControl.Zoom = diagramControl2.Zoom;
        }

        /// <summary>
        /// Upper-view item changes are reported only while that view has focus, so they do not
        /// override the lower view's active item otherwise.
        /// </summary>
        private void diagramControl2_ItemChanged(object sender, ItemChangeEventArgs e)
        {
            if (diagramControl2.Focused)
                MainForm.OnActiveDiagramItemChanged(diagramControl2.Selection.Element);
        }

        /// <summary>
        /// Both views update their rulers, whether or not the upper one is visible.
        /// </summary>
        public void UpdateRulers()
        {
            diagramControl.UpdateRulers();
            diagramControl2.UpdateRulers();
        }

        public void DeleteSelectedFromProject()
        {
            ActiveDiagramControl.DeleteSelectedElementsFromProject();
        }

        public void PasteOther()
        {
            ActiveDiagramControl.PasteOther(null);
        }

        public void HighlightElementPart(IConcreteDiagramElement element, FoundPart part, int textPosition, int textLength)
        {
            ActiveDiagramControl.HighlightElementPart(element, part, textPosition, textLength);
        }

        public void CancelHighlighting()
        {
            ActiveDiagramControl.CancelHighlighting();
        }

        /// <summary>
        /// Builds tabs and editors for the diagram kind; with no diagram it does nothing. Matrix
        /// and requirement diagrams get a docked table-style editor plus the split container, and
        /// the first tab's editor is shown. Each new editor is brought to front and then the split
        /// container is brought to front again, and SwitchToEditor hides all but the chosen one.
        /// Other diagrams register only the split container and hide the switch. Sending the switch
        /// to the back makes WinForms dock it before the fill controls, so it keeps its bottom
        /// strip.
        /// </summary>
        private void InitializeEditorSwitch()
        {
            if (diagram == null)
            {
                return;
            }

            var formLocalizer = Localizer.Instance.GetFormLocalizer(this);
            
            if (diagram is MatrixDiagram)
            {                
                editorSwitch.Tabs.Add(new TabButton(formLocalizer.Get("Matrix", true), EditorType.Matrix));
                editorSwitch.Tabs.Add(new TabButton(formLocalizer.Get("Diagram", true), EditorType.Diagram));
                                                
                editors.Clear();
                
                var matrixEditor = new MatrixEditorControl();
                matrixEditor.Dock = DockStyle.Fill;
                matrixEditor.Matrix = ((MatrixDiagram)diagram).Matrix;
                matrixEditor.Project = diagram.Project;

                Controls.Add(matrixEditor);
                matrixEditor.BringToFront();
                splitContainer.BringToFront();
               
                editors.Add(EditorType.Matrix, matrixEditor);
                editors.Add(EditorType.Diagram, splitContainer);
                
                editorSwitch.Visible = true;
                SwitchToEditor(EditorType.Matrix);
            }
            else if(diagram is RequirementDiagram)
            {
                editorSwitch.Tabs.Add(new TabButton(formLocalizer.Get("Table", true), EditorType.RequirementTable));
                editorSwitch.Tabs.Add(new TabButton(formLocalizer.Get("Diagram", true), EditorType.Diagram));

                editors.Clear();

                var editor = new RequirementsEditorControl();
                editor.Dock = DockStyle.Fill;
                editor.Diagram = diagram as RequirementDiagram;
                
                Controls.Add(editor);
                editor.BringToFront();
                splitContainer.BringToFront();

                editors.Add(EditorType.RequirementTable, editor);
                editors.Add(EditorType.Diagram, splitContainer);

                editorSwitch.Visible = true;
                SwitchToEditor(EditorType.RequirementTable);
            }
            else
            {
                editors.Clear();
                editors.Add(EditorType.Diagram, splitContainer);

                editorSwitch.Visible = false;
            }

            editorSwitch.SendToBack();
        }

        /// <summary>
        /// Clicks whose tab tag is not an EditorType are ignored.
        /// </summary>
        private void editorSwitch_TabButtonClick(object sender, TabButtonEventArgs e)
        {
            if (!(e.Button.Tag is EditorType))
            {
                return;
            }

            var editorType = (EditorType) e.Button.Tag;
            SwitchToEditor(editorType);
        }

        /// <summary>
        /// Visibility is set for every registered editor; a type not in the map hides them all.
        /// </summary>
        private void SwitchToEditor(EditorType type)
        {
            foreach(var pair in editors)
            {
                if(pair.Key == type)
                {
                    pair.Value.Visible = true;
                }
                else
                {
                    pair.Value.Visible = false;
                } 
            }
        }

        /// <summary>
        /// The upper view's selection goes to the main form and is mirrored into the lower view
        /// when that view is visible.
        /// </summary>
        private void diagramControl2_SelectionChanged(object sender, EventArgs e)
        {
            if (MainForm != null)
            {
                MainForm.OnActiveDiagramItemChanged(diagramControl2.Selection.Element);
                MainForm.OnSelectionChanged(diagramControl2.Selection.CurrentSelection.Elements);
                if (diagramControl.Visible)
                {
                    diagramControl.SynchronizeSelectionWith(diagramControl2);
                    diagramControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sends the edited field object when it is an IEditableField, and null when no field is
        /// edited or the object is of another type.
        /// </summary>
        private void diagramControl_EditedFieldChanged(object sender, EventArgs e)
        {
            if (MainForm != null)
            {
                MainForm.OnEditedFieldChanged(diagramControl.EditedField?.FieldObject as Core.Projecting.Fields.IEditableField);
            }
        }

        /// <summary>
        /// Focus entering either view, or the form itself, reports this form as active to the main
        /// form.
        /// </summary>
        private void diagramControl_Enter(object sender, EventArgs e)
        {            
            MainForm.NotifyFormActivation(this);
        }

        private void diagramControl2_Enter(object sender, EventArgs e)
        {
            MainForm.NotifyFormActivation(this);
        }

        private void EditorForm_Enter(object sender, EventArgs e)
        {
            MainForm.NotifyFormActivation(this);
        }

        /// <summary>
        /// Runs the base commit first, then stores the lower view's zoom and scroll position in the
        /// diagram for OnLoad to restore.
        /// </summary>
        public override void CommitUnsavedWork()
        {
            base.CommitUnsavedWork();

            diagram.LastZoom = diagramControl.Zoom;
            diagram.LastViewLocation = diagramControl.GetViewLocation();
        }

        /// <summary>
        /// The navigated item must implement IIdentifiable; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        private void navigationBar_Navigate(object sender, NavigationEventArgs e)
        {
            MainForm.NavigateToFolderOrDiagram(((IIdentifiable)e.NavigatedItem).Uid);
        }

        internal void ConfirmEditing()
        {
            ActiveDiagramControl.ConfirmEditing(false);
        }

        public DiagramSelectionController Selection
        {
            get { return diagramControl.Selection; }
        }

        /// <summary>
        /// Follows the active view, so the context entered in OnActivated belongs to whichever view
        /// is active then.
        /// </summary>
        public CanvasProcessor CanvasProcessor
        {
            get { return ActiveDiagramControl.CanvasProcessor; }
        }               

        public IDiagramEditor DiagramEditor => ActiveDiagramControl;

        /// <summary>
        /// Lets callers pass an Action directly; it runs synchronously on the control's UI thread
        /// through Control.Invoke.
        /// </summary>
        public void Invoke(Action method) => base.Invoke(method);

        /// <summary>
        /// Writes the collapsed state to the ShowNavigationBar setting that OnLoad reads back.
        /// </summary>
        private void navigationBar_CollapsedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ShowNavigationBar = this.navigationBar.IsCollapsed;            
        }
        
        /// <summary>
        /// Zoom and ZoomBy act on the lower view only; ZoomBy adds to the current factor, so 1.0
        /// with 0.25 becomes 1.25.
        /// </summary>
        public void Zoom(ZoomType zoomType)
        {
            diagramControl.ZoomView(zoomType);
        }

        public void ZoomBy(float zoom)
        {
            diagramControl.Zoom += zoom;
        }

        /// <summary>
        /// Designer components are released only when disposing, but the diagram's name and filter
        /// handlers are removed in every case so the diagram stops referencing this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            this.diagram.NameChanged -= this.diagram_NameChanged;
            this.diagram.FilterChanged -= this.diagram_FilterChanged;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Navigation bar and filter banner dock at the top, the message panel and editor switch at
        /// the bottom, and the split container fills the rest. The upper pane, holding
        /// diagramControl2, starts collapsed, and only the lower view starts with its splitter
        /// strip shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.diagramControl2 = new SimDiagramControl();
            this.diagramControl = new SimDiagramControl();
            this.filterPanel = new GarreTix.Controls.StyledPanel.StyledPanel();
            this.removeFilterButton = new System.Windows.Forms.Button();
            this.filterWarningLabel = new System.Windows.Forms.Label();
            this.editorSwitch = new ElleRen.Controls.TabSwitch.TabSwitch();
            this.navigationBar = new ElleRen.Controls.ModelPathBar.ModelPathBar();
            this.messageBoxPanel = new ElleRen.Controls.MessageBoxPanel.MessageBoxPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            this.editorSwitch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editorSwitch.ActiveTabIndex = 0;
            this.editorSwitch.AddButtonSize = 30;
            this.editorSwitch.AddText = null;
            this.editorSwitch.AllowCloseTabs = false;
            this.editorSwitch.AllowDrop = true;
            this.editorSwitch.AllowRenaming = false;
            this.editorSwitch.AllowResizing = false;
            this.editorSwitch.AllowTabReorder = false;
            this.editorSwitch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.editorSwitch.Location = new System.Drawing.Point(0, 353);
            this.editorSwitch.Margin = new System.Windows.Forms.Padding(4);
            this.editorSwitch.Name = "editorSwitch";
            this.editorSwitch.ScrollPositionX = 0;
            this.editorSwitch.ShowAddButton = false;
            this.editorSwitch.ShowAllTabsMenu = false;
            this.editorSwitch.ShowThumbnails = false;
            this.editorSwitch.Size = new System.Drawing.Size(564, 25);
            this.editorSwitch.TabIndex = 11;
            this.editorSwitch.TabStyle = ElleRen.Controls.TabSwitch.TabStyle.Buttons;
            this.editorSwitch.TitleHeight = 25;
            this.editorSwitch.TabButtonClick += new ElleRen.Controls.TabSwitch.TabButtonClickEventHandler(this.editorSwitch_TabButtonClick);
            this.navigationBar.ArrowColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
            this.navigationBar.BackColor = System.Drawing.Color.DodgerBlue;
            this.navigationBar.CollapsedContainer = null;
            this.navigationBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationBar.ExpandedContainer = this;
            this.navigationBar.HoverArrowColor = System.Drawing.Color.FromArgb(100, 0, 0, 0);
            this.navigationBar.IsCollapsed = false;
            this.navigationBar.Location = new System.Drawing.Point(0, 0);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.NavigatedItem = null;
            this.navigationBar.Size = new System.Drawing.Size(564, 20);
            this.navigationBar.TabIndex = 12;
            this.navigationBar.TextColor = System.Drawing.Color.White;
            this.navigationBar.Navigate += new ElleRen.Controls.ModelPathBar.ModelPathBar.NavigateEventHandler(this.navigationBar_Navigate);
            this.navigationBar.CollapsedChanged += new System.EventHandler(this.navigationBar_CollapsedChanged);
            this.messageBoxPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageBoxPanel.Location = new System.Drawing.Point(0, 378);
            this.messageBoxPanel.Name = "messageBoxPanel";
            this.messageBoxPanel.Size = new System.Drawing.Size(564, 59);
            this.messageBoxPanel.TabIndex = 15;
            this.messageBoxPanel.Visible = false;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 50);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.diagramControl2);
            this.splitContainer.Panel1Collapsed = true;
            this.splitContainer.Panel1MinSize = 10;
            this.splitContainer.Panel2.Controls.Add(this.diagramControl);
            this.splitContainer.Panel2MinSize = 10;
            this.splitContainer.Size = new System.Drawing.Size(564, 303);
            this.splitContainer.SplitterDistance = 187;
            this.splitContainer.TabIndex = 3;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            this.diagramControl2.AllowDrop = true;
            this.diagramControl2.AllowedDragAndDrop = true;
            this.diagramControl2.AllowedFieldEditing = true;
            this.diagramControl2.AntiAliasing = null;
            this.diagramControl2.AssociatedProcessor = null;
            this.diagramControl2.BackColor = System.Drawing.Color.White;
            this.diagramControl2.BackgroundColor1 = System.Drawing.Color.White;
            this.diagramControl2.BackgroundColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(127)))));
            this.diagramControl2.BackgroundType = ElleRen.Core.Projecting.BackgroundType.Gradient;
            this.diagramControl2.ContextBarVisible = true;
            this.diagramControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramControl2.Location = new System.Drawing.Point(0, 0);
            this.diagramControl2.LockedPositions = false;
            this.diagramControl2.MainForm = null;
            this.diagramControl2.Name = "diagramControl2";
            this.diagramControl2.PreferModelElement = false;
            this.diagramControl2.RenderingQuality = ElleRen.Core.Projecting.Settings.RenderingQuality.HighSpeed;
            this.diagramControl2.ShowAssociatedDiagrams = false;
            this.diagramControl2.ShowCreatorsAndParticipants = false;
            this.diagramControl2.ShowDiagramBorders = false;
            this.diagramControl2.ShowDocumentationIndicator = false;
            this.diagramControl2.ShowHorizontalSplitter = false;
            this.diagramControl2.ShowHyperlinks = true;
            this.diagramControl2.ShowMultipleUsageOfElement = false;
            this.diagramControl2.ShowPaper = false;
            this.diagramControl2.ShowRulers = true;
            this.diagramControl2.Size = new System.Drawing.Size(148, 185);
            this.diagramControl2.TabIndex = 2;
            this.diagramControl2.Toolbar = null;
            this.diagramControl2.Zoom = 1F;
            this.diagramControl2.SelectionChanged += new SimDiagramControl.SelectionChangedEventHandler(this.diagramControl2_SelectionChanged);
            this.diagramControl2.ItemChanged += new SimDiagramControl.ItemChangedEventHandler(this.diagramControl2_ItemChanged);
            this.diagramControl2.ZoomChanged += new System.EventHandler(this.diagramControl2_ZoomChanged);
            this.diagramControl2.SplitterClicked += new SimDiagramControl.SplitterClickedEventHandler(this.umlDiagram_SplitterClicked);
            this.diagramControl2.SplitterMoving += new SimDiagramControl.SplitterMovingEventHandler(this.umlDiagram_SplitterMoving);
            this.diagramControl2.SplitterMoved += new SimDiagramControl.SplitterMovedEventHandler(this.splitContainer_SplitterMoved);
            this.diagramControl2.Enter += new System.EventHandler(diagramControl2_Enter);
            this.diagramControl.AllowDrop = true;
            this.diagramControl.AllowedDragAndDrop = true;
            this.diagramControl.AllowedFieldEditing = true;
            this.diagramControl.AntiAliasing = null;
            this.diagramControl.AssociatedProcessor = null;
            this.diagramControl.BackColor = System.Drawing.Color.White;
            this.diagramControl.BackgroundColor1 = System.Drawing.Color.White;
            this.diagramControl.BackgroundColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(127)))));
            this.diagramControl.BackgroundType = ElleRen.Core.Projecting.BackgroundType.Gradient;
            this.diagramControl.ContextBarVisible = true;
            this.diagramControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramControl.Location = new System.Drawing.Point(0, 0);
            this.diagramControl.LockedPositions = false;
            this.diagramControl.MainForm = null;
            this.diagramControl.Name = "diagramControl";
            this.diagramControl.PreferModelElement = false;
            this.diagramControl.RenderingQuality = ElleRen.Core.Projecting.Settings.RenderingQuality.HighSpeed;
            this.diagramControl.ShowAssociatedDiagrams = false;
            this.diagramControl.ShowCreatorsAndParticipants = false;
            this.diagramControl.ShowDiagramBorders = false;
            this.diagramControl.ShowDocumentationIndicator = false;
            this.diagramControl.ShowHorizontalSplitter = true;
            this.diagramControl.ShowHyperlinks = true;
            this.diagramControl.ShowMultipleUsageOfElement = false;
            this.diagramControl.ShowPaper = false;
            this.diagramControl.ShowRulers = true;
            this.diagramControl.Size = new System.Drawing.Size(562, 301);
            this.diagramControl.TabIndex = 0;
            this.diagramControl.Toolbar = null;
            this.diagramControl.Zoom = 1F;
            this.diagramControl.SelectionChanged += new SimDiagramControl.SelectionChangedEventHandler(this.umlDiagram_SelectionChanged);
            this.diagramControl.EditedFieldChanged += new SimDiagramControl.EditedFieldChangedEventHandler(this.diagramControl_EditedFieldChanged);
            this.diagramControl.ItemChanged += new SimDiagramControl.ItemChangedEventHandler(this.umlDiagram_ItemChanged);
            this.diagramControl.ZoomChanged += new System.EventHandler(this.umlDiagram_ZoomChanged);
            this.diagramControl.DiagramOpening += new SimDiagramControl.DiagramOpeningEventHandler(this.umlDiagram_DiagramOpening);
            this.diagramControl.DrawAreaChanged += new SimDiagramControl.DrawAreaChangedEventHandler(this.umlDiagram_DrawAreaChanged);
            this.diagramControl.SplitterClicked += new SimDiagramControl.SplitterClickedEventHandler(this.umlDiagram_SplitterClicked);
            this.diagramControl.SplitterMoving += new SimDiagramControl.SplitterMovingEventHandler(this.umlDiagram_SplitterMoving);
            this.diagramControl.SplitterMoved += new SimDiagramControl.SplitterMovedEventHandler(this.umlDiagram_SplitterMoved);
            this.diagramControl.CursorMoved += new SimDiagramControl.CursorMovedEventHandler(this.umlDiagram_CursorMoved);
            this.diagramControl.Enter += new System.EventHandler(this.diagramControl_Enter);
            this.diagramControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.umlDiagram_MouseMove);
            this.filterPanel.BackColor = System.Drawing.Color.DodgerBlue;
            this.filterPanel.Controls.Add(this.removeFilterButton);
            this.filterPanel.Controls.Add(this.filterWarningLabel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 20);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(564, 30);
            this.filterPanel.TabIndex = 1;
            this.filterPanel.Visible = false;
            this.filterPanel.PaintBackground += new System.Windows.Forms.PaintEventHandler(this.filterPanel_PaintBackground);
            this.removeFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeFilterButton.Location = new System.Drawing.Point(458, 4);
            this.removeFilterButton.Name = "removeFilterButton";
            this.removeFilterButton.Size = new System.Drawing.Size(103, 23);
            this.removeFilterButton.TabIndex = 1;
            this.removeFilterButton.Text = "Remove Filter";
            this.removeFilterButton.UseVisualStyleBackColor = true;
            this.removeFilterButton.Click += new System.EventHandler(this.cancelFilterButton_Click);
            this.filterWarningLabel.AutoSize = true;
            this.filterWarningLabel.BackColor = System.Drawing.Color.Transparent;
            this.filterWarningLabel.ForeColor = System.Drawing.Color.White;
            this.filterWarningLabel.Location = new System.Drawing.Point(12, 9);
            this.filterWarningLabel.Name = "filterWarningLabel";
            this.filterWarningLabel.Size = new System.Drawing.Size(218, 13);
            this.filterWarningLabel.TabIndex = 0;
            this.filterWarningLabel.Text = "Filter is active, some elements can be hidden";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(564, 437);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.filterPanel);
            this.Controls.Add(this.editorSwitch);
            this.Controls.Add(this.navigationBar);
            this.Controls.Add(this.messageBoxPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EditorForm";
            this.Activated += new System.EventHandler(this.EditorForm_Activated);
            this.Deactivate += new System.EventHandler(this.EditorForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditorForm_FormClosed);
            this.Enter += new System.EventHandler(this.EditorForm_Enter);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
