using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.WindowsStyles;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Controls.NewDiagramMenu
{
    public partial class NewDiagramMenu : UserControl
    {
        #region Fields

        private List<DiagramMenuGroup> groups = new List<DiagramMenuGroup>();

        private Scaler scaler;

        private Size dropDownPanelSize = new(420, 400);

        #endregion Fields

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ScrollBarY
        {
            get => diagramChoiceControl.ScrollBarY;
            set => diagramChoiceControl.ScrollBarY = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DiagramMenuGroup> Groups
        {
            get => groups;
            set
            {
                groups = value;
                // The child control only exists after InitializeComponent, so the setter can run
                // without it and the list is handed over later in Initialize.
                if (diagramChoiceControl is not null)
                    diagramChoiceControl.Groups = groups;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Folder ActiveModel { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool PreventClose { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Size DropDownPanelSize
        {
            get => dropDownPanelSize;
            set
            {
                dropDownPanelSize = value;
                var scaleFactor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(this);
                // MinimumSize tracks the logical panel size times the screen scale, e.g. 420x400
                // at factor 1.5 gives 630x600. The stored value stays unscaled so repeated scaling
                // never compounds.
                MinimumSize = Size.Round(new SizeF(dropDownPanelSize.Width * scaleFactor, dropDownPanelSize.Height * scaleFactor));
            }
        }

        #endregion Properties

        #region Events

        public event DiagramSelectedEventHandler DiagramSelected;

        #endregion Events

        #region Constructors

        public NewDiagramMenu()
        {
            InitializeComponent();

            // Apply Windows 11 round border styling
            Win11Styles.SetRoundBorders(this);
        }

        /// <summary>
        /// Groups is assigned before Initialize, which wires the child controls and applies theme
        /// colours; the parameterless constructor skips all of this.
        /// </summary>
        public NewDiagramMenu(Project project, List<DiagramMenuGroup> groups, Folder activeModel)
            : this()
        {
            Project = project;
            ActiveModel = activeModel;
            Groups = groups;

            // Must follow the property assignments because it passes Project and ActiveModel on to
            // the model picker.
            Initialize();
        }

        #endregion Constructors

        #region Methods

        private void Initialize()
        {
            diagramChoiceControl.Groups = groups;
            diagramChoiceControl.DiagramSelected += DiagramControl_DiagramSelected;

            modelChoiceControl.ParentMenu = this;
            modelChoiceControl.Project = Project;
            modelChoiceControl.SelectedModel = ActiveModel;

            // Re-runs the setter so MinimumSize is recomputed from the current scale factor; the
            // field value itself is unchanged.
            DropDownPanelSize = DropDownPanelSize;

            BackColor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.WindowBackgroundColor;
            ForeColor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.WindowForeColor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The scaler is created lazily and shared with the DPI handler, so whichever runs
            // first builds it and the other reuses it.
            scaler ??= new Scaler(this);
            scaler.Scale(this.DeviceDpi, false);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        private void DiagramControl_DiagramSelected(object sender, DiagramTypeEventArgs e)
        {
            // The target model is read at the moment of selection, so a model changed in the
            // bottom picker after opening is the one reported.
            e.Folder = modelChoiceControl.SelectedModel;
            OnDiagramSelected(e);
        }

        protected virtual void OnDiagramSelected(DiagramTypeEventArgs e)
        {
            DiagramSelected?.Invoke(this, e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys and Enter are intercepted before child controls see them, so focus
            // position inside the menu never changes navigation; returning true marks the key
            // handled.
            if (keyData == Keys.Down)
            {
                diagramChoiceControl.SelectItemBelow();
                return true;
            }
            else if (keyData == Keys.Up)
            {
                diagramChoiceControl.SelectItemAbove();
                return true;
            }
            else if (keyData == Keys.Left)
            {
                diagramChoiceControl.SelectPreviousItem();
                return true;
            }
            else if (keyData == Keys.Right)
            {
                diagramChoiceControl.SelectNextItem();
                return true;
            }
            else if (keyData == Keys.Enter)
            {
                diagramChoiceControl.ConfirmHoverItem();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

#if !MONO
        protected override void OnDpiChangedBeforeParent(EventArgs e)
        {
            base.OnDpiChangedBeforeParent(e);

            scaler ??= new Scaler(this);
            scaler.Scale(DeviceDpi, forceSizeCalculation: false);
            // After a DPI change the scale factor differs, so the unscaled size is pushed through
            // the setter again to refresh MinimumSize.
            DropDownPanelSize = dropDownPanelSize;
        }
#endif

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
        }
#endif

        #endregion Methods

        public delegate void DiagramSelectedEventHandler(object sender, DiagramTypeEventArgs e);
    }
}
