using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.EnhancedList;
using ElleRen.Properties;

namespace ElleRen.Forms.Filter
{
    partial class FilterManagerForm
    {
        private IContainer components;
        private EnhancedListBox filtersListBox;
        private ToolStrip mainToolStrip;
        private ToolStripButton addToolStripButton;
        private ToolStripButton duplicateToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton editToolStripButton;
        private ToolStripDropDownButton moreToolStripDropDownButton;
        private ToolStripMenuItem exportFilterToolStripMenuItem;
        private ToolStripMenuItem importFilterToolStripMenuItem;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FilterManagerForm));
            mainToolStrip = new ToolStrip();
            addToolStripButton = new ToolStripButton();
            duplicateToolStripButton = new ToolStripButton();
            editToolStripButton = new ToolStripButton();
            deleteToolStripButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            moreToolStripDropDownButton = new ToolStripDropDownButton();
            exportFilterToolStripMenuItem = new ToolStripMenuItem();
            importFilterToolStripMenuItem = new ToolStripMenuItem();
            filtersListBox = new EnhancedListBox();
            mainToolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // mainToolStrip
            // 
            mainToolStrip.Items.AddRange(new ToolStripItem[] {
                addToolStripButton,
                duplicateToolStripButton,
                editToolStripButton,
                deleteToolStripButton,
                toolStripSeparator1,
                moreToolStripDropDownButton});
            mainToolStrip.Location = new Point(0, 0);
            mainToolStrip.Name = "mainToolStrip";
            mainToolStrip.Size = new Size(596, 25);
            mainToolStrip.TabIndex = 6;
            mainToolStrip.Text = "toolStrip3";
            // 
            // addToolStripButton
            // 
            addToolStripButton.Image = Resources.add;
            addToolStripButton.ImageTransparentColor = Color.Magenta;
            addToolStripButton.Name = "addToolStripButton";
            addToolStripButton.Size = new Size(63, 22);
            addToolStripButton.Text = "##Add";
            addToolStripButton.Click += addStyleSetToolStripButton_Click;
            // 
            // duplicateToolStripButton
            // 
            duplicateToolStripButton.Image = Resources.add;
            duplicateToolStripButton.ImageTransparentColor = Color.Magenta;
            duplicateToolStripButton.Name = "duplicateToolStripButton";
            duplicateToolStripButton.Size = new Size(91, 22);
            duplicateToolStripButton.Text = "##Duplicate";
            duplicateToolStripButton.Click += duplicateStyleSetToolStripButton_Click;
            // 
            // editToolStripButton
            // 
            editToolStripButton.Image = Resources.Edit;
            editToolStripButton.ImageTransparentColor = Color.Magenta;
            editToolStripButton.Name = "editToolStripButton";
            editToolStripButton.Size = new Size(61, 22);
            editToolStripButton.Text = "##Edit";
            editToolStripButton.Click += editToolStripButton_Click;
            // 
            // deleteToolStripButton
            // 
            deleteToolStripButton.Image = Resources.Delete;
            deleteToolStripButton.ImageTransparentColor = Color.Magenta;
            deleteToolStripButton.Name = "deleteToolStripButton";
            deleteToolStripButton.Size = new Size(74, 22);
            deleteToolStripButton.Text = "##Delete";
            deleteToolStripButton.Click += deleteStyleSetToolStripButton_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // moreToolStripDropDownButton
            // 
            moreToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            moreToolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                exportFilterToolStripMenuItem,
                importFilterToolStripMenuItem});
            moreToolStripDropDownButton.Image = (Image)resources.GetObject("moreToolStripDropDownButton.Image");
            moreToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            moreToolStripDropDownButton.Name = "moreToolStripDropDownButton";
            moreToolStripDropDownButton.Size = new Size(62, 22);
            moreToolStripDropDownButton.Text = "##More";
            // 
            // exportFilterToolStripMenuItem
            // 
            exportFilterToolStripMenuItem.Name = "exportFilterToolStripMenuItem";
            exportFilterToolStripMenuItem.Size = new Size(152, 22);
            exportFilterToolStripMenuItem.Text = "##ExportFilter";
            exportFilterToolStripMenuItem.Click += exportStyleSetToolStripMenuItem_Click;
            // 
            // importFilterToolStripMenuItem
            // 
            importFilterToolStripMenuItem.Name = "importFilterToolStripMenuItem";
            importFilterToolStripMenuItem.Size = new Size(152, 22);
            importFilterToolStripMenuItem.Text = "##ImportFilter";
            importFilterToolStripMenuItem.Click += importStyleSetToolStripMenuItem_Click;
            // 
            // filtersListBox
            // 
            filtersListBox.BackColor = Color.White;
            filtersListBox.BorderStyle = BorderStyle.FixedSingle;
            filtersListBox.CheckOnClick = false;
            filtersListBox.Dock = DockStyle.Fill;
            filtersListBox.ItemHeight = 40;
            filtersListBox.Location = new Point(0, 25);
            filtersListBox.Name = "filtersListBox";
            filtersListBox.SelectedIndex = -1;
            filtersListBox.ShowCheckBoxes = false;
            filtersListBox.Size = new Size(596, 522);
            filtersListBox.TabIndex = 7;
            // 
            // FilterManagerForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(596, 547);
            Controls.Add(filtersListBox);
            Controls.Add(mainToolStrip);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Location = new Point(0, 0);
            Name = "FilterManagerForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FilterManager";
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
