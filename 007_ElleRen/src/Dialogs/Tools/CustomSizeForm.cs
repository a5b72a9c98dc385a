/*
 * Dialog that asks for a width and a height as integers and returns them through ResultSize. A
 * caller may preset ResultSize before showing the form so that OnLoad fills the boxes. On OK,
 * CheckValues tests both boxes with int.TryParse. It then either stores the parsed size or sets
 * DialogResult to None, so the form stays open with error icons beside the bad fields.
 * ApplyLocalization replaces the default error text with the localized one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Tools
{
    public class CustomSizeForm : DialogForm
    {
        private ThemedTextBox heightTextBox;
        private Label heightLabel;
        private ThemedTextBox widthTextBox;
        private Label widthLabel;
        private Button cancelButton;
        private Button okButton;
        private ErrorProvider errorProvider;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size ResultSize { get; set; }

        /// <summary>
        /// Default error text, replaced by the localized "WrongValue" string when ApplyLocalization
        /// runs.
        /// </summary>
        private string wrongValueMessage = "Wrong value.";

        private System.ComponentModel.IContainer components = null;

        public CustomSizeForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // An empty Size (both 0) leaves the boxes blank. A preset of 800x600 shows "800" and
            // "600" with the text selected, so typing replaces it.
            if (!ResultSize.IsEmpty)
            {
                widthTextBox.Text = ResultSize.Width.ToString();
                widthTextBox.SelectAll();
                heightTextBox.Text = ResultSize.Height.ToString();
                heightTextBox.SelectAll();
            }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = base.ApplyLocalization();
            wrongValueMessage = localizer.Get("WrongValue", true);

            return localizer;
        }

        public override string LocalizedFormName => "CustomDefaultSizeForm";

        void okButton_Click(object sender, EventArgs e)
        {
            if (CheckValues())
            {
                ResultSize = new System.Drawing.Size(
                    Parsers.ParseInt(widthTextBox.Text, 0),
                    Parsers.ParseInt(heightTextBox.Text, 0));
            }
            else
            {
                // The OK button's DialogResult.OK is assigned to the form before Click fires, so
                // resetting it to None here cancels the close and lets the user correct the input.
                DialogResult = DialogResult.None;
            }
        }

        bool CheckValues()
        {
            bool result = true;

            int temp;
            // Both fields are checked without stopping at the first failure, so each invalid box
            // gets its own error mark: "abc" in width and "" in height flag both.
            if (!int.TryParse(widthTextBox.Text, out temp))
            {
                errorProvider.SetError(widthTextBox, wrongValueMessage);
                result = false;
            }

            if (!int.TryParse(heightTextBox.Text, out temp))
            {
                errorProvider.SetError(heightTextBox, wrongValueMessage);
                result = false;
            }

            return result;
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
            heightTextBox = new ThemedTextBox();
            heightLabel = new System.Windows.Forms.Label();
            widthTextBox = new ThemedTextBox();
            widthLabel = new System.Windows.Forms.Label();
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            heightTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            heightTextBox.Location = new System.Drawing.Point(122, 35);
            heightTextBox.Name = "heightTextBox";
            heightTextBox.Size = new System.Drawing.Size(173, 20);
            heightTextBox.TabIndex = 3;
            heightLabel.AutoSize = true;
            heightLabel.Location = new System.Drawing.Point(12, 38);
            heightLabel.Name = "heightLabel";
            heightLabel.Size = new System.Drawing.Size(52, 13);
            heightLabel.TabIndex = 2;
            heightLabel.Text = "##Height";
            widthTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            widthTextBox.Location = new System.Drawing.Point(122, 9);
            widthTextBox.Name = "widthTextBox";
            widthTextBox.Size = new System.Drawing.Size(173, 20);
            widthTextBox.TabIndex = 1;
            widthLabel.AutoSize = true;
            widthLabel.Location = new System.Drawing.Point(12, 12);
            widthLabel.Name = "widthLabel";
            widthLabel.Size = new System.Drawing.Size(49, 13);
            widthLabel.TabIndex = 0;
            widthLabel.Text = "##Width";
            cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(220, 85);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(139, 85);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 4;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            errorProvider.ContainerControl = this;
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(307, 120);
            Controls.Add(heightTextBox);
            Controls.Add(heightLabel);
            Controls.Add(widthTextBox);
            Controls.Add(widthLabel);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomSizeForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "CustomSizeForm";
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
