/*
 * Shows four stacked, expandable sections for one model element: related elements, the diagrams it
 * appears on, associated diagrams and nested diagrams. SetItem and SetField reset the shared state
 * (field, modelElement, conreteElement) and call BindData. BindData fills each thumbnail panel,
 * shows or hides its section, then calls SetPanelSizes. SetPanelSizes shares the client height
 * among the visible sections and also runs on every resize. Mouse-wheel scrolling goes through
 * ScrollMessageFilter: entering this control or a hooked child registers it, and ProcessMouseWheel
 * scrolls by a quarter of LargeChange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls.ExpandablePanel;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems; 
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Forms.ElementBrowser
{
    public class RelationsPanel : UserControl, ILocalizable, IGlobalScrollable
    {
        private Project project;
        private MainForm mainForm;
        /// <summary>
        /// When non-null, the related elements control uses the field as its context and the
        /// associated diagrams section is hidden.
        /// </summary>
        private INamedField field;    //to get related items based on a field in a diagram item

        /// <summary>
        /// May be filled from conreteElement.ModelElement when the selected item is only a concrete
        /// diagram element.
        /// </summary>
        private IModelElement modelElement;
        private IConcreteDiagramElement conreteElement;

        private ExpandablePanel relatedElementsExpandablePanel;
        private ExpandablePanelContainer expandablePanelContainer1;
        private ExpandablePanel usedOnDiagramsExpandablePanel;
        private ExpandablePanelContainer expandablePanelContainer2;
        private OverviewThumbnailsPanel diagramThumbnailsPanel;
        private ExpandablePanel associatedDiagramsExpandablePanel;
        private ExpandablePanelContainer expandablePanelContainer3;
        private OverviewThumbnailsPanel associatedDiagramsThumbnailsPanel;
        private ExpandablePanel nestedDiagramsPanel;
        private ExpandablePanelContainer expandablePanelContainer4;
        private OverviewThumbnailsPanel nestedDiagramsThumbnailsPanel;
        private RelatedElementsControl relatedElementsControl;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hidden keeps the designer from serializing these runtime-only values into
        /// InitializeComponent.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public MainForm MainForm
        {
            get{return mainForm;}
            // The form is handed down to the child panels that need it, each guarded by a null
            // check.
            set 
            { 
                mainForm = value;
                // Propagate to child controls
                if (diagramThumbnailsPanel != null)
                    diagramThumbnailsPanel.MainForm = mainForm;
                if (associatedDiagramsThumbnailsPanel != null)
                    associatedDiagramsThumbnailsPanel.MainForm = mainForm;
                if (relatedElementsControl != null)
                    relatedElementsControl.MainForm = mainForm;
            } 
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public INamedField Field
        {
            get { return this.field; }
            set { this.field = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IModelElement ModelElement
        {
            get { return modelElement; }
            set { modelElement = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IConcreteDiagramElement ConreteElement
        {
            get { return conreteElement; }
            set { conreteElement = value; }
        }

        /// <summary>
        /// InitializeComponent has to run first, because ApplyLocalization and the mouse hooks work
        /// on the panels it creates. Only controls that exist at this point get the enter and leave
        /// handlers.
        /// </summary>
        public RelationsPanel()
        {
            this.InitializeComponent();
            this.InitializeGrids();
            this.ApplyLocalization();

            List<Control> controlList = ControlUtils.GetAllControls(base.Controls);

            foreach (Control control in controlList)
            {
                control.MouseEnter += new EventHandler(control_MouseEnter);
                control.MouseLeave += new EventHandler(control_MouseLeave);
            }
        }

        private void InitializeGrids()
        {
            InitializeDiagramsGrid();
        }

        private void InitializeDiagramsGrid()
        {
            SpecializedLocalizer zl = Localizer.Instance.GetControlLocalizer(this);
        }

        /// <summary>
        /// A model element is used as is. A concrete diagram element that is not itself a model
        /// element supplies its ModelElement. Null or any other type leaves modelElement null, so
        /// BindData hides the used-on, nested and associated sections. Any field from an earlier
        /// SetField is cleared first.
        /// </summary>
        public void SetItem(Object item)
        {
            field = null;
            modelElement = item as IModelElement;
            conreteElement = item as IConcreteDiagramElement;

            if (modelElement == null && conreteElement != null)
            {
                modelElement = conreteElement.ModelElement;
            }

            BindData();
        }
        
        private void BindData()
        {
            InitializeDiagramsGrid();
            List<Diagram> usedOnDiagrams;
            List<Diagram> associatedDiagrams;
            List<Diagram> nestedDiagrams;

            if (modelElement != null)
            {
                // A field set by SetField takes priority over the element as the related elements
                // context.
                if (field == null)
                {
                    relatedElementsControl.ContextItem = modelElement;
                }
                else
                {
                    relatedElementsControl.ContextItem = field;
                }

                
                // Concrete elements without a parent diagram are skipped, and Distinct lists a
                // diagram once however many instances it holds: instances on D1, D1 and D2 give
                // [D1, D2].
                usedOnDiagrams = modelElement.ConcreteElements.Where(x => x.ParentDiagram != null).Select(x => x.ParentDiagram).Distinct().ToList();
                associatedDiagrams = modelElement.AssociatedDiagrams.ToList<Diagram>();
                nestedDiagrams = modelElement.NestedDiagrams.ToList<Diagram>();
            }
            else
            {
                usedOnDiagrams = new List<Diagram>();
                associatedDiagrams = new List<Diagram>();
                nestedDiagrams = new List<Diagram>();
            }

            if (usedOnDiagrams.Count > 0)
            {
                // The cap is two thirds of the panel height, divided first in integers: a height
                // of 759 gives 253 * 2 = 506.
                this.diagramThumbnailsPanel.MaximumHeight = this.Height / 3 * 2;
                this.diagramThumbnailsPanel.Padding = new Padding(0);
                this.diagramThumbnailsPanel.ContentPadding = new Padding(5);

                // List<Diagram> cannot be assigned to List<IOverviewElement>, so the diagrams are
                // copied into a new list through the IEnumerable covariance.
                List<IOverviewElement> overviewElements = new List<IOverviewElement>(usedOnDiagrams);

                this.diagramThumbnailsPanel.OverviewElements = overviewElements;
                this.diagramThumbnailsPanel.SetAutoThumbSize();
                this.usedOnDiagramsExpandablePanel.Visible = true;
            }
            else
            {
                this.usedOnDiagramsExpandablePanel.Visible = false;
            }

            if (nestedDiagrams.Count > 0)
            {
                this.nestedDiagramsThumbnailsPanel.MaximumHeight = this.Height / 3 * 2;
                this.nestedDiagramsThumbnailsPanel.Padding = new Padding(0);
                this.nestedDiagramsThumbnailsPanel.ContentPadding = new Padding(5);

                List<IOverviewElement> overviewElements = new List<IOverviewElement>(nestedDiagrams);

                this.nestedDiagramsThumbnailsPanel.OverviewElements = overviewElements;

                this.nestedDiagramsThumbnailsPanel.SetAutoThumbSize();
                this.nestedDiagramsPanel.Visible = true;
            }
            else
            {
                this.nestedDiagramsPanel.Visible = false;
            }

            // Unlike the other two sections, this one is filled even when the list is empty, and
            // its visibility follows the count.
            if (this.field == null)
            {
                this.associatedDiagramsThumbnailsPanel.MaximumHeight = this.Height / 3 * 2;
                this.associatedDiagramsThumbnailsPanel.Padding = new Padding(0);
                this.associatedDiagramsThumbnailsPanel.ContentPadding = new Padding(5);

                List<IOverviewElement> overviewElements = new List<IOverviewElement>(associatedDiagrams);

                this.associatedDiagramsThumbnailsPanel.OverviewElements = overviewElements;

                this.associatedDiagramsThumbnailsPanel.SetAutoThumbSize();
                this.associatedDiagramsExpandablePanel.Visible = associatedDiagrams.Count > 0;
            }
            else
            {
                this.associatedDiagramsExpandablePanel.Visible = false;
            }

            // Must run after the Visible flags are set, because SetPanelSizes sizes only the
            // visible sections.
            SetPanelSizes();
        }

        #region ILocalizable Members

        /// <summary>
        /// The returned localizer lets callers localize more items with it.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer l = Localizer.Instance.GetControlLocalizer(this);
            l.Localize("RelatedElements", relatedElementsExpandablePanel);
            l.Localize("UsedOnDiagrams", usedOnDiagramsExpandablePanel);
            l.Localize("AssociatedDiagrams", associatedDiagramsExpandablePanel);

            return l;
        }

        public string LocalizedFormName
        {
            // Fixed name identifying this control, independent of the UI language.
            get { return "RelationsPanel"; }
        }

        #endregion

        #region IGlobalScrollable Members

        /// <summary>
        /// A negative Delta means the wheel turned toward the user, so the content scrolls down.
        /// With a LargeChange of 400 each notch moves 100.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                this.ScrollDown(this.VerticalScroll.LargeChange / 4);
            }
            else
            {
                this.ScrollUp(this.VerticalScroll.LargeChange / 4);
            }
        }

        #endregion

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        /// <summary>
        /// Leaving any hooked child unregisters the panel, just as leaving the panel itself does.
        /// </summary>
        private void control_MouseLeave(object sender, EventArgs e)
        {
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        /// <summary>
        /// A child registers the panel only when no control is active in the filter, so it never
        /// takes over from a control that is already registered.
        /// </summary>
        private void control_MouseEnter(object sender, EventArgs e)
        {
            if (ScrollMessageFilter.Instance.ActiveControl == null)
                ScrollMessageFilter.Instance.EnterControl(this);
        }

        /// <summary>
        /// field must be non-null, since its owner is read right away. An owner that is not an
        /// IModelElement leaves modelElement null and the diagram sections hidden.
        /// </summary>
        public void SetField(INamedField field)
        {
            this.field = field;
            ModelElementBase owner = field.OwnerElement;
            modelElement = owner as IModelElement;
            conreteElement = null;
            BindData();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetPanelSizes();
        }

        private void SetPanelSizes()
        {
            // AutoScroll is off while heights change so that ClientSize is read and the panels are
            // resized without scrollbars being added or removed in between. The original setting
            // is restored at the end.
            bool originalAutoScroll = this.AutoScroll;
            this.AutoScroll = false;
            int availableHeight = ClientSize.Height;

            if (usedOnDiagramsExpandablePanel.Visible)
            {
                // Height is the thumbnail content height plus the panel's chrome, taken as the
                // panel height minus the thumbnail panel height but at least TitleHeight + 2. It
                // is capped at two thirds of the height still available. Example: content 300,
                // panel 178, thumbnails 151 gives chrome max(27, 27) = 27 and 327. That is under
                // the cap of 506 from 759, leaving 432 for the next section.
                usedOnDiagramsExpandablePanel.Height = Math.Min(this.diagramThumbnailsPanel.GetTotalContentHeight() +
                    Math.Max(this.usedOnDiagramsExpandablePanel.Height - this.diagramThumbnailsPanel.Height,
                    this.usedOnDiagramsExpandablePanel.TitleHeight + 2), availableHeight / 3 * 2);

                availableHeight -= this.usedOnDiagramsExpandablePanel.Height;
            }
            else
            {
                // A hidden section takes no height, so the sections below it move up.
                this.usedOnDiagramsExpandablePanel.Height = 0;
            }

            if (associatedDiagramsExpandablePanel.Visible)
            {
                this.associatedDiagramsExpandablePanel.Height = Math.Min(this.associatedDiagramsThumbnailsPanel.GetTotalContentHeight() +
                    Math.Max(this.associatedDiagramsExpandablePanel.Height - this.associatedDiagramsThumbnailsPanel.Height,
                    this.associatedDiagramsExpandablePanel.TitleHeight + 2), availableHeight / 3 * 2);

                availableHeight -= this.associatedDiagramsExpandablePanel.Height;
            }
            else
            {
                this.associatedDiagramsExpandablePanel.Height = 0;
            }

            if (nestedDiagramsPanel.Visible)
            {
                this.nestedDiagramsPanel.Height = Math.Min(this.nestedDiagramsThumbnailsPanel.GetTotalContentHeight() +
                    Math.Max(this.nestedDiagramsPanel.Height - this.nestedDiagramsThumbnailsPanel.Height,
                    this.nestedDiagramsPanel.TitleHeight + 2), availableHeight / 3 * 2);

                availableHeight -= this.nestedDiagramsPanel.Height;
            }
            else
            {
                this.nestedDiagramsPanel.Height = 0;
            }

            // The related elements section gets what is left. Each section above takes at most two
            // thirds of the remainder, so this value is never negative when the client height
            // isn't.
            this.relatedElementsExpandablePanel.Height = availableHeight;

            this.AutoScroll = originalAutoScroll;
        }

        /// <summary>
        /// Disposes the designer components container, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the panels are built. The panels are added in reverse with
        /// DockStyle.Top, so related elements ends up on top, followed by used-on, associated and
        /// nested, matching their designer locations 0, 224, 402 and 550.
        /// </summary>
        private void InitializeComponent()
        {
            this.associatedDiagramsExpandablePanel = new ExpandablePanel();
            this.expandablePanelContainer3 = new ExpandablePanelContainer();
            this.associatedDiagramsThumbnailsPanel = new OverviewThumbnailsPanel();
            this.usedOnDiagramsExpandablePanel = new ExpandablePanel();
            this.expandablePanelContainer2 = new ExpandablePanelContainer();
            this.diagramThumbnailsPanel = new OverviewThumbnailsPanel();
            this.relatedElementsExpandablePanel = new ExpandablePanel();
            this.expandablePanelContainer1 = new ExpandablePanelContainer();
            this.relatedElementsControl = new RelatedElementsControl();
            this.nestedDiagramsPanel = new ExpandablePanel();
            this.expandablePanelContainer4 = new ExpandablePanelContainer();
            this.nestedDiagramsThumbnailsPanel = new OverviewThumbnailsPanel();
            this.associatedDiagramsExpandablePanel.SuspendLayout();
            this.expandablePanelContainer3.SuspendLayout();
            this.usedOnDiagramsExpandablePanel.SuspendLayout();
            this.expandablePanelContainer2.SuspendLayout();
            this.relatedElementsExpandablePanel.SuspendLayout();
            this.expandablePanelContainer1.SuspendLayout();
            this.nestedDiagramsPanel.SuspendLayout();
            this.expandablePanelContainer4.SuspendLayout();
            this.SuspendLayout();
            // 
            // associatedDiagramsExpandablePanel
            // 
            this.associatedDiagramsExpandablePanel.BackColor = Color.White;
            this.associatedDiagramsExpandablePanel.Controls.Add(this.expandablePanelContainer3);
            this.associatedDiagramsExpandablePanel.Dock = DockStyle.Top;
            this.associatedDiagramsExpandablePanel.InnerContainer = this.expandablePanelContainer3;
            this.associatedDiagramsExpandablePanel.IsExpanded = true;
            this.associatedDiagramsExpandablePanel.Location = new Point(0, 402);
            this.associatedDiagramsExpandablePanel.Name = "associatedDiagramsExpandablePanel";
            this.associatedDiagramsExpandablePanel.OriginalHeight = 0;
            this.associatedDiagramsExpandablePanel.Size = new Size(357, 148);
            this.associatedDiagramsExpandablePanel.TabIndex = 2;
            this.associatedDiagramsExpandablePanel.Text = "Associated Diagrams";
            this.associatedDiagramsExpandablePanel.TitleHeight = 25;
            // 
            // expandablePanelContainer3
            // 
            this.expandablePanelContainer3.Controls.Add(this.associatedDiagramsThumbnailsPanel);
            this.expandablePanelContainer3.Location = new Point(1, 25);
            this.expandablePanelContainer3.Name = "expandablePanelContainer3";
            this.expandablePanelContainer3.Size = new Size(355, 121);
            this.expandablePanelContainer3.TabIndex = 0;
            // 
            // associatedDiagramsThumbnailsPanel
            // 
            this.associatedDiagramsThumbnailsPanel.ActiveFieldBorderColor = Color.FromArgb(120, 0, 0, 0);
            this.associatedDiagramsThumbnailsPanel.AllowDrop = true;
            this.associatedDiagramsThumbnailsPanel.AllowedEditing = false;
            this.associatedDiagramsThumbnailsPanel.AllowedReorder = false;
            this.associatedDiagramsThumbnailsPanel.ContentPadding = new Padding(10, 10, 10, 10);
            this.associatedDiagramsThumbnailsPanel.ContextFolder = null;
            this.associatedDiagramsThumbnailsPanel.Dock = DockStyle.Fill;
            this.associatedDiagramsThumbnailsPanel.FieldBackColor = Color.FromArgb(60, 0, 0, 0);
            this.associatedDiagramsThumbnailsPanel.FieldBorderColor = Color.FromArgb(60, 0, 0, 0);
            this.associatedDiagramsThumbnailsPanel.Location = new Point(0, 0);
            this.associatedDiagramsThumbnailsPanel.MaximumHeight = 300;
            this.associatedDiagramsThumbnailsPanel.Name = "associatedDiagramsThumbnailsPanel";
            this.associatedDiagramsThumbnailsPanel.ShowPlusButton = true;
            this.associatedDiagramsThumbnailsPanel.Size = new Size(355, 121);
            this.associatedDiagramsThumbnailsPanel.TabIndex = 0;
            this.associatedDiagramsThumbnailsPanel.ThumbnailAutoSize = true;
            this.associatedDiagramsThumbnailsPanel.ThumbSize = new Size(200, 150);
            this.associatedDiagramsThumbnailsPanel.Title = "";
            this.associatedDiagramsThumbnailsPanel.TitleColor = Color.FromArgb(80, 0, 0, 0);
            // 
            // usedOnDiagramsExpandablePanel
            // 
            this.usedOnDiagramsExpandablePanel.BackColor = Color.White;
            this.usedOnDiagramsExpandablePanel.Controls.Add(this.expandablePanelContainer2);
            this.usedOnDiagramsExpandablePanel.Dock = DockStyle.Top;
            this.usedOnDiagramsExpandablePanel.InnerContainer = this.expandablePanelContainer2;
            this.usedOnDiagramsExpandablePanel.IsExpanded = true;
            this.usedOnDiagramsExpandablePanel.Location = new Point(0, 224);
            this.usedOnDiagramsExpandablePanel.Name = "usedOnDiagramsExpandablePanel";
            this.usedOnDiagramsExpandablePanel.OriginalHeight = 0;
            this.usedOnDiagramsExpandablePanel.Size = new Size(357, 178);
            this.usedOnDiagramsExpandablePanel.TabIndex = 1;
            this.usedOnDiagramsExpandablePanel.Text = "Used on Diagrams";
            this.usedOnDiagramsExpandablePanel.TitleHeight = 25;
            // 
            // expandablePanelContainer2
            // 
            this.expandablePanelContainer2.Controls.Add(this.diagramThumbnailsPanel);
            this.expandablePanelContainer2.Location = new Point(1, 25);
            this.expandablePanelContainer2.Name = "expandablePanelContainer2";
            this.expandablePanelContainer2.Size = new Size(355, 151);
            this.expandablePanelContainer2.TabIndex = 0;
            // 
            // diagramThumbnailsPanel
            // 
            this.diagramThumbnailsPanel.ActiveFieldBorderColor = Color.FromArgb(120, 0, 0, 0);
            this.diagramThumbnailsPanel.AllowDrop = true;
            this.diagramThumbnailsPanel.AllowedEditing = false;
            this.diagramThumbnailsPanel.AllowedReorder = false;
            this.diagramThumbnailsPanel.ContentPadding = new Padding(10, 10, 10, 10);
            this.diagramThumbnailsPanel.ContextFolder = null;
            this.diagramThumbnailsPanel.Dock = DockStyle.Fill;
            this.diagramThumbnailsPanel.FieldBackColor = Color.FromArgb(60, 0, 0, 0);
            this.diagramThumbnailsPanel.FieldBorderColor = Color.FromArgb(60, 0, 0, 0);
            this.diagramThumbnailsPanel.Location = new Point(0, 0);
            this.diagramThumbnailsPanel.MaximumHeight = 300;
            this.diagramThumbnailsPanel.Name = "diagramThumbnailsPanel";
            this.diagramThumbnailsPanel.ShowPlusButton = true;
            this.diagramThumbnailsPanel.Size = new Size(355, 151);
            this.diagramThumbnailsPanel.TabIndex = 0;
            this.diagramThumbnailsPanel.ThumbnailAutoSize = true;
            this.diagramThumbnailsPanel.ThumbSize = new Size(200, 150);
            this.diagramThumbnailsPanel.Title = "";
            this.diagramThumbnailsPanel.TitleColor = Color.FromArgb(80, 0, 0, 0);
            // 
            // relatedElementsExpandablePanel
            // 
            this.relatedElementsExpandablePanel.BackColor = Color.White;
            this.relatedElementsExpandablePanel.Controls.Add(this.expandablePanelContainer1);
            this.relatedElementsExpandablePanel.Dock = DockStyle.Top;
            this.relatedElementsExpandablePanel.InnerContainer = this.expandablePanelContainer1;
            this.relatedElementsExpandablePanel.IsExpanded = true;
            this.relatedElementsExpandablePanel.Location = new Point(0, 0);
            this.relatedElementsExpandablePanel.Name = "relatedElementsExpandablePanel";
            this.relatedElementsExpandablePanel.OriginalHeight = 0;
            this.relatedElementsExpandablePanel.Size = new Size(357, 224);
            this.relatedElementsExpandablePanel.TabIndex = 0;
            this.relatedElementsExpandablePanel.Text = "Related Elements";
            this.relatedElementsExpandablePanel.TitleHeight = 25;
            // 
            // expandablePanelContainer1
            // 
            this.expandablePanelContainer1.Controls.Add(this.relatedElementsControl);
            this.expandablePanelContainer1.Location = new Point(1, 25);
            this.expandablePanelContainer1.Name = "expandablePanelContainer1";
            this.expandablePanelContainer1.Size = new Size(355, 197);
            this.expandablePanelContainer1.TabIndex = 0;
            // 
            // relatedElementsControl
            // 
            this.relatedElementsControl.ContextItem = null;
            this.relatedElementsControl.Dock = DockStyle.Fill;
            this.relatedElementsControl.Location = new Point(0, 0);
            this.relatedElementsControl.Name = "relatedElementsControl";
            this.relatedElementsControl.Size = new Size(355, 197);
            this.relatedElementsControl.TabIndex = 0;
            // 
            // nestedDiagramsPanel
            // 
            this.nestedDiagramsPanel.BackColor = Color.White;
            this.nestedDiagramsPanel.Controls.Add(this.expandablePanelContainer4);
            this.nestedDiagramsPanel.Dock = DockStyle.Top;
            this.nestedDiagramsPanel.InnerContainer = this.expandablePanelContainer4;
            this.nestedDiagramsPanel.IsExpanded = true;
            this.nestedDiagramsPanel.Location = new Point(0, 550);
            this.nestedDiagramsPanel.Name = "nestedDiagramsPanel";
            this.nestedDiagramsPanel.OriginalHeight = 0;
            this.nestedDiagramsPanel.Size = new Size(357, 178);
            this.nestedDiagramsPanel.TabIndex = 3;
            this.nestedDiagramsPanel.Text = "Nested Diagrams";
            this.nestedDiagramsPanel.TitleHeight = 25;
            // 
            // expandablePanelContainer4
            // 
            this.expandablePanelContainer4.Controls.Add(this.nestedDiagramsThumbnailsPanel);
            this.expandablePanelContainer4.Location = new Point(1, 25);
            this.expandablePanelContainer4.Name = "expandablePanelContainer4";
            this.expandablePanelContainer4.Size = new Size(355, 151);
            this.expandablePanelContainer4.TabIndex = 0;
            // 
            // nestedDiagramsThumbnailsPanel
            // 
            this.nestedDiagramsThumbnailsPanel.ActiveFieldBorderColor = Color.FromArgb(120, 0, 0, 0);
            this.nestedDiagramsThumbnailsPanel.AllowDrop = true;
            this.nestedDiagramsThumbnailsPanel.AllowedEditing = false;
            this.nestedDiagramsThumbnailsPanel.AllowedReorder = false;
            this.nestedDiagramsThumbnailsPanel.ContentPadding = new Padding(10, 10, 10, 10);
            this.nestedDiagramsThumbnailsPanel.ContextFolder = null;
            this.nestedDiagramsThumbnailsPanel.Dock = DockStyle.Fill;
            this.nestedDiagramsThumbnailsPanel.FieldBackColor = Color.FromArgb(60, 0, 0, 0);
            this.nestedDiagramsThumbnailsPanel.FieldBorderColor = Color.FromArgb(60, 0, 0, 0);
            this.nestedDiagramsThumbnailsPanel.Location = new Point(0, 0);
            this.nestedDiagramsThumbnailsPanel.MaximumHeight = 300;
            this.nestedDiagramsThumbnailsPanel.Name = "nestedDiagramsThumbnailsPanel";
            this.nestedDiagramsThumbnailsPanel.ShowPlusButton = true;
            this.nestedDiagramsThumbnailsPanel.Size = new Size(355, 151);
            this.nestedDiagramsThumbnailsPanel.TabIndex = 0;
            this.nestedDiagramsThumbnailsPanel.ThumbnailAutoSize = true;
            this.nestedDiagramsThumbnailsPanel.ThumbSize = new Size(200, 150);
            this.nestedDiagramsThumbnailsPanel.Title = "";
            this.nestedDiagramsThumbnailsPanel.TitleColor = Color.FromArgb(80, 0, 0, 0);
            // 
            // RelationsPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.nestedDiagramsPanel);
            this.Controls.Add(this.associatedDiagramsExpandablePanel);
            this.Controls.Add(this.usedOnDiagramsExpandablePanel);
            this.Controls.Add(this.relatedElementsExpandablePanel);
            this.DoubleBuffered = true;
            this.Name = "RelationsPanel";
            this.Size = new Size(357, 759);
            this.associatedDiagramsExpandablePanel.ResumeLayout(false);
            this.expandablePanelContainer3.ResumeLayout(false);
            this.usedOnDiagramsExpandablePanel.ResumeLayout(false);
            this.expandablePanelContainer2.ResumeLayout(false);
            this.relatedElementsExpandablePanel.ResumeLayout(false);
            this.expandablePanelContainer1.ResumeLayout(false);
            this.nestedDiagramsPanel.ResumeLayout(false);
            this.expandablePanelContainer4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
