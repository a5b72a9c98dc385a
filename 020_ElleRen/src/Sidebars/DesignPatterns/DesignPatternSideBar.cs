/*
 * A sidebar that lists every pattern in the shared DesignPatternLibrary and lets the user apply,
 * create or delete one for the EditorForm that is the active MDI child of the project's registered
 * form. The list is rebuilt on each project change and after each create or delete, but only while
 * a project is set. Applying needs a selected item and an active editor diagram, and the diagram
 * is repainted only when the dialog returns OK. The whole control is disabled when the
 * design-pattern feature is unavailable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElleRen.Dialogs.DesignPatterns;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Sidebars.Base;

namespace ElleRen.Sidebars.DesignPatterns
{
    public class DesignPatternSideBar : BaseSidebar, ILocalizable
    {
        private IContainer components;
        private ToolStrip mainToolStrip;
        private ToolStripButton applyToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton createNewPatternToolStripButton;
        private ToolStripButton deletePatternToolStripButton;
        private GarreTix.Controls.EnhancedList.EnhancedListBox patternListBox;

        /// <summary>
        /// InitializeComponent must run before ApplyLocalization so the controls exist when they
        /// are localized; the feature check then sets Enabled on the sidebar, which also disables
        /// every child control.
        /// </summary>
        public DesignPatternSideBar()
        {
            InitializeComponent();
            ApplyLocalization();
            mainToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;

            this.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.DesignPatternsUsage);
        }

        /// <summary>
        /// Clears the list and adds one DesignPatternListItem per library pattern; with no project
        /// set, the existing items are left as they are.
        /// </summary>
        private void BindPatterns()
        {
            if (this.Project != null)
            {
                this.patternListBox.Clear();
                foreach (var pattern in DesignPatternLibrary.Instance.Patterns)
                {
                    this.patternListBox.AddItem(new DesignPatternListItem(pattern));
                }
            }
        }

        private void applyToolStripButton_Click(object sender, EventArgs e)
        {
            ApplyPattern();
        }

        /// <summary>
        /// The list is rebound afterwards so that a pattern created from the current selection
        /// appears in it.
        /// </summary>
        private void createNewPatternToolStripButton_Click(object sender, EventArgs e)
        {
            DesignPatternUtils.CreateDesignPattern(this.ParentForm, this.GetSelectedElements());
            BindPatterns();
        }

        /// <summary>
        /// Copies the active editor's selection into a new list; it returns an empty list when the
        /// active MDI child is not an EditorForm or its selection is null, so the caller never gets
        /// null.
        /// </summary>
        private List<IConcreteDiagramElement> GetSelectedElements()
        {
            if (this.Project.RegistredForm.ActiveMdiChild is EditorForm)
            {
                var selectedElements = ((EditorForm)this.Project.RegistredForm.ActiveMdiChild).SelectedElements;
                if (selectedElements != null)
                    return selectedElements.ToList();
            }
            return new List<IConcreteDiagramElement>();
        }

        private void deletePatternToolStripButton_Click(object sender, EventArgs e)
        {
            // With no selected item nothing happens; the pattern is deleted only after Yes on the
            // localized confirmation that shows its text, and the list is then rebuilt.
            DesignPatternListItem selectedPattern = this.patternListBox.SelectedItem as DesignPatternListItem;
            if (selectedPattern != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDesignPattern", selectedPattern.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DesignPatternUtils.DeleteFieldPattern(selectedPattern.Pattern);
                    this.BindPatterns();
                }
            }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "DesignPatternSideBar"; }
        }

        private void patternListBox_DoubleClick(object sender, EventArgs e)
        {
            ApplyPattern();
        }

        /// <summary>
        /// Shared by the Apply button and a double click on the list.
        /// </summary>
        private void ApplyPattern()
        {
            DesignPatternListItem selectedPatternListItem = this.patternListBox.SelectedItem as DesignPatternListItem;
            if (selectedPatternListItem != null)
            {
                DesignPattern selectedPattern = selectedPatternListItem.Pattern;
                Diagram activeDiagram = this.GetActiveDiagram();
                // The dialog opens only when an editor diagram is active, and a cancelled dialog
                // leaves the diagram unrepainted.
                if (activeDiagram != null && new ApplyDesignPatternForm(selectedPattern, activeDiagram).ShowDialog() == DialogResult.OK)
                {
                    this.InvalidateDiagram();
                }
            }
        }

        /// <summary>
        /// Asks the active EditorForm to redraw its diagram; for any other kind of MDI child this
        /// does nothing.
        /// </summary>
        private void InvalidateDiagram()
        {
            if (this.Project.RegistredForm.ActiveMdiChild is EditorForm)
            {
                ((EditorForm)this.Project.RegistredForm.ActiveMdiChild).InvalidateDiagram();
            }
        }

        private Diagram GetActiveDiagram()
        {
            if (this.Project.RegistredForm.ActiveMdiChild is EditorForm)
            {
                return ((EditorForm)this.Project.RegistredForm.ActiveMdiChild).Diagram;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the pattern list on every project change, after the base handler has run.
        /// </summary>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            BindPatterns();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill-docked list is added before the tool strip, so docking places the strip along
        /// the top first and the list takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainToolStrip = new ToolStrip();
            this.applyToolStripButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.createNewPatternToolStripButton = new ToolStripButton();
            this.deletePatternToolStripButton = new ToolStripButton();
            this.patternListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.applyToolStripButton,
                this.toolStripSeparator1,
                this.createNewPatternToolStripButton,
                this.deletePatternToolStripButton});
            this.mainToolStrip.Location = new Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new Size(403, 25);
            this.mainToolStrip.TabIndex = 3;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // applyToolStripButton
            // 
            this.applyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.applyToolStripButton.Name = "applyToolStripButton";
            this.applyToolStripButton.Size = new Size(94, 22);
            this.applyToolStripButton.Text = "##ApplyPattern";
            this.applyToolStripButton.Click += new EventHandler(this.applyToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // createNewPatternToolStripButton
            // 
            this.createNewPatternToolStripButton.Image = ElleRen.Properties.Resources.add;
            this.createNewPatternToolStripButton.ImageTransparentColor = Color.Magenta;
            this.createNewPatternToolStripButton.Name = "createNewPatternToolStripButton";
            this.createNewPatternToolStripButton.Size = new Size(137, 22);
            this.createNewPatternToolStripButton.Text = "##CreateNewPattern";
            this.createNewPatternToolStripButton.Click += new EventHandler(this.createNewPatternToolStripButton_Click);
            // 
            // deletePatternToolStripButton
            // 
            this.deletePatternToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.deletePatternToolStripButton.Image = ElleRen.Properties.Resources.Delete;
            this.deletePatternToolStripButton.ImageTransparentColor = Color.Magenta;
            this.deletePatternToolStripButton.Name = "deletePatternToolStripButton";
            this.deletePatternToolStripButton.Size = new Size(23, 22);
            this.deletePatternToolStripButton.Text = "##DeletePattern";
            this.deletePatternToolStripButton.Click += new EventHandler(this.deletePatternToolStripButton_Click);
            // 
            // patternListBox
            // 
            this.patternListBox.BackColor = Color.White;
            this.patternListBox.BorderStyle = BorderStyle.FixedSingle;
            this.patternListBox.CheckOnClick = false;
            this.patternListBox.Dock = DockStyle.Fill;
            this.patternListBox.ItemHeight = 40;
            this.patternListBox.Location = new Point(0, 25);
            this.patternListBox.Name = "patternListBox";
            this.patternListBox.SelectedIndex = 0;
            this.patternListBox.ShowCheckBoxes = false;
            this.patternListBox.Size = new Size(403, 60);
            this.patternListBox.TabIndex = 2;
            this.patternListBox.DoubleClick += new EventHandler(this.patternListBox_DoubleClick);
            // 
            // DesignPatternSideBar
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.patternListBox);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "DesignPatternSideBar";
            this.Size = new Size(403, 85);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }    
}
