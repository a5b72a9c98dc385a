/*
 * Shows a project's model elements as rows and their tagged values as editable text columns in a
 * grid control. Setting Project loads the elements, builds the grid and subscribes to the
 * project's executed, undone and redone command events. Each of these events rebuilds the grid at
 * once when the hosting MDI child is active; otherwise a flag is set, and TryToUpdate acts on it
 * later. A cell edit goes back to the project as a SetTaggedValueCommand, whose execution raises
 * CommandExecuted and so rebuilds the grid. Toolbar buttons pick the shown tag names and elements,
 * refresh, or save the grid, and Dispose unsubscribes from the project.
 */
namespace ElleRen.Forms.ElementGrids
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using GarreTix.Controls.FastGrid;
    using ElleRen.Core;
    using ElleRen.Core.Commands;
    using ElleRen.Core.Commands.PropertiesCommands;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs.Pickers;
    using GarreTix.Localization;
    using ElleRen.Properties;

    public class ElementTaggedValueGrid : UserControl, ILocalizable
    {
        #region Design

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get
            {
                return this.project;
            }

            set
            {
                this.project = value;
                // The value must be non-null, since it is dereferenced here before anything else
                // runs; the element list is reloaded from the new project, replacing any earlier
                // selection.
                this.elements = this.project.GetElements(true, true, true);

                this.UpdateContent();

                this.project.CommandExecuted += this.project_CommandExecuted;
                this.project.CommandUndone += this.project_CommandUndone;
                this.project.CommandRedone += this.project_CommandRedone;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set when a command arrives while this control's form is not the active MDI child, so the
        /// rebuild is postponed until TryToUpdate.
        /// </summary>
        private bool updateOnActivation;
        private List<string> taggedValueNames = new List<string>();
        /// <summary>
        /// Names the user deselected in the tag chooser; BindTaggedValues strips them so they stay
        /// hidden even while some element still carries them.
        /// </summary>
        private List<string> removedTaggedValueNames = new List<string>();
        private List<IModelElement> elements = new List<IModelElement>();
        private List<IModelElement> removedElements = new List<IModelElement>();

        private Project project;

        private IContainer components;
        private FastGrid grid;
        private ToolStrip mainToolStrip;
        private ToolStripButton chooseTagsToolStripButton;
        private ToolStripButton chooseElementsToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton refreshToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton exportToolStripButton;

        #endregion

        #region Constructors

        public ElementTaggedValueGrid()
        {
            this.InitializeComponent();
            this.mainToolStrip.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultToolStripRenderer;

            this.ApplyLocalization();
        }

        #endregion

        #region Private Methods

        private void BindTaggedValues(List<IModelElement> elements)
        {
            // Example: elements tagged {b, a} and {a, c}, current names {d}, removed {c}: distinct
            // gives {b, a, c}, the union gives {b, a, c, d}, removing c and sorting gives {a, b,
            // d}. Chosen names stay as columns even when no element has them.
            var tvs = elements.SelectMany(x => x.TaggedValues).Select(x => x.Name).Distinct().ToList();
            tvs = tvs.Union(this.taggedValueNames).ToList();

            foreach (var item in this.removedTaggedValueNames)
            {
                tvs.Remove(item);
            }

            this.taggedValueNames = tvs.OrderBy(x => x).ToList();
        }

        private void BindGrid()
        {
            // Each row holds the element name in fixed column 0, then one value per tag name in
            // the same order InitializeGrid created the columns, so InitializeGrid must run first.
            this.grid.ClearNonFixedRows();

            foreach (var e in this.elements)
            {
                var @values = new List<object>();
                @values.Add(e.Name);
                foreach (var name in this.taggedValueNames)
                {
                    var value = e.GetTaggedValueText(name);
                    @values.Add(value);
                }

                var row = this.grid.AddRow(@values.ToArray());
                // grid_CellEdited reads this tag to find which element an edited row belongs to.
                row.Tag = e;
            }
        }

        private void InitializeGrid()
        {
            // Rebuilds the header row and the fixed name column from scratch, so the columns
            // follow the current taggedValueNames.
            this.grid.Clear();
            this.grid.AddRow();

            this.grid.AddColumn(string.Empty, string.Empty);

            this.grid.FixedRows = 1;
            this.grid.FixedColumns = 1;

            foreach (var name in this.taggedValueNames)
            {
                var column = this.grid.AddEditableColumn(name, name, 100);
                // grid_CellEdited reads the tag name back from here to build its command.
                column.Tag = name;
                column.Type = typeof(string);
            }
        }

        private void grid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Only string values become commands; the change goes through project.Execute, so it
            // can be undone, and the resulting CommandExecuted event redraws the grid.
            if (e.NewValue is string)
            {
                var column = this.grid.Data.GetColumn(e.ColumnIndex);
                var row = this.grid.Data.Rows[e.RowIndex];
                var name = (string)column.Tag;
                var element = (ModelElement)row.Tag;

                var command = new SetTaggedValueCommand(element, name, (string)e.NewValue, TaggedValueType.Text);
                this.project.Execute(command);
            }
        }

        #endregion

        #region Event Handlers

        private void project_CommandExecuted(object sender, EventArgs e)
        {
            this.UpdateOnCommand();
        }

        private void project_CommandRedone(object sender, EventArgs e)
        {
            this.UpdateOnCommand();
        }

        private void project_CommandUndone(object sender, EventArgs e)
        {
            this.UpdateOnCommand();
        }

        #endregion

        #region ILocalizable

        public void TryToUpdate()
        {
            // The flag is cleared before the rebuild, so a repeated call does nothing until
            // another command arrives.
            if (this.updateOnActivation)
            {
                this.updateOnActivation = false;
                this.UpdateContent();
            }
        }

        private void UpdateOnCommand()
        {
            // Rebuilds only when this control's form is the active child of its MDI parent; a form
            // with no MDI parent always defers.
            if (this.ParentForm != null &&
                this.ParentForm.MdiParent != null &&
                this.ParentForm.MdiParent.ActiveMdiChild == this.ParentForm)
            {
                this.UpdateContent();
            }
            else
            {
                this.updateOnActivation = true;
            }
        }

        private void UpdateContent()
        {
            this.BindTaggedValues(this.elements);

            this.InitializeGrid();
            this.BindGrid();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);

            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "ElementTaggedValueGrid"; }
        }

        #endregion

        private void chooseElementsToolStripButton_Click(object sender, EventArgs e)
        {
            var form = new MultipleElementsPickerForm(this.project, this.elements);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var container = form.SelectedModelElements;

                // Update the elements
                this.elements = ElementGridUtils.UpdateElements(this.removedElements, this.elements, container);
                this.UpdateContent();
            }
        }

        private void chooseTagsToolStripButton_Click(object sender, EventArgs e)
        {
            var form = new ChooseTagsForm(this.project);
            form.SelectedTags = this.taggedValueNames;
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var selectedTags = form.SelectedTags;
                // Search for removed tagged value names.
                foreach (var name in this.taggedValueNames)
                {
                    if (!selectedTags.Contains(name))
                    {
                        this.removedTaggedValueNames.Add(name);
                    }
                }

                foreach (var name in selectedTags)
                {
                    if (this.removedTaggedValueNames.Contains(name))
                    {
                        this.removedTaggedValueNames.Remove(name);
                    }
                }

                // Update names to show.
                this.taggedValueNames = selectedTags;
                // BindTaggedValues may still add names found on the elements unless they are in
                // the removed list.
                this.UpdateContent();
            }
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            this.UpdateContent();
        }

        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            this.grid.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Unsubscribing here is what lets the project stop calling into a disposed control; it
            // runs whatever the disposing flag is.
            if (this.project != null)
            {
                this.project.CommandExecuted -= this.project_CommandExecuted;
                this.project.CommandUndone -= this.project_CommandUndone;
                this.project.CommandRedone -= this.project_CommandRedone;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The grid is added before the tool strip, so the strip docks at the top first and the
        /// grid fills the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new FastGrid();
            this.mainToolStrip = new ToolStrip();
            this.chooseTagsToolStripButton = new ToolStripButton();
            this.chooseElementsToolStripButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.refreshToolStripButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.exportToolStripButton = new ToolStripButton();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowMultiSelect = true;
            this.grid.AllowRowDrag = false;
            this.grid.AllowSort = true;
            this.grid.BackColor = SystemColors.Window;
            this.grid.CurrentColumnIndex = 1;
            this.grid.CurrentRowIndex = 1;
            this.grid.Dock = DockStyle.Fill;
            this.grid.EditStyle = EditStyle.OnSingleClick;
            this.grid.FixedCellEditStyle = EditStyle.Disabled;
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new Point(0, 25);
            this.grid.Name = "grid";
            this.grid.OffsetX = 0;
            this.grid.OffsetY = 0;
            this.grid.Size = new Size(482, 287);
            this.grid.TabIndex = 2;
            this.grid.VerticalTextInColumns = false;
            this.grid.CellEdited += this.grid_CellEdited;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new ToolStripItem[]
            {
                this.chooseTagsToolStripButton,
                this.chooseElementsToolStripButton,
                this.toolStripSeparator1,
                this.refreshToolStripButton,
                this.toolStripSeparator2,
                this.exportToolStripButton
            });
            this.mainToolStrip.Location = new Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new Size(482, 25);
            this.mainToolStrip.TabIndex = 4;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // chooseTagsToolStripButton
            // 
            this.chooseTagsToolStripButton.Image = Resources.Edit;
            this.chooseTagsToolStripButton.ImageTransparentColor = Color.Magenta;
            this.chooseTagsToolStripButton.Name = "chooseTagsToolStripButton";
            this.chooseTagsToolStripButton.Size = new Size(106, 22);
            this.chooseTagsToolStripButton.Text = "##ChooseTags";
            this.chooseTagsToolStripButton.Click += this.chooseTagsToolStripButton_Click;
            // 
            // chooseElementsToolStripButton
            // 
            this.chooseElementsToolStripButton.Image = Resources.Edit;
            this.chooseElementsToolStripButton.ImageTransparentColor = Color.Magenta;
            this.chooseElementsToolStripButton.Name = "chooseElementsToolStripButton";
            this.chooseElementsToolStripButton.Size = new Size(129, 22);
            this.chooseElementsToolStripButton.Text = "##ChooseElements";
            this.chooseElementsToolStripButton.Click += this.chooseElementsToolStripButton_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = Resources.Refresh;
            this.refreshToolStripButton.ImageTransparentColor = Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new Size(23, 22);
            this.refreshToolStripButton.Text = "##Refresh";
            this.refreshToolStripButton.Click += this.refreshToolStripButton_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.Image = Resources.Save;
            this.exportToolStripButton.ImageTransparentColor = Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new Size(74, 22);
            this.exportToolStripButton.Text = "##Export";
            this.exportToolStripButton.Click += this.exportToolStripButton_Click;
            // 
            // ElementTaggedValueGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "ElementTaggedValueGrid";
            this.Size = new Size(482, 312);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
