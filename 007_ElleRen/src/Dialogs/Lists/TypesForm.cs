/*
 * A dialog that chooses which type sets a project uses and edits its custom types. A checkable
 * list gathers sets from the project repository, then sets created in this session, then an
 * optional server repository; initial checks come from the manager's used sets. Each change to the
 * checks passes the chosen sets to the custom-type editor on the second tab. Toolbar buttons
 * create, import, edit, delete and export sets. OK writes the custom types and chosen sets back to
 * the manager, saves the session's new sets and refreshes the project repository.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.Base;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Svg;
using GarreTix.Localization;
using ElleRen.Resources.Properties;

namespace ElleRen.Dialogs.Lists
{
	public class TypesForm : DialogForm
	{
		/// <summary>
		/// Sets created with New and accepted in the editor. LoadTypeSets lists them, OK saves
		/// them, and Delete drops one so OK will not save it.
		/// </summary>
		private List<TypeSet> uncomittedTypeSets = new List<TypeSet>();
		private BetterToolbar mainToolbar;
		private Item newButton,
					 editButton,
					 deleteButton,
					 importButton,
					 exportTypeSetButton;

		private CommonDataRepository typeSetRepository;
		private CommonDataRepository serverTypeSetRepository;
		private TypeManager manager;

		private System.ComponentModel.IContainer? components = null;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TabControl typeTabControl;
		private System.Windows.Forms.TabPage typeSetsTabPage;
		private System.Windows.Forms.TabPage customTypesTabPage;
		private TypeSetEditorControl customTypeSetEditorControl;
		private EnhancedListBox typeSetsListBox;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TypeManager Manager
		{
			get { return manager; }
			set { manager = value; }
		}

		/// <summary>
		/// Null when nothing is selected or the selected tag is not a TypeSet.
		/// </summary>
		public TypeSet SelectedTypeSet => typeSetsListBox.SelectedListItem?.Tag as TypeSet;

		/// <summary>
		/// InitializeComponent must run before InitializeToolbar, which adds the toolbar to
		/// typeSetsTabPage. The manager and repositories must be set before LoadTypeSets, because
		/// AddTypeSet reads manager.UsedTypeSets. The editor gets a TypeSet built from
		/// manager.CustomTypes, and OK writes it back with SetFrom.
		/// </summary>
		public TypesForm(TypeManager manager)
		{
			InitializeComponent();

			InitializeToolbar();

			InitializeScalingAndTheme();

			SetMinimumSize(425, 410);

			this.manager = manager;
			typeSetRepository = manager.Project.CommonDataRepository;
			serverTypeSetRepository = ApplicationProfile.Default.ServerCommonDataRepository;

			LoadTypeSets();

			customTypeSetEditorControl.TypeSet = new TypeSet(manager.CustomTypes);
		}

		private void InitializeToolbar()
		{
			var localizer = Localizer.Instance.GetLocalizer((ILocalizable) this);

			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;

			mainToolbar.Dock = DockStyle.Top;
			typeSetsTabPage.Controls.Add(mainToolbar);

			newButton = mainToolbar.AddButton("NewTypeSet", SvgIcon.FromBytes(Resources.Properties.Resources.New), NewButton_Click, true);
			editButton = mainToolbar.AddButton("EditTypeSet", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1), EditButton_Click, false);
			deleteButton = mainToolbar.AddButton("DeleteTypeSet", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), DeleteButton_Click, false);
			mainToolbar.AddSeparator();
			importButton = mainToolbar.AddButton("ImportTypeSet", SvgIcon.FromBytes(Resources.Properties.Resources.Open1), ImportButton_Click, true);
			exportTypeSetButton = mainToolbar.AddButton("ExportTypeSet", SvgIcon.FromBytes(Resources.Properties.Resources.Export1), ExportTypeSetButton_Click, true);
		}

		/// <summary>
		/// Rebuilds the whole list from the repositories and the uncommitted sets. Checks are
		/// recomputed from manager.UsedTypeSets, which changes only on OK, so a reload (for example
		/// after Delete) resets any unsaved check changes. The server repository may be null and is
		/// then skipped.
		/// </summary>
		private void LoadTypeSets()
		{
			typeSetsListBox.Clear();

			foreach (TypeSet projectTypeSet in typeSetRepository.TypeSets)
			{
				AddTypeSet(projectTypeSet);
			}

			foreach (TypeSet uncomittedTypeSet in uncomittedTypeSets)
			{
				AddTypeSet(uncomittedTypeSet);
			}

			if (serverTypeSetRepository != null)
			{
				foreach (TypeSet serverTypeSet in serverTypeSetRepository.TypeSets)
				{
					AddTypeSet(serverTypeSet);
				}
			}

			customTypeSetEditorControl.AvailableTypeSets = GetChosenTypeSets();
		}

		private void AddTypeSet(TypeSet typeSet)
		{
			// Uids are compared case-insensitively, so "ABC" in the used sets checks an item with
			// Uid "abc".
			bool isChecked = manager.UsedTypeSets.Any(x => x.Uid.ToLower() == typeSet.Uid.ToLower());

			typeSetsListBox.AddItem(new EnhancedListItem(typeSet.Name, isChecked, typeSet), false);
		}

		/// <summary>
		/// UpdateNames runs before SetFrom so the manager receives the editor's updated names.
		/// Uncommitted sets are saved only after the used sets are assigned, and Refresh then
		/// reloads the project repository. The button's DialogResult closes the dialog after this
		/// handler.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			customTypeSetEditorControl.TypeSet.UpdateNames();
			manager.CustomTypes.SetFrom(customTypeSetEditorControl.TypeSet);
			manager.SetUsedTypeSets(GetChosenTypeSets());

			foreach (TypeSet uncomittedTypeSet in uncomittedTypeSets)
			{
				uncomittedTypeSet.Save();
			}

			typeSetRepository.Refresh();
		}

		/// <summary>
		/// Returns the checked items' sets in list order, or an empty list when none are checked.
		/// The cast relies on every item's Tag being a TypeSet, which all the add paths ensure.
		/// </summary>
		private IList<TypeSet> GetChosenTypeSets()
		{
			List<TypeSet> chosenTypeSets = new List<TypeSet>();

			foreach (EnhancedListItem item in typeSetsListBox.Items)
			{
				if (item.IsChecked)
				{
					TypeSet typeSet = (TypeSet) item.Tag;
					chosenTypeSets.Add(typeSet);
				}
			}

			return chosenTypeSets;
		}

		/// <summary>
		/// Takes a name from one dialog and creates the set in the project repository, then opens
		/// it in the editor. Only an accepted editor adds the set as an unchecked item and records
		/// it for saving on OK.
		/// </summary>
		private void NewButton_Click(object sender, EventArgs e)
		{
			using (NewTypeSetForm newForm = new NewTypeSetForm())
			{
				newForm.Owner = this;
				newForm.ShowDialog();

				if (newForm.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					string name = newForm.TypeSetName;

					TypeSet newTypeSet = typeSetRepository.AddNewTypeSet(name);

					using (TypeSetEditorForm typeSetEditorForm = new TypeSetEditorForm(typeSetRepository, newTypeSet))
					{
						typeSetEditorForm.Owner = this;
						typeSetEditorForm.ShowDialog();

						if (typeSetEditorForm.DialogResult == System.Windows.Forms.DialogResult.OK)
						{
							typeSetsListBox.AddItem(new EnhancedListItem(typeSetEditorForm.TypeSet.Name, false, typeSetEditorForm.TypeSet), false);
							uncomittedTypeSets.Add(typeSetEditorForm.TypeSet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Any exception from ImportTypeSet is reported as a wrong file format. A successful import
		/// appears unchecked and is not added to the uncommitted list.
		/// </summary>
		private void ImportButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Type Set (*.xml)|*.xml";

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					TypeSet newTypeSet = typeSetRepository.ImportTypeSet(dlg.FileName);
					typeSetsListBox.AddItem(new EnhancedListItem(newTypeSet.Name, false, newTypeSet), false);
				}
				catch (Exception)
				{
					MessageBox.Show("The selected file is not a valid file with type set definition.", "Incorrect File Format", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public override string LocalizedFormName
		{
			get { return "TypesForm"; }
		}

		/// <summary>
		/// With no selection this does nothing. Otherwise it writes the selected set to the chosen
		/// local file.
		/// </summary>
		private void ExportTypeSetButton_Click(object sender, EventArgs e)
		{
			if (typeSetsListBox.SelectedListItem == null) return;

			var typeSet = (TypeSet)typeSetsListBox.SelectedListItem.Tag;

			var dlg = new SaveFileDialog();
			dlg.Filter = "Type Set|*.xml";
			dlg.DefaultExt = "xml";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				typeSet.Save(new GarreTixPath(PathKind.LocalPath, dlg.FileName));
			}
		}

		/// <summary>
		/// Keeps the custom-type editor's available sets in step with the checked items.
		/// </summary>
		private void TypeSetsListBox_ItemChecked(object sender, EventArgs e)
		{
			customTypeSetEditorControl.AvailableTypeSets = GetChosenTypeSets();
		}

		/// <summary>
		/// The editor works on a new TypeSet built from the selection, with the set's owner
		/// repository. Only OK copies the result into the listed object with SetFrom; cancel leaves
		/// it untouched.
		/// </summary>
		private void EditButton_Click(object sender, System.EventArgs e)
		{
			if (typeSetsListBox.SelectedListItem == null) return;

			TypeSet typeSet = (TypeSet)typeSetsListBox.SelectedListItem.Tag;

			using (TypeSetEditorForm editorForm = new TypeSetEditorForm(typeSet.Owner as CommonDataRepository, new TypeSet(typeSet)))
			{
				editorForm.Owner = this;
				editorForm.ShowDialog();

				if (editorForm.DialogResult == DialogResult.OK)
				{
					TypeSet modifiedTypeSet = editorForm.TypeSet;
					typeSet.SetFrom(modifiedTypeSet);
				}
			}
		}

		/// <summary>
		/// Deletes from the project repository by Uid after a Yes answer. It then removes the set
		/// from the uncommitted list and rebuilds the list.
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if (typeSetsListBox.SelectedListItem == null) return;

			TypeSet typeSet = (TypeSet)typeSetsListBox.SelectedListItem.Tag;

			if (Localizer.Instance.ShowLocalizedMessageBox("DeleteTypeSet", typeSet.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
			{
				typeSetRepository.DeleteTypeSet(typeSet.Uid);
				uncomittedTypeSets.Remove(typeSet);
				LoadTypeSets();
			}
		}

		/// <summary>
		/// The designer container is disposed only on an explicit dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the two tabs and the OK and Cancel buttons, and wires the OK click and list
		/// check events. The toolbar is added afterwards by InitializeToolbar.
		/// </summary>
		private void InitializeComponent()
		{
			cancelButton = new System.Windows.Forms.Button();
			okButton = new System.Windows.Forms.Button();
			typeTabControl = new System.Windows.Forms.TabControl();
			typeSetsTabPage = new System.Windows.Forms.TabPage();
			typeSetsListBox = new EnhancedListBox();
			customTypesTabPage = new System.Windows.Forms.TabPage();
			customTypeSetEditorControl = new TypeSetEditorControl();
			typeTabControl.SuspendLayout();
			typeSetsTabPage.SuspendLayout();
			customTypesTabPage.SuspendLayout();
			SuspendLayout();
			// 
			// cancelButton
			// 
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new Point(460, 369);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new Point(379, 369);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "%%Buttons.OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(OkButton_Click);
			// 
			// typeTabControl
			// 
			typeTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			typeTabControl.Controls.Add(typeSetsTabPage);
			typeTabControl.Controls.Add(customTypesTabPage);
			typeTabControl.Location = new Point(12, 12);
			typeTabControl.Name = "typeTabControl";
			typeTabControl.SelectedIndex = 0;
			typeTabControl.Size = new Size(523, 351);
			typeTabControl.TabIndex = 1;
			// 
			// typeSetsTabPage
			// 
			typeSetsTabPage.Controls.Add(typeSetsListBox);
			typeSetsTabPage.Location = new Point(4, 22);
			typeSetsTabPage.Name = "typeSetsTabPage";
			typeSetsTabPage.Padding = new Padding(3);
			typeSetsTabPage.Size = new Size(515, 325);
			typeSetsTabPage.TabIndex = 0;
			typeSetsTabPage.Text = "##TypeSets";
			typeSetsTabPage.UseVisualStyleBackColor = true;
			// 
			// typeSetsListBox
			// 
			typeSetsListBox.AllowDrop = true;
			typeSetsListBox.AllowItemMoving = false;
			typeSetsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			typeSetsListBox.AutoHideScrollbar = false;
			typeSetsListBox.BackColor = SystemColors.Window;
			typeSetsListBox.CheckOnClick = false;
			typeSetsListBox.CustomItemDrawing = false;
			typeSetsListBox.DisplayMember = null;
			typeSetsListBox.ForeColor = SystemColors.WindowText;
			typeSetsListBox.BasicGroupHeaderHeight = 18;
			typeSetsListBox.BasicItemHeight = 20;
			typeSetsListBox.ListBoxType = null;
			typeSetsListBox.Location = new Point(6, 35);
			typeSetsListBox.Name = "typeSetsListBox";
			typeSetsListBox.ScrollY = 0;
			typeSetsListBox.SelectedIndex = -1;
			typeSetsListBox.SelectedValue = null;
			typeSetsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			typeSetsListBox.ShowCheckBoxes = true;
			typeSetsListBox.Size = new Size(506, 284);
			typeSetsListBox.TabIndex = 0;
			typeSetsListBox.UseDefaultTheme = true;
			typeSetsListBox.UseDifferentStyleForUnfocusedSelection = true;
			typeSetsListBox.ValueMember = null;
			typeSetsListBox.ItemChecked += new EventHandler(TypeSetsListBox_ItemChecked);
			// 
			// customTypesTabPage
			// 
			customTypesTabPage.Controls.Add(customTypeSetEditorControl);
			customTypesTabPage.Location = new Point(4, 22);
			customTypesTabPage.Name = "customTypesTabPage";
			customTypesTabPage.Padding = new Padding(3);
			customTypesTabPage.Size = new Size(515, 309);
			customTypesTabPage.TabIndex = 1;
			customTypesTabPage.Text = "##CustomTypes";
			customTypesTabPage.UseVisualStyleBackColor = true;
			// 
			// customTypeSetEditorControl
			// 
			customTypeSetEditorControl.Dock = DockStyle.Fill;
			customTypeSetEditorControl.Location = new Point(3, 3);
			customTypeSetEditorControl.Name = "customTypeSetEditorControl";
			customTypeSetEditorControl.Size = new Size(509, 303);
			customTypeSetEditorControl.TabIndex = 0;
			// 
			// TypesForm
			// 
			AcceptButton = okButton;
			AutoScaleMode = AutoScaleMode.None;
			CancelButton = cancelButton;
			ClientSize = new Size(547, 404);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(typeTabControl);
			Location = new Point(0, 0);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "TypesForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Show;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Types";
			typeTabControl.ResumeLayout(false);
			typeSetsTabPage.ResumeLayout(false);
			typeSetsTabPage.PerformLayout();
			customTypesTabPage.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
