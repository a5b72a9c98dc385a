/*
 * Child window of the main form that lists filters from two sources: the given project's in-memory
 * filters and the global filter files. It lets the user add, duplicate, edit, delete, export and
 * import them. Each list item carries either a CustomFilter (project) or a file path (global), and
 * the handlers test FileName for null to choose between using the object and loading or deleting
 * the file. After a change the list is rebuilt through BindFilters, except on deletion, which
 * removes only the selected row.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using GarreTix.Localization;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using ElleRen.Controls.TabSwitch;

using ElleRen.Forms.AdvancedFiltering;
using ElleRen.Svg;
using ElleRen.Resources.Properties;

namespace ElleRen.Forms.Filters {

	/// <summary>
	/// The form for managing the stored filters.
	/// </summary>
	public class FilterManagerForm : Forms.MainFormChild, IThumbnailForm {

		private BetterToolbar mainToolbar;

		private Item addButton;
		private Item duplicateButton;
		private Item editButton;
		private Item deleteButton;
		private Item moreDropDownButton;
		private Item exportFilterMenuItem;
		private Item importFilterMenuItem;

		/// <summary>
		/// May be null, in which case BindFilters lists only global filters.
		/// </summary>
		private Project project;

		/// <summary>
		/// Static, so the thumbnail built on the first request is shared by every instance.
		/// </summary>
		private static Image myIcon;
		/// <summary>
		/// The name of this form used for localization purposes.
		/// </summary>
		public override string LocalizedFormName {
			get { return "FilterManager"; }
		}

		private EnhancedListBox filtersListBox;
		private System.ComponentModel.IContainer components;

		/// \brief Create a new Filter Manager.
		/// 
		/// \param mainForm
		/// The main modeler form.
		public FilterManagerForm(MainForm mainForm, Project project)
			: base(mainForm) {
			// InitializeComponent must run first because BindFilters fills filtersListBox, and
			// project must be set before BindFilters reads it.
			InitializeComponent();
			this.project = project;
			BindFilters();
			InitializeToolbar();
		}

		/// \brief Initialize the toolbar.
		private void InitializeToolbar() {

			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			// The toolbar is built in code, localized through this form's localizer and docked at
			// the top above the list that fills the rest.
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = System.Windows.Forms.DockStyle.Top;
			mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

			// Each button is bound to its click handler here; the last argument is true for every
			// button and for the More drop-down.
			addButton = mainToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1),
												new ItemEventHandler(AddFilterButton_Click), true);

			duplicateButton = mainToolbar.AddButton("Duplicate", SvgIcon.FromBytes(Resources.Properties.Resources.Duplicate),
												new ItemEventHandler(DuplicateFilterButton_Click), true);

			editButton = mainToolbar.AddButton("Edit", SvgIcon.FromBytes(Resources.Properties.Resources.Edit1),
												new ItemEventHandler(EditButton_Click), true);

			deleteButton = mainToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1),
												new ItemEventHandler(DeleteFilterButton_Click), true);

			mainToolbar.AddSeparator();

			moreDropDownButton = mainToolbar.AddDropDownButton("More", true);
			// Export and Import sit under the More drop-down, after a separator.
			exportFilterMenuItem = moreDropDownButton.AddItem("ExportFilter",
												new ItemEventHandler(ExportFilterMenuItem_Click));
			importFilterMenuItem = moreDropDownButton.AddItem("ImportFilter", 
												new ItemEventHandler(ImportFilterMenuItem_Click));
		}

		/// \brief Bind the filters to the list.
		private void BindFilters() {
			// Clearing first keeps repeated calls from duplicating rows.
			filtersListBox.Clear();
			if (project != null) {
				foreach (var f in project.Filters) {
					// Project items hold the filter object and no file name. The suffix below
					// changes only the shown text, since Text returns Name.
					var item = new FilterListBoxItem(f);
					item.Name = f.Name + " (Project Filter)";
					filtersListBox.AddItem(item);
				}
			}
			var globalFilters = GlobalFilters.Default.Filters;
			foreach (FilterLink link in globalFilters) {
				// Global items hold only the link's file path, and the filter is loaded from it
				// when a handler needs it.
				FilterListBoxItem item = new FilterListBoxItem(link.FileName, link.Name);
				item.Name = link.Name + " (Global Filter)";
				filtersListBox.AddItem(item);
			}
		}

		/// \brief Click of the Add button.
		/// 
		/// \param sender
		/// The object raising the event.
		/// 
		/// \param e
		/// The event arguments.
		void AddFilterButton_Click(object sender, EventArgs e) {
			using (FilterDefinitionForm filterForm = new FilterDefinitionForm(project)) {
				filterForm.Owner = ParentForm;
				filterForm.ShowDialog();
				if (filterForm.DialogResult == System.Windows.Forms.DialogResult.OK) {
					// The global list is reloaded before rebinding, because BindFilters reads
					// GlobalFilters.Default.Filters.
					GlobalFilters.Default.Reload();
					BindFilters();
				}
			}
		}

		/// \brief Click of the Duplicate button.
		/// 
		/// \param sender
		/// The object raising the event.
		/// 
		/// \param e
		/// The event arguments.
		void DuplicateFilterButton_Click(object sender, EventArgs e) {

			FilterListBoxItem item = filtersListBox.SelectedListItem as FilterListBoxItem;
			if (item != null) {
				CustomFilter filter;
				// A file-backed filter is loaded fresh, detached from its file by clearing
				// FileName, and renamed with a _Copy suffix, so Classes becomes Classes_Copy.
				if (item.FileName != null) {
					filter = CustomFilter.Load(item.FileName);
					filter.FileName = null;
					filter.Name = filter.Name + "_Copy";
				}
				else {
					// A project filter goes through the CustomFilter constructor that takes a
					// filter, so the form gets a new object rather than the listed one.
					filter = new CustomFilter(item.Filter);
				}

				using (FilterDefinitionForm filterForm = new FilterDefinitionForm(project)) {
					filterForm.Owner = ParentForm;
					filterForm.Filter = filter;
					if (filterForm.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK) {
						BindFilters();
					}
				}
			}
		}

		/// \brief Click of the Delete button.
		/// 
		/// \param sender
		/// The object raising the event.
		/// 
		/// \param e
		/// The event arguments.
		void DeleteFilterButton_Click(object sender, EventArgs e) {

			FilterListBoxItem item = filtersListBox.SelectedListItem as FilterListBoxItem;
			if (item != null) {
				// The confirmation shows item.Name, which includes the source suffix added in
				// BindFilters.
				if(Localizer.Instance.ShowLocalizedMessageBox("FilterDeleteConfirmation", item.Name, 
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes) {
						// A global filter loses its file, while a project filter is removed from
						// project.Filters. In both cases only the selected row is dropped, without
						// rebinding.
						if (item.FileName != null) {
							ApplicationProfile.Default.DeleteFile(item.FileName);
							filtersListBox.RemoveSelected();
						}
						else {
							project.Filters.Remove(item.Filter);
							filtersListBox.RemoveSelected();
						}
				}
			}
		}

		/// \brief Click of the Edit button.
		/// 
		/// \param sender
		/// The object raising the event.
		/// 
		/// \param e
		/// The event arguments.
		void EditButton_Click(object sender, EventArgs e) {

			FilterListBoxItem item = filtersListBox.SelectedListItem as FilterListBoxItem;
			if (item != null) {
				CustomFilter filter = null;
				if(item.FileName != null){
					filter = CustomFilter.Load(item.FileName);
				}
				else{
					// The project's own filter object is handed to the form, so edits made there
					// act directly on the instance that project.Filters holds.
					filter = item.Filter;
				}
				
				using (FilterDefinitionForm filterForm = new FilterDefinitionForm(project)) {
					filterForm.Owner = ParentForm;
					filterForm.Filter = filter;
					if (filterForm.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK) {
						BindFilters();
					}
				}
			}
		}

		void ExportFilterMenuItem_Click(object sender, EventArgs e) {
			FilterListBoxItem item = filtersListBox.SelectedListItem as FilterListBoxItem;
			if (item != null) {
				CustomFilter filter = null;
				// The filter is chosen the same way as in EditButton_Click, and the save dialog's
				// result is ignored.
				if(item.FileName != null){
					filter = CustomFilter.Load(item.FileName); 
				}
				else{
					filter = item.Filter;
				}
				
				FileDialogs.SaveLocalFile(filter);
			}
		}

		void ImportFilterMenuItem_Click(object sender, EventArgs e) {
			CustomFilter filter = FileDialogs.OpenLocalFile();
			if (filter != null) {
				// Finds a free user file name by appending _1, _2 and so on. For a filter named A
				// it tries A, then A_1, then A_2, until FileExists reports no file.
				var newFilterName = ApplicationProfile.Default.GetFilePathFromFilters(filter.Name, true, CommonDataMode.User);
				int i = 1;
				while (ApplicationProfile.Default.FileExists(newFilterName)) {
					newFilterName = ApplicationProfile.Default.GetFilePathFromFilters(filter.Name + "_" + i, true, CommonDataMode.User);
					i++;
				}
				// The imported filter is stored under the free path found above, and BindFilters
				// then redraws the list.
				filter.Save(newFilterName);

				BindFilters();
			}
		}

		#region IThumbnailForm Members

		/// \brief Get a form thumbnail.
		/// 
		/// \return
		/// The image to display in the window menu.
		public Image GetThumbnail() {
			// Built with this form's scaling on the first call and reused after that.
			if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Filters).GetLargeIcon(this);
			return myIcon;
		}

		/// \brief Should this form's image be stretched or should the aspect ratio be preserved.
		/// 
		/// \return
		/// Whether to maintain the thumbnail's aspect ratio.
		public bool MaintainAspectRatio() {
			return true;
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list is docked to fill the client area; the toolbar that InitializeToolbar adds
		/// later docks at the top.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElleRen.Forms.Filters.FilterManagerForm));
            this.filtersListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.SuspendLayout();
            // 
            // filtersListBox
            // 
            this.filtersListBox.BackColor = System.Drawing.Color.White;
            this.filtersListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filtersListBox.CheckOnClick = false;
            this.filtersListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersListBox.BasicItemHeight = 40;
            this.filtersListBox.Location = new System.Drawing.Point(0, 25);
            this.filtersListBox.Name = "filtersListBox";
            this.filtersListBox.SelectedIndex = -1;
            this.filtersListBox.ShowCheckBoxes = false;
            this.filtersListBox.Size = new System.Drawing.Size(596, 522);
            this.filtersListBox.TabIndex = 7;
            // 
            // FilterManagerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(596, 547);
            this.Controls.Add(this.filtersListBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FilterManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterManager";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
