/*
 * Shows a StereotypesControl bound to the element being edited and filled with a given list of
 * stereotypes. SelectedStereotypes returns whatever the control reports as applied. The
 * parameterized constructor chains to the default one, so the child controls are created, themed,
 * scaled and localized before the control receives its edited item and its list. OK and Cancel
 * close the dialog through their DialogResult values, and the caller then reads
 * SelectedStereotypes.
 */
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Stereotypes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    public class StereotypesForm : DialogForm, ILocalizable
    {
        IStereotypable editedElement = null;

        List<Stereotype> stereotypes = null;

        private StereotypesControl stereotypesControl;
        private Panel panel;
        private Button cancelButton;
        private Button okButton;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Queried from the control on every read, so it reflects the stereotypes applied at that
        /// moment, not a stored copy.
        /// </summary>
        public List<Stereotype> SelectedStereotypes
        {
            get
            {
                return this.stereotypesControl.GetAppliedStereotypes();
            }
        }

        public override string LocalizedFormName
        {
            get { return "StereotypeChoiceForm"; }
        }

        public StereotypesForm()
        {
            InitializeComponent();
            this.InitializeScalingAndTheme();

            this.SetMinimumSize(470, 240);
            this.ApplyLocalization();
        }

        public StereotypesForm(IStereotypable editedElement, IEnumerable<Stereotype> stereotypes)
            : this()
        {
            this.editedElement = editedElement;
            // The List constructor copies the sequence. The loop below enumerates the parameter
            // again, so the sequence is read twice.
            this.stereotypes = new List<Stereotype>(stereotypes);

            this.stereotypesControl.EditedItem = editedElement;

            // Cleared first so the control ends up holding exactly the given stereotypes, in their
            // given order.
            this.stereotypesControl.ClearStereotypes();

            foreach (var item in stereotypes)
                this.stereotypesControl.AddStereotype(item);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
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
            this.stereotypesControl = new StereotypesControl();
            this.panel = new Panel();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // stereotypesControl
            // 
            this.stereotypesControl.Dock = DockStyle.Fill;
            this.stereotypesControl.EditedItem = null;
            this.stereotypesControl.Location = new Point(4, 4);
            this.stereotypesControl.Name = "stereotypesControl";
            this.stereotypesControl.Padding = new Padding(4);
            this.stereotypesControl.Size = new Size(582, 355);
            this.stereotypesControl.TabIndex = 15;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.cancelButton);
            this.panel.Controls.Add(this.okButton);
            this.panel.Dock = DockStyle.Bottom;
            this.panel.Location = new Point(4, 359);
            this.panel.Name = "panel";
            this.panel.Size = new Size(582, 34);
            this.panel.TabIndex = 16;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(504, 6);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(423, 6);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // StereotypesForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(590, 397);
            this.Controls.Add(this.stereotypesControl);
            this.Controls.Add(this.panel);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StereotypesForm";
            this.Padding = new Padding(4);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "StereotypesForm";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
