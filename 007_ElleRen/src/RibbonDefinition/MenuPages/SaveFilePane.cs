using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen.RibbonDefinition.MenuPages
{
	public class SaveFilePane : UserControl, ILocalizable
	{
		private GarreTix.Controls.EnhancedList.EnhancedListBox foldersEnhancedListBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox fileNameTextBox;
		private GarreTix.Controls.ThemedControls.ThemedComboBox fileTypeComboBox;
		private System.Windows.Forms.Label fileTypeLabel;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Panel bottomPanel;

		public string LocalizedFormName => "SavePane";

		private AnyImage folderImage = SvgIcon.FromBytes(Resources.Properties.Resources.Folder1);

		private bool layoutUpdated = false;

		private System.ComponentModel.IContainer components = null;

		public SaveFilePane()
		{
			InitializeComponent();
			ApplyLocalization();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
		    SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
		    localizer.AutoLocalizeControl(this);

            return localizer;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			UpdateLayoutByCurrentDpi();
			BindFileTypes();
			BindFolders();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (Visible)
			{
				// Rebuilds the folder list each time the pane is shown, so projects saved since
				// the last visit appear.
				BindFolders();
			}
		}

		private void BindFileTypes()
		{
			fileTypeComboBox.Clear();
			fileTypeComboBox.AddItem("ElleRen Project (*.simp)");
			fileTypeComboBox.SelectedIndex = 0;
		}

		private void BindFolders()
		{
			// Sorts the shared recent list by change date before it is read; the query below
			// orders by LastChanged again, so the shown list does not depend on that sort.
			RecentProjectManager.Default.OrderByChangeDates();
            // Newest folders first, each folder once, at most seven. Several recent projects in
            // the same folder give one entry.
            List<GarreTixPath> globalFolders = RecentProjectManager.Default.Items
				.OrderByDescending(x => x.LastChanged)
				.Select(x => GarreTixPath.GetDirectory(x.FileName))
				.Distinct()
				.Take(7)
				.ToList();

			foldersEnhancedListBox.BeginUpdate();
			foldersEnhancedListBox.Clear();

			foreach (GarreTixPath folder in globalFolders)
			{
				foldersEnhancedListBox.AddItem(new ImageListItem(GarreTixPath.GetFileName(folder) + " (" + folder + ")") { Image = folderImage, Tag = folder }, false);
			}
			foldersEnhancedListBox.EndUpdate();

			// The pane may grow no taller than its rows plus the bottom panel; the two extra
			// pixels keep the last row from being clipped. With three folders and 40-pixel rows
			// the limit is 3 * 40 + 2 + 92 = 214.
			int height = foldersEnhancedListBox.Items.Count * foldersEnhancedListBox.ItemHeight + (2);
			MaximumSize = new Size(10000, height + bottomPanel.Height);
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
            // An invalid name only shows a message; nothing is saved and the typed text stays.
            if (!GarreTix.Common.Utils.IOUtils.IsCorrectFileName(fileNameTextBox.Text))
            {
                Localizer.Instance.ShowLocalizedMessageBox("InvalidProjectFileName", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                // The command goes through the main form's processor; if the pane sits in another
                // form, the click does nothing.
                ApplicationCommandProcessor application = ((MainForm)ParentForm)?.ApplicationProcessor;

                if (application != null)
                {
                    application.Execute(DialogCommandCatalog.SaveProject, new CommandArgument(GetSelectedFileName()));

                    var page = this.FindParent<RibbonPage>();
                    page?.Owner?.ClosePage();

                    // The name is cleared only after the save command runs and the backstage page
                    // has been closed.
                    fileNameTextBox.Text = "";
                }
            }
		}

		/// <summary>
		/// Returns null when no folder is selected. The ".simp" extension is added unless the name
		/// already ends with it, and that check is case-sensitive.
		/// </summary>
		private GarreTixPath GetSelectedFileName()
		{
			if (foldersEnhancedListBox.SelectedListItem != null)
			{
				GarreTixPath path = (GarreTixPath)((ImageListItem)foldersEnhancedListBox.SelectedListItem).Tag;
				String fileName = fileNameTextBox.Text;
				if (!fileName.EndsWith(".simp"))
				{
					fileName += ".simp";
				}

				return GarreTixPath.Combine(path, fileName);
			}

			return null;
		}

		private void fileTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (foldersEnhancedListBox != null)
			{
				int height = foldersEnhancedListBox.Items.Count * foldersEnhancedListBox.ItemHeight + (2);
				MaximumSize = new Size(10000, height + bottomPanel.Height);
			}
		}

		private void foldersEnhancedListBox_ItemSelected(object sender, EventArgs e)
		{
			// The name and save controls stay disabled until a folder is selected, and they start
			// disabled.
			bottomPanel.Enabled = foldersEnhancedListBox.SelectedListItem != null;
		}

		private void fileNameTextBox_TextChanged(object sender, EventArgs e)
		{

		}

		private void fileNameTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Marks Enter as handled so the text box neither beeps nor inserts it, then runs
				// the same path as clicking Save.
				e.Handled = true;
				e.SuppressKeyPress = true;
				saveButton.PerformClick();
			}
		}

		public void UpdateLayoutByCurrentDpi()
		{
			// Runs only once per pane instance.
			if (layoutUpdated) return;
			layoutUpdated = true;
		}

