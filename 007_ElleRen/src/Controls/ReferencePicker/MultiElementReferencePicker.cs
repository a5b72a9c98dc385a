/*
 * A WinForms user control for picking a list of model elements: a project tree shows the
 * candidates, the "<=" button copies the tree's current selection into a list box in the other
 * split panel, and the "=>" button drops the list's selected entries. Setting Project or Filter
 * forwards the value to the tree and then tries to rebind it. Binding happens only once both are
 * non-null, so they can be set in either order. SelectedElements reads the chosen elements back
 * from the list items.
 */
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Controls.ReferencePicker
{
    public class MultiElementReferencePicker : UserControl
    {
        private Func<IModelElement, bool> filter;
        private Type newElementType;
        private Project project;
        private Button addButton;
        private Button removeButton;
        private ProjectTreeControl projectTreeControl;
        private SplitContainer splitContainer1;
        private GarreTix.Controls.EnhancedList.EnhancedListBox selectedElementListBox;
        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IModelElement, bool> Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                // The tree passes untyped objects, so anything that is not an IModelElement is
                // rejected, and the rest go to the current value of the filter field at call time.
                projectTreeControl.Filter = x => (x is IModelElement) ? filter((IModelElement)x) : false;
                BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type NewElementType
        {
            get { return newElementType; }
            set { newElementType = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                projectTreeControl.Project = project;
                BindData();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IModelElement> SelectedElements
        {
            // Each list item keeps its element in Tag, and an item whose Tag is not an
            // IModelElement comes back as null.
            get { return selectedElementListBox.Items.Select(x => (x.Tag as IModelElement)).ToList(); }
            set
            {
                // Assigning replaces the contents: the old entries are cleared before the new ones
                // are added.
                Clear();
                AddSelectedElements(value);
            }
        }

        public MultiElementReferencePicker()
        {
            InitializeComponent();
        }

        private void BindData()
        {
            // The tree's filter delegate calls the filter field directly, so binding waits until
            // both the project and the filter are present.
            if (project != null && filter != null)
            {
                projectTreeControl.BindData();
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            List<IModelElement> elements = projectTreeControl.SelectedElements;
            // A null selection from the tree adds nothing.
            if (elements != null)
            {
                AddSelectedElements(elements);
            }
        }

        public void AddSelectedElements(List<IModelElement> elements)
        {
            foreach (IModelElement element in elements)
            {
                // The label comes from ToString(), and the element rides along as the item's tag.
                // No duplicate check is made, so adding the same element twice gives two entries.
                selectedElementListBox.AddItem(new GarreTix.Controls.EnhancedList.EnhancedListItem(element.ToString(), true, element), false);
            }
        }

        public void Clear()
        {
            selectedElementListBox.Clear();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            selectedElementListBox.RemoveSelected();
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
            addButton = new Button();
            removeButton = new Button();
            splitContainer1 = new SplitContainer();
            selectedElementListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            projectTreeControl = new ProjectTreeControl();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // addButton
            // 
            addButton.Location = new Point(3, 3);
            addButton.Name = "addButton";
            addButton.Size = new Size(32, 23);
            addButton.TabIndex = 1;
            addButton.Text = "<=";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += new EventHandler(addButton_Click);
            // 
            // removeButton
            // 
            removeButton.Location = new Point(3, 32);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(32, 23);
            removeButton.TabIndex = 2;
            removeButton.Text = "=>";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += new EventHandler(removeButton_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(selectedElementListBox);
            splitContainer1.Panel2.Controls.Add(projectTreeControl);
            splitContainer1.Panel2.Controls.Add(addButton);
            splitContainer1.Panel2.Controls.Add(removeButton);
            splitContainer1.Size = new Size(513, 299);
            splitContainer1.SplitterDistance = 229;
            splitContainer1.TabIndex = 4;
            // 
            // selectedElementListBox
            // 
            selectedElementListBox.BackColor = Color.White;
            selectedElementListBox.BorderStyle = BorderStyle.FixedSingle;
            selectedElementListBox.CheckOnClick = false;
            selectedElementListBox.Dock = DockStyle.Fill;
            selectedElementListBox.BasicItemHeight = 25;
            selectedElementListBox.Location = new Point(0, 0);
            selectedElementListBox.Name = "selectedElementListBox";
            selectedElementListBox.ScrollY = 0;
            selectedElementListBox.SelectedIndex = -1;
            selectedElementListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.MultiSimple;
            selectedElementListBox.ShowCheckBoxes = false;
            selectedElementListBox.Size = new Size(229, 299);
            selectedElementListBox.TabIndex = 0;
            // 
            // projectTreeControl
            // 
            projectTreeControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            projectTreeControl.Location = new Point(41, 3);
            projectTreeControl.Name = "projectTreeControl";
            projectTreeControl.SelectedDiagramElement = null;
            projectTreeControl.SelectedModelElement = null;
            projectTreeControl.Size = new Size(236, 293);
            projectTreeControl.TabIndex = 3;
            // 
            // MultiElementReferencePicker
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer1);
            Name = "MultiElementReferencePicker";
            Size = new Size(513, 299);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
