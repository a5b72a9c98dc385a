/*
 * Lists the stored style sets in an MDI child window and offers toolbar actions on the selected
 * row. The list is rebuilt from the AllStyleSets names and file paths on construction, whenever
 * AllStyleSets raises StyleSetChanged, and after an import. Add, Duplicate and Edit open a
 * StyleSetEditorForm as an MDI child of the main form. Delete removes the file and the cached set.
 * Export and Import go through FileDialogs, and SetToActiveProject runs a command through the main
 * form's processor. Duplicate, Edit, Export and SetToActiveProject load the set again from the
 * row's file path instead of using the row's Item.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using ElleRen.Forms;
using ElleRen.Controls;
using ElleRen.Controls.TabSwitch;
using GarreTix.Localization;
using System.Windows.Forms;

using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Gui;

using GarreTix.Controls;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using GarreTix.Controls.EnhancedList;

using ElleRen.Svg;

namespace ElleRen.Dialogs.Styles
{
	/// <summary>
	/// Summary description for StyleSetManagementForm.
	/// </summary>
	public class StyleSetManagementForm : MainFormChild, IThumbnailForm
	{
        private EnhancedListBox styleSetsListBox;
		private BetterToolbar mainToolbar;
		private Item addStyleSetButton;
		private Item duplicateStyleSetButton;
		private Item editButton;
		private Item deleteStyleSetButton;
		private Item setToActiveProjectButton;
		private Item moreDropDownButton;
		private Item exportStyleSetMenuItem;
		private Item importStyleSetMenuItem;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// May be null, and then SetToActiveProject does nothing.
		/// </summary>
		private Project project;
		/// <summary>
		/// Shared by all instances and filled on the first call to GetThumbnail.
		/// </summary>
		private static Image myIcon;

		public StyleSetManagementForm(MainForm mainForm, Project project) : base(mainForm)
		{
			// Must run first because BindStyleSets fills styleSetsListBox, which is created here.
			InitializeComponent();

            this.project = project;

            BindStyleSets();
            InitializeToolbar();
            AllStyleSets.Instance.StyleSetChanged += new EventHandler(Instance_StyleSetChanged);
		}

		public override string LocalizedFormName
		{
			get
			{
				return "StyleSetManagement";
			}
		}

		private void InitializeToolbar() {
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer((ILocalizable) this);
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			Controls.Add(mainToolbar);

			addStyleSetButton = mainToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), new ItemEventHandler(AddStyleSetButton_Click), true);
			duplicateStyleSetButton = mainToolbar.AddButton("Duplicate", SvgIcon.FromBytes(Resources.Properties.Resources.Duplicate), new ItemEventHandler(DuplicateStyleSetButton_Click), true);
			editButton = mainToolbar.AddButton("Edit", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), new ItemEventHandler(EditButton_Click), true);
			deleteStyleSetButton = mainToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), new ItemEventHandler(DeleteStyleSetButton_Click), true);
			mainToolbar.AddSeparator();
			setToActiveProjectButton = mainToolbar.AddButton("SetToActiveProject", SvgIcon.FromBytes(Resources.Properties.Resources.SetDefaultStyle), new ItemEventHandler(SetToActiveProjectButton_Click), true);
			mainToolbar.AddSeparator();
			moreDropDownButton = mainToolbar.AddDropDownButton("More", true);
			exportStyleSetMenuItem = moreDropDownButton.AddItem("ExportStyleSet", new ItemEventHandler(ExportStyleSetMenuItem_Click));
			importStyleSetMenuItem = moreDropDownButton.AddItem("ImportStyleSet", new ItemEventHandler(ImportStyleSetMenuItem_Click));
		}

        private void Instance_StyleSetChanged(object sender, EventArgs e)
        {
            BindStyleSets();
        }

        private void BindStyleSets()
        {
            // Clearing before refilling keeps repeated change events from duplicating rows. Each
            // row gets a name and its file path but no loaded StyleSet.
            styleSetsListBox.Clear();
            IEnumerable<string> styleSets = AllStyleSets.Instance.GetStyleSetsNames();
            foreach (string styleSet in styleSets)
            {
                StyleSetListBoxItem item = new StyleSetListBoxItem(AllStyleSets.Instance.GetFileNameOfStyleSet(styleSet), styleSet);
                this.styleSetsListBox.AddItem(item, false);
            }
        }

		private void AddStyleSetButton_Click(object sender, EventArgs e) {
			// Starts from a set with an empty name. Show is modeless, so this handler returns
			// before any editing is done.
			StyleSet set = new StyleSet("");
			StyleSetEditorForm child = new StyleSetEditorForm(MainForm, set, true, true, false);
			child.MdiParent = MainForm;
			child.Show();
		}

		private void DuplicateStyleSetButton_Click(object sender, EventArgs e) {
			// The cast holds because BindStyleSets adds only StyleSetListBoxItem rows. With no
			// selection nothing happens.
			StyleSetListBoxItem item = (StyleSetListBoxItem) styleSetsListBox.SelectedListItem;
			if (item != null) {
				// Opens the loaded set with the same editor flags as Add, while Edit passes false
				// for the first two.
				StyleSet set = StyleSet.Load(item.FileName.Path);
				StyleSetEditorForm child = new StyleSetEditorForm(MainForm, set, true, true, false);
				child.MdiParent = MainForm;
				child.Show();
			}
		}

		private void DeleteStyleSetButton_Click(object sender, EventArgs e) {
			StyleSetListBoxItem item = (StyleSetListBoxItem) styleSetsListBox.SelectedListItem;
			if (item != null) {
				// Only a Yes answer deletes anything, and the row's name fills the localized
				// message.
				if (Localizer.Instance.ShowLocalizedMessageBox("StyleSetDeleteConfirmation", item.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
                    ApplicationProfile.Default.DeleteFile(item.FileName);
                    styleSetsListBox.RemoveSelected();
                    AllStyleSets.Instance.InvalidateCachedStyleSet(item.Name);
				}
			}
		}
		
		private void SetToActiveProjectButton_Click(object sender, EventArgs e) {
			StyleSetListBoxItem item = (StyleSetListBoxItem) styleSetsListBox.SelectedListItem;
			if (item != null && project != null) {
				StyleSet set = StyleSet.Load(item.FileName.Path);
				// The command gets a new StyleSet built from the loaded one, not the loaded
				// instance itself.
				MainForm.ApplicationProcessor.Execute(CommandCatalog.SetStyleSet, new CommandArgument(new StyleSet(set)));
			}
		}

		private void EditButton_Click(object sender, EventArgs e) {
			StyleSetListBoxItem item = (StyleSetListBoxItem) styleSetsListBox.SelectedListItem;
			if (item != null) {
				StyleSet set = StyleSet.Load(item.FileName.Path);
				StyleSetEditorForm child = new StyleSetEditorForm(MainForm, set, false, false, false);
				child.MdiParent = MainForm;
				child.Show();
			}
		}

		private void ExportStyleSetMenuItem_Click(object sender, EventArgs e)
		{
			StyleSetListBoxItem item = (StyleSetListBoxItem)styleSetsListBox.SelectedListItem;
			if (item != null)
			{
				StyleSet set = StyleSet.Load(item.FileName.Path);
				// Nothing is written to the profile here; the set is only handed to the save
				// dialog helper.
				FileDialogs.SaveLocalFile(set);
			}
		}

		private void ImportStyleSetMenuItem_Click(object sender, EventArgs e)
		{
            // A null result leaves the profile and the list unchanged.
            StyleSet set = FileDialogs.OpenLocalFile();
			if (set!= null)
			{
				// create unique name
				GarreTixPath fileName = ApplicationProfile.Default.GetFilePathFromStyleSets(set.Name, true, CommonDataMode.SpecificUserOnly);
				// Appends _1, _2 and so on until the path is free. For example, if "Blue" and
				// "Blue_1" exist, the loop tries "Blue_1" and then "Blue_2", and the set is saved
				// as "Blue_2". Only the file name changes; set.Name is left as it was.
				int index = 1;
				while (ApplicationProfile.Default.FileExists(fileName))
				{
					fileName = ApplicationProfile.Default.GetFilePathFromStyleSets(set.Name + "_" + index.ToString(), true, CommonDataMode.SpecificUserOnly);
					index++;
				}
				set.Save(fileName.Path);
                // Reloads the list of known sets so the new file is included when the list box is
                // rebound.
                AllStyleSets.LoadList();
                BindStyleSets();
			}
		}

		#region IThumbnailForm Members

		public Image GetThumbnail()
		{
			// Built on the first call and cached in the static field, so every later form reuses
			// that image.
			if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Styles2).GetLargeIcon(this);
			return myIcon;
		}

		public bool MaintainAspectRatio()
		{
			return true;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleSetManagementForm));
			this.styleSetsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.SuspendLayout();
			// 
			// styleSetsListBox
			// 
			this.styleSetsListBox.BackColor = System.Drawing.Color.White;
			this.styleSetsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.styleSetsListBox.CheckOnClick = false;
			this.styleSetsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.styleSetsListBox.BasicItemHeight = 40;
			this.styleSetsListBox.Location = new System.Drawing.Point(0, 25);
			this.styleSetsListBox.Name = "styleSetsListBox";
			this.styleSetsListBox.SelectedIndex = -1;
			this.styleSetsListBox.ShowCheckBoxes = false;
			this.styleSetsListBox.Size = new System.Drawing.Size(596, 522);
			this.styleSetsListBox.TabIndex = 7;
			// 
			// StyleSetManagementForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(596, 547);
			this.Controls.Add(this.styleSetsListBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "StyleSetManagementForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StyleSetManager";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose and only if it
			// exists. The base form is always disposed.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
