/*
 * Builds a CustomFilter as an OR of combinations, where each combination is an AND of criteria
 * (name, stereotype, element type, collaboration, person, tagged value) and may be negated; a
 * non-empty name box wraps the whole OR in an outer AND with a name criterion. The combo box picks
 * a category, its candidates fill itemsListBox, and the add buttons turn the selection into
 * FilterCombination entries in filterListBox. Assigning Filter switches to edit mode and unpacks
 * an existing filter into that list through BindFilter. On OK, CreateFilter rebuilds a fresh
 * filter from the list, which is then stored as a global file or in the project, and left in
 * Filter for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Filters;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Forms.Filter
{
    public partial class FilterDefinitionForm : GarreTix.Controls.Base.DialogForm
    {
        /// <summary>
        /// May be null; then the collaboration and person lists stay empty and OnActivated disables
        /// the project-filter choice.
        /// </summary>
        private Project project;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        private bool isEmbeddedFilterEditor = false;

        public bool IsEmbeddedFilterEditor
        {
            get { return isEmbeddedFilterEditor; }
            // Toggles the layout between hiding and showing the settings group without changing
            // the dialog size.
            set
            {
                isEmbeddedFilterEditor = value;

                if (isEmbeddedFilterEditor)
                {
                    settingsGroupBox.Visible = false;
                    // With the designer layout (settings top 12, definition top 80, height 315)
                    // the padding is 68, so the definition group moves to 12 and grows to 383. A
                    // second assignment of true finds equal tops, so it adds nothing.
                    var padding = definitionGroupBox.Top - settingsGroupBox.Top;
                    definitionGroupBox.Top = settingsGroupBox.Top;
                    definitionGroupBox.Height += padding;
                }
                else
                {
                    settingsGroupBox.Visible = true;
                    // Places the definition group just below the settings group, using both
                    // margins, and sizes it to end above the OK button.
                    definitionGroupBox.Top = settingsGroupBox.Bottom + settingsGroupBox.Margin.Bottom + definitionGroupBox.Margin.Top;
                    definitionGroupBox.Height = okButton.Top - okButton.Margin.Top  - definitionGroupBox.Margin.Bottom - definitionGroupBox.Top;
                }
            }
        }

        /// <summary>
        /// Set only by the Filter setter; it makes OK replace or re-save the existing filter
        /// instead of adding a new one.
        /// </summary>
        bool isEditMode = false;

        CustomFilter filter = null;

        public CustomFilter Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                // Set before BindFilter so that BindFilter sees edit mode and locks the
                // storage-location radio buttons.
                isEditMode = true;
                BindFilter();
            }
        }

        /// <summary>
        /// When showSettingGroup is false, the settings group is hidden and the definition group
        /// grows upward while keeping its bottom edge.
        /// </summary>
        public FilterDefinitionForm(Project project, bool showSettingGroup = true)
        {
            InitializeComponent();

            this.project = project;
            
            // The items must exist before SelectedIndex is set; that assignment raises
            // SelectedIndexChanged, which binds the element-type candidates and hides the
            // custom-value button.
            InitializeComboBoxes();
            simpleFilterTypeComboBox.SelectedIndex = 0;

            if (!showSettingGroup)
            {
                this.settingsGroupBox.Visible = false;
                var bottomPos = this.definitionGroupBox.Bottom;
                this.definitionGroupBox.Top = this.settingsGroupBox.Top;
                // With the designer values the bottom is 395 and the top becomes 12, giving a
                // height of 383.
                this.definitionGroupBox.Height = bottomPos - this.definitionGroupBox.Top;
            }

            
        }

        /// <summary>
        /// Runs on every activation, so feature availability and the project choice are checked
        /// each time the dialog gains focus.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.FilterDefinition))
            {
                this.Enabled = false;
                // Closing is queued with BeginInvoke so it happens after activation handling
                // finishes; the form is disabled meanwhile so nothing can be clicked.
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }

            projectFilterRadioButton.Enabled = (project != null);
            // Without a project, a checked project radio button is moved to the global choice, so
            // OK never silently stores nothing for a new filter.
            if (projectFilterRadioButton.Checked && !projectFilterRadioButton.Enabled)
            {
                globalFilterRadioButton.Checked = true;
            }
        }

        private void CloseIt()
        {
            this.Close();
        }

        private void InitializeComboBoxes()
        {
            // The order sets the index; index 0, Element Types, is the one the constructor
            // selects. The ItemSetType value is what GetCurrentFilterType reads back.
            simpleFilterTypeComboBox.Items.Add(new ObjectComboItem("Element Types", ItemSetType.ElementTypes));
            simpleFilterTypeComboBox.Items.Add(new ObjectComboItem("Stereotypes", ItemSetType.Stereotypes));
            simpleFilterTypeComboBox.Items.Add(new ObjectComboItem("Collaborations", ItemSetType.Collaborations));
            simpleFilterTypeComboBox.Items.Add(new ObjectComboItem("Persons", ItemSetType.Persons));

        }

        /// <summary>
        /// okButton carries DialogResult.OK, so the dialog closes after this handler unless
        /// DialogResult is reset to None, as done when a global filter has no name. Project filters
        /// may be nameless.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {

            if (globalFilterRadioButton.Checked && string.IsNullOrWhiteSpace(filterNameTextBox.Text))
            {
                Localizer.Instance.ShowLocalizedMessageBox("NotSpecifiedFilterName",
                                                           MessageBoxButtons.OK,
                                                           MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.None;
                return;
            }


            var filter = CreateFilter();

            if (isEditMode)
            {
                if (globalFilterRadioButton.Checked)
                {
                    // In edit mode the new filter inherited the old FileName in CreateFilter, so
                    // this overwrites the same file.
                    filter.Save();
                }
                else if (project != null)
                {
                    // Replaces the old instance at its former position so the project's filter
                    // order is kept.
                    var index = project.Filters.IndexOf(this.filter);
                    project.Filters.Remove(this.filter);
                    project.Filters.Insert(index, filter);
                }
                
            }
            else
            {
                if (globalFilterRadioButton.Checked)
                {
                    var name = IOUtils.GetCorrectFileName(filter.Name);
                    var fullPath = System.IO.Path.Combine(ApplicationPaths.Instance.FiltersPath, name);

                    // A global filter named N is written to the filters folder as the
                    // file-name-safe form of N followed by ".filter.xml", and a link with its
                    // display name is registered.
                    var fileName = fullPath + ".filter.xml";
                    filter.Save(fileName);
                    GlobalFilters.Filters.Add(new FilterLink(fileName, filter.Name));
                }
                else if (project != null)
                {
                    project.Filters.Add(filter);
                }
                
            }

            // Assigns the field, not the property, so edit mode is not set again and BindFilter
            // does not rerun; callers read the built filter through Filter.
            this.filter = filter;
        }

        /// <summary>
        /// Example: one entry with stereotype S, one negated entry with type T and name text "abc"
        /// give And(Or(And(Stereotype S), Not(And(Type T))), Name abc).
        /// </summary>
        private CustomFilter CreateFilter()
        {
            var filter = new CustomFilter(filterNameTextBox.Text);

            if (isEditMode && this.filter != null)
            {
                // Carrying the file name over lets a global filter be saved back to its existing
                // file in edit mode.
                filter.FileName = this.Filter.FileName;
            }
            
            var orFilter = new OrFilter();
            filter.Filter = orFilter;

            foreach (FilterCombination item in filterListBox.Items)
            {
                var andFilter = new AndFilter();

                if (!string.IsNullOrEmpty(item.Name))
                {
                    andFilter.Filters.Add(new NameFilter(item.Name, false));
                }
                if (!string.IsNullOrEmpty(item.Stereotype))
                {
                    andFilter.Filters.Add(new StereotypeFilter(item.Stereotype, false));
                }
                // The type is stored by Id; GetCombinationFromAndFilter resolves it back by
                // matching Id.
                if (item.Type != null)
                {
                    andFilter.Filters.Add(new TypeFilter(item.Type.Id, false));
                }
                if (!string.IsNullOrEmpty(item.Collaboration))
                {
                    andFilter.Filters.Add(new CollaborationFilter(item.Collaboration, false));
                }

                if (item.Person != null)
                {
                    andFilter.Filters.Add(new AuthorFilter(item.Person.Uid, false));
                }

                // Added when either the tag or the value is non-empty, so a tag without a value
                // still produces a criterion.
                if (!string.IsNullOrEmpty(item.TaggedValueValue) || !string.IsNullOrEmpty(item.TaggedValueTag) )
                {
                    andFilter.Filters.Add(new TaggedValueFilter(item.TaggedValueTag, item.TaggedValueValue, false));
                }

                if (item.IsNegative)
                {
                    orFilter.Filters.Add(new NotFilter(andFilter));
                }
                else
                {
                    orFilter.Filters.Add(andFilter);
                }

            }

            // BindFilter undoes this by looking for a NameFilter and an OrFilter inside a
            // top-level AndFilter.
            if (nameTextBox.Text != "")
            {
                var resultAndFilter = new AndFilter();
                resultAndFilter.Filters.Add(orFilter);
                resultAndFilter.Filters.Add(new NameFilter(nameTextBox.Text, false));

                filter.Filter = resultAndFilter;
            }

            return filter;
        }

        /// <summary>
        /// Categories outside the four cases leave the candidate list as it was.
        /// </summary>
        private void BindFilterItems()
        {
            ItemSetType type = GetCurrentFilterType();

            switch (type)
            {
                case ItemSetType.ElementTypes:
                    BindTypes(this.itemsListBox);
                    break;
                case ItemSetType.Collaborations:
                    BindCollaborations(this.itemsListBox);
                    break;
                case ItemSetType.Stereotypes:
                    BindStereotypes(this.itemsListBox);
                    break;
                case ItemSetType.Persons:
                    BindPersons(this.itemsListBox);
                    break;
                
            }
        }

        private ItemSetType GetCurrentFilterType()
        {
            ObjectComboItem item = (ObjectComboItem)simpleFilterTypeComboBox.SelectedItem;

            // ObjectItem holds the ItemSetType given to the combo item in InitializeComboBoxes.
            ItemSetType type = (ItemSetType)item.ObjectItem;
            
            return type;
        }

        private void BindStereotypes(ListBox listBox)
        {
            listBox.Items.Clear();
            // Names are de-duplicated, then sorted alphabetically before display.
            IEnumerable<string> enums = StereotypeManager.LoadAllStereotypesNames().Distinct();

            listBox.Items.AddRange(enums.OrderBy(x => x).ToArray());
        }

        private void BindCollaborations(ListBox listBox)
        {
            if (project != null)
            {
                // The set de-duplicates collaborations that share a name, so each name is listed
                // once, sorted.
                HashSet<string> collaborations = new HashSet<string>();

                foreach (IModelElement element in project.Elements)
                {
                    if (element is UmlCollaboration)
                    {
                        if (!collaborations.Contains(element.Name))
                        {
                            collaborations.Add(element.Name);
                        }
                    }
                }
                listBox.Items.Clear();
                var collabs = collaborations.OrderBy(x => x).ToArray();
                listBox.Items.AddRange(collabs);
            }
            else
            {
                listBox.Items.Clear();
            }
        }

        private void BindPersons(ListBox listBox)
        {
            listBox.Items.Clear();

            if (project != null)
            {
                // Persons are listed in project order, not sorted, as Person objects so
                // GetCurrentItem can cast them back.
                foreach (Person person in project.ManagementData.Persons)
                {
                    listBox.Items.Add(person);
                }
            }
        }

        private void BindTypes(ListBox listBox)
        {
            listBox.Items.Clear();

            // Items are ElementType objects sorted by Name; GetCurrentItem relies on this to cast
            // the selection.
            foreach (ElementType type in (from x in MetaModel.Instance.ElementTypes
                                          orderby x.Name ascending
                                          select x))
            {
                listBox.Items.Add(type);
            }
        }
       
        public override string LocalizedFormName
        {
            get { return "FilterDefinition"; }
        }

        private void removeAllButton_Click(object sender, EventArgs e)
        {
            filterListBox.Items.Clear();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Removes only the selected entry; with no selection nothing happens.
            if (filterListBox.SelectedIndex >= 0)
            {
                filterListBox.Items.RemoveAt(filterListBox.SelectedIndex);
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            var item = GetCurrentItem();

            if (item != null)
            {
                filterListBox.Items.Add(item);                
            }
        }

        /// <summary>
        /// Builds a single-criterion combination from the selection. Types and persons keep the
        /// selected object, while stereotypes and collaborations use its display text. A new
        /// instance is returned on each call, so one candidate can be added several times, such as
        /// once positive and once negated.
        /// </summary>
        private FilterCombination GetCurrentItem()
        {
            if (itemsListBox.SelectedItem == null)
            {
                return null;
            }

            var listItem = itemsListBox.SelectedItem.ToString();

            switch (GetCurrentFilterType())
            {
                case ItemSetType.ElementTypes:
                    return new FilterCombination("", (ElementType)itemsListBox.SelectedItem, "", "", null, null, null);                    
                case ItemSetType.Stereotypes:
                    return new FilterCombination("", null, listItem, "", null, null, null);
                case ItemSetType.Collaborations:
                    return new FilterCombination("", null, "", listItem, null, null, null);
                case ItemSetType.Persons:
                    return new FilterCombination("", null, "", "", (Person)itemsListBox.SelectedItem, null, null);
                default:
                    return null;
            }
        }

        private void simpleFilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindFilterItems();
            // Element types accept no typed-in value, because GetCustomItem returns null for them,
            // so the custom button is hidden.
            addNewCustomButton.Visible = IsAvailableCustomValue();
        }

        private void addItemButton_Click(object sender, EventArgs e)
        {
            // Opens a separate dialog for combinations with several criteria at once; cancelling
            // adds nothing.
            AddCombinationForm dialog = new AddCombinationForm(project);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filterListBox.Items.Add(dialog.FilterCombination);
            }
        }

        private void FilterDefinitionForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reverses CreateFilter for a top-level AndFilter holding an OrFilter, or for a bare
        /// OrFilter. Each OR child becomes one list entry: a NotFilter over an AndFilter gives a
        /// negated entry, a plain AndFilter a normal one, and other children are skipped. Entries
        /// are appended to the list as it stands.
        /// </summary>
        private void BindFilter()
        {
            filterNameTextBox.Text = filter.Name;

            ElleRen.Core.Filters.Filter localFilter = null;

            if (filter != null)
            {
                localFilter = filter.Filter;
            }
            else
            {
                return;
            }

            if (localFilter is AndFilter)
            {
                var andFilter = (AndFilter)localFilter;

                var nameFilter = (NameFilter)andFilter.Filters.FirstOrDefault(x => x is NameFilter);

                if (nameFilter != null)
                {
                    nameTextBox.Text = nameFilter.Name;
                }

                localFilter = andFilter.Filters.FirstOrDefault(x => x is OrFilter);
            }

            if (localFilter is OrFilter)
            {
                foreach (var item in ((OrFilter)localFilter).Filters)
                {

                    if (item is NotFilter)
                    {
                        var filter = (NotFilter)item;
                        if (filter.NestedFilter is AndFilter)
                        {

                            var comb = GetCombinationFromAndFilter((AndFilter)filter.NestedFilter);
                            comb.IsNegative = true;
                            filterListBox.Items.Add(comb);
                        }
                    }
                    else if (item is AndFilter)
                    {
                        var comb = GetCombinationFromAndFilter((AndFilter)item);
                        filterListBox.Items.Add(comb);
                    }                    
                }
            }

            if (isEditMode)
            {
                // Locks the storage location in edit mode, since OK only replaces or re-saves the
                // filter where it already is.
                projectFilterRadioButton.Enabled = false;
                globalFilterRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Collects the criteria of one AND; if a kind appears twice, the last one wins. Name and
        /// stereotype default to empty strings, while collaboration, person, tag and value default
        /// to null.
        /// </summary>
        private FilterCombination GetCombinationFromAndFilter(AndFilter andFilter)
        {

            string name = "";
            string stereotype = "";
            string typeFilter = "";
            string collaboration = null;
            string authorUid = null;
            string tag = null;
            string value = null;

            foreach (var andItem in andFilter.Filters)
            {
                if (andItem is NameFilter)
                {
                    name = ((NameFilter)andItem).Name;
                }
                else if (andItem is StereotypeFilter)
                {
                    stereotype = ((StereotypeFilter)andItem).Stereotype;
                }
                else if (andItem is TypeFilter)
                {
                    typeFilter = ((TypeFilter)andItem).TypeName;
                }
                else if (andItem is CollaborationFilter)
                {
                    collaboration = ((CollaborationFilter)andItem).Collaboration;
                }
                else if (andItem is AuthorFilter)
                {
                    authorUid = ((AuthorFilter)andItem).AuthorUid;
                }
                else if (andItem is TaggedValueFilter)
                {
                    tag = ((TaggedValueFilter)andItem).Tag;
                    value = ((TaggedValueFilter)andItem).Value;
                }
            }
          
            // Matches the stored Id; an unknown or empty Id leaves the type null, so the entry
            // then has no type criterion.
            ElementType type = MetaModel.Instance.ElementTypes.FirstOrDefault(x => x.Id == typeFilter);


            Person person = null;

            if (authorUid != null)
            {
                // Only the Uid is restored, not the project's Person object, which is enough for
                // CreateFilter to rebuild the AuthorFilter.
                person = new Person()
                             {
                                 Uid = authorUid
                             };
            }

            return new FilterCombination(name, type, stereotype, collaboration, person, tag, value);
        }

        private void addNegativeButton_Click(object sender, EventArgs e)
        {
            var item = GetCurrentItem();

            if (item != null)
            {
                // A negated entry is wrapped in a NotFilter by CreateFilter.
                item.IsNegative = true;
                filterListBox.Items.Add(item);
            }
        }

        private void addNewCustomButton_Click(object sender, EventArgs e)
        {
            var form = new CustomFilterValueForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The entry is negated according to the value dialog's own choice, not through
                // addNegativeButton.
                var item = GetCustomItem(form.Result);
                if (item != null)
                {
                    item.IsNegative = form.IsNegative;
                    filterListBox.Items.Add(item);
                }
            }
        }

        private FilterCombination GetCustomItem(string value)
        {
            switch (GetCurrentFilterType())
            {
                case ItemSetType.ElementTypes:
                    return null;
                case ItemSetType.Stereotypes:
                    return new FilterCombination("", null, value, "", null, null, null);
                case ItemSetType.Collaborations:
                    return new FilterCombination("", null, "", value, null, null, null);
                case ItemSetType.Persons:
                    // The typed text is passed to the Person constructor and also set as LastName.
                    return new FilterCombination("", null, "", "", new Person(value) { LastName = value }, null, null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only element types lack a custom value; this is kept in line with GetCustomItem.
        /// </summary>
        private bool IsAvailableCustomValue()
        {
            ItemSetType type = GetCurrentFilterType();

            if (type == ItemSetType.ElementTypes)
            {
                return false;
            }

            return true;
        }
    }
}
