/*
 * Collects a resource's name and description, plus either a hyperlink or a file path, and on OK
 * builds a ResourceItem that callers read through Result. Typing in the URL or path box selects
 * the matching radio button. Browse fills the path box with the chosen file's path made relative
 * to the project. On OK, validation runs first, and if it fails DialogResult is reset to None so
 * the dialog stays open. When a file resource is marked to be copied into the project, the file is
 * copied into the project directory unless a file with the same name is already there, and
 * problems are reported in localized message boxes while the result is still kept.
 */
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ElleRen.Dialogs.ResourceEditor
{
    public class AddResourceForm : DialogForm
    {
        /// <summary>
        /// Stays null until OK passes validation, unless it is assigned through Result.
        /// </summary>
        ResourceItem result; // Holds the resource that was added in the form before closing

        /// <summary>
        /// Gets or sets the result of the added new resource.
        /// </summary>
        /// <value>The result.</value>
        public ResourceItem Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Supplied by the constructor; used to convert between relative and absolute paths and as
        /// the target directory for copied files.
        /// </summary>
        Project project;

        #region ILocalize Members

        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>The name of the localized form.</value>
        public override string LocalizedFormName
        {
            get { return "AddResourceForm"; }
        }
        #endregion

        public AddResourceForm(Project project)
        {
            InitializeComponent();

            this.project = project;
        }

        void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // Setting the text fires pathTextBox_TextChanged, which selects the file option.
            // Cancelling the file dialog leaves the box unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
                pathTextBox.Text = project.GetRelativePath(ofd.FileName);
        }
        
        void urlTextBox_TextChanged(object sender, EventArgs e)
        {
            // Both radio buttons share contentGroupBox, so checking one unchecks the other.
            hyperLinkRadioButton.Checked = true;
        }

        void pathTextBox_TextChanged(object sender, EventArgs e)
        {
            fileRadioButton.Checked = true;
        }

        void okButton_Click(object sender, EventArgs e)
        {
            if (!CheckForm())
            {
                // okButton's DialogResult is OK, so without this reset the click would close the
                // form.
                DialogResult = DialogResult.None;
                return;
            }

            // A new item is created on every OK that passes validation.
            result = new ResourceItem(project, nameTextBox.Text, "");

            result.Name = nameTextBox.Text;
            result.Description = descriptionTextBox.Text;

            // If neither option was ever checked, the else branch runs and the item becomes a file
            // with whatever the path box holds.
            if (hyperLinkRadioButton.Checked)
            {
                result.ResourcePath = urlTextBox.Text;
                result.Type = ResourceType.Hyperlink;
            }
            else
            {
                result.ResourcePath = pathTextBox.Text;
                result.Type = ResourceType.File;
            }

            // The flag is stored for hyperlinks too, but only files are copied.
            result.IsEmbedded = copyToProjectCheckBox.Checked;

            if (result.IsEmbedded && result.Type == ResourceType.File)
            {
                // If there is no project directory, the "not saved" message is shown and the path
                // stays as typed.
                if (Directory.Exists(project.ProjectDirectory))
                {
                    string absolutePath = project.GetAbsolutePath(new ElleRen.Core.GarreTixPath(ElleRen.Core.PathKind.LocalComputer, result.ResourcePath)).Path;

                    // If a file with that name already exists in the project directory, nothing is
                    // copied and the path is not rewritten.
                    if (Directory.GetFiles(project.ProjectDirectory, Path.GetFileName(absolutePath)).Length == 0)
                    {
                        try
                        {
                            string fileName = Path.GetFileName(result.ResourcePath);

                            string path = Path.Combine(project.ProjectDirectory, fileName);

                            File.Copy(result.ResourcePath, path);
                            // For example, "docs\spec.pdf" is copied to the project directory as
                            // spec.pdf and stored as "\spec.pdf" on Windows.
                            result.ResourcePath = Path.DirectorySeparatorChar + fileName;
                        }
                        catch (Exception ex)
                        {
                            // If the copy fails, the message shows the exception text, and the
                            // form still closes with OK, keeping the original path.
                            Localizer.Instance.ShowLocalizedMessageBox("ResourceCopyingError", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                    Localizer.Instance.ShowLocalizedMessageBox("ResourceCopyingProjectNotSaved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Checks the form.
        /// </summary>
        /// <returns></returns>
        bool CheckForm()
        {
            bool ok = true;

            // A name made only of whitespace also fails, because "   " trims to length 0.
            if (nameTextBox.Text.Trim().Length == 0)
            {
                errorProvider.SetError(nameTextBox, "Name cannot be empty.");
                // Negative padding draws the error icon over the right edge of the text box.
                errorProvider.SetIconPadding(nameTextBox, -20);
                ok = false;
            }
            else
                errorProvider.SetError(nameTextBox, null);

            return ok;
        }

        #region Windows Hosting Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Button cancelButton;
        private Button okButton;
        private RadioButton hyperLinkRadioButton;
        private RadioButton fileRadioButton;
        private Label urlLabel;
        private TextBox urlTextBox;
        private Button browseButton;
        private TextBox pathTextBox;
        private Label pathLabel;
        private CheckBox copyToProjectCheckBox;
        private GroupBox generalGroupBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private GroupBox contentGroupBox;
        private ErrorProvider errorProvider;

        /// <summary>
        /// errorProvider is created inside components, so the call to components.Dispose in Dispose
        /// also disposes it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            hyperLinkRadioButton = new System.Windows.Forms.RadioButton();
            fileRadioButton = new System.Windows.Forms.RadioButton();
            urlLabel = new System.Windows.Forms.Label();
            urlTextBox = new System.Windows.Forms.TextBox();
            browseButton = new System.Windows.Forms.Button();
            pathTextBox = new System.Windows.Forms.TextBox();
            pathLabel = new System.Windows.Forms.Label();
            copyToProjectCheckBox = new System.Windows.Forms.CheckBox();
            generalGroupBox = new System.Windows.Forms.GroupBox();
            descriptionLabel = new System.Windows.Forms.Label();
            descriptionTextBox = new System.Windows.Forms.TextBox();
            nameLabel = new System.Windows.Forms.Label();
            nameTextBox = new System.Windows.Forms.TextBox();
            contentGroupBox = new System.Windows.Forms.GroupBox();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            generalGroupBox.SuspendLayout();
            contentGroupBox.SuspendLayout();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            //
            // cancelButton
            //
            cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(370, 291);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;

            //
            // okButton
            //
            okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(289, 291);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);

            //
            // hyperLinkRadioButton
            //
            hyperLinkRadioButton.AutoSize = true;
            hyperLinkRadioButton.Location = new System.Drawing.Point(6, 19);
            hyperLinkRadioButton.Name = "hyperLinkRadioButton";
            hyperLinkRadioButton.Size = new System.Drawing.Size(83, 17);
            hyperLinkRadioButton.TabIndex = 0;
            hyperLinkRadioButton.TabStop = true;
            hyperLinkRadioButton.Text = "##Hyperlink";
            hyperLinkRadioButton.UseVisualStyleBackColor = true;
            //
            // fileRadioButton
            //
            fileRadioButton.AutoSize = true;
            fileRadioButton.Location = new System.Drawing.Point(6, 75);
            fileRadioButton.Name = "fileRadioButton";
            fileRadioButton.Size = new System.Drawing.Size(55, 17);
            fileRadioButton.TabIndex = 3;
            fileRadioButton.TabStop = true;
            fileRadioButton.Text = "##File";
            fileRadioButton.UseVisualStyleBackColor = true;
            //
            // urlLabel
            //
            urlLabel.AutoSize = true;
            urlLabel.Location = new System.Drawing.Point(34, 45);
            urlLabel.Name = "urlLabel";
            urlLabel.Size = new System.Drawing.Size(34, 13);
            urlLabel.TabIndex = 1;
            urlLabel.Text = "##Url";
            //
            // urlTextBox
            //
            urlTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            urlTextBox.Location = new System.Drawing.Point(114, 42);
            urlTextBox.Name = "urlTextBox";
            urlTextBox.Size = new System.Drawing.Size(313, 20);
            urlTextBox.TabIndex = 2;
            urlTextBox.TextChanged += new System.EventHandler(urlTextBox_TextChanged);
            //
            // browseButton
            //
            browseButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            browseButton.Location = new System.Drawing.Point(352, 124);
            browseButton.Name = "browseButton";
            browseButton.Size = new System.Drawing.Size(75, 23);
            browseButton.TabIndex = 7;
            browseButton.Text = "##Browse";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(browseButton_Click);
            //
            // pathTextBox
            //
            pathTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            pathTextBox.Location = new System.Drawing.Point(114, 98);
            pathTextBox.Name = "pathTextBox";
            pathTextBox.Size = new System.Drawing.Size(313, 20);
            pathTextBox.TabIndex = 5;
            pathTextBox.TextChanged += new System.EventHandler(pathTextBox_TextChanged);
            //
            // pathLabel
            //
            pathLabel.AutoSize = true;
            pathLabel.Location = new System.Drawing.Point(34, 101);
            pathLabel.Name = "pathLabel";
            pathLabel.Size = new System.Drawing.Size(43, 13);
            pathLabel.TabIndex = 4;
            pathLabel.Text = "##Path";
            //
            // copyToProjectCheckBox
            //
            copyToProjectCheckBox.AutoSize = true;
            copyToProjectCheckBox.Location = new System.Drawing.Point(114, 128);
            copyToProjectCheckBox.Name = "copyToProjectCheckBox";
            copyToProjectCheckBox.Size = new System.Drawing.Size(110, 17);
            copyToProjectCheckBox.TabIndex = 6;
            copyToProjectCheckBox.Text = "##CopyToProject";
            copyToProjectCheckBox.UseVisualStyleBackColor = true;
            //
            // generalGroupBox
            //
            generalGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            generalGroupBox.Controls.Add(this.descriptionLabel);
            generalGroupBox.Controls.Add(this.descriptionTextBox);
            generalGroupBox.Controls.Add(this.nameLabel);
            generalGroupBox.Controls.Add(this.nameTextBox);
            generalGroupBox.Location = new System.Drawing.Point(12, 12);
            generalGroupBox.Name = "generalGroupBox";
            generalGroupBox.Size = new System.Drawing.Size(433, 95);
            generalGroupBox.TabIndex = 0;
            generalGroupBox.TabStop = false;
            //
            // descriptionLabel
            //
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(6, 48);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(74, 13);
            descriptionLabel.TabIndex = 2;
            descriptionLabel.Text = "##Description";
            //
            // descriptionTextBox
            //
            descriptionTextBox.AcceptsReturn = true;
            descriptionTextBox.AcceptsTab = true;
            descriptionTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            descriptionTextBox.Location = new System.Drawing.Point(114, 45);
            descriptionTextBox.Multiline = true;
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            descriptionTextBox.Size = new System.Drawing.Size(313, 44);
            descriptionTextBox.TabIndex = 3;
            //
            // nameLabel
            //
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(6, 22);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(49, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "##Name";
            //
            // nameTextBox
            //
            nameTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            nameTextBox.Location = new System.Drawing.Point(114, 19);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Size = new System.Drawing.Size(313, 20);
            nameTextBox.TabIndex = 1;
            //
            // contentGroupBox
            //
            contentGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            contentGroupBox.Controls.Add(this.hyperLinkRadioButton);
            contentGroupBox.Controls.Add(this.fileRadioButton);
            contentGroupBox.Controls.Add(this.copyToProjectCheckBox);
            contentGroupBox.Controls.Add(this.urlLabel);
            contentGroupBox.Controls.Add(this.pathTextBox);
            contentGroupBox.Controls.Add(this.urlTextBox);
            contentGroupBox.Controls.Add(this.pathLabel);
            contentGroupBox.Controls.Add(this.browseButton);
            contentGroupBox.Location = new System.Drawing.Point(12, 113);
            contentGroupBox.Name = "contentGroupBox";
            contentGroupBox.Size = new System.Drawing.Size(433, 162);
            contentGroupBox.TabIndex = 1;
            contentGroupBox.TabStop = false;
            //
            // errorProvider
            //
            errorProvider.ContainerControl = this;
            //
            // AddResourceForm
            //
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(457, 326);
            Controls.Add(this.contentGroupBox);
            Controls.Add(this.generalGroupBox);
            Controls.Add(this.cancelButton);
            Controls.Add(this.okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddResourceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "AddResourceForm";
            generalGroupBox.ResumeLayout(false);
            generalGroupBox.PerformLayout();
            contentGroupBox.ResumeLayout(false);
            contentGroupBox.PerformLayout();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
