/*
 * Sidebar that lists the current project's persons in a checkable list, with a toolbar for adding
 * and deleting entries. When the project changes, the list is rebuilt from the project's
 * management data. Adding a person or editing one by double-click goes through a modal
 * PersonEditorForm. Checking persons builds an OR of author filters and applies it to the active
 * editor's diagram, or cancels the filter when nothing is checked.
 */
using System;
using System.Windows.Forms;
using ElleRen.Sidebars.Base;
using ElleRen.ProjectManagement;
using ElleRen.Forms;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Filters;
using GarreTix.Localization;
using GarreTix.Controls;
using ElleRen.Svg;
using ElleRen.Core;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;

namespace ElleRen.Sidebars.Persons
{
    public partial class PersonsSidebar : BaseSidebar, ILocalizable
    {
        private BetterToolbar mainToolbar;
        private Item addPersonButton;
        private Item deletePersonButton;

        public PersonsSidebar()
        {
            InitializeComponent();
            ApplyLocalization();
            // The whole sidebar, with its list and toolbar, is disabled unless the Cooperation
            // feature is available.
            Enabled = ApplicationInfo.IsAvailableFeature(Core.ApplicationFeature.Cooperation);
            InitializeToolbar();
        }

        #region Initialization

        private void InitializeToolbar()
        {

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            Controls.Add(mainToolbar);

            addPersonButton = mainToolbar.AddButton("AddPerson", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Add1), addPersonButton_Click, true);
            deletePersonButton = mainToolbar.AddButton("DeletePerson", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Delete1), deletePersonButton_Click, false);
        }

        #endregion

        #region Persons

        /// <summary>
        /// Rebuilds the list from scratch so it matches the project's persons. With no project, the
        /// existing items are left as they are.
        /// </summary>
        private void BindPersons()
        {
            if (Project != null)
            {
                personListBox.Clear();
                foreach (Person person in Project.ManagementData.CommonData.Persons)
                {
                    personListBox.AddItem(new PersonListItem(person), false);
                }
            }
        }

        #endregion

        #region Button handling

        private void addPersonButton_Click(object sender, EventArgs e)
        {
            // With no project open there is no management data to edit, so the click does nothing.
            if (Project == null) return;
            using (PersonEditorForm personEditorForm = new PersonEditorForm(Project.ManagementData))
            {
                personEditorForm.Owner = ParentForm;
                personEditorForm.ShowDialog();
                // Only a confirmed dialog adds the person, both as a list item and to the
                // project's management data. A cancelled dialog changes neither.
                if (personEditorForm.DialogResult == DialogResult.OK)
                {
                    Person newPerson = personEditorForm.Person;
                    personListBox.AddItem(new PersonListItem(newPerson), false);
                    Project.ManagementData.AddPerson(newPerson);
                }
            }
        }

        private void deletePersonButton_Click(object sender, EventArgs e)
        {
            personListBox.RemoveSelected();
        }

        /// <summary>
        /// Opens the editor on the selected Person object itself. PersonListItem reads name and
        /// color from that object while painting, so invalidating the list on OK is enough to show
        /// the edit.
        /// </summary>
        private void personListBox_DoubleClick(object sender, EventArgs e)
        {
            PersonListItem item = personListBox.SelectedListItem as PersonListItem;
            if (item != null)
            {
                using (PersonEditorForm personEditorForm = new PersonEditorForm(Project.ManagementData, item.Person))
                {
                    personEditorForm.Owner = ParentForm;
                    personEditorForm.ShowDialog();
                    if (personEditorForm.DialogResult == DialogResult.OK)
                    {
                        personListBox.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the filter from all checked items on every check change. Each checked person
        /// adds an AuthorFilter keyed by its Uid, and the filters are combined with OR. The foreach
        /// casts every item to PersonListItem, which holds because this sidebar only adds that
        /// type.
        /// </summary>
        private void personListBox_ItemChecked(object sender, EventArgs e)
        {
            OrFilter filter = new OrFilter();
            foreach (PersonListItem listItem in personListBox.Items)
            {
                if (listItem.IsChecked)
                {
                    filter.Filters.Add(new AuthorFilter(listItem.Person.Uid, false));
                }
            }

            // The filter only reaches a diagram when the active MDI child is an EditorForm.
            // Otherwise the check change has no effect on any diagram.
            IWin32Window win = MainForm.GetActiveMdiChild();
            EditorForm editor = win as EditorForm;
            if (editor != null)
            {
                if (filter.Filters.Count == 0) editor.Diagram.CancelFilter();
                else editor.Diagram.ApplyFilter(filter);
            }
        }

        #endregion

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            // Rebinding runs after the base handling so the list reflects the newly set project.
            BindPersons();
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "PersonsSideBar"; }
        }

        #endregion
    }
}
