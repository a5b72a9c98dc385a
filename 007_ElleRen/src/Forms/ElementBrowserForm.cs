/*
 * Shows every model element of a project in an editable grid, with a side panel listing the
 * current element's relations and a toolbar for filtering, adding, deleting, moving, exporting,
 * printing and saving the view as a report. BindData is the central refresh path: it rebuilds the
 * version list, loads elements from the repositories chosen in the Filters drop-down, narrows them
 * to the selected version, rebinds the grid and restores the previous selection. The form
 * subscribes to the project's command added, undone and redone events, and refreshes the grid only
 * while it is the active child window; the subscriptions are removed in Dispose. Grid selection
 * changes are pushed into a ModelSelectionController, which the form exposes as the selection of
 * its command-processing context. The first binding happens in OnLoadCompleted, after the
 * constructor has built the toolbar the binding code needs.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.Base.Grids;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Reports;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Dialogs.CommonFileSaveDialog;
using ElleRen.Dialogs.Pickers;
using ElleRen.Dialogs.Properties;
using ElleRen.Forms.AdvancedFiltering;
using ElleRen.Forms.ElementBrowser;
using ElleRen.Printing.Tables;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace ElleRen.Forms
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ElementBrowserForm : MainFormChild, ILocalizable
    , ElleRen.Controls.TabSwitch.IThumbnailForm
    , IApplicationCommandProcessorContext
    , IModelEditor
    , GarreTix.Common.Commands.IContextEditor
    {
        private Project project;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// Null means no version filter: BindData then shows elements of every version, and the
        /// "(All)" combo entry is selected.
        /// </summary>
        private ModelVersion version;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ModelVersion Version
        {
            get { return version; }
            set
            {
                // Rebinding only on a real change keeps a repeated assignment of the same version
                // from reloading the grid.
                if (version != value)
                {
                    version = value;
                    BindData();
                }
            }
        }

        /// <summary>
        /// Stored only in the grid, so the report the grid binds with and the one saved or filtered
        /// here are the same object.
        /// </summary>
        public Report Report
        {
            get
            {
                return elementGrid.Report;
            }
        }

        /// <summary>
        /// English defaults that ApplyLocalization replaces; foundItemsText takes the visible count
        /// as {0} and the total loaded count as {1}.
        /// </summary>
        private string allVersionsText = "(All)";
        private string foundItemsText = "{0} (/{1}) item(s) found";
        /// <summary>
        /// Raised while BindVersions refills the combo box so that the selection changes it makes
        /// are not treated as the user picking a version.
        /// </summary>
        private bool versionsUpdating = false;

        /// <summary>
        /// Passed to Project.GetElements in BindData; each flag is driven by one check item in the
        /// Filters drop-down and starts enabled, matching those items' initial checked state.
        /// </summary>
        private bool includeProjectRepository = true;
        private bool includeFolderRepositories = true;
        private bool includeDiagramRepositories = true;

        /// <summary>
        /// Toolbar items are built in code by InitializeToolBar, not by the designer, so they are
        /// null until that method has run.
        /// </summary>
        private BetterToolbar mainToolbar;
        private Item addElementButton;
        private Item moveToRepositoryButton;
        private Item deleteButton;
        private Item findLabel;
        private TextBoxItem filterToolbarTextBox;
        private Item filterButton;
        private Item filtersDropDownButton;
        private Item removeFilterButton;
        private Item versionLabel;
        private ComboBoxItem versionComboBox;
        private Item exportButton;
        private Item printButton;
        private Item addColumnButton;
        private Item saveReportButton;
        private Item deleteAllUnreferencedElementsMenuItem;
        private Item projectRepositoryButton;
        private Item folderRepositoriesButton;
        private Item diagramRepositoriesButton;
        private Item saveReportMenuItem;
        private Item saveReportAsMenuItem;

        private ModelSelectionController selection;


        public ElementBrowserForm(MainForm mainForm, Project project, Report report, ModelVersion version = null)
            : base(mainForm)
        {
            InitializeComponent();

            // Assigned to the field rather than the Version property, because the property setter
            // calls BindData, which needs the toolbar and selection controller that are created
            // below.
            this.version = version;

            this.project = project;
            // Each handler added here is removed again in Dispose; a project that outlives the
            // form would otherwise keep the form reachable through these event subscriptions.
            this.project.CommandAdded += project_CommandAdded;
            this.project.CommandUndone += project_CommandUndone;
            this.project.CommandRedone += project_CommandRedone;

            elementGrid.Report = report;
            if (!string.IsNullOrWhiteSpace(Report?.Name))
            {
                Text = Report.Name;
            }

            elementGrid.MainForm = mainForm;

            selection = new ModelSelectionController(this);

            InitializeToolBar();

            AllowFeatures();

            // The filter button's checked state mirrors whether the report arrived with a filter
            // attached.
            if (this.Report != null)
            {
                filterButton.Checked = (this.Report.Filter != null);
            }
        }

        /// <summary>
        /// Must run after InitializeToolBar, since it sets Available on the toolbar items that
        /// method creates. Adding, moving, deleting and column editing appear only with the
        /// experimental feature, and saving reports only with the custom-report feature.
        /// </summary>
        private void AllowFeatures()
        {
            var featureHelper = ApplicationInfo.IsAvailableFeature;

            addColumnButton.Available = featureHelper(Core.ApplicationFeature.ExperimentalFeatures);
            addElementButton.Available = featureHelper(Core.ApplicationFeature.ExperimentalFeatures);
            moveToRepositoryButton.Available = featureHelper(Core.ApplicationFeature.ExperimentalFeatures);

            deleteButton.Available = featureHelper(Core.ApplicationFeature.ExperimentalFeatures);

            saveReportButton.Available = featureHelper(ElleRen.Core.ApplicationFeature.SaveCustomReport);
            saveReportAsMenuItem.Available = featureHelper(ElleRen.Core.ApplicationFeature.SaveCustomReport);

            elementGrid.AllowDeleteElements = featureHelper(Core.ApplicationFeature.ExperimentalFeatures);
        }

        private void InitializeToolBar()
        {
            mainToolbar = new BetterToolbar();
            mainToolbar.AutoHeight = true;
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetFormLocalizer(this);
            mainToolbar.Dock = DockStyle.Top;
            this.Controls.Add(mainToolbar);

            // The trailing boolean passed to each toolbar call differs between items; only the
            // toolbar library defines its meaning.
            addElementButton = mainToolbar.AddSplitButton("AddElement", ElleRen.Svg.SvgIcon.FromBytes(Resources.Add1), addElementButton_ButtonClick, true);
            // The add drop-down is rebuilt each time it opens, and clicks on its generated entries
            // are routed through SubItemClick.
            addElementButton.GroupOpening += addElementButton_DropDownOpening;
            addElementButton.SubItemClick += addElementButton_DropDownItemClicked;
            moveToRepositoryButton = mainToolbar.AddButton("MoveToRepository", Resources.MoveRepository, moveToRepositoryButton_Click, false);

            deleteButton = mainToolbar.AddSplitButton("Delete", ElleRen.Svg.SvgIcon.FromBytes(Resources.Delete1), deleteButton_ButtonClick, false);
            deleteAllUnreferencedElementsMenuItem = deleteButton.AddItem("DeleteAllUnreferencedElements", deleteAllUnreferencedElementsMenuItem_Click);
            mainToolbar.AddButton(new SeparatorItem());
            findLabel = mainToolbar.AddIcon(SvgIcon.FromBytes(Resources.Search1));

            filterToolbarTextBox = mainToolbar.AddTextBox(filterTextBox_TextChanged, 150);
            filterButton = mainToolbar.AddButton("Filter", ElleRen.Svg.SvgIcon.FromBytes(Resources.Filter1), filterButton_Click, false);
            filtersDropDownButton = mainToolbar.AddDropDownButton("Filters", ElleRen.Svg.SvgIcon.FromBytes(Resources.Filters), false);
            projectRepositoryButton = filtersDropDownButton.AddCheckItem("ProjectRepository", ElleRen.Svg.SvgIcon.FromBytes(Resources.Project2), projectRepositoryButton_Click, true);
            folderRepositoriesButton = filtersDropDownButton.AddCheckItem("FolderRepositories", ElleRen.Svg.SvgIcon.FromBytes(Resources.DiagramFolder1), folderRepositoriesButton_Click, true);
            diagramRepositoriesButton = filtersDropDownButton.AddCheckItem("DiagramRepositories", ElleRen.Svg.SvgIcon.FromBytes(Resources.GenericDiagram), diagramRepositoriesButton_Click, true);
            removeFilterButton = mainToolbar.AddButton("RemoveFilter", ElleRen.Svg.SvgIcon.FromBytes(Resources.RemoveFilter1), removeFilterButton_Click, false);

            mainToolbar.AddButton(new SeparatorItem());
            versionLabel = mainToolbar.AddLabel("Version");
            versionComboBox = mainToolbar.AddComboBox(GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.DropDownList, versionComboBox_SelectedIndexChanged, null, 150);

            mainToolbar.AddButton(new SeparatorItem());
            exportButton = mainToolbar.AddButton("Export", ElleRen.Svg.SvgIcon.FromBytes(Resources.Export1), exportButton_Click, false);
            printButton = mainToolbar.AddButton("Print", ElleRen.Svg.SvgIcon.FromBytes(Resources.Print1), printButton_Click, false);

            mainToolbar.AddButton(new SeparatorItem());
            addColumnButton = mainToolbar.AddButton("AddColumn", ElleRen.Svg.SvgIcon.FromBytes(Resources.Add1), addColumnButton_Click, true);
            saveReportButton = mainToolbar.AddSplitButton("SaveReport", ElleRen.Svg.SvgIcon.FromBytes(Resources.Save1), saveReportButton_ButtonClick, true);
            saveReportMenuItem = saveReportButton.AddItem("SaveReport", ElleRen.Svg.SvgIcon.FromBytes(Resources.Save1), saveReportMenuItem_Click);
            saveReportAsMenuItem = saveReportButton.AddItem("SaveReportAs", ElleRen.Svg.SvgIcon.FromBytes(Resources.Save1), saveReportAsMenuItem_Click);

        }

        /// <summary>
        /// Starts with a new, empty Report, so saving from a form built this way goes through
        /// SaveReportAs until the report has a file name.
        /// </summary>
        public ElementBrowserForm(MainForm mainForm, Project project, ModelVersion version = null)
            : this(mainForm, project, new Report(), version)
        {
        }

        private void ElementBrowserForm_Load(object sender, EventArgs e)
        {
            // Reloads the form icon from the form's own resource set when the form loads.
            this.Icon = (System.Drawing.Icon)new ComponentResourceManager(GetType()).GetObject("$this.Icon");
            UpdateElementInfo();
        }

        /// <summary>
        /// Captures the current selection first, because rebinding the grid replaces its rows; the
        /// same elements are selected again after the new list is bound.
        /// </summary>
        private void BindData()
        {
            BindVersions();

            relationsPanel.Project = project;
            relationsPanel.MainForm = MainForm;

            var selectedElements = selection.GetSelectedModelElements();
            var selectedGroup = selection.CurrentSelection;

            // Which repositories contribute elements depends on the three include flags toggled in
            // the Filters drop-down.
            List<IModelElement> items = project.GetElements(includeProjectRepository, includeFolderRepositories, includeDiagramRepositories);
            if (version != null)
            {
                items = items.Where(x => x.Version == version).ToList();
            }

            elementGrid.BindData(items);
            // For example, 12 of 40 loaded elements left visible by the grid's own filtering gives
            // "12 (/40) item(s) found".
            MainForm.SetStatus(string.Format(foundItemsText, elementGrid.VisibleItemsCount, items.Count));
            UpdateElementInfo();

            elementGrid.SelectElements(selectedGroup, selectedElements);

            // Runs after binding so the add-element drop-down offers the types that are most
            // frequent in the list just shown.
            ResolveMostUsedTypes(items);
        }

        /// <summary>
        /// Types the user recently added through this form, oldest first; AddElement trims it from
        /// the front.
        /// </summary>
        private List<ElementType> lastUsedTypes = new List<ElementType>();
        /// <summary>
        /// Up to seven of the most frequent element types in the last bound list, recomputed by
        /// every BindData call.
        /// </summary>
        private List<ElementType> mostUsedTypes = new List<ElementType>();

        /// <summary>
        /// Index 0 is always the "(All)" text, so a version that is not found in the project's list
        /// leaves that entry selected.
        /// </summary>
        private void BindVersions()
        {
            versionsUpdating = true;

            versionComboBox.ComboBoxItems.Clear();
            versionComboBox.ComboBoxItems.Add(allVersionsText);
            versionComboBox.SelectedIndex = 0;

            foreach (ModelVersion modelVersion in project.Versions)
            {
                versionComboBox.ComboBoxItems.Add(modelVersion);
                if (modelVersion == this.version) versionComboBox.SelectedIndex = versionComboBox.ComboBoxItems.Count - 1;
            }

            versionsUpdating = false;
        }

        private void ResolveMostUsedTypes(List<IModelElement> items)
        {
            mostUsedTypes.Clear();
            // Groups by TypeName and treats each key as a type id; for example, 10 elements of
            // type A, 4 of B and 1 of C yield ids A, B, C in that order, and never more than seven
            // ids.
            var guids = items.GroupBy(x => x.TypeName).OrderByDescending(x => x.Count()).Take(7).Select(x => x.Key).ToList();
            foreach (var guid in guids)
            {
                var type = MetaModel.Instance.GetElementTypeById(guid);
                // Ids the meta model cannot resolve are dropped, so the list can hold fewer than
                // seven types.
                if (type != null) mostUsedTypes.Add(type);
            }
        }

        private void elementGrid_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// All element browser forms use the same "ElementBrowser" key, so they share one saved
        /// grid layout.
        /// </summary>
        public void RestoreGrid()
        {
            GridManager.Default.RestoreConfiguration(this.elementGrid, "ElementBrowser");
        }

        public void SaveGrid()
        {
            GridManager.Default.SaveConfiguration(elementGrid, "ElementBrowser");
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetFormLocalizer(this);
            localizer.AutoLocalizeForm(this);
            // Falls back to the English default when no translation for the found-items text
            // exists.
            foundItemsText = localizer.Get("FoundItems") ?? foundItemsText;
            allVersionsText = localizer.Get("AllVersions", true);
            return localizer;
        }

        public override string LocalizedFormName
        {
            get
            {
                return "ElementBrowserForm";
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationCommandProcessor AssociatedProcessor
        {
            // Always the project's processor; the setter discards any value assigned to it.
            get
            {
                return project.ApplicationProcessor;
            }
            set
            {

            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ModelSelectionController Selection
        {
            get { return selection; }
            private set { selection = value; }
        }

        /// <summary>
        /// Both IContextEditor interfaces report no parent editor for this form.
        /// </summary>
        public GarreTix.Common.Commands.IContextEditor ParentEditor => null;
        ElleRen.Core.CommandProcessing.IContextEditor ElleRen.Core.CommandProcessing.IContextEditor.ParentEditor => null;

        GarreTix.Common.Commands.IApplicationCommandProcessor GarreTix.Common.Commands.IContextEditor.AssociatedProcessor
        {
            get => AssociatedProcessor;
            set { }
        }

        /// <summary>
        /// Static, so the thumbnail is created once, using the first form that asks for it, and
        /// then shared by every instance.
        /// </summary>
        private static System.Drawing.Image myIcon;
        public System.Drawing.Image GetThumbnail()
        {
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.ElementBrowser1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }


        /// <summary>
        /// Refreshes before entering the context editor, so commands run against the processor see
        /// the current element list.
        /// </summary>
        private void ElementBrowserForm_Activated(object sender, EventArgs e)
        {
            RefreshIfVisible();
            AssociatedProcessor.EnterContextEditor(this);
        }

        private void elementGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            UpdateSelection();
            UpdateElementInfo();
        }

        /// <summary>
        /// Pushes the grid's selection into the shared controller only when the main element
        /// differs or the selected set differs in content or order.
        /// </summary>
        private void UpdateSelection()
        {
            var selectedElements = elementGrid.GetSelectedModelElements();
            var current = elementGrid.GetSelectedModelElement();

            if (selection.ModelElement != current || !selection.ModelElements.SequenceEqual(selectedElements))
            {
                Selection.SelectElements(selectedElements);
                Selection.SetMainSelectedElement(current);
            }
        }

        private void UpdateElementInfo()
        {
            // Only a current row past index 0 updates the relations panel; the grid is configured
            // with one fixed row, and otherwise the panel keeps its last item.
            if (elementGrid.CurrentRow != null && elementGrid.CurrentRowIndex > 0)
            {
                IModelElement item = elementGrid.GetSelectedModelElement();
                relationsPanel.SetItem(item);
            }
        }

        /// <summary>
        /// Filters the already bound rows by name without reloading elements from the project.
        /// </summary>
        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            elementGrid.ApplyNameFilter(this.filterToolbarTextBox.Text);
        }

        private void projectRepositoryButton_Click(object sender, EventArgs e)
        {
            // A check item with no value counts as unchecked, excluding that repository kind.
            includeProjectRepository = projectRepositoryButton.Checked.GetValueOrDefault();
            BindData();
        }

        private void folderRepositoriesButton_Click(object sender, EventArgs e)
        {
            includeFolderRepositories = folderRepositoriesButton.Checked.GetValueOrDefault();
            BindData();
        }

        private void diagramRepositoriesButton_Click(object sender, EventArgs e)
        {
            includeDiagramRepositories = diagramRepositoriesButton.Checked.GetValueOrDefault();
            BindData();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            elementGrid.Save();
        }


        private void refreshButton_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void project_CommandAdded(object sender, EventArgs e)
        {
            RefreshIfVisible();
        }

        /// <summary>
        /// Skips refreshing while another window is active, whether this form is the active MDI
        /// child or the content of the active MainFormChildContainer. The view is saved before
        /// rebinding and restored afterwards so the grid's view state survives, and the name filter
        /// from the text box is applied again to the new rows.
        /// </summary>
        private void RefreshIfVisible()
        {
            if (MainForm.GetActiveMdiChild() == this || this == (Form.ActiveForm as MainFormChildContainer)?.Content)
            {
                elementGrid.SaveView();
                BindData();
                elementGrid.ApplyNameFilter(this.filterToolbarTextBox.Text);
                elementGrid.RestoreView();
            }
        }

        private void project_CommandRedone(object sender, EventArgs e)
        {
            RefreshIfVisible();
        }

        private void project_CommandUndone(object sender, EventArgs e)
        {
            RefreshIfVisible();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnLoadCompleted(EventArgs e)
        {
            base.OnLoadCompleted(e);
            // The first binding of the grid happens here rather than in the constructor, once
            // loading has finished.
            BindData();
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // The print dialog works directly on this grid and is owned by the parent form.
            using (TablePrintForm dialog = new TablePrintForm(this.elementGrid))
            {
                dialog.ShowDialog(ParentForm);
            }
        }

        private void addElementButton_ButtonClick(object sender, EventArgs e)
        {
            using (var dialog = new ElementTypePickerForm())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddElement(dialog.SelectedTypes.FirstOrDefault());
                }
            }
        }

        /// <summary>
        /// Keeps the recent-type list short: when it already holds more than seven entries the
        /// oldest is removed, so it tops out at eight; for example, with eight entries, adding a
        /// ninth type drops the first and leaves eight.
        /// </summary>
        private void AddElement(ElementType selectedType)
        {
            if (lastUsedTypes.Count > 7) lastUsedTypes.RemoveAt(0);
            if (!lastUsedTypes.Contains(selectedType)) lastUsedTypes.Add(selectedType);

            Type type = selectedType.Type;
            // Passing true lets Activator use a non-public parameterless constructor of the
            // element type.
            var newElement = (ModelElement)Activator.CreateInstance(type, true);
            newElement.Project = project;

            // The element is added through a project command rather than directly, so the addition
            // goes through the project's command history and raises its command events.
            var command = new AddModelElementsCommand(project, new List<IModelElement>() { newElement });
            project.Execute(command);

            // The properties dialog opens only after the element is already in the project.
            using (ItemPropertiesForm dialog = new ItemPropertiesForm(Project, newElement))
            {
                dialog.Owner = ParentForm;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The menu is cleared and rebuilt on every opening: an entry repeating the main button's
        /// picker, the recently added types, the most used types and, when a grid element is
        /// selected, related types.
        /// </summary>
        private void addElementButton_DropDownOpening(object sender, ItemEventArgs e)
        {
            addElementButton.ClearItems();
            addElementButton.AddItem(addElementButton.Name, addElementButton.Icon, addElementButton_ButtonClick);
            addElementButton.AddItem(new SeparatorItem());

            foreach (var type in this.lastUsedTypes)
            {
                AddMenuItemForElementType(type);
            }

            addElementButton.AddItem(new SeparatorItem());
            foreach (var type in this.mostUsedTypes)
            {
                AddMenuItemForElementType(type);
            }

            var item = elementGrid.SelectedElement;
            if (item != null)
            {
                var type = MetaModel.Instance.GetElementType(item);
                if (type != null)
                {
                    addElementButton.AddItem(new SeparatorItem());
                    // Related types are those allowed in any diagram that also allows the selected
                    // element's type, with duplicates removed, sorted by name and limited to 14.
                    var relatedElements = type.AllowedInDiagrams.SelectMany(x => x.AllowedElements).Distinct().OrderBy(x => x.Name).Take(14);
                    foreach (var param in relatedElements)
                    {
                        AddMenuItemForElementType(param);
                    }
                }
            }
        }

        /// <summary>
        /// The element type is stored in the item's Tag, which is how
        /// addElementButton_DropDownItemClicked knows what to create; null types add no entry.
        /// </summary>
        private void AddMenuItemForElementType(ElementType type)
        {
            if (type != null)
            {
                var image = ProjectTreeIcons.ImageList.GetOriginalImage(type.Type.Name, null);
                var item = addElementButton.AddItem(type.Name, image);
                item.Tag = type;
            }
        }

        private void addElementButton_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            // Separators and the repeated picker entry carry no ElementType tag, so clicks on them
            // are ignored here.
            if (e.Item != null && e.Item.Tag is ElementType type)
            {
                AddElement(type);
            }
        }

        private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts only to changes made by the user in the focused combo box, not to those made
            // by BindVersions or other code.
            if (versionComboBox.Focused && !versionsUpdating)
            {
                // The "(All)" entry is a string, not a ModelVersion, so choosing it sets Version
                // to null and shows every version.
                var newValue = versionComboBox.SelectedItem as ModelVersion;
                this.Version = newValue;
            }
        }

        private void filterButton_Click(object sender, EventArgs e)
        {
            using (FilterDefinitionForm dialog = new FilterDefinitionForm(project))
            {
                // An existing report filter is loaded into the dialog so the user edits it rather
                // than starting from scratch.
                dialog.IsEmbeddedFilter = true;

                if (Report != null && Report.Filter != null) dialog.Filter = Report.Filter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Report.Filter = dialog.Filter;
                    this.filterButton.Checked = true;
                    BindData();
                }
            }
        }

        private void addColumnButton_Click(object sender, EventArgs e)
        {
            // Hands the dialog a copy of the column list; the report's columns change only when
            // the dialog closes with OK.
            var definitions = this.Report?.Columns.ToList();

            using (var dialog = new ColumnsForm(definitions))
            {
                dialog.Owner = ParentForm;
                if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    Report.Columns.Set(dialog.Definitions);
                    // The report is assigned to the grid again and the grid cleared so the new
                    // column set is built before the rows are rebound.
                    this.elementGrid.Report = Report;
                    this.elementGrid.Clear();
                    BindData();
                }
            }
        }

        private void saveReportMenuItem_Click(object sender, EventArgs e)
        {
            SaveReport();
        }

        private void saveReportAsMenuItem_Click(object sender, EventArgs e)
        {
            SaveReportAs();
        }

        /// <summary>
        /// Creates a new report named after the chosen file, queries all model elements of the
        /// project, and stores it through GlobalReports under that name.
        /// </summary>
        private void SaveReportAs()
        {
            using (SimpleSaveDialog dialog = new SimpleSaveDialog(ApplicationProfileFileKind.Report))
            {
                dialog.Owner = ParentForm;
                dialog.DefaultFileExtension = "simr";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var report = new Report(dialog.FileName);
                    report.Query = $"{nameof(Project)}.{nameof(Project.AllModelElements)}";
                    GlobalReports.Save(report, report.Name);
                }
            }
        }

        private void saveReportButton_ButtonClick(object sender, EventArgs e)
        {
            SaveReport();
        }
        /// <summary>
        /// A report with no file name yet is treated as never saved and goes through the Save As
        /// path; otherwise it is written to its existing file.
        /// </summary>
        private void SaveReport()
        {
            if (this.Report == null || this.Report.FileName == null)
            {
                SaveReportAs();
            }
            else
            {
                this.Report.Save(this.Report.FileName);
            }
        }

        private void removeFilterButton_Click(object sender, EventArgs e)
        {
            // The filter is removed only after the user answers Yes in the confirmation box.
            var translatedResult = Localizer.Instance.ShowLocalizedMessageBox("RemoveElementBrowserFilter", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (translatedResult == DialogResult.Yes)
            {
                filterButton.Checked = false;
                this.Report.Filter = null;
                BindData();
            }
        }
        private void deleteButton_ButtonClick(object sender, EventArgs e)
        {
            // Passes true to the grid's delete method; how that flag is used is up to the grid.
            elementGrid.DeleteSelectedElements(true);
        }

        private void deleteAllUnreferencedElementsMenuItem_Click(object sender, EventArgs e)
        {
            // Unreferenced means neither placed on any diagram nor referenced by another element.
            var unreferencedElements = project.FindModelElements(x => !x.IsUsedOnDiagram && !x.IsReferenced);
            if (unreferencedElements.Count == 0)
            {
                // With nothing to delete, the user gets an information box and no command is run.
                Localizer.Instance.ShowLocalizedMessageBox("NoUnreferencedElements", unreferencedElements.Count.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The count is shown in the confirmation so the user knows how many elements will be
            // deleted before answering.
            var translatedResult = Localizer.Instance.ShowLocalizedMessageBox("DeleteAllUnreferencedElements", unreferencedElements.Count.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (translatedResult == DialogResult.Yes)
            {
                var command = new DeleteFromProjectCommand(unreferencedElements, project, false);
                project.Execute(command);
            }
        }

        private void moveToRepositoryButton_Click(object sender, EventArgs e)
        {
            var elements = elementGrid.GetSelectedModelElements();
            // Without a selection no repository picker is shown.
            if (elements.Count > 0)
            {
                using (RepositoryPickerForm dialog = new RepositoryPickerForm(this.Project))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        var repository = dialog.Repository;
                        var command = new MoveElementsToRepositoryCommand(repository, elements);
                        project.Execute(command);
                        // Refreshes explicitly after moving so the grid reflects the new
                        // repositories at once.
                        RefreshIfVisible();
                    }
                }
            }
        }

        private void ElementGrid_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Unsubscribes from the project events as well as disposing designer components, so a
        /// closed form stops receiving command notifications.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (project != null)
            {
                project.CommandAdded -= project_CommandAdded;
                project.CommandUndone -= project_CommandUndone;
                project.CommandRedone -= project_CommandRedone;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementBrowserForm));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            elementGrid = new ElleRen.Forms.ElementBrowser.ElementBrowserGrid();
            relationsPanel = new ElleRen.Forms.ElementBrowser.RelationsPanel();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(elementGrid);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(relationsPanel);
            splitContainer1.Size = new System.Drawing.Size(1109, 481);
            splitContainer1.SplitterDistance = 696;
            splitContainer1.TabIndex = 2;
            // 
            // elementGrid
            // 
            elementGrid.AllowAddNewRow = false;
            elementGrid.AllowColumnDrag = false;
            elementGrid.AllowDeleteRow = false;
            elementGrid.AllowEditing = true;
            elementGrid.AllowMultiSelect = true;
            elementGrid.AllowRowDrag = false;
            elementGrid.AllowRowResizing = false;
            elementGrid.AllowSort = true;
            elementGrid.BackColor = System.Drawing.SystemColors.Window;
            elementGrid.ColumnAutoSize = false;
            elementGrid.DefaultRowHeight = 25;
            elementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            elementGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            elementGrid.ExtendLastColumn = false;
            elementGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            elementGrid.FixedColumns = 0;
            elementGrid.FixedRows = 1;
            elementGrid.Location = new System.Drawing.Point(0, 0);
            elementGrid.MainForm = null;
            elementGrid.Name = "elementGrid";
            elementGrid.OffsetOnlyTreeColumn = false;
            elementGrid.ShowColumnLines = true;
            elementGrid.ShowRowLines = true;
            elementGrid.Size = new System.Drawing.Size(696, 481);
            elementGrid.TabIndex = 0;
            elementGrid.VerticalTextInColumns = false;
            elementGrid.CurrentRowChanged += elementGrid_CurrentRowChanged;
            elementGrid.SelectionChanged += ElementGrid_SelectionChanged;
            elementGrid.MouseUp += elementGrid_MouseUp;
            // 
            // relationsPanel
            // 
            relationsPanel.AutoScroll = true;
            relationsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            relationsPanel.Location = new System.Drawing.Point(0, 0);
            relationsPanel.Name = "relationsPanel";
            relationsPanel.Size = new System.Drawing.Size(409, 481);
            relationsPanel.TabIndex = 1;
            // 
            // ElementBrowserForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(splitContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ElementBrowserForm";
            Size = new System.Drawing.Size(1109, 506);
            Activated += ElementBrowserForm_Activated;
            Load += ElementBrowserForm_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent; the grid sits in the left panel of the split container
        /// and the relations panel in the right.
        /// </summary>
        private ElleRen.Forms.ElementBrowser.ElementBrowserGrid elementGrid;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ElleRen.Forms.ElementBrowser.RelationsPanel relationsPanel;
    }
}
