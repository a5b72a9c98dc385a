/*
 * Dialog for defining a custom filter made of OR-ed alternatives. Each row of the alternatives
 * list keeps its Filter object in the item's Tag. The Filter getter wraps those tags in a new
 * OrFilter; the setter loads an existing filter's alternatives and turns on edit mode.
 * Alternatives come either from a sub-dialog, fed by a lazily built auto-complete cache, or from
 * the quick-filter list, which is refilled whenever the category combo changes. On OK, unless the
 * form is embedded, the result is validated and then stored globally or in the project's filter
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Filters;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting.Stereotypes;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting.TaggedValues;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.AdvancedFiltering;

public class FilterDefinitionForm : DialogForm
{
    #region Fields
	
    /// <summary>
    /// When true, the settings group is hidden and OkButton_Click neither validates the name nor
    /// stores anything, so the result stays only in the Filter property.
    /// </summary>
    private bool isEmbeddedFilter = false;
    /// <summary>
    /// Set only by the Filter setter. OkButton_Click uses it to choose between replacing the edited
    /// entry and adding a new one.
    /// </summary>
    private bool isEditMode = false;
    /// <summary>
    /// Built on the first Add or Edit click and reused for the life of the form, so project changes
    /// made after that are not reflected.
    /// </summary>
    private FilterAutoCompleteCache? autoCompleteCache;

    /// <summary>
    /// May be null. The constructor then forces a global filter, and the tag, collaboration and
    /// person sources are left out.
    /// </summary>
    private Project? project;
    /// <summary>
    /// The filter passed to the setter. When saving an edit, this reference is looked up in
    /// project.Filters to find the slot to overwrite.
    /// </summary>
    private CustomFilter? filter;
    #endregion //Fields

    #region Properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsEmbeddedFilter
    {
        get { return isEmbeddedFilter; }
        // The split area's bottom edge is saved first so only its top moves. With the designer
        // layout (settings 12–105, split 111–411), embedding gives Top 12 and Height 399;
        // un-embedding gives Top 111 (105+6) and Height 300.
        set
        {
            isEmbeddedFilter = value;
            int bottom = splitContainer.Bottom;
            if (isEmbeddedFilter)
            {
                splitContainer.Top = settingsGroupBox.Top;
                settingsGroupBox.Visible = false;
            }
            else
            {
                splitContainer.Top = settingsGroupBox.Bottom + 6;
                settingsGroupBox.Visible = true;
            }

            splitContainer.Height = bottom - splitContainer.Top;
            this.Scaler?.UpdateSnapshot();
        }
    }

    public override string LocalizedFormName
    {
        get
        {
            return "FilterDefinitionForm";
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CustomFilter Filter
    {
        // Each call builds a new CustomFilter and OrFilter, but the alternative Filter objects are
        // the list's tags themselves, not copies. An empty list yields an OrFilter with no
        // alternatives.
        get
        {
            CustomFilter customFilter = new CustomFilter(filterNameTextBox.Text);
            customFilter.IsGlobalFilter = globalFilterRadioButton.Checked;
            customFilter.IsFieldFilter = fieldFilterCheckBox.Checked;
            OrFilter orFilter = new OrFilter();
            customFilter.Filter = orFilter;

            foreach (EnhancedListItem item in alternativesListBox.Items)
            {
                Filter filter = (item.Tag as Filter)!;
                orFilter.Filters.Add(filter);
            }

            return customFilter;
        }
        set
        {
            if (value == null)
            {
                return;
            }

            filter = value;

            isEditMode = true;

            filterNameTextBox.Text = filter.Name;
            globalFilterRadioButton.Checked = filter.IsGlobalFilter;
            fieldFilterCheckBox.Checked = filter.IsFieldFilter;
            if (filter.Filter is OrFilter orFilter)
            {
                foreach (Filter alternativeFilter in orFilter.Filters)
                {
                    // The display text comes from ToString. The filter itself goes into Tag so the
                    // getter can collect it later.
                    alternativesListBox.AddItem(new EnhancedListItem(alternativeFilter.ToString()!, false, alternativeFilter), false);
                }
            }
        }
    }

    #endregion // Properties

    #region Constructors and destructor

    public FilterDefinitionForm(Project? project)
    {
        InitializeComponent();
        this.InitializeScalingAndTheme();

        this.project = project;

        // Minimum client size in pixels, applied after scaling is set up.
        this.SetMinimumSize(530, 290);

        // Without a project, project scope cannot be chosen, and global is checked so the getter
        // reports IsGlobalFilter true.
        if (this.project == null)
        {
            projectFilterRadioButton.Enabled = false;
            globalFilterRadioButton.Checked = true;
        }

        InitializeCategoryComboBox();
        // Selects Element Types, which lets GetCurrentFilterType cast a real value. The
        // SelectedIndexChanged handler wired in InitializeComponent rebinds the quick list from
        // this selection.
        quickFilterCategoryComboBox.SelectedIndex = 0;
    }

    #endregion //Constructors and destructor

    #region Overrides
    
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        fieldFilterCheckBox.AutoSize = true;
    }

    #endregion
    
	#region Methods

    /// <summary>
    /// The order of these items fixes their indexes. The constructor relies on index 0 being
    /// Element Types.
    /// </summary>
    private void InitializeCategoryComboBox()
    {
        quickFilterCategoryComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(
            "Element Types", QuickFilterCategory.ElementTypes));
        quickFilterCategoryComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(
            "Stereotypes", QuickFilterCategory.Stereotypes));
        quickFilterCategoryComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(
            "Collaborations", QuickFilterCategory.Collaborations));
        quickFilterCategoryComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(
            "Persons", QuickFilterCategory.Persons));
        quickFilterCategoryComboBox.AddItem(new GarreTix.Common.Utils.ObjectComboItem(
            "Tagged Values", QuickFilterCategory.TaggedValues));
    }

    private void AddItemButton_Click(object sender, EventArgs e)
    {
        // Must come before the dialog is created, because its constructor takes the cache.
        BuildAutoCompleteCache();

        using (FilterAlternativeDefinitionForm form = new FilterAlternativeDefinitionForm(autoCompleteCache!))
        {
            form.Owner = this;

            // A new alternative starts as an AND holding a single name filter with an empty name.
            form.Filter = new AndFilter(new NameFilter(""));

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Only an accepted dialog adds a row; cancelling discards the draft.
                alternativesListBox.AddItem(new EnhancedListItem(form.Filter.ToString()!, false, form.Filter), false);
            }
        }
    }

    private void EditButton_Click(object sender, EventArgs e)
    {
        BuildAutoCompleteCache();

        // Does nothing when no row is selected or the selected row's tag is not a Filter.
        if (alternativesListBox.SelectedListItem != null &&
            alternativesListBox.SelectedListItem.Tag is Filter filter)
        {
            using (FilterAlternativeDefinitionForm form = new FilterAlternativeDefinitionForm(autoCompleteCache!))
            {
                form.Owner = this;

                form.Filter = filter;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Updates the selected row in place so its position among the alternatives is
                    // kept; Refresh then redraws the new text.
                    EnhancedListItem item = alternativesListBox.Items[alternativesListBox.SelectedIndex];
                    item.Text = form.Filter.ToString()!;
                    item.Tag = form.Filter;

                    alternativesListBox.Refresh();
                }
            }
        }
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        alternativesListBox.RemoveSelected();
    }

    /// <summary>
    /// Runs its body only once, while the cache is null. Element types are sorted by name;
    /// stereotype names are de-duplicated and sorted. Without a project, the tag and collaboration
    /// arrays are never assigned here.
    /// </summary>
    private void BuildAutoCompleteCache()
    {
        if (autoCompleteCache == null)
        {
            autoCompleteCache = new FilterAutoCompleteCache();
            autoCompleteCache.ElementTypes = MetaModel.Instance.ElementTypes
                .OrderBy(x => x.Name).ToArray();
            autoCompleteCache.Stereotypes = StereotypeManager.LoadAllStereotypesNames()
                .Distinct().OrderBy(x => x).ToArray();
            if (project != null)
            {
                // Taken in the order returned, without the de-duplication and sorting that
                // BindTaggedValues applies.
                autoCompleteCache.TaggedValueTags = project.GetAllTaggedValueNames().ToArray();

                // Each collaboration name is kept once even when several elements share it, then
                // sorted.
                HashSet<string> collaborationNames = new HashSet<string>();
                foreach (IModelElement element in project.Elements)
                {
                    if (element is UmlCollaboration)
                    {
                        if (!collaborationNames.Contains(element.Name))
                        {
                            collaborationNames.Add(element.Name);
                        }
                    }
                }
                autoCompleteCache.Collaborations = collaborationNames.OrderBy(x => x).ToArray();
            }
        }
    }

    /// <summary>
    /// A value prompt appears when no usable quick item is selected (no selection, or a
    /// "&lt;Custom&gt;" row with no tag) or when a tag was picked that still needs a value. For
    /// example, in Stereotypes with "&lt;Custom&gt;" selected, typing "entity" yields
    /// StereotypeFilter("entity"). Cancelling a custom prompt leaves filter null, so nothing is
    /// added. Cancelling a tagged-value prompt still adds the tag filter with its null value.
    /// </summary>
    private void AddQuickFilterButton_Click(object sender, EventArgs e)
    {
        Filter? filter = GetCurrentQuickFilter();
        if (filter == null || filter is TaggedValueFilter)
        {
            using (Forms.Filters.CustomFilterValueForm form = new Forms.Filters.CustomFilterValueForm())
            {
                form.Owner = this;
                // The Negative state is passed to the prompt and read back, so it can be toggled
                // there.
                form.IsNegative = negativeCheckBox.Checked;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    negativeCheckBox.Checked = form.IsNegative;
                    filter = GetCustomFilter(filter, form.Result);
                }
            }
        }

        if (filter != null)
        {
            // Negation is applied last, after any prompt, so it wraps the final filter. In the
            // example above this gives NotFilter(StereotypeFilter("entity")).
            if (negativeCheckBox.Checked)
            {
                filter = new NotFilter(filter);
            }

            alternativesListBox.AddItem(new EnhancedListItem(filter.ToString()!, false, filter), false);
        }
    }

    /// <summary>
    /// Builds a filter from typed text according to the current category. For tagged values, a
    /// given TaggedValueFilter is modified in place and returned. Otherwise a new filter is created
    /// with an empty tag name and the text as its value.
    /// </summary>
    private Filter? GetCustomFilter(Filter? filter, string value)
    {
        switch (this.GetCurrentFilterType())
        {
            case QuickFilterCategory.ElementTypes:
                return new TypeFilter(value);
            case QuickFilterCategory.Stereotypes:
                return new StereotypeFilter(value);
            case QuickFilterCategory.Collaborations:
                return new CollaborationFilter(value);
            case QuickFilterCategory.Persons:
                return new AuthorFilter(value);
            case QuickFilterCategory.TaggedValues:
                if (filter is TaggedValueFilter vf)
                {
                    vf.Value = value;
                    return filter;
                }
                else
                {
                    return new TaggedValueFilter("", value);
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Item tag types depend on which Bind method filled the list, so the casts below hold only
    /// while the list still matches the selected category. Rows without a tag, such as
    /// "&lt;Custom&gt;", give null.
    /// </summary>
    private Filter? GetCurrentQuickFilter()
    {
        if (quickFiltersListBox.SelectedListItem == null)
        {
            return null;
        }

        EnhancedListItem item = quickFiltersListBox.SelectedListItem;
        if (item.Tag == null)
        {
            return null;
        }

        switch (this.GetCurrentFilterType())
        {
            case QuickFilterCategory.ElementTypes:
                // Uses the element type's Id, whereas a typed custom value is passed to TypeFilter
                // as raw text.
                return new TypeFilter(((ElementType)item.Tag).Id);
            case QuickFilterCategory.Stereotypes:
                return new StereotypeFilter((string)item.Tag);
            case QuickFilterCategory.Collaborations:
                return new CollaborationFilter((string)item.Tag);
            case QuickFilterCategory.Persons:
                // Matches by the person's Uid rather than the displayed text.
                return new AuthorFilter(((Core.Projecting.Management.Person)item.Tag).Uid);
            case QuickFilterCategory.TaggedValues:
                // Only the tag name is known here. The null value makes AddQuickFilterButton_Click
                // prompt for one.
                return new TaggedValueFilter((string)item.Tag, null);
        }

        // Reached for a category with no case above.
        return null;
    }

    private QuickFilterCategory GetCurrentFilterType()
    {
        // Expects SelectedValue to be the ObjectComboItem added in InitializeCategoryComboBox,
        // with the category enum as its ObjectItem.
        return (QuickFilterCategory)((GarreTix.Common.Utils.ObjectComboItem)quickFilterCategoryComboBox.SelectedValue!).ObjectItem!;
    }

    private void BindQuickFilters()
    {
        quickFilterCategoryComboBox.BeginUpdate();

        switch (this.GetCurrentFilterType())
        {
            case QuickFilterCategory.ElementTypes:
                this.BindTypes(quickFiltersListBox);
                break;
            case QuickFilterCategory.Collaborations:
                this.BindCollaborations(quickFiltersListBox);
                break;
            case QuickFilterCategory.Stereotypes:
                this.BindStereotypes(quickFiltersListBox);
                break;
            case QuickFilterCategory.Persons:
                this.BindPersons(quickFiltersListBox);
                break;
            case QuickFilterCategory.TaggedValues:
                this.BindTaggedValues(quickFiltersListBox);
                break;
        }

        quickFilterCategoryComboBox.EndUpdate();
    }

    /// <summary>
    /// Each row shows the type name followed by the name of its first allowed diagram in
    /// parentheses, or empty parentheses when there is none. The icon is looked up by the runtime
    /// class name at the form's DPI. This category has no "&lt;Custom&gt;" row.
    /// </summary>
    private void BindTypes(EnhancedListBox listBox)
    {
        listBox.Clear();

        var items = MetaModel.Instance.ElementTypes
            .OrderBy(x => x.Name);
        foreach (ElementType type in items)
        {
            Image? image = ProjectTreeIcons.ImageList.GetImage(
                type.Type.Name, GarreTix.Common.Collections.IconSize.Small, this.DeviceDpi);
            listBox.AddItem(new ImageListItem(type.Name +
                " (" + (type.AllowedInDiagrams.FirstOrDefault()?.Name) + ")",
                false, image, type), false);
        }
    }

    private void BindStereotypes(EnhancedListBox listBox)
    {
        listBox.Clear();

        // This row has no tag, so picking it makes GetCurrentQuickFilter return null and triggers
        // the value prompt.
        listBox.AddItem(new EnhancedListItem("<Custom>", false), false);
        listBox.AddRange(StereotypeManager.LoadAllStereotypesNames()
            .Distinct().OrderBy(x => x)
            .Select(x => new EnhancedListItem(x, false, x)).ToArray());
    }

    /// <summary>
    /// Project tags and global tags are de-duplicated and sorted separately, so a name present in
    /// both lists appears twice. There is no "&lt;Custom&gt;" row here.
    /// </summary>
    private void BindTaggedValues(EnhancedListBox listBox)
    {
        listBox.Clear();

        // Regular tags
        if (project != null)
        {
            List<string> projectTags = project.GetAllTaggedValueNames();
            listBox.AddRange(projectTags
                .Distinct().OrderBy(x => x)
                .Select(x => new EnhancedListItem(x, false, x)).ToArray());
        }

        // Global tags
        IEnumerable<string> globalTags = TaggedValueManager.Instance.AllTags;

        listBox.AddRange(globalTags
            .Distinct().OrderBy(x => x)
            .Select(x => new EnhancedListItem(x, false, x)).ToArray());
    }

    private void BindCollaborations(EnhancedListBox listBox)
    {
        listBox.Clear();

        // Without a project the list stays empty, with no "<Custom>" row either.
        if (project != null)
        {
            listBox.AddItem(new EnhancedListItem("<Custom>", false), false);

            HashSet<string> collaborationNames = new HashSet<string>();
            foreach (IModelElement element in project.Elements)
            {
                if (element is UmlCollaboration)
                {
                    if (!collaborationNames.Contains(element.Name))
                    {
                        collaborationNames.Add(element.Name);
                    }
                }
            }

            // The same collection and ordering as the collaboration part of
            // BuildAutoCompleteCache, with each name stored as its own tag.
            EnhancedListItem[] items = collaborationNames.OrderBy(x => x)
                .Select(x => new EnhancedListItem(x, false, x)).ToArray();

            listBox.AddRange(items);
        }
    }

    private void BindPersons(EnhancedListBox listBox)
    {
        listBox.Clear();

        if (project != null)
        {
            listBox.AddItem(new EnhancedListItem("<Custom>", false), false);

            // Persons appear in their stored order, and each row keeps the Person object for the
            // Uid lookup.
            foreach (Core.Projecting.Management.Person person in project.ManagementData.CommonData.Persons)
            {
                listBox.AddItem(new EnhancedListItem(person.ToString()!, false, person), false);
            }
        }
    }

    private void QuickFilterCategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindQuickFilters();
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
        // Nothing is removed unless the user confirms with Yes.
        if (GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ClearFilterConfirmation",
            MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
        {
            alternativesListBox.Clear();
        }
    }

    /// <summary>
    /// The OK button's DialogResult is OK, so the dialog closes unless this handler resets it to
    /// None. A global filter needs a non-blank name; a project filter may have a blank one.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        if (isEmbeddedFilter == false)
        {
            if (globalFilterRadioButton.Checked && string.IsNullOrWhiteSpace(filterNameTextBox.Text))
            {
                GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox(
                    "NotSpecifiedFilterName", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.DialogResult = DialogResult.None;
            }
            else
            {
                // Reading Filter builds a new CustomFilter from the current controls and list.
                CustomFilter customFilter = this.Filter;
                if (isEditMode)
                {
                    // A global filter saves itself. If an edited project filter is switched to
                    // global, its project entry stays where it was.
                    if (globalFilterRadioButton.Checked)
                    {
                        customFilter.Save();
                    }
                    else
                    {
                        if (project != null)
                        {
                            // In edit mode the setter has assigned filter, so it is non-null here.
                            // The lookup uses the original reference; if it is not found (for
                            // example, the filter was global before), the new filter is appended
                            // instead.
                            int index = project.Filters.IndexOf(filter!);
                            if (index == -1)
                            {
                                project.Filters.Add(customFilter);
                            }
                            else
                            {
                                project.Filters[index] = customFilter;
                            }
                        }
                    }
                }
                else
                {
                    if (globalFilterRadioButton.Checked)
                    {
                        // New global filters are registered with the shared GlobalFilters.Default
                        // collection.
                        GlobalFilters.Default.AddFilter(customFilter);
                    }
                    else
                    {
                        // When there is no project, project scope is disabled, so this line has no
                        // effect.
                        project?.Filters.Add(customFilter);
                    }
                }
            }
        }
    }
    #endregion

	#region InitializeComponent

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose( bool disposing )
	{
		// Only the designer's component container is disposed here; the controls are handled by
		// base.Dispose.
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Stays null unless the designer adds non-visual components, which is why Dispose checks it.
	/// </summary>
	private IContainer? components = null;

	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.GroupBox alternativesGroupBox;
	private GarreTix.Controls.EnhancedList.EnhancedListBox alternativesListBox;
	private System.Windows.Forms.Button editButton;
	private System.Windows.Forms.Button removeButton;
	private System.Windows.Forms.Button addItemButton;
	private System.Windows.Forms.GroupBox settingsGroupBox;
	private System.Windows.Forms.RadioButton globalFilterRadioButton;
	private System.Windows.Forms.RadioButton projectFilterRadioButton;
	private System.Windows.Forms.Label filterTypeLabel;
	private GarreTix.Controls.ThemedControls.ThemedTextBox filterNameTextBox;
	private System.Windows.Forms.Label label2;
	private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer splitContainer;
	private GarreTix.Controls.ThemedControls.ThemedComboBox quickFilterCategoryComboBox;
	private System.Windows.Forms.GroupBox groupBox1;
	private GarreTix.Controls.EnhancedList.EnhancedListBox quickFiltersListBox;
	private System.Windows.Forms.Button addQuickFilterButton;
	private System.Windows.Forms.CheckBox negativeCheckBox;
	private System.Windows.Forms.Button clearButton;
	private System.Windows.Forms.CheckBox fieldFilterCheckBox;
	private System.Windows.Forms.FlowLayoutPanel panel;
	private System.Windows.Forms.Label? label1;

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.alternativesGroupBox = new System.Windows.Forms.GroupBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.addItemButton = new System.Windows.Forms.Button();
            this.alternativesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.fieldFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.globalFilterRadioButton = new System.Windows.Forms.RadioButton();
            this.projectFilterRadioButton = new System.Windows.Forms.RadioButton();
            this.filterTypeLabel = new System.Windows.Forms.Label();
            this.filterNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.quickFiltersListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.quickFilterCategoryComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.panel = new System.Windows.Forms.FlowLayoutPanel();
            this.addQuickFilterButton = new System.Windows.Forms.Button();
            this.negativeCheckBox = new System.Windows.Forms.CheckBox();
            this.alternativesGroupBox.SuspendLayout();
            this.settingsGroupBox.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(425, 425);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(506, 425);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // alternativesGroupBox
            // 
            this.alternativesGroupBox.Controls.Add(this.clearButton);
            this.alternativesGroupBox.Controls.Add(this.editButton);
            this.alternativesGroupBox.Controls.Add(this.removeButton);
            this.alternativesGroupBox.Controls.Add(this.addItemButton);
            this.alternativesGroupBox.Controls.Add(this.alternativesListBox);
            this.alternativesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alternativesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.alternativesGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this.alternativesGroupBox.Name = "alternativesGroupBox";
            this.alternativesGroupBox.Size = new System.Drawing.Size(329, 300);
            this.alternativesGroupBox.TabIndex = 0;
            this.alternativesGroupBox.TabStop = false;
            this.alternativesGroupBox.Text = "##Alternatives";
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearButton.Location = new System.Drawing.Point(248, 271);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 4;
            this.clearButton.Text = "##Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editButton.Location = new System.Drawing.Point(87, 271);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "##Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeButton.Location = new System.Drawing.Point(168, 271);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addItemButton
            // 
            this.addItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addItemButton.Location = new System.Drawing.Point(6, 271);
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.Size = new System.Drawing.Size(75, 23);
            this.addItemButton.TabIndex = 1;
            this.addItemButton.Text = "##Add";
            this.addItemButton.UseVisualStyleBackColor = true;
            this.addItemButton.Click += new System.EventHandler(this.AddItemButton_Click);
            // 
            // alternativesListBox
            // 
            this.alternativesListBox.AllowDrop = true;
            this.alternativesListBox.AllowItemMoving = false;
            this.alternativesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.alternativesListBox.AutoHideScrollbar = false;
            this.alternativesListBox.BackColor = System.Drawing.SystemColors.Window;
            this.alternativesListBox.BasicGroupHeaderHeight = 18;
            this.alternativesListBox.BasicItemHeight = 40;
            this.alternativesListBox.CheckOnClick = false;
            this.alternativesListBox.CustomItemDrawing = false;
            this.alternativesListBox.DisplayMember = null;
            this.alternativesListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.alternativesListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.alternativesListBox.ItemPadding = new System.Windows.Forms.Padding(0);
            this.alternativesListBox.LineBackgroundAlternating = true;
            this.alternativesListBox.ListBoxType = null;
            this.alternativesListBox.Location = new System.Drawing.Point(6, 19);
            this.alternativesListBox.Name = "alternativesListBox";
            this.alternativesListBox.ScrollY = 0;
            this.alternativesListBox.SelectedIndex = -1;
            this.alternativesListBox.SelectedValue = null;
            this.alternativesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.alternativesListBox.ShowCheckBoxes = false;
            this.alternativesListBox.ShowEmptyGroups = true;
            this.alternativesListBox.Size = new System.Drawing.Size(317, 246);
            this.alternativesListBox.TabIndex = 0;
            this.alternativesListBox.UseDefaultTheme = true;
            this.alternativesListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.alternativesListBox.ValueMember = null;
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsGroupBox.Controls.Add(this.fieldFilterCheckBox);
            this.settingsGroupBox.Controls.Add(this.globalFilterRadioButton);
            this.settingsGroupBox.Controls.Add(this.projectFilterRadioButton);
            this.settingsGroupBox.Controls.Add(this.filterTypeLabel);
            this.settingsGroupBox.Controls.Add(this.filterNameTextBox);
            this.settingsGroupBox.Controls.Add(this.label2);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(569, 93);
            this.settingsGroupBox.TabIndex = 0;
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "##FilterSettings";
            // 
            // fieldFilterCheckBox
            // 
            this.fieldFilterCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fieldFilterCheckBox.AutoSize = false;
            this.fieldFilterCheckBox.Location = new System.Drawing.Point(9, 64);
            this.fieldFilterCheckBox.Name = "fieldFilterCheckBox";
            this.fieldFilterCheckBox.Size = new System.Drawing.Size(91, 19);
            this.fieldFilterCheckBox.TabIndex = 5;
            this.fieldFilterCheckBox.Text = "##FieldFilter";
            this.fieldFilterCheckBox.UseVisualStyleBackColor = true;
            // 
            // globalFilterRadioButton
            // 
            this.globalFilterRadioButton.AutoSize = true;
            this.globalFilterRadioButton.Location = new System.Drawing.Point(208, 39);
            this.globalFilterRadioButton.Name = "globalFilterRadioButton";
            this.globalFilterRadioButton.Size = new System.Drawing.Size(99, 19);
            this.globalFilterRadioButton.TabIndex = 4;
            this.globalFilterRadioButton.Text = "##GlobalFilter";
            this.globalFilterRadioButton.UseVisualStyleBackColor = true;
            // 
            // projectFilterRadioButton
            // 
            this.projectFilterRadioButton.AutoSize = true;
            this.projectFilterRadioButton.Checked = true;
            this.projectFilterRadioButton.Location = new System.Drawing.Point(85, 39);
            this.projectFilterRadioButton.Name = "projectFilterRadioButton";
            this.projectFilterRadioButton.Size = new System.Drawing.Size(102, 19);
            this.projectFilterRadioButton.TabIndex = 3;
            this.projectFilterRadioButton.TabStop = true;
            this.projectFilterRadioButton.Text = "##ProjectFilter";
            this.projectFilterRadioButton.UseVisualStyleBackColor = true;
            // 
            // filterTypeLabel
            // 
            this.filterTypeLabel.AutoSize = true;
            this.filterTypeLabel.Location = new System.Drawing.Point(6, 41);
            this.filterTypeLabel.Name = "filterTypeLabel";
            this.filterTypeLabel.Size = new System.Drawing.Size(71, 15);
            this.filterTypeLabel.TabIndex = 2;
            this.filterTypeLabel.Text = "##FilterType";
            // 
            // filterNameTextBox
            // 
            this.filterNameTextBox.AcceptsReturn = false;
            this.filterNameTextBox.AcceptsTab = false;
            this.filterNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filterNameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.filterNameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.filterNameTextBox.AutoHeight = true;
            this.filterNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.filterNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.filterNameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.filterNameTextBox.Location = new System.Drawing.Point(85, 13);
            this.filterNameTextBox.MaxLength = 32767;
            this.filterNameTextBox.Modified = false;
            this.filterNameTextBox.Multiline = false;
            this.filterNameTextBox.Name = "filterNameTextBox";
            this.filterNameTextBox.PasswordChar = '\0';
            this.filterNameTextBox.ReadOnly = false;
            this.filterNameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.filterNameTextBox.SelectedText = "";
            this.filterNameTextBox.SelectionLength = 0;
            this.filterNameTextBox.SelectionStart = 0;
            this.filterNameTextBox.ShowBorder = true;
            this.filterNameTextBox.Size = new System.Drawing.Size(478, 22);
            this.filterNameTextBox.TabIndex = 1;
            this.filterNameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.filterNameTextBox.UseDefaultTheme = true;
            this.filterNameTextBox.UseSystemPasswordChar = false;
            this.filterNameTextBox.UseSystemTheme = true;
            this.filterNameTextBox.WaterMarkText = "";
            this.filterNameTextBox.WordWrap = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "##FilterName";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(12, 111);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Vertical;
            this.splitContainer.Panel1.Controls.Add(this.alternativesGroupBox);
            this.splitContainer.Panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Panel1.Name = "Panel1";
            this.splitContainer.Panel1.Size = new System.Drawing.Size(329, 300);
            this.splitContainer.Panel1.TabIndex = 2;
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel1Fixed = true;
            this.splitContainer.Panel1MinSize = 329;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Panel2.Location = new System.Drawing.Point(334, 0);
            this.splitContainer.Panel2.Name = "Panel2";
            this.splitContainer.Panel2.Size = new System.Drawing.Size(235, 300);
            this.splitContainer.Panel2.TabIndex = 0;
            this.splitContainer.Panel2Collapsed = false;
            this.splitContainer.Panel2MinSize = 50;
            this.splitContainer.Size = new System.Drawing.Size(569, 300);
            this.splitContainer.SplitterDistance = 329;
            this.splitContainer.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.quickFiltersListBox);
            this.groupBox1.Controls.Add(this.quickFilterCategoryComboBox);
            this.groupBox1.Controls.Add(this.panel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(235, 300);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "##QuickFilters";
            // 
            // quickFiltersListBox
            // 
            this.quickFiltersListBox.AllowDrop = true;
            this.quickFiltersListBox.AllowItemMoving = false;
            this.quickFiltersListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.quickFiltersListBox.AutoHideScrollbar = false;
            this.quickFiltersListBox.BackColor = System.Drawing.SystemColors.Window;
            this.quickFiltersListBox.BasicGroupHeaderHeight = 18;
            this.quickFiltersListBox.BasicItemHeight = 20;
            this.quickFiltersListBox.CheckOnClick = false;
            this.quickFiltersListBox.CustomItemDrawing = false;
            this.quickFiltersListBox.DisplayMember = null;
            this.quickFiltersListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.quickFiltersListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.quickFiltersListBox.ItemPadding = new System.Windows.Forms.Padding(0);
            this.quickFiltersListBox.LineBackgroundAlternating = true;
            this.quickFiltersListBox.ListBoxType = null;
            this.quickFiltersListBox.Location = new System.Drawing.Point(6, 46);
            this.quickFiltersListBox.Name = "quickFiltersListBox";
            this.quickFiltersListBox.ScrollY = 0;
            this.quickFiltersListBox.SelectedIndex = -1;
            this.quickFiltersListBox.SelectedValue = null;
            this.quickFiltersListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            this.quickFiltersListBox.ShowCheckBoxes = false;
            this.quickFiltersListBox.ShowEmptyGroups = true;
            this.quickFiltersListBox.Size = new System.Drawing.Size(223, 219);
            this.quickFiltersListBox.TabIndex = 1;
            this.quickFiltersListBox.UseDefaultTheme = true;
            this.quickFiltersListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.quickFiltersListBox.ValueMember = null;
            // 
            // quickFilterCategoryComboBox
            // 
            this.quickFilterCategoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quickFilterCategoryComboBox.AutoCompleteFromDropDown = false;
            this.quickFilterCategoryComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.quickFilterCategoryComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.quickFilterCategoryComboBox.AutoHeight = true;
            this.quickFilterCategoryComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.quickFilterCategoryComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.quickFilterCategoryComboBox.ButtonSize = 20;
            this.quickFilterCategoryComboBox.CustomItemDrawing = false;
            this.quickFilterCategoryComboBox.DataSource = null;
            this.quickFilterCategoryComboBox.DisplayMember = null;
            this.quickFilterCategoryComboBox.DropDownHeight = 0;
            this.quickFilterCategoryComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
            this.quickFilterCategoryComboBox.DropDownWidth = 0;
            this.quickFilterCategoryComboBox.ItemCreationFunc = null;
            this.quickFilterCategoryComboBox.ItemHeight = null;
            this.quickFilterCategoryComboBox.ItemOffset = 3;
            this.quickFilterCategoryComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.quickFilterCategoryComboBox.Localizer = null;
            this.quickFilterCategoryComboBox.Location = new System.Drawing.Point(6, 19);
            this.quickFilterCategoryComboBox.MaxDropDownItems = 10;
            this.quickFilterCategoryComboBox.MaxLength = 32767;
            this.quickFilterCategoryComboBox.Name = "quickFilterCategoryComboBox";
            this.quickFilterCategoryComboBox.SelectedIndex = -1;
            this.quickFilterCategoryComboBox.SelectedItem = null;
            this.quickFilterCategoryComboBox.SelectedListItem = null;
            this.quickFilterCategoryComboBox.SelectedValue = null;
            this.quickFilterCategoryComboBox.SelectionLength = 0;
            this.quickFilterCategoryComboBox.SelectionStart = 0;
            this.quickFilterCategoryComboBox.ShowBorder = true;
            this.quickFilterCategoryComboBox.Size = new System.Drawing.Size(223, 24);
            this.quickFilterCategoryComboBox.TabIndex = 0;
            this.quickFilterCategoryComboBox.UseDefaultTheme = true;
            this.quickFilterCategoryComboBox.UseSystemTheme = true;
            this.quickFilterCategoryComboBox.ValueMember = null;
            this.quickFilterCategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.QuickFilterCategoryComboBox_SelectedIndexChanged);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.addQuickFilterButton);
            this.panel.Controls.Add(this.negativeCheckBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(3, 269);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(229, 28);
            this.panel.TabIndex = 5;
            // 
            // addQuickFilterButton
            // 
            this.addQuickFilterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addQuickFilterButton.Location = new System.Drawing.Point(0, 2);
            this.addQuickFilterButton.Margin = new System.Windows.Forms.Padding(0);
            this.addQuickFilterButton.Name = "addQuickFilterButton";
            this.addQuickFilterButton.Size = new System.Drawing.Size(75, 23);
            this.addQuickFilterButton.TabIndex = 2;
            this.addQuickFilterButton.Text = "##Add";
            this.addQuickFilterButton.UseVisualStyleBackColor = true;
            this.addQuickFilterButton.Click += new System.EventHandler(this.AddQuickFilterButton_Click);
            // 
            // negativeCheckBox
            // 
            this.negativeCheckBox.AutoSize = true;
            this.negativeCheckBox.Location = new System.Drawing.Point(85, 3);
            this.negativeCheckBox.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.negativeCheckBox.Name = "negativeCheckBox";
            this.negativeCheckBox.Size = new System.Drawing.Size(87, 19);
            this.negativeCheckBox.TabIndex = 3;
            this.negativeCheckBox.Text = "##Negative";
            this.negativeCheckBox.UseVisualStyleBackColor = true;
            // 
            // FilterDefinitionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(593, 460);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.settingsGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterDefinitionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterForm";
            this.alternativesGroupBox.ResumeLayout(false);
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

	}
	#endregion
}
