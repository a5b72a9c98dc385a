/*
 * Dialog for a code language's name, id and description. Assigning Language fills the boxes and
 * locks the id. While no language is bound, each edit to the name rewrites the id through
 * StringUtils.GetAlphaNumericId. On OK a new CodeLanguage is built from the three boxes, so after
 * the dialog Language refers to that new object.
 */
using System;
using System.ComponentModel;


using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.Generation.SourceCode;
using GarreTix.Common.Utils;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Base;

namespace ElleRen.Forms.Templates.SourceCode
{
    public class LanguageForm : DialogForm
    {
        private CodeLanguage language;

        private Button okButton;
        private Button cancelButton;
        private Label idLabel;
        private ThemedTextBox idTextBox;
        private ThemedTextBox nameTextBox;
        private Label nameLabel;
        private ThemedTextBox descriptionTextBox;
        private Label descriptionLabel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CodeLanguage Language
        {
            get { return language; }
            set
            {
                language = value;
                // Assigning null leaves the boxes unchanged, because BindData returns early.
                BindData();
            }
        }

        private IContainer components = null;

        public LanguageForm()
            : base()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
        }

        private void BindData()
        {
            if (language == null)
                return;

            // The name is set before the id. The name change fires nameTextBox_TextChanged while
            // the id box is still enabled, and the next line then replaces the derived id with the
            // stored one.
            nameTextBox.Text = language.Name;
            idTextBox.Text = language.Id;
            descriptionTextBox.Text = language.Description;

            // Disabling the box also stops later name edits from overwriting the id.
            idTextBox.Enabled = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A fresh object is created here, so the instance assigned through Language is left
            // unedited and any of its other state is not carried over.
            language = new CodeLanguage();

            language.Id = idTextBox.Text;
            language.Name = nameTextBox.Text;
            language.Description = descriptionTextBox.Text;
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (idTextBox.Enabled)
            {
                // The derived id follows every keystroke in the name box.
                idTextBox.Text = StringUtils.GetAlphaNumericId(nameTextBox.Text);
            }
        }

        public override string LocalizedFormName
        {
            get { return "SourceCodeLanguage"; }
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
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.idLabel = new Label();
            this.idTextBox = new ThemedTextBox();
            this.nameTextBox = new ThemedTextBox();
            this.nameLabel = new Label();
            this.descriptionTextBox = new ThemedTextBox();
            this.descriptionLabel = new Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(282, 139);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(363, 139);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // idLabel
            // 
            this.idLabel.AutoSize = true;
            this.idLabel.Location = new Point(12, 41);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new Size(32, 13);
            this.idLabel.TabIndex = 8;
            this.idLabel.Text = "##ID";
            // 
            // idTextBox
            // 
            this.idTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.idTextBox.Location = new Point(115, 38);
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.Size = new Size(323, 20);
            this.idTextBox.TabIndex = 1;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.Location = new Point(115, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(323, 20);
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.TextChanged += new EventHandler(this.nameTextBox_TextChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(49, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "##Name";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.descriptionTextBox.Location = new Point(115, 64);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new Size(323, 69);
            this.descriptionTextBox.TabIndex = 2;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new Point(12, 67);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new Size(74, 13);
            this.descriptionLabel.TabIndex = 12;
            this.descriptionLabel.Text = "##Description";
            // 
            // LanguageForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(450, 174);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.idTextBox);
            this.Controls.Add(this.idLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(350, 191);
            this.Name = "LanguageForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Language";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