#if !MONO
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);

			// The list box can still be null if this runs before InitializeComponent has finished.
			if (foldersEnhancedListBox != null)
			{
				int height = foldersEnhancedListBox.Items.Count * foldersEnhancedListBox.ItemHeight + (2);
				MaximumSize = new Size(10000, height + bottomPanel.Height);
			}
		}
#endif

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
			this.foldersEnhancedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.fileNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.fileTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.fileTypeLabel = new System.Windows.Forms.Label();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// foldersEnhancedListBox
			// 
			this.foldersEnhancedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.foldersEnhancedListBox.AllowDrop = true;
			this.foldersEnhancedListBox.AllowItemMoving = false;
			this.foldersEnhancedListBox.AutoHideScrollbar = false;
			this.foldersEnhancedListBox.BackColor = System.Drawing.SystemColors.Window;
			this.foldersEnhancedListBox.CheckOnClick = false;
			this.foldersEnhancedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.foldersEnhancedListBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.foldersEnhancedListBox.BasicGroupHeaderHeight = 18;
			this.foldersEnhancedListBox.BasicItemHeight = 40;
			this.foldersEnhancedListBox.ListBoxType = null;
			this.foldersEnhancedListBox.Location = new System.Drawing.Point(0, 0);
			this.foldersEnhancedListBox.Name = "foldersEnhancedListBox";
			this.foldersEnhancedListBox.ScrollY = 0;
			this.foldersEnhancedListBox.SelectedIndex = -1;
			this.foldersEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.foldersEnhancedListBox.ShowCheckBoxes = false;
			this.foldersEnhancedListBox.Size = new System.Drawing.Size(426, 337);
			this.foldersEnhancedListBox.TabIndex = 0;
			this.foldersEnhancedListBox.ItemSelected += new System.EventHandler(this.foldersEnhancedListBox_ItemSelected);
			// 
			// fileNameTextBox
			// 
			this.fileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fileNameTextBox.Location = new System.Drawing.Point(104, 3);
			this.fileNameTextBox.Name = "fileNameTextBox";
			this.fileNameTextBox.Size = new System.Drawing.Size(319, 20);
			this.fileNameTextBox.TabIndex = 2;
			this.fileNameTextBox.TextChanged += new System.EventHandler(this.fileNameTextBox_TextChanged);
			this.fileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileNameTextBox_KeyDown);
			// 
			// fileTypeComboBox
			// 
			this.fileTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fileTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.fileTypeComboBox.Location = new System.Drawing.Point(104, 29);
			this.fileTypeComboBox.Name = "fileTypeComboBox";
			this.fileTypeComboBox.Size = new System.Drawing.Size(319, 21);
			this.fileTypeComboBox.TabIndex = 4;
			this.fileTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.fileTypeComboBox_SelectedIndexChanged);
			// 
			// fileTypeLabel
			// 
			this.fileTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fileTypeLabel.AutoSize = true;
			this.fileTypeLabel.Location = new System.Drawing.Point(3, 32);
			this.fileTypeLabel.Name = "fileTypeLabel";
			this.fileTypeLabel.Size = new System.Drawing.Size(61, 13);
			this.fileTypeLabel.TabIndex = 3;
			this.fileTypeLabel.Text = "##FileType";
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fileNameLabel.AutoSize = true;
			this.fileNameLabel.Location = new System.Drawing.Point(3, 6);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(65, 13);
			this.fileNameLabel.TabIndex = 1;
			this.fileNameLabel.Text = "##FileName";
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.saveButton.Location = new System.Drawing.Point(348, 66);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 5;
			this.saveButton.Text = "##Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.saveButton);
			this.bottomPanel.Controls.Add(this.fileNameLabel);
			this.bottomPanel.Controls.Add(this.fileTypeLabel);
			this.bottomPanel.Controls.Add(this.fileTypeComboBox);
			this.bottomPanel.Controls.Add(this.fileNameTextBox);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Enabled = false;
			this.bottomPanel.Location = new System.Drawing.Point(0, 337);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(426, 92);
			this.bottomPanel.TabIndex = 6;
			// 
			// SaveFilePane
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.foldersEnhancedListBox);
			this.Controls.Add(this.bottomPanel);
			this.Name = "SaveFilePane";
			this.Size = new System.Drawing.Size(426, 429);
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
