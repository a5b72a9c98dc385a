/*
 * Provides a drop-down that hosts one panel, with a diagram-type chooser filling it and a model
 * chooser docked at its bottom. When the chooser reports a selection, the menu puts the model
 * currently chosen below onto the event args, raises DiagramSelected and closes. PreventClose
 * cancels a single close attempt, and CloseDate records when the drop-down last closed.
 */
using GarreTix.Common.Gui.Resizing;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Controls.NewDiagramMenu
{
    public class NewDiagramMenu : ToolStripDropDown, IResizableDropDown
    {
        public delegate void DiagramSelectedEventHandler(object sender, DiagramTypeEventArgs e);

        public event DiagramSelectedEventHandler DiagramSelected;
        protected virtual void OnDiagramSelected(DiagramTypeEventArgs e)
        {
            if (DiagramSelected != null)
            {
                DiagramSelected(this, e);
            }
        }

        Panel panel;
        DiagramChoiceControl diagramControl;
        ModelChoiceControl modelsControl;
        private IContainer components;

        public DateTime CloseDate { get; private set; }

        /// <summary>
        /// Passes straight through to the diagram chooser, so it needs Initialize to have run.
        /// </summary>
        public int ScrollBarY
        {
            get { return diagramControl.ScrollBarY; }
            set { diagramControl.ScrollBarY = value; }
        }

        List<DiagramMenuGroup> groups = new List<DiagramMenuGroup>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DiagramMenuGroup> Groups
        {
            get { return groups; }
            // In the constructor this runs before Initialize, while diagramControl is still null,
            // so Initialize hands the groups to the chooser itself.
            set
            {
                groups = value;
                if (diagramControl != null)
                    diagramControl.Groups = groups;
            }
        }

        public Project Project { get; set; }
        public Folder ActiveModel { get; set; }

        public bool PreventClose { get; set; }

        Size dropDownPanelSize = new Size(420, 400);
        public Size DropDownPanelSize
        {
            get { return dropDownPanelSize; }
            // Uses panel, so this may only be set after construction has finished.
            set
            {
                dropDownPanelSize = value;
                panel.MinimumSize = dropDownPanelSize;
                MinimumSize = dropDownPanelSize;
            }
        }

        public NewDiagramMenu(Project project, List<DiagramMenuGroup> groups, Folder activeModel)
        {
            Project = project;
            ActiveModel = activeModel;
            Groups = groups;

            InitializeComponent();
            Initialize();

            AutoClose = true;
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);
        }

        /// <summary>
        /// AutoSize is turned off and the minimum size is set so that the drop-down keeps the panel
        /// size. Right and bottom padding of 5 px is left around the panel.
        /// </summary>
        private void Initialize()
        {
            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;
            MinimumSize = dropDownPanelSize;

            Padding = new Padding(0, 0, 5, 5);

            panel = new Panel();
            panel.Dock = DockStyle.Fill;

            panel.MinimumSize = dropDownPanelSize;
            panel.Visible = true;

            diagramControl = new DiagramChoiceControl();
            diagramControl.Dock = DockStyle.Fill;
            diagramControl.Groups = groups;
            diagramControl.DiagramSelected += diagramControl_DiagramSelected;
            panel.Controls.Add(diagramControl);

            modelsControl = new ModelChoiceControl();
            // The model chooser is given this menu, the project and the active model, and it
            // starts with that model selected.
            modelsControl.ParentMenu = this;
            modelsControl.Project = Project;
            modelsControl.SelectedModel = ActiveModel;
            modelsControl.Dock = DockStyle.Bottom;
            modelsControl.Visible = true;


            panel.Controls.Add(modelsControl);

            // A ToolStripDropDown can only hold items, so the panel is wrapped in a control host
            // to become the menu's single item.
            ToolStripControlHost hostItem = new ToolStripControlHost(panel);

            hostItem.Size = panel.Size;

            Items.Add(hostItem);
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // Focus goes to the diagram chooser as soon as the menu is open.
            diagramControl.Focus();
        }

        void diagramControl_DiagramSelected(object sender, DiagramTypeEventArgs e)
        {
            // The chooser supplies only the diagram type; the target folder comes from the model
            // chooser at the moment of the click.
            e.Folder = modelsControl.SelectedModel;
            OnDiagramSelected(e);
            Close(ToolStripDropDownCloseReason.ItemClicked);
            Close();
        }



        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
        {
            base.OnClosing(e);

            // Cancels just this one close and resets the flag, so the next close attempt goes
            // through.
            if (PreventClose)
            {
                e.Cancel = true;
                PreventClose = false;
            }
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);

            CloseDate = DateTime.Now;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
