/*
 * A window that lists project filters and global filter files and lets the user add, duplicate,
 * edit, delete, export and import them. BindFilters rebuilds the whole list from project.Filters
 * and GlobalFilters.Filters. Each handler runs it again after a change, so the list reflects the
 * current state. Each handler on a selected entry tells the two kinds apart by FileName: a
 * non-empty path means a filter stored in a file, otherwise the entry holds a project filter
 * object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.Forms.Filter
{
    public partial class FilterManagerForm : MainFormChild
    {
        /// <summary>
        /// May be null; BindFilters then lists only global filters.
        /// </summary>
        private Project project;

        public override string LocalizedFormName => "FilterManager";

        public FilterManagerForm(MainForm mainForm, Project project)
            : base(mainForm)
        {
            InitializeComponent();
            this.project = project;
            BindFilters();

            mainToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
        }

        /// <summary>
        /// Clears the list, then adds project filters first and global filters after them. Project
        /// entries carry a Filter and no FileName, while global entries carry a FileName and no
        /// Filter.
        /// </summary>
        private void BindFilters()
        {
            filtersListBox.Clear();
            if (project != null)
            {
                foreach (var filter in project.Filters)
                {
                    var filterItem = new FilterListBoxItem(filter);
                    // The suffix replaces the name taken from the filter and is what the list
                    // shows, since the item's Text returns Name.
                    filterItem.Name = filter.Name + " (Project Filter)";
                    filtersListBox.AddItem(filterItem);
                }
            }

            foreach (var globalFilter in GlobalFilters.Filters)
            {
                var filterItem = new FilterListBoxItem(globalFilter.FileName, globalFilter.Name);
                filterItem.Name = globalFilter.Name + " (Global Filter)";
                filtersListBox.AddItem(filterItem);
            }
        }

        private void addStyleSetToolStripButton_Click(object sender, EventArgs e)
        {
            // Of the handlers, only this one calls GlobalFilters.Reload before rebinding.
            Form form = new FilterDefinitionForm(project, true);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                GlobalFilters.Reload();
                BindFilters();
            }
        }

        private void duplicateStyleSetToolStripButton_Click(object sender, EventArgs e)
        {
            var selectedItem = (FilterListBoxItem)filtersListBox.SelectedItem;
            if (selectedItem != null)
            {
                CustomFilter filter;
                // A file-backed filter is read fresh from disk. Its FileName is cleared and
                // "_Copy" is appended, so "Soft" becomes "Soft_Copy".
                if (!string.IsNullOrEmpty(selectedItem.FileName))
                {
                    filter = CustomFilter.Load(selectedItem.FileName);
                    filter.FileName = null;
                    filter.Name += "_Copy";
                }
                else
                {
                    // A project filter is duplicated through the CustomFilter copy constructor
                    // instead of being reloaded.
                    filter = new CustomFilter(selectedItem.Filter);
                }
                var form = new FilterDefinitionForm(project, true) { Filter = filter };
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    BindFilters();
                }
            }
        }

        private void deleteStyleSetToolStripButton_Click(object sender, EventArgs e)
        {
            var selectedItem = (FilterListBoxItem)filtersListBox.SelectedItem;
            if (selectedItem != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("FilterDeleteConfirmation", selectedItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A file-backed entry is deleted from disk. Any other entry came from
                    // project.Filters, so project is non-null in the else branch.
                    if (!string.IsNullOrEmpty(selectedItem.FileName))
                    {
                        File.Delete(selectedItem.FileName);
                        filtersListBox.RemoveSelected();
                    }
                    else
                    {
                        project.Filters.Remove(selectedItem.Filter);
                        filtersListBox.RemoveSelected();
                    }
                }
            }
        }

        private void editToolStripButton_Click(object sender, EventArgs e)
        {
            var selectedItem = (FilterListBoxItem)filtersListBox.SelectedItem;
            if (selectedItem != null)
            {
                CustomFilter filter = null;
                if (!string.IsNullOrEmpty(selectedItem.FileName))
                {
                    filter = CustomFilter.Load(selectedItem.FileName);
                }
                else
                {
                    // The form receives the project's own filter object, not a copy.
                    filter = selectedItem.Filter;
                }
                var form = new FilterDefinitionForm(project, true) { Filter = filter };
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    BindFilters();
                }
            }
        }

        private void exportStyleSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedItem = (FilterListBoxItem)filtersListBox.SelectedItem;
            if (selectedItem != null)
            {
                CustomFilter filter = null;
                if (!string.IsNullOrEmpty(selectedItem.FileName))
                {
                    filter = CustomFilter.Load(selectedItem.FileName);
                }
                else
                {
                    filter = selectedItem.Filter;
                }

                // Both kinds are passed to FileDialogs.SaveFile as a CustomFilter object.
                FileDialogs.SaveFile(filter);
            }
        }

        private void importStyleSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var filter = FileDialogs.OpenFile();
            if (filter != null)
            {
                // Picks a free file name in the filters folder. If "Soft.filter.xml" exists, the
                // loop tries "Soft_1.filter.xml", then "Soft_2.filter.xml", and so on until one is
                // unused.
                var fileName = Path.Combine(ApplicationPaths.Instance.FiltersPath, filter.Name + ".filter.xml");
                int count = 1;
                while (File.Exists(fileName))
                {
                    fileName = Path.Combine(ApplicationPaths.Instance.FiltersPath, filter.Name + "_" + count + ".filter.xml");
                    count++;
                }
                filter.Save(fileName);
                BindFilters();
            }
        }
    }
}
