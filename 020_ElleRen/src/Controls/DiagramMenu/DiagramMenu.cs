/*
 * A drop-down hosting a DiagramTable of at least 450x350, plus an optional button that refills the
 * table with all of the project's diagrams. When the table reports a click, the menu raises
 * DiagramSelected first. Then, if a MainForm is set and NavigateToClickedDiagram is true, it
 * closes, opens that diagram and optionally selects elements in it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ElleRen.Controls.DiagramMenu
{
    public class DiagramMenu : ToolStripDropDown
    {
        private DiagramTable diagramTable;

        private IContainer components;

        #region MainForm

        private MainForm mainForm;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        #endregion

        #region Diagrams

        private List<Core.Projecting.Diagram> diagrams = new List<Core.Projecting.Diagram>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Core.Projecting.Diagram> Diagrams
        {
            get
            {
                return diagrams;
            }
            set
            {
                // The list reaches diagramTable only through assignment to this property.
                diagrams = value;

                if (diagramTable != null)
                {
                    diagramTable.Diagrams = diagrams;
                }
            }
        }

        #endregion

        public delegate void DiagramSelectedEventHandler(object sender, DiagramEventArgs e);

        /// <summary>Raised with the diagram clicked, before the menu navigates to it.</summary>
        public event DiagramSelectedEventHandler DiagramSelected;

        /// <summary>Whether a click opens the diagram in the main form (else only DiagramSelected tells of it).</summary>
        public bool NavigateToClickedDiagram { get; set; } = true;

        /// <summary>The elements selected in the diagram that the menu opens.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Core.Projecting.IModelElement> ElementsToSelect { get; set; }

        /// <summary>Whether the menu offers to list all of the project's diagrams beside the ones given.</summary>
        public bool ShowMoreButton
        {
            get { return moreButton.Visible; }
            set { moreButton.Visible = value; }
        }

        /// <summary>
        /// The field initializer creates the button before the constructor body runs, so Initialize
        /// and ShowMoreButton can use it. It stays hidden until ShowMoreButton is set.
        /// </summary>
        private readonly ToolStripButton moreButton = new ToolStripButton("More diagrams...") { Visible = false };

        public DiagramMenu()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.AutoSize = false;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            // The table gets the same minimum size and fills the drop-down, so both stay at least
            // 450x350.
            this.MinimumSize = new Size(450, 350);

            diagramTable = new DiagramTable();
            diagramTable.MinimumSize = MinimumSize;
            diagramTable.Dock = DockStyle.Fill;

            ToolStripControlHost host = new ToolStripControlHost(diagramTable);
            host.Size = diagramTable.Size;

            Items.Add(host);

            diagramTable.DiagramSelected += diagramTable_DiagramSelected;

            // Replaces the whole list with every diagram of the main form's project; with no main
            // form or no project the click does nothing.
            moreButton.Click += (s, e) =>
            {
                if (mainForm?.Project != null)
                    Diagrams = mainForm.Project.GetAllDiagrams().ToList();
            };
            Items.Add(moreButton);
        }

        void diagramTable_DiagramSelected(object sender, DiagramEventArgs e)
        {
            // Subscribers hear of the click even when navigation is off or no MainForm is set.
            DiagramSelected?.Invoke(this, e);
            if (mainForm != null && NavigateToClickedDiagram)
            {
                // The menu closes before navigating, and elements are selected only after the
                // diagram is opened.
                Close(ToolStripDropDownCloseReason.ItemClicked);
                mainForm.NavigateToFolderOrDiagram(e.Diagram.Uid);
                // Only elements of this diagram whose ModelElement is in ElementsToSelect are
                // selected; when the list is null, the diagram is only opened.
                if (ElementsToSelect != null)
                    mainForm.SelectElements(e.Diagram.AllElements.Where(x => ElementsToSelect.Contains(x.ModelElement)).ToList());
            }
        }
        
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {            
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
