/*
 * Shows a modal dialog for picking a repository item to open, or a target path to save to, around
 * a RepositoryBrowserControl with a name box, a type filter list and two option checkboxes. The
 * caller builds it with a client and mode, then sets InitialFolder, Filter and the Allow flags
 * before showing it, because OnLoad reads them. When the user selects an item in the browser, its
 * name is copied into the name box. OK or a confirmed choice runs ConfirmDialog, which descends
 * into a folder and keeps the dialog open, rejects a save with no folder part, or copies the
 * control's selections into fields the caller reads afterwards.
 */
using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Client;

using SiCl = ElleRen.Core.Client;
using SiLoc = GarreTix.Localization;
using SiC = ElleRen.Core;
using SiSvc = ElleRen.Core.GarreTixServiceReference;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoRio.Gui.Forms.Repository
{
	public class RepositoryBrowserForm : DialogForm
	{
        private GarreTixClient simClient;
        /// <summary>
        /// These selection fields stay null until ConfirmDialog gets past both of its early returns
        /// and copies the control's current selections.
        /// </summary>
        ListedProject selectedProject;
        ListedFile selectedFile;
        ElleRen.Core.GarreTixServiceReference.SolutionDefinition selectedSolution;
        IListedRepositoryItem selectedItem;
        RepositoryBrowserMode mode;

        private System.ComponentModel.IContainer components;
        private RepositoryBrowserControl repositoryBrowserControl;
        private Button cancelButton;
        private Button okButton;
        private ThemedTextBox fileNameTextBox;
        private Label fileNameLabel;
        private ThemedComboBox typeComboBox;
        private CheckBox openOfflineCheckBox;
        private CheckBox lockForMeCheckBox;

		public override string LocalizedFormName
		{
			get { return "RepositoryBrowser"; }
		}

		/// <summary>A browser that opens an item (OpenServerProjectAction).</summary>
		public RepositoryBrowserForm(GarreTixClient simClient) : this(simClient, RepositoryBrowserMode.Open)
		{
		}

		public RepositoryBrowserForm(GarreTixClient simClient, RepositoryBrowserMode mode)
		{
			// InitializeComponent has to run first, because the next lines use the controls it
			// creates.
			this.InitializeComponent();
            this.mode = mode;
            this.simClient = simClient;
            repositoryBrowserControl.Client = simClient;

            this.AdjustFormByMode();
        }

        public RepositoryBrowserMode Mode
        {
            get { return mode; }
        }

        public string InitialFolder { get; set; }

        public bool AllowOpenOffline { get; set; }
        public bool AllowLockFile { get; set; }

        public string CurrentPath
        {
            get { return repositoryBrowserControl.GetCurrentPath(); }
        }

        public GarreTixPath SelectedPath
        {
            // Joins the browser's current folder with the typed name as a server repository path,
            // so it changes as the user navigates or types.
            get { return GarreTixPath.Combine( new GarreTixPath(PathKind.ServerRepository, CurrentPath), SelectedFileName); }
        }

        public string SelectedFileName 
        {
            // Adds the filter's extension unless the trimmed text already ends with it. With
            // ".abc" selected, " Model " gives "Model.abc" and "Model.abc" stays as it is. With no
            // filter the extension is "", so the trimmed text is returned unchanged.
            get { return fileNameTextBox.Text.Trim() + (fileNameTextBox.Text.Trim().EndsWith(SelectedExtension) ? "" : SelectedExtension); }
        }

        public string SelectedExtension
        {
            // Returns an empty string when nothing is selected or the selected item is not a
            // FileFilterItem.
            get { return (typeComboBox.SelectedItem as FileFilterItem)?.Extension ?? ""; }
        }

        public ListedProject SelectedProject
        {
            get { return selectedProject; }
        }

        public ListedFile SelecteFile
        {
            get { return selectedFile; }
        }

        public IListedRepositoryItem SelectedItem
        {
            get { return selectedItem; }
        }

        public ElleRen.Core.GarreTixServiceReference.SolutionDefinition SelectedSolution
        {
            get { return selectedSolution; }
        }

        public bool OpenOffline
        {
            get { return openOfflineCheckBox.Checked; }
        }

        public bool LockForMe
        {
            get { return lockForMeCheckBox.Checked; }
        }

        public string Filter { get; set; }

        private void AdjustFormByMode()
        {
            // Any other mode keeps the OK text set in InitializeComponent.
            if (this.mode == RepositoryBrowserMode.Open)
                okButton.Text = "%%Buttons.Open";
            else if (this.mode == RepositoryBrowserMode.Save)
                okButton.Text = "%%Buttons.Save";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!string.IsNullOrWhiteSpace(this.InitialFolder))
                this.repositoryBrowserControl.NavigateTo(this.InitialFolder);
            openOfflineCheckBox.Visible = this.AllowOpenOffline;
            // The lock option appears only when the caller allows it and the client also permits
            // the LockFile action.
            lockForMeCheckBox.Visible = AllowLockFile && simClient.IsActionAllowed(SiSvc.ActionType.LockFile);
            this.BindFilters();
        }

        private void BindFilters()
        {
            // With no Filter set, the type list stays empty and SelectedExtension stays "".
            if (this.Filter == null)
                return;
            typeComboBox.BeginUpdate();
            typeComboBox.Clear();
            // Filter holds name and pattern pairs separated by '|', so "Models|*.abc|All|*.*"
            // gives two items. An even number of parts is expected.
            string[] parts = this.Filter.Split('|');
            for (int i = 0; i < parts.Length; i+=2)
            {
                string name = parts[i];
                string filterString = parts[i + 1];
                typeComboBox.AddItem(new FileFilterItem(name, filterString));        
            }
            typeComboBox.EndUpdate();
            // Starts with the first pair selected, so a type is active as soon as the form loads.
            typeComboBox.SelectedIndex = 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.ConfirmDialog();
        }

        private void ConfirmDialog()
        {
            // A folder name has been entered in the name field
            // The repostoryBrowserControl.SelectedFolder is still the old "upper folder" thus the dialog should stay open and only
            // the view of the repositoryBrowserControl updated.
            if (string.IsNullOrWhiteSpace(this.fileNameTextBox.Text) || this.fileNameTextBox.Text == repositoryBrowserControl.SelectedFolder?.Name)
            {
                // Setting DialogResult to None cancels the close that the OK button's
                // DialogResult.OK would otherwise cause, so the user stays in the dialog inside
                // the opened folder.
                if (repositoryBrowserControl.SelectedFolder != null || repositoryBrowserControl.SelectedSolution != null)
                {
                    repositoryBrowserControl.OpenSelectedFolder();
                    base.DialogResult = DialogResult.None;
                    return;
                }
            }

            // A save needs a folder part, so a name typed where the current path has no directory
            // is refused and the dialog stays open.
            if (Mode == RepositoryBrowserMode.Save && string.IsNullOrWhiteSpace(GarreTixPath.GetDirectoryName(SelectedPath)))
            {
                base.DialogResult = DialogResult.None;
                Localizer.Instance.ShowLocalizedMessageBox("ProjectMustBeSavedInSolution", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                return;
            }

            // Once these are copied the dialog can close; from the OK button, its DialogResult.OK
            // closes it.
            selectedProject = repositoryBrowserControl.SelectedProject;
            selectedFile = repositoryBrowserControl.SelectedFile;
            selectedItem  = repositoryBrowserControl.SelectedItem;
            selectedSolution = repositoryBrowserControl.SelectedSolution;
        }

        private void repositoryBrowserControl_ItemSelected(object sender, EventArgs e)
        {
            // Clears the name box when the control reports no selected item.
            this.fileNameTextBox.Text = repositoryBrowserControl.SelectedItem?.Name ?? "";
        }

        private void repositoryBrowserControl_ChoiceConfirmed(object sender, EventArgs e)
        {
            this.ConfirmDialog();
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on BindFilters adding only FileFilterItem entries.
            repositoryBrowserControl.Filter = (typeComboBox.SelectedItem as FileFilterItem).Filter;
            repositoryBrowserControl.UpdateView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, lays them out and wires the handlers. OK and Cancel are the form's
        /// Accept and Cancel buttons, so Enter and Escape trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.fileNameTextBox = new ThemedTextBox();
            this.fileNameLabel = new Label();
            this.typeComboBox = new ThemedComboBox();
            this.repositoryBrowserControl = new RepositoryBrowserControl();
            this.openOfflineCheckBox = new CheckBox();
            this.lockForMeCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(599, 433);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(97, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(496, 433);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(97, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fileNameTextBox.Location = new Point(124, 392);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Size = new Size(366, 20);
            this.fileNameTextBox.TabIndex = 2;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new Point(12, 395);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new Size(49, 13);
            this.fileNameLabel.TabIndex = 1;
            this.fileNameLabel.Text = "##Name";
            // 
            // typeComboBox
            // 
            this.typeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.typeComboBox.DropDownKind = ComboBoxKind.DropDownList;
            this.typeComboBox.Location = new Point(496, 392);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new Size(200, 21);
            this.typeComboBox.TabIndex = 3;
            this.typeComboBox.SelectedIndexChanged += new EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // repositoryBrowserControl
            // 
            this.repositoryBrowserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.repositoryBrowserControl.Location = new Point(0, 0);
            this.repositoryBrowserControl.Name = "repositoryBrowserControl";
            this.repositoryBrowserControl.Size = new Size(707, 386);
            this.repositoryBrowserControl.TabIndex = 0;
            this.repositoryBrowserControl.ItemSelected += new EventHandler(this.repositoryBrowserControl_ItemSelected);
            this.repositoryBrowserControl.ChoiceConfirmed += new EventHandler(this.repositoryBrowserControl_ChoiceConfirmed);
            // 
            // openOfflineCheckBox
            // 
            this.openOfflineCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.openOfflineCheckBox.AutoSize = true;
            this.openOfflineCheckBox.Location = new Point(15, 437);
            this.openOfflineCheckBox.Name = "openOfflineCheckBox";
            this.openOfflineCheckBox.Size = new Size(96, 17);
            this.openOfflineCheckBox.TabIndex = 6;
            this.openOfflineCheckBox.Text = "##OpenOffline";
            this.openOfflineCheckBox.UseVisualStyleBackColor = true;
            // 
            // lockForMeCheckBox
            // 
            this.lockForMeCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lockForMeCheckBox.AutoSize = true;
            this.lockForMeCheckBox.Location = new Point(182, 437);
            this.lockForMeCheckBox.Name = "lockForMeCheckBox";
            this.lockForMeCheckBox.Size = new Size(94, 17);
            this.lockForMeCheckBox.TabIndex = 7;
            this.lockForMeCheckBox.Text = "##LockForMe";
            this.lockForMeCheckBox.UseVisualStyleBackColor = true;
            // 
            // RepositoryBrowserForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(708, 468);
            this.Controls.Add(this.lockForMeCheckBox);
            this.Controls.Add(this.openOfflineCheckBox);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.repositoryBrowserControl);
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepositoryBrowserForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RepositoryBrowserForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
