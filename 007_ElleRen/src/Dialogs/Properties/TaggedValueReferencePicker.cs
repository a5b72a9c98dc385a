/*
 * Edits a reference-typed tagged value by choosing a project item. A read-only text box shows the
 * item's name and keeps the item itself in its Tag. The "..." button opens ProjectItemPickerForm
 * over the project and stores the item picked when the user confirms. Value reads and writes
 * through that Tag, and SetReference keeps the displayed text and the Tag in step. The editor
 * docks at the top of the host because IsLargeEditor is false, and it supplies no type definition.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.TaggedValues;
using GarreTix.Controls.ThemedControls;
using ElleRen.Dialogs.Lists.TaggedValues;
using ElleRen.Dialogs.Pickers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    public class TaggedValueReferencePicker : UserControl, ITaggedValueEditor
    {
        Project project;

        private Button browseReferenceButton;
        private ThemedTextBox referenceTextBox;

        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaggedValue Definition { get; set; }

        public bool IsLargeEditor
        {
            get { return false; }
        }

        public AddionalTypeDefinition TypeDefinition
        {
            get { return null; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get
            {
                // Returns null when no item has been chosen.
                return this.referenceTextBox.Tag as IIdentifiableProjectItem;
            }
            set
            {
                // Any value that is not an IIdentifiableProjectItem becomes null, which clears
                // both the text and the Tag.
                this.SetReference(value as IIdentifiableProjectItem);
            }
        }

        public TaggedValueReferencePicker(Project project)
        {
            this.InitializeComponent();

            this.project = project;
        }

        private void browseReferenceButton_Click(object sender, EventArgs e)
        {
            // The picker is disposed after it closes. Cancelling leaves the current reference
            // untouched.
            using (ProjectItemPickerForm form = new ProjectItemPickerForm(this.project))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.SetReference(form.SelectedItem);
                }
            }
        }

        /// <summary>
        /// A null item clears both the name and the Tag. Otherwise the name is shown and the item
        /// is kept for Value to return.
        /// </summary>
        private void SetReference(IIdentifiableProjectItem item)
        {
            if (item == null)
                this.referenceTextBox.Text = "";
            else this.referenceTextBox.Text = item.Name;

            if (item == null)
                this.referenceTextBox.Tag = null;
            else this.referenceTextBox.Tag = item;
        }

        public event ContentChangedEventHandler ContentChanged;

        /// <summary>
        /// Raises ContentChanged with this control as sender, only when a handler is attached.
        /// </summary>
        protected void OnContentChanged(EventArgs e)
        {
            if (ContentChanged != null)
                ContentChanged(this, e);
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
            this.browseReferenceButton = new Button();
            this.referenceTextBox = new ThemedTextBox();
            this.SuspendLayout();
            // 
            // browseReferenceButton
            // 
            this.browseReferenceButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.browseReferenceButton.Location = new Point(260, 3);
            this.browseReferenceButton.Name = "browseReferenceButton";
            this.browseReferenceButton.Size = new Size(25, 23);
            this.browseReferenceButton.TabIndex = 9;
            this.browseReferenceButton.Text = "...";
            this.browseReferenceButton.UseVisualStyleBackColor = true;
            this.browseReferenceButton.Click += new EventHandler(this.browseReferenceButton_Click);
            // 
            // referenceTextBox
            // 
            this.referenceTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.referenceTextBox.Location = new Point(3, 5);
            this.referenceTextBox.Name = "referenceTextBox";
            this.referenceTextBox.ReadOnly = true;
            this.referenceTextBox.Size = new Size(251, 20);
            this.referenceTextBox.TabIndex = 8;
            // 
            // TaggedValueReferencePicker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.browseReferenceButton);
            this.Controls.Add(this.referenceTextBox);
            this.Name = "TaggedValueReferencePicker";
            this.Size = new Size(288, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
