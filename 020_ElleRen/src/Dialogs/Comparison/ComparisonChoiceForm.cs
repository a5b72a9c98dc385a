/*
 * Collects a left project, a right project and a comparison method into a ComparisonSettings
 * object that callers read from ResultSettings once the dialog closes. The constructor fills in
 * the two paths and locks controls depending on whether a project is open and whether the dialog
 * serves an svn conflict. Each activation closes the dialog if the comparison feature is
 * unavailable. Editing either path box switches that side to the other-project choice. In svn
 * conflict mode the OK click also opens a ComparisonForm with left-priority merging before the
 * dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Comparison;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;


namespace ElleRen.Dialogs.Comparison
{
    /// <summary>
    /// Represents the dialog that lets the user choose what conditions 
    /// to compare projects by.
    /// </summary>
    public class ComparisonChoiceForm : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// The <see cref="MainForm"/> to which this <see cref="ComparisonChoiceForm"/> belongs.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Gets or sets the <see cref="MainForm"/> to which this <see cref="ComparisonChoiceForm"/> belongs.
        /// </summary>
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        /// <summary>
        /// Indicates whether this comparison has been triggered by an svn conflict.
        /// </summary>
        private bool svnConflict;

        /// <summary>
        /// The settings that were chosen when the OK button was clicked.
        /// </summary>
        private ComparisonSettings resultSettings;

        /// <summary>
        /// Gets the result settings.
        /// </summary>
        public ComparisonSettings ResultSettings
        {
            get { return resultSettings; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonChoiceForm"/> class.
        /// </summary>
        public ComparisonChoiceForm(MainForm mainForm, bool svnConflict = false, string leftProject = "", string rightProject = "")
        {
            // Must run before the assignments below, because it creates the controls and wires
            // their TextChanged handlers.
            InitializeComponent();

            this.mainForm = mainForm;
            this.svnConflict = svnConflict;
            // Assigning a non-empty path raises TextChanged, which checks
            // otherProjectLeftRadioButton and overrides the designer default of the opened
            // project. With leftProject "a.simp" the left side ends on the other project; with ""
            // the text does not change, no event fires and the opened project stays selected.
            leftProjectPathTextBox.Text = leftProject;
            rightProjectPathTextBox.Text = rightProject;

            // Disabling these buttons does not clear their Checked state.
            if (mainForm == null || mainForm.Project == null)
            {
                openedProjectLeftRadioButton.Enabled = false;
                openedProjectRightRadioButton.Enabled = false;
            }

            // In conflict mode the paths passed in are fixed: browsing is disabled and the boxes
            // are read-only, but the radio buttons stay enabled.
            if (svnConflict)
            {
                browseLeftButton.Enabled = false;
                browseRightButton.Enabled = false;

                leftProjectPathTextBox.ReadOnly = true;
                rightProjectPathTextBox.ReadOnly = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="Form.Activated"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Runs on every activation, not only the first.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Comparison))
            {
                this.Enabled = false;
                // Disabling the form blocks input at once, while Close is posted with BeginInvoke
                // so it runs after OnActivated has returned rather than during activation.
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        private void CloseIt()
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // okButton has DialogResult OK, so the dialog closes after this handler returns; in
            // conflict mode it closes only after the nested ComparisonForm is dismissed.
            ComparisonSettings settings = new ComparisonSettings();
            settings.LeftProjectPath = leftProjectPathTextBox.Text;
            settings.RightProjectPath = rightProjectPathTextBox.Text;
            // Only the opened-project buttons are read; the other-project choice is implied when
            // these are false.
            settings.UseOpenProjectForLeft = openedProjectLeftRadioButton.Checked;
            settings.UserOpenProjectForRight = openedProjectRightRadioButton.Checked;
            settings.Method = GetSelectedMethod();

            // Assigned only here, so ResultSettings stays null if the dialog is cancelled or
            // closed by the feature check.
            this.resultSettings = settings;

            if (svnConflict)
            {
                settings.MergeStyle = ElleRen.Core.Comparison.MergeStyle.LeftPriority;
                // Shown modally and owned by this dialog, so the comparison has to be finished
                // before this dialog can close.
                ComparisonForm form = new ComparisonForm(this.MainForm, null, settings);
                form.ShowDialog(this);
            }
            else
            {
                settings.MergeStyle = ElleRen.Core.Comparison.MergeStyle.None;
            }
        }

        /// <summary>
        /// Gets the selected method.
        /// </summary>
        private ComparisonMethod GetSelectedMethod()
        {
            // Checks the buttons in order; if none is checked it falls back to Exact, which the
            // designer also checks by default.
            if (exactRadioButton.Checked)
            {
                return ComparisonMethod.Exact;
            }
            else if (nameRadioButton.Checked)
            {
                return ComparisonMethod.ByName;
            }
            else if (customIdRadioButton.Checked)
            {
                return ComparisonMethod.ByCustomId;
            }

            return ComparisonMethod.Exact;
        }

        /// <summary>
        /// Handles the Click event of the browseLeftButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void browseLeftButton_Click(object sender, EventArgs e)
        {
            SetProjectFile(leftProjectPathTextBox);
        }

        /// <summary>
        /// Sets the project file.
        /// </summary>
        /// <param name="projectPathTextBox">The project path text box.</param>
        private void SetProjectFile(TextBox projectPathTextBox)
        {
            // Shared by both browse buttons; only the target text box differs.
            OpenFileDialog ofDlg = new OpenFileDialog();
            // The filter has two entries, *.simp files and all files, and the whole string is
            // passed through the localizer.
            ofDlg.Filter = Localizer.Instance.Localize("<SimProject> (*.simp)|*.simp|<AllFiles> (*.*)|*.*");
            // On cancel the text box is left unchanged; on OK the new path raises TextChanged and
            // selects the other-project button for that side.
            if (ofDlg.ShowDialog() == DialogResult.OK)
            {
                projectPathTextBox.Text = ofDlg.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of the browseRightButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void browseRightButton_Click(object sender, EventArgs e)
        {
            SetProjectFile(rightProjectPathTextBox);
        }

        /// <summary>
        /// Handles the TextChanged event of the leftProjectPathTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void leftProjectPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any change, typed or from browsing, selects the other-project option; the radio
            // buttons share a group box, so the opened-project option is unchecked.
            otherProjectLeftRadioButton.Checked = true;
        }

        /// <summary>
        /// Handles the TextChanged event of the rightProjectPathTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rightProjectPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the left handler for the right group box.
            otherProjectRightRadioButton.Checked = true;
        }

        /// <summary>
        /// Gets the name of the <see cref="Form"/> for localization purposes.<br/>
        /// The convention is basically just the name of the <see cref="Form"/> after
        /// removing the underscores and the word "Form" from the end, if it exists.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ComparisonChoice"; }
        }


        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps disposal from
            // failing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.leftProjectPathTextBox = new System.Windows.Forms.TextBox();
            this.leftGroupBox = new System.Windows.Forms.GroupBox();
            this.browseLeftButton = new System.Windows.Forms.Button();
            this.openedProjectLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.otherProjectLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.rightGroupBox = new System.Windows.Forms.GroupBox();
            this.browseRightButton = new System.Windows.Forms.Button();
            this.openedProjectRightRadioButton = new System.Windows.Forms.RadioButton();
            this.rightProjectPathTextBox = new System.Windows.Forms.TextBox();
            this.otherProjectRightRadioButton = new System.Windows.Forms.RadioButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.methodGroupBox = new System.Windows.Forms.GroupBox();
            this.customIdRadioButton = new System.Windows.Forms.RadioButton();
            this.nameRadioButton = new System.Windows.Forms.RadioButton();
            this.exactRadioButton = new System.Windows.Forms.RadioButton();
            this.leftGroupBox.SuspendLayout();
            this.rightGroupBox.SuspendLayout();
            this.methodGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftProjectPathTextBox
            // 
            this.leftProjectPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.leftProjectPathTextBox.Location = new System.Drawing.Point(130, 45);
            this.leftProjectPathTextBox.Name = "leftProjectPathTextBox";
            this.leftProjectPathTextBox.Size = new System.Drawing.Size(372, 20);
            this.leftProjectPathTextBox.TabIndex = 2;
            this.leftProjectPathTextBox.TextChanged += new System.EventHandler(this.leftProjectPathTextBox_TextChanged);
            // 
            // leftGroupBox
            // 
            this.leftGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.leftGroupBox.Controls.Add(this.browseLeftButton);
            this.leftGroupBox.Controls.Add(this.openedProjectLeftRadioButton);
            this.leftGroupBox.Controls.Add(this.leftProjectPathTextBox);
            this.leftGroupBox.Controls.Add(this.otherProjectLeftRadioButton);
            this.leftGroupBox.Location = new System.Drawing.Point(15, 12);
            this.leftGroupBox.Name = "leftGroupBox";
            this.leftGroupBox.Size = new System.Drawing.Size(545, 76);
            this.leftGroupBox.TabIndex = 0;
            this.leftGroupBox.TabStop = false;
            this.leftGroupBox.Text = "##Left";
            // 
            // browseLeftButton
            // 
            this.browseLeftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseLeftButton.Location = new System.Drawing.Point(508, 43);
            this.browseLeftButton.Name = "browseLeftButton";
            this.browseLeftButton.Size = new System.Drawing.Size(31, 23);
            this.browseLeftButton.TabIndex = 3;
            this.browseLeftButton.Text = "...";
            this.browseLeftButton.UseVisualStyleBackColor = true;
            this.browseLeftButton.Click += new System.EventHandler(this.browseLeftButton_Click);
            // 
            // openedProjectLeftRadioButton
            // 
            this.openedProjectLeftRadioButton.AutoSize = true;
            this.openedProjectLeftRadioButton.Checked = true;
            this.openedProjectLeftRadioButton.Location = new System.Drawing.Point(6, 20);
            this.openedProjectLeftRadioButton.Name = "openedProjectLeftRadioButton";
            this.openedProjectLeftRadioButton.Size = new System.Drawing.Size(132, 17);
            this.openedProjectLeftRadioButton.TabIndex = 0;
            this.openedProjectLeftRadioButton.TabStop = true;
            this.openedProjectLeftRadioButton.Text = "##CurrentOpenProject";
            this.openedProjectLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // otherProjectLeftRadioButton
            // 
            this.otherProjectLeftRadioButton.AutoSize = true;
            this.otherProjectLeftRadioButton.Location = new System.Drawing.Point(6, 46);
            this.otherProjectLeftRadioButton.Name = "otherProjectLeftRadioButton";
            this.otherProjectLeftRadioButton.Size = new System.Drawing.Size(98, 17);
            this.otherProjectLeftRadioButton.TabIndex = 1;
            this.otherProjectLeftRadioButton.Text = "##OtherProject";
            this.otherProjectLeftRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightGroupBox
            // 
            this.rightGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rightGroupBox.Controls.Add(this.browseRightButton);
            this.rightGroupBox.Controls.Add(this.openedProjectRightRadioButton);
            this.rightGroupBox.Controls.Add(this.rightProjectPathTextBox);
            this.rightGroupBox.Controls.Add(this.otherProjectRightRadioButton);
            this.rightGroupBox.Location = new System.Drawing.Point(15, 94);
            this.rightGroupBox.Name = "rightGroupBox";
            this.rightGroupBox.Size = new System.Drawing.Size(545, 76);
            this.rightGroupBox.TabIndex = 1;
            this.rightGroupBox.TabStop = false;
            this.rightGroupBox.Text = "##Right";
            // 
            // browseRightButton
            // 
            this.browseRightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseRightButton.Location = new System.Drawing.Point(508, 42);
            this.browseRightButton.Name = "browseRightButton";
            this.browseRightButton.Size = new System.Drawing.Size(31, 23);
            this.browseRightButton.TabIndex = 3;
            this.browseRightButton.Text = "...";
            this.browseRightButton.UseVisualStyleBackColor = true;
            this.browseRightButton.Click += new System.EventHandler(this.browseRightButton_Click);
            // 
            // openedProjectRightRadioButton
            // 
            this.openedProjectRightRadioButton.AutoSize = true;
            this.openedProjectRightRadioButton.Location = new System.Drawing.Point(6, 19);
            this.openedProjectRightRadioButton.Name = "openedProjectRightRadioButton";
            this.openedProjectRightRadioButton.Size = new System.Drawing.Size(132, 17);
            this.openedProjectRightRadioButton.TabIndex = 0;
            this.openedProjectRightRadioButton.Text = "##CurrentOpenProject";
            this.openedProjectRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightProjectPathTextBox
            // 
            this.rightProjectPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rightProjectPathTextBox.Location = new System.Drawing.Point(130, 44);
            this.rightProjectPathTextBox.Name = "rightProjectPathTextBox";
            this.rightProjectPathTextBox.Size = new System.Drawing.Size(372, 20);
            this.rightProjectPathTextBox.TabIndex = 2;
            this.rightProjectPathTextBox.TextChanged += new System.EventHandler(this.rightProjectPathTextBox_TextChanged);
            // 
            // otherProjectRightRadioButton
            // 
            this.otherProjectRightRadioButton.AutoSize = true;
            this.otherProjectRightRadioButton.Checked = true;
            this.otherProjectRightRadioButton.Location = new System.Drawing.Point(6, 45);
            this.otherProjectRightRadioButton.Name = "otherProjectRightRadioButton";
            this.otherProjectRightRadioButton.Size = new System.Drawing.Size(98, 17);
            this.otherProjectRightRadioButton.TabIndex = 1;
            this.otherProjectRightRadioButton.TabStop = true;
            this.otherProjectRightRadioButton.Text = "##OtherProject";
            this.otherProjectRightRadioButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(485, 238);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(404, 238);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // methodGroupBox
            // 
            this.methodGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.methodGroupBox.Controls.Add(this.customIdRadioButton);
            this.methodGroupBox.Controls.Add(this.nameRadioButton);
            this.methodGroupBox.Controls.Add(this.exactRadioButton);
            this.methodGroupBox.Location = new System.Drawing.Point(12, 176);
            this.methodGroupBox.Name = "methodGroupBox";
            this.methodGroupBox.Size = new System.Drawing.Size(548, 56);
            this.methodGroupBox.TabIndex = 2;
            this.methodGroupBox.TabStop = false;
            this.methodGroupBox.Text = "##ComparisonMethod";
            // 
            // customIdRadioButton
            // 
            this.customIdRadioButton.AutoSize = true;
            this.customIdRadioButton.Location = new System.Drawing.Point(282, 19);
            this.customIdRadioButton.Name = "customIdRadioButton";
            this.customIdRadioButton.Size = new System.Drawing.Size(97, 17);
            this.customIdRadioButton.TabIndex = 2;
            this.customIdRadioButton.Text = "##ByCustomID";
            this.customIdRadioButton.UseVisualStyleBackColor = true;
            // 
            // nameRadioButton
            // 
            this.nameRadioButton.AutoSize = true;
            this.nameRadioButton.Location = new System.Drawing.Point(143, 19);
            this.nameRadioButton.Name = "nameRadioButton";
            this.nameRadioButton.Size = new System.Drawing.Size(79, 17);
            this.nameRadioButton.TabIndex = 1;
            this.nameRadioButton.Text = "##ByName";
            this.nameRadioButton.UseVisualStyleBackColor = true;
            // 
            // exactRadioButton
            // 
            this.exactRadioButton.AutoSize = true;
            this.exactRadioButton.Checked = true;
            this.exactRadioButton.Location = new System.Drawing.Point(14, 19);
            this.exactRadioButton.Name = "exactRadioButton";
            this.exactRadioButton.Size = new System.Drawing.Size(66, 17);
            this.exactRadioButton.TabIndex = 0;
            this.exactRadioButton.TabStop = true;
            this.exactRadioButton.Text = "##Exact";
            this.exactRadioButton.UseVisualStyleBackColor = true;
            // 
            // ComparisonChoiceForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(572, 273);
            this.Controls.Add(this.methodGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.rightGroupBox);
            this.Controls.Add(this.leftGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComparisonChoiceForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComparisonChoiceForm";
            this.leftGroupBox.ResumeLayout(false);
            this.leftGroupBox.PerformLayout();
            this.rightGroupBox.ResumeLayout(false);
            this.rightGroupBox.PerformLayout();
            this.methodGroupBox.ResumeLayout(false);
            this.methodGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        /// <summary>
        /// Created, positioned and wired to their handlers in InitializeComponent; the left, right
        /// and method radio buttons each form a separate exclusive group through their group boxes.
        /// </summary>
        private System.Windows.Forms.TextBox leftProjectPathTextBox;
        private System.Windows.Forms.GroupBox leftGroupBox;
        private System.Windows.Forms.Button browseLeftButton;
        private System.Windows.Forms.RadioButton openedProjectLeftRadioButton;
        private System.Windows.Forms.RadioButton otherProjectLeftRadioButton;
        private System.Windows.Forms.GroupBox rightGroupBox;
        private System.Windows.Forms.Button browseRightButton;
        private System.Windows.Forms.RadioButton openedProjectRightRadioButton;
        private System.Windows.Forms.TextBox rightProjectPathTextBox;
        private System.Windows.Forms.RadioButton otherProjectRightRadioButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox methodGroupBox;
        private System.Windows.Forms.RadioButton customIdRadioButton;
        private System.Windows.Forms.RadioButton nameRadioButton;
        private System.Windows.Forms.RadioButton exactRadioButton;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
