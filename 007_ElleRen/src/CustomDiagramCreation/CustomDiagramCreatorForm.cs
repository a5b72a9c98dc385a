/*
 * Edits a custom diagram definition in a tabbed form with four parts: name, description and icon;
 * a tree grid of element definitions and element groups; and two check-box matrices for allowed
 * connections and allowed nesting. The constructor builds the controls, adds toolbars, configures
 * the elements grid and context menu, then calls BindData to copy the definition into every view.
 * Edits flow back through grid and text-box handlers that write directly into the shared
 * CustomDiagramDefinition and set the changed flag, usually rebinding views afterwards. Saving
 * writes a .simcd file and refreshes the diagram list and toolbox; closing with unsaved changes
 * asks first.
 */
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Menu;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.CustomDiagramming;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Diagramming;
using ElleRen.Controls.TabSwitch;
using ElleRen.CustomDiagramCreation;
using GarreTix.Controls.ProgressForm;
using ElleRen.Core.Commands.Renaming;
using RenneTo;
using SwiIO = GarreTix.Common.Utils.IOUtils;
using ElleRen.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Svg;
using ElleRen.Resources.Properties;

namespace ElleRen.CustomDiagramCreation
{
    public class CustomDiagramCreatorForm : ElleRen.Forms.MainFormChild, IThumbnailForm
    {
        #region Visual Fields
        /// <summary>
        /// Toolbar and menu items are built in code by InitializeToolbar and InitializeContextMenu,
        /// not in InitializeComponent, so they exist only after the constructor has run those
        /// methods.
        /// </summary>
        private global::GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private global::GarreTix.Controls.BetterToolbars.Model.Item saveButton;
        private BetterToolbar elementsToolbar;
        private Item addElementButton;
        private Item editButton;
        private Item deleteButton;
        private Item addGroupButton;
        private Item moveUpButton;
        private Item moveDownButton;
        private Item importElementsButton;
        private BetterContextMenu contextMenu;
        private Item moveToGroupMenuItem;
        private Item editMenuItem;
        private Item deleteMenuItem;
        #endregion

        /// <summary>
        /// Project handed to the element editing dialogs; this form itself never reads it.
        /// </summary>
        private Project project;
        /// <summary>
        /// The definition being edited; every grid, text box and handler reads and writes this one
        /// object in place.
        /// </summary>
        private CustomDiagramDefinition customDiagram;

        /// <summary>
        /// Column references kept so ElementsGrid_CellEdited can identify the edited column by
        /// comparing against them, and BeforeEditing can use the type column's index.
        /// </summary>
        private GridColumn iconColumn;
        private GridColumn nameColumn;
        private GridColumn typeColumn;
        private GridColumn isContainerColumn;
        private GridColumn defaultWidthColumn;
        private GridColumn defaultHeightColumn;

        /// <summary>
        /// Sorted element lists laid out as rows and columns by BindConnectionGrid and
        /// BindNestingData; they are replaced on each rebind.
        /// </summary>
        private List<ElementDefinition> elementsInConnetionGrid;
        private List<ElementDefinition> elementsInNestingGrid;
        private List<ElementDefinition> containersInNestingGrid;

        /// <summary>
        /// Mirrors the icon last passed to SetIcon, which also pushes it to the picture box and the
        /// definition.
        /// </summary>
        private Image selectedIcon = null;

        /// <summary>
        /// Dirty flag: set by edits, cleared after a successful save, and checked in the
        /// FormClosing handler to decide whether to ask before closing.
        /// </summary>
        private bool changed = false;
        /// <summary>
        /// Static, so one thumbnail image is created on first request and shared by every instance
        /// of this form.
        /// </summary>
        private static Image myIcon;

        public CustomDiagramDefinition CustomDiagram
        {
            get
            {
                return customDiagram;
            }
        }

        /// <summary>
        /// Creates the editor for a brand-new, empty definition by chaining to the main
        /// constructor.
        /// </summary>
        public CustomDiagramCreatorForm(MainForm mainForm, Project project) : this(mainForm, project, new CustomDiagramDefinition())
        { 
        }

        /// <summary>
        /// Order matters: InitializeComponent must create elementsTabPage before InitializeToolbar
        /// adds a toolbar to it, and customDiagram must be assigned before BindData reads it.
        /// </summary>
        public CustomDiagramCreatorForm(MainForm mainForm, Project project, CustomDiagramDefinition diagram) : base(mainForm)
        {
            InitializeComponent();
            InitializeToolbar();

            this.project = project;
            this.customDiagram = diagram;

            InitializeGrid();
            InitializeContextMenu();
            // Setting the text boxes here raises their TextChanged handlers, which write the same
            // values back; the changed flag stays false because those boxes are not focused during
            // construction.
            BindData();
        }

        /// <summary>
        /// Adds two toolbars: the form-level one holding only Save, and one docked at the top of
        /// the Elements tab with add, edit, delete, group, reorder and import buttons.
        /// </summary>
        private void InitializeToolbar()
        {
            GarreTix.Localization.SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar
            {
                Renderer = global::GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer,
                Localizer = localizer,
                AutoHeight = true,
                Dock = DockStyle.Top,
                Visible = true
            };
            Controls.Add(mainToolbar);

            saveButton = mainToolbar.AddButton("Save", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Save1), new ItemEventHandler(SaveButton_Click),true);
            

            elementsToolbar = new BetterToolbar
            {
                Renderer = global::GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer,
                Localizer = localizer,
                AutoHeight = true,
                Dock = DockStyle.Top,
                Visible = true
            };
            this.elementsTabPage.Controls.Add(elementsToolbar);

            addElementButton = elementsToolbar.AddButton("AddNewElement", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Add1), new ItemEventHandler(AddElementButton_Click), true);
            editButton = elementsToolbar.AddButton("EditElement", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Edit1), new ItemEventHandler(EditButton_Click), false);
            deleteButton = elementsToolbar.AddButton("DeleteElement", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Delete1), new ItemEventHandler(DeleteButton_Click), false);
            elementsToolbar.AddSeparator();
            addGroupButton = elementsToolbar.AddButton("AddNewGroup", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Add1), new ItemEventHandler(AddGroupButton_Click), true);
            elementsToolbar.AddSeparator();
            moveUpButton = elementsToolbar.AddButton("MoveUp", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Up1), new ItemEventHandler(MoveUpButton_Click), true);
            moveDownButton = elementsToolbar.AddButton("MoveDown", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Down1), new ItemEventHandler(MoveDownButton_Click), true);
            elementsToolbar.AddSeparator();
            importElementsButton = elementsToolbar.AddButton("ImportElements", SvgIcon.FromBytes(global::ElleRen.Resources.Properties.Resources.Open1), new ItemEventHandler(ImportElementsButton_Click), true);
        }

        /// <summary>
        /// The MoveToGroup entry starts empty; its sub-items are rebuilt from the current groups
        /// every time the menu opens.
        /// </summary>
        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = global::GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);
            contextMenu.Opening += ContextMenuStrip_Opening;

            moveToGroupMenuItem = contextMenu.AddItem("MoveToGroup", new ItemEventHandler(MoveToGroupMenuItem_Click));
            moveToGroupMenuItem.SubItemClick += MoveToGroupMenuItem_SubItemClick;
            editMenuItem = contextMenu.AddItem("Edit", new ItemEventHandler(EditMenuItem_Click));
            contextMenu.AddItem(new SeparatorItem());
            // The same field is reassigned for each of these items, so after this method it refers
            // to the last one, Delete.
            deleteMenuItem = contextMenu.AddItem("SelectAll", new ItemEventHandler(SelectAllMenuItem_Click));
            deleteMenuItem = contextMenu.AddItem("SelectNone", new ItemEventHandler(SelectNoneMenuItem_Click));
            deleteMenuItem = contextMenu.AddItem("InvertSelection", new ItemEventHandler(InvertSelectionMenuItem_Click));
            contextMenu.AddItem(new SeparatorItem());
            deleteMenuItem = contextMenu.AddItem("Delete", new ItemEventHandler(DeleteMenuItem_Click));
        }

        private void InvertSelectionMenuItem_Click(object sender, ItemEventArgs e)
        {
            elementsGrid.InvertSelection();
        }

        private void SelectNoneMenuItem_Click(object sender, ItemEventArgs e)
        {
            elementsGrid.ClearSelection();
        }

        private void SelectAllMenuItem_Click(object sender, ItemEventArgs e)
        {
            elementsGrid.SelectAll();
        }

        /// <summary>
        /// Moves only the element in the grid's current row, not the whole multi-selection. It is
        /// first removed through DeleteElementDefinition, then added to the group carried in the
        /// clicked item's Tag. The Default item has no Tag, so it sends the element to the
        /// diagram's top-level list. Only the elements grid is rebound.
        /// </summary>
        private void MoveToGroupMenuItem_SubItemClick(object sender, ItemEventArgs e)
        {
            ElementDefinition element = GetSelectedElementDefinition();
            if (element != null)
            {
                customDiagram.DeleteElementDefinition(element);

                ElementGroup group = e.Item.Tag as ElementGroup;
                if (group != null)
                {
                    group.ElementDefinitions.Add(element);
                }
                else
                {
                    customDiagram.ElementDefinitions.Add(element);
                }

                BindElements();
            }
        }

        private void MoveToGroupMenuItem_Click(object sender, ItemEventArgs e)
        {
        }

        private void EditMenuItem_Click(object sender, ItemEventArgs e)
        {
            EditSelected();
        }

        private void DeleteMenuItem_Click(object sender, ItemEventArgs e)
        {
            DeleteSelected();
        }

        /// <summary>
        /// Rebuilt on each opening so renamed, added or deleted groups show up. Default comes first
        /// with no Tag; each group item carries its ElementGroup in Tag for
        /// MoveToGroupMenuItem_SubItemClick.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, EventArgs e)
        {
            moveToGroupMenuItem.ClearItems();
            moveToGroupMenuItem.AddItem("Default");
            moveToGroupMenuItem.AddSeparator();
            foreach (ElementGroup group in customDiagram.ElementGroups)
            {
                Item item = moveToGroupMenuItem.AddItem(group.Name);
                item.Tag = group;
            }
        }

        private void AddGroupButton_Click(object sender, ItemEventArgs e)
        {
            // A null result skips adding; any other string, including an empty one, becomes the
            // new group's name.
            string name = global::GarreTix.Controls.CommonDialogs.InputForm.ShowLocalizedInputBox(this, "AddGroup", "GroupName");
            if (name != null)
            {
                AddGroup(name);
            }
        }

        private void AddGroup(string name)
        {
            // Rebinds all views, not only the elements grid.
            customDiagram.AddElementGroup(new ElementGroup() { Name = name });

            BindData();
        }

        private void ImportElementsButton_Click(object sender, ItemEventArgs e)
        {
            // Two steps: choose a folder, then choose files from it in BatchElementImporterForm.
            // Import runs only if both dialogs return OK.
            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                if (browser.ShowDialog(this) == DialogResult.OK)
                {
                    using (BatchElementImporterForm form = new BatchElementImporterForm(browser.SelectedPath))
                    {
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            CreateElementsFromImages(browser.SelectedPath, form.SelectedFiles);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each image file into a top-level or grouped element definition. Each path in files
        /// must start with path, because the folder-relative part is taken by cutting off
        /// path.Length characters. Example: path C:\img and file C:\img\Shapes\box.png give
        /// relative Shapes\box.png, directory Shapes, and a group named Shapes. A file directly in
        /// C:\img has an empty directory, so its element is not grouped.
        /// </summary>
        private void CreateElementsFromImages(string path, List<string> files)
        {
                using (var progressForm = ProgressForm.ShowProgress(ParentForm, "Importing elements from images..."))
                {
                    // Display names are the file names with spaces removed, then passed through
                    // NameTransformer. The returned list is read by index alongside files, so it
                    // must keep the same count and order.
                    List<string> newNames = new List<string>();
                    foreach (string file in files)
                    {
                        newNames.Add(RenamingUtils.AdjustName(System.IO.Path.GetFileNameWithoutExtension(file), NameAdjustmentType.RemoveSpaces));
                    }
                    newNames = NameTransformer.TransformNames(newNames);

                    // Covers only groups created during this import, so several files in one
                    // subfolder share a single new group. A subfolder such as a\b produces one
                    // group named a\b, not nested groups.
                    Dictionary<string, ElementGroup> groups = new Dictionary<string, ElementGroup>();
                    for (int i = 0; i < files.Count; i++)
                    {
                        string file = files[i];
                        string newName = newNames[i];

                        ElementGroup group = null;
                        string dir = System.IO.Path.GetDirectoryName(file.Substring(path.Length).TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));
                        if (!string.IsNullOrWhiteSpace(dir))
                        {
                            if (!groups.ContainsKey(dir))
                            {
                                group = new ElementGroup() { Name = dir };
                                groups.Add(dir, group);
                                customDiagram.AddElementGroup(group);
                            }
                            else
                            {
                                group = groups[dir];
                            }
                        }

                        // The ID keeps the raw file name without extension, while Name gets the
                        // adjusted name computed earlier.
                        ElementDefinition element = new ElementDefinition(customDiagram, System.IO.Path.GetFileNameWithoutExtension(file), false);
                        // LoadImage runs twice, so the shape image and toolbox icon are separate
                        // objects. If loading fails, both are null.
                        element.ShapeImage = LoadImage(file);
                        element.ToolboxIcon = LoadImage(file);
                        element.BasicType = BasicElementType.Element;
                        element.ID = System.IO.Path.GetFileNameWithoutExtension(file);
                        element.Name = newName;
                        // Passing false skips the per-file rebind; one BindData runs after the
                        // loop.
                        AddElement(element, group, false);

                        // Reports progress before the step counts as done. With 4 files it shows
                        // 0, 0.25, 0.5 and 0.75.
                        progressForm.SetProgress((float)i / files.Count);
                    }

                    BindData();
                    progressForm.Close();
                }
        }

        /// <summary>
        /// Picks a loader by extension. The ".svg" test is case-sensitive, so a name ending in
        /// ".SVG" goes to Image.FromFile. Any exception from either path returns null instead of
        /// throwing.
        /// </summary>
        private AnyImage LoadImage(string fileName)
        {
            try
            {
                if (fileName.EndsWith(".svg"))
                {
                    return new AnyImage(new SvgIcon(RenneTo.Svg.SvgFile.Load(fileName)));
                }
                else
                {
                    Image image = Image.FromFile(fileName);
                    // The clone is returned and the image that Image.FromFile produced is disposed
                    // here, so callers never hold that instance.
                    Image bitmap = (Image)image.Clone();
                    image.Dispose();
                    return new AnyImage(bitmap); 
                }

            }
            catch
            {
                return null;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reloads the form icon from this type's resources, the same key InitializeComponent
            // uses.
            this.Icon = ((System.Drawing.Icon)((new System.ComponentModel.ComponentResourceManager(this.GetType())).GetObject("$this.Icon")));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // When the custom diagramming feature is unavailable, the form is disabled at once.
            // Close is posted through BeginInvoke so it runs after the current activation has been
            // handled, not from inside it.
            if (!ElleRen.Core.ApplicationInfo.IsAvailableFeature(ElleRen.Core.ApplicationFeature.CustomDiagramming))
            {
                this.Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            this.Close();
        }

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeGrid()
        {
            // Overrides the designer's DoubleClick edit style with SingleClick. Column 0 is the
            // unnamed 20-pixel fixed column, so data columns run 1 icon, 2 name, 3 type, 4
            // container flag, 5 width, 6 height. BindElements must supply row values in this
            // order.
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            elementsGrid.Localizer = localizer;
            elementsGrid.EditStyle = global::GarreTix.Controls.FastGrid.EditStyle.SingleClick;
            elementsGrid.Clear();
            elementsGrid.FixedRows = 1;
            elementsGrid.AddColumn("", "", 20);
            iconColumn = elementsGrid.AddColumn("Icon", "IconColumn");
            iconColumn.BasicWidth = 50;
            iconColumn.ShowTree = true;
            iconColumn.IsEditable = false;
            nameColumn = elementsGrid.AddColumn("Name", "NameColumn");
            nameColumn.BasicWidth = 250;
            nameColumn.IsEditable = true;
            typeColumn = elementsGrid.AddColumn("Type", "TypeColumn");
            typeColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.List;
            // The type editor offers every BasicElementType value, boxed to object because the
            // list editor holds objects.
            typeColumn.Items = Enum.GetValues(typeof(BasicElementType)).OfType<BasicElementType>().Select(x => (object)x).ToList();
            typeColumn.IsEditable = true;
            isContainerColumn = elementsGrid.AddColumn("IsContainer", "IsContainerColumn");
            isContainerColumn.BasicWidth = 75;
            isContainerColumn.EditorType = GarreTix.Controls.FastGrid.ValueEditorType.Checkbox;
            isContainerColumn.Type = typeof(bool);
            isContainerColumn.IsEditable = true;
            defaultWidthColumn = elementsGrid.AddColumn("DefaultWidth", "DefaultWidthColumn");
            defaultWidthColumn.BasicWidth = 90;
            defaultWidthColumn.IsEditable = true;
            defaultHeightColumn = elementsGrid.AddColumn("DefaultHeight", "DefaultHeightColumn");
            defaultHeightColumn.BasicWidth = 90;
            defaultHeightColumn.IsEditable = true;
        }

        /// <summary>
        /// Full refresh: general fields, then the elements tree, connection matrix and nesting
        /// matrix, each built from customDiagram.
        /// </summary>
        private void BindData()
        {
            nameTextBox.Text = customDiagram.Name;
            descriptionTextBox.Text = customDiagram.Description;
            SetIcon(customDiagram.Icon);

            BindElements();
            BindConnectionData();
            BindNestingData();
        }

        /// <summary>
        /// Rebuilds the elements tree but keeps collapse state, scroll view and selection across
        /// the rebuild. Selection is restored by looking up each new row's Tag among the tags
        /// selected before, so it survives only for objects still in the definition.
        /// </summary>
        private void BindElements()
        {
            bool[] treeData = elementsGrid.SaveTreeCollapsing();
            elementsGrid.SaveView();

            HashSet<object> selectedObjects = elementsGrid.SelectedRows.Select(x => x.Tag).ToHashSet();

            elementsGrid.ClearNonFixedRows();
            GridStyle groupStyle;
            // Group header rows get a bold font and a 20-alpha tint, white on dark themes and
            // black on light ones, so they stand out in either theme.
            if (GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.IsDarkMode)
            {
                groupStyle = new GridStyle() { Font = new Font(elementsGrid.Font.Name, 9, FontStyle.Bold), BackgroundColor = Color.FromArgb(20, Color.White) };
            }
            else
            {
                groupStyle = new GridStyle() { Font = new Font(elementsGrid.Font.Name, 9, FontStyle.Bold), BackgroundColor = Color.FromArgb(20, Color.Black) };
            }
            foreach (ElementGroup group in customDiagram.ElementGroups)
            {
                // A group row fills only the name column and puts the fixed text Element Group in
                // the type column; the BeforeEditing handler blocks editing that type cell.
                GridRow row = elementsGrid.AddRow(new object[] { null, null, group.Name, "Element Group" });
                row.Tag = group;
                // HasChildren is false for an empty group, so no expander is drawn. Member rows
                // below point back to this row as Parent at level 1.
                row.TreeData = new TreeData() { HasChildren = group.ElementDefinitions.Any(), IsCollapsed = false, Level = 0, Parent = null };
                row.Style = groupStyle;
                row.IsSelected = selectedObjects.Contains(row.Tag);
                foreach (ElementDefinition element in group.ElementDefinitions)
                {
                    GridRow row2 = elementsGrid.AddRow(new object[] { null, element.ToolboxIcon, element.Name, element.BasicType, element.IsContainer, element.DefaultSize.Width, element.DefaultSize.Height });
                    row2.Tag = element;
                    row2.TreeData = new TreeData() { HasChildren = false, IsCollapsed = false, Level = 1, Parent = row };
                    row2.IsSelected = selectedObjects.Contains(row2.Tag);
                }
            }

            // Elements not in any group follow all groups and get no TreeData, so they appear as
            // plain top-level rows.
            foreach (ElementDefinition element in customDiagram.ElementDefinitions)
            {
                GridRow row = elementsGrid.AddRow(new object[] { null, element.ToolboxIcon, element.Name, element.BasicType, element.IsContainer, element.DefaultSize.Width, element.DefaultSize.Height });
                row.Tag = element;
                row.IsSelected = selectedObjects.Contains(row.Tag);
            }

            elementsGrid.RestoreTreeCollapsing(treeData);
            elementsGrid.RestoreView();
        }

        private void AddElementButton_Click(object sender, EventArgs e)
        {
            using (ElementDefinitionForm form = new ElementDefinitionForm(project, customDiagram))
            {
                form.Owner = this.ParentForm;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The new element joins a group only when a group header row is current. If an
                    // element row is current, even one inside a group, GetSelectedGroup returns
                    // null and the element goes to the top-level list.
                    ElementGroup parentGroup = GetSelectedGroup();
                    AddElement(form.ElementDefinition, parentGroup);
                    this.changed = true;
                }
            }
        }

        private ElementGroup GetSelectedGroup()
        {
            // Returns null when there is no current row or when the current row holds an element.
            return elementsGrid.CurrentRow?.Tag as ElementGroup;
        }

        /// <summary>
        /// With a null group, the element is added to the diagram's top-level list. updateGrid set
        /// to false lets bulk callers rebind once at the end.
        /// </summary>
        private void AddElement(ElementDefinition element, ElementGroup parentGroup, bool updateGrid = true)
        {
            if(parentGroup == null)
                customDiagram.ElementDefinitions.Add(element);
            else
                parentGroup.Add(element);

            if (updateGrid)
                BindData();
        }

        /// <summary>
        /// Refuses to save a nameless diagram. Null, empty and all-whitespace names all show the
        /// CustomDiagramNameNotDefined message.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(customDiagram.Name) || customDiagram.Name.Trim().Length == 0)
            {
                Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramNameNotDefined",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A definition without a FileName gets a new file in the custom diagrams folder,
                // named from its diagram name with the .simcd extension. If that file already
                // exists, the save is refused rather than overwritten. A definition that already
                // has a FileName is saved back to that path even if it has since been renamed.
                if (string.IsNullOrEmpty(customDiagram.FileName))
                {
                    string fileName = SwiIO.GetCorrectFileName(this.customDiagram.Name) + ".simcd";
                    string filePath = System.IO.Path.Combine(ApplicationPaths.Instance.CustomDiagramsPath, fileName);
                    if (File.Exists(filePath))
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramAlreadyExists",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    this.customDiagram.Save(filePath);
                    changed = false;
                }
                else
                {
                    this.customDiagram.Save(this.customDiagram.FileName);
                    changed = false;
                }
                // After either kind of save, the manager's list and the main form's toolbox are
                // refreshed so the saved definition is picked up.
                CustomDiagramManager.Instance.RefreshList();
                this.MainForm.RefreshToolbox();
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            EditSelected();
        }

        /// <summary>
        /// The dialog receives the existing element, and a full rebind follows only on OK. On
        /// cancel nothing is refreshed or marked changed.
        /// </summary>
        private void EditSelected()
        {
            ElementDefinition element = GetSelectedElementDefinition();
            if (element != null)
            {
                using (ElementDefinitionForm form = new ElementDefinitionForm(project, customDiagram, element))
                {
                    form.Owner = this.ParentForm;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.changed = true;
                        BindData();
                    }
                }
            }
        }

        /// <summary>
        /// Row 0 is the fixed header, so index 0 or less gives null. A group row also gives null
        /// because its Tag is not an ElementDefinition.
        /// </summary>
        private ElementDefinition GetSelectedElementDefinition()
        {
            if (this.elementsGrid.CurrentRowIndex > 0)
            {
                ElementDefinition element = this.elementsGrid.CurrentRow.Tag as ElementDefinition;
                if (element != null)
                {
                    return element;
                }
                else
                    return null;
            }
            else
                return null;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        /// <summary>
        /// With at most one row selected, the current row is used and the user confirms deleting it
        /// by name. With several rows selected, every tag among them is collected, groups and
        /// elements alike, and one confirmation shows the total count. Example: a group plus two
        /// elements shows 3.
        /// </summary>
        private void DeleteSelected()
        {
            if (elementsGrid.SelectedRows.Count <= 1)
            {
                ElementDefinition element = GetSelectedElementDefinition();
                if (element != null)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteElement", element.Name,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        this.customDiagram.DeleteElementDefinition(element);
                        changed = true;
                        BindData();
                    }
                }

                // Runs after the element branch; when the current row is a group, the element
                // lookup above returned null, so only this branch acts.
                ElementGroup group = GetSelectedGroup();
                if (group != null)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteGroup", group.Name,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        this.customDiagram.DeleteGroup(group);
                        changed = true;
                        BindData();
                    }
                }
            }
            else
            {
                List<object> selectedItems = elementsGrid.SelectedRows.Select(x => x.Tag).Where(x => x != null).ToList();
                if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteItems", selectedItems.Count.ToString(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    DeleteSelectedItems(selectedItems);
                    changed = true;
                    BindData();
                }
            }
        }

        /// <summary>
        /// Deletes all selected groups first, then all selected elements, each through the
        /// definition's own delete methods.
        /// </summary>
        private void DeleteSelectedItems(List<object> selectedItems)
        {
            List<ElementDefinition> elements = selectedItems.OfType<ElementDefinition>().ToList();
            List<ElementGroup> groups = selectedItems.OfType<ElementGroup>().ToList();

            foreach (ElementGroup group in groups)
            {
                customDiagram.DeleteGroup(group);
            }

            foreach (ElementDefinition element in elements)
            {
                customDiagram.DeleteElementDefinition(element);
            }
        }

        /// <summary>
        /// Checks every data cell of the connection matrix. The loops start at 1 to skip the header
        /// row and column, and GetCell takes the column index first. Cells already true are
        /// skipped. Each changed cell is passed to ConnectionsGrid_CellEdited with its old and new
        /// values, so the model gets the same add calls as manual clicks.
        /// </summary>
        private void AllButton_Click(object sender, EventArgs e)
        {
            this.connectionsGrid.BeginUpdate();

            for (int i = 1; i < connectionsGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < connectionsGrid.Data.Columns.Count; j++)
                {
                    var cell = connectionsGrid.Data.GetCell(j, i);
                    if (cell != null && !(cell.Value is bool && (bool)cell.Value == true))
                    {
                        var oldVal = cell.Value;
                        cell.Value = true;
                        this.ConnectionsGrid_CellEdited(connectionsGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.connectionsGrid.EndUpdate();
        }

        /// <summary>
        /// Mirror of AllButton_Click: clears every data cell that is not already false and forwards
        /// each change to ConnectionsGrid_CellEdited, which removes the connection.
        /// </summary>
        private void NoneButton_Click(object sender, EventArgs e)
        {
            this.connectionsGrid.BeginUpdate();

            for (int i = 1; i < connectionsGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < connectionsGrid.Data.Columns.Count; j++)
                {
                    var cell = connectionsGrid.Data.GetCell(j, i);
                    if (cell != null && !(cell.Value is bool && (bool)cell.Value == false))
                    {
                        var oldVal = cell.Value;
                        cell.Value = false;
                        this.ConnectionsGrid_CellEdited(connectionsGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.connectionsGrid.EndUpdate();
        }

        /// <summary>
        /// Flips every data cell. Only a true boolean becomes false, so null or non-boolean values
        /// become true. Each change is forwarded to the edit handler.
        /// </summary>
        private void InvertButton_Click(object sender, EventArgs e)
        {
            this.connectionsGrid.BeginUpdate();

            for (int i = 1; i < connectionsGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < connectionsGrid.Data.Columns.Count; j++)
                {
                    var cell = connectionsGrid.Data.GetCell(j, i);
                    if (cell != null)
                    {
                        var oldVal = cell.Value;
                        cell.Value = oldVal is bool && (bool)oldVal == true ? false : true;
                        this.ConnectionsGrid_CellEdited(connectionsGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.connectionsGrid.EndUpdate();
        }

        /// <summary>
        /// Key under which this form's localized texts are looked up.
        /// </summary>
        public override string LocalizedFormName
        {
            get
            {
                return "CustomDiagramCreatorForm";
            }
        }

        /// <summary>
        /// Writes every text change into the definition, but marks the form dirty only when the
        /// user is typing. Changes made by BindData happen while the box is unfocused and so are
        /// not counted.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            customDiagram.Name = nameTextBox.Text;
            if (nameTextBox.Focused)
                changed = true;
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            customDiagram.Description = descriptionTextBox.Text;
            if (descriptionTextBox.Focused)
                changed = true;
        }

        /// <summary>
        /// Rebuilds the relationship list and connection matrix each time the connections tab is
        /// shown, so they reflect element type changes made on the Elements tab. The filter resets
        /// to &lt;All&gt;.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == allowedConnectionsTabPage)
            {
                BindConnectionData();
            }
        }

        /// <summary>
        /// Rows are the top-level elements marked IsContainer; columns are all top-level elements,
        /// both sorted by name. Elements inside groups do not appear in this matrix.
        /// </summary>
        private void BindNestingData()
        {
            var containers = customDiagram.ElementDefinitions.Where(x => x.IsContainer).OrderBy(x => x.Name).ToList();
            var elements = customDiagram.ElementDefinitions.OrderBy(x => x.Name).ToList();

            this.elementsInNestingGrid = elements;
            this.containersInNestingGrid = containers;

            nestingGrid.Clear();
            // The first row and the first column are the fixed headers; the column header text
            // labels the corner cell.
            nestingGrid.AddRow(false);
            nestingGrid.AddColumn("", "Containers \\ Nested");

            foreach (var element in elements)
            {
                var column = new GridColumn(nestingGrid.Data, element.Name, element.Name, true);
                column.Tag = element;
                column.Type = typeof(bool);
                column.IsEditable = true;
                nestingGrid.AddColumn(column);
            }

            foreach (var element in containers)
            {
                var row = nestingGrid.AddRow(new object[] { element.Name });
                row.Tag = element;
            }

            BindNestingGridData();
        }

        /// <summary>
        /// Fills each data cell from IsNestingAllowed(row container, column element). It relies on
        /// row and column Tags set by BindNestingData.
        /// </summary>
        private void BindNestingGridData()
        {
            this.nestingGrid.BeginUpdate();

            for (int i = 1; i < nestingGrid.Data.Rows.Count; i++)
            {
                var row = nestingGrid.Data.Rows[i];
                var container = (ElementDefinition)row.Tag;

                for (int j = 1; j < nestingGrid.Data.Columns.Count; j++)
                {
                    var column = nestingGrid.Data.Columns[j];
                    var containedElement = (ElementDefinition)column.Tag;

                    bool nested = customDiagram.IsNestingAllowed(container, containedElement);

                    var cell = nestingGrid.Data.GetCell(j, i);
                    if (cell != null)
                    {
                        cell.Value = nested;
                    }
                }
            }

            this.nestingGrid.EndUpdate();
        }

        /// <summary>
        /// The relationship filter lists &lt;All&gt; first, then every connection-type element from
        /// the top level and from all groups, with duplicates removed by Union. Index 0 is
        /// selected, so the grid is built unfiltered.
        /// </summary>
        private void BindConnectionData()
        {
            var elements = customDiagram.ElementDefinitions.Union(customDiagram.ElementGroups.SelectMany(x => x.ElementDefinitions)).Where(x => x.BasicType == BasicElementType.Connection).ToArray();

            this.relationshipComboBox.Clear();
            this.relationshipComboBox.AddItem("<All>");
            this.relationshipComboBox.AddItems(elements);
            this.relationshipComboBox.SelectedIndex = 0;

            BindConnectionGrid();
        }

        /// <summary>
        /// Builds a square matrix where rows are source elements and columns are target elements,
        /// using the same top-level list for both. The second OrderBy is stable, so it keeps the
        /// name order within each part. Example: Zeta, Arrow as a connection, and Box end up
        /// ordered Box, Zeta, Arrow.
        /// </summary>
        private void BindConnectionGrid()
        {
            var elements = customDiagram.ElementDefinitions.OrderBy(x => x.Name).OrderBy(x => (x.BasicType == BasicElementType.Connection ? 1 : 0)).ToList();
            this.elementsInConnetionGrid = elements;

            this.connectionsGrid.Clear();
            this.connectionsGrid.AddRow(false);
            this.connectionsGrid.AddColumn("", "From \\ To");

            foreach (var element in elements)
            {
                var column = new GridColumn(connectionsGrid.Data, element.Name, element.Name, true);
                column.Tag = element;
                column.Type = typeof(bool);
                column.IsEditable = true;
                connectionsGrid.AddColumn(column);
            }

            foreach (var element in elements)
            {
                var row = connectionsGrid.AddRow(new object[] { element.Name });
                row.Tag = element;
            }

            BindConnectionGridData();
        }

        private void RelationshipComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindConnectionGridData();
        }

        /// <summary>
        /// The &lt;All&gt; entry is a string, so the as cast yields null and HasConnection is asked
        /// without a relationship filter. Selecting a connection element filters every cell to that
        /// relationship.
        /// </summary>
        private void BindConnectionGridData()
        {
            ElementDefinition onlyForRelationship = null;

            var selectedItem = relationshipComboBox.SelectedValue as ElementDefinition;
            if (selectedItem != null)
            {
                onlyForRelationship = selectedItem;
            }

            this.connectionsGrid.BeginUpdate();

            for (int i = 1; i < connectionsGrid.Data.Rows.Count; i++)
            {
                var row = connectionsGrid.Data.Rows[i];
                var fromElement = (ElementDefinition)row.Tag;

                for (int j = 1; j < connectionsGrid.Data.Columns.Count; j++)
                {
                    var column = connectionsGrid.Data.Columns[j];
                    var toElement = (ElementDefinition)column.Tag;

                    bool connected = customDiagram.HasConnection(fromElement, toElement, onlyForRelationship);

                    var cell = connectionsGrid.Data.GetCell(j, i);
                    if (cell != null)
                    {
                        cell.Value = connected;
                    }
                }
            }

            this.connectionsGrid.EndUpdate();
        }

        /// <summary>
        /// Ignores header cells. The new value is cast straight to bool, since every data column
        /// here is a bool column. The add or remove uses the relationship currently chosen in the
        /// combo box, or null under &lt;All&gt;. The manual and the All, None and Invert buttons
        /// all go through here.
        /// </summary>
        private void ConnectionsGrid_CellEdited(object sender, global::GarreTix.Controls.FastGrid.CellEditedEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                var row = this.connectionsGrid.Data.Rows[e.RowIndex];
                var column = this.connectionsGrid.Data.Columns[e.ColumnIndex];

                var fromElement = (ElementDefinition)row.Tag;
                var toElement = (ElementDefinition)column.Tag;
                ElementDefinition onlyForRelationship = null;
                var selectedRelationship = relationshipComboBox.SelectedValue as ElementDefinition;
                if (selectedRelationship != null)
                {
                    onlyForRelationship = selectedRelationship;
                }
                if ((bool)e.NewValue == true)
                    customDiagram.AddConnection(fromElement, toElement, onlyForRelationship, null);
                else
                    customDiagram.RemoveConnection(fromElement, toElement, onlyForRelationship);

                changed = true;
            }
        }

        /// <summary>
        /// Same pattern as the connection handler: the row Tag is the container and the column Tag
        /// is the element allowed inside it.
        /// </summary>
        private void NestingGrid_CellEdited(object sender, global::GarreTix.Controls.FastGrid.CellEditedEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                var row = this.nestingGrid.Data.Rows[e.RowIndex];
                var column = this.nestingGrid.Data.Columns[e.ColumnIndex];

                var container = (ElementDefinition)row.Tag;
                var containedElement = (ElementDefinition)column.Tag;

                if ((bool)e.NewValue == true)
                    customDiagram.AddAllowedNesting(container, containedElement);
                else
                    customDiagram.RemoveAllowedNesting(container, containedElement);

                changed = true;
            }
        }

        /// <summary>
        /// Checks every nesting cell not already true and forwards each change to
        /// NestingGrid_CellEdited so the model records it.
        /// </summary>
        private void NestingAllButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();

            for (int i = 1; i < nestingGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < nestingGrid.Data.Columns.Count; j++)
                {
                    var cell = nestingGrid.Data.GetCell(j, i);
                    if (cell != null && !(cell.Value is bool && (bool)cell.Value == true))
                    {
                        var oldVal = cell.Value;
                        cell.Value = true;
                        this.NestingGrid_CellEdited(nestingGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.nestingGrid.EndUpdate();
        }

        /// <summary>
        /// Clears every nesting cell not already false, forwarding each change to the nesting edit
        /// handler.
        /// </summary>
        private void NestingNoneButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();

            for (int i = 1; i < nestingGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < nestingGrid.Data.Columns.Count; j++)
                {
                    var cell = nestingGrid.Data.GetCell(j, i);
                    if (cell != null && !(cell.Value is bool && (bool)cell.Value == false))
                    {
                        var oldVal = cell.Value;
                        cell.Value = false;
                        this.NestingGrid_CellEdited(nestingGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.nestingGrid.EndUpdate();
        }

        /// <summary>
        /// Flips each nesting cell; anything other than a true boolean becomes true. Each change is
        /// forwarded to the handler.
        /// </summary>
        private void NestingInvertButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();

            for (int i = 1; i < nestingGrid.Data.Rows.Count; i++)
            {
                for (int j = 1; j < nestingGrid.Data.Columns.Count; j++)
                {
                    var cell = nestingGrid.Data.GetCell(j, i);
                    if (cell != null)
                    {
                        var oldVal = cell.Value;
                        cell.Value = oldVal is bool && (bool)oldVal == true ? false : true;
                        this.NestingGrid_CellEdited(nestingGrid, new global::GarreTix.Controls.FastGrid.CellEditedEventArgs(cell.Value, oldVal, i, j));
                    }
                }
            }

            this.nestingGrid.EndUpdate();
        }

        /// <summary>
        /// Opens the element dialog for the current row; a group row opens nothing because
        /// EditSelected needs an element.
        /// </summary>
        private void ElementsGrid_DoubleClick(object sender, EventArgs e)
        {
            EditSelected();
        }

        /// <summary>
        /// The grid moves the rows first; the diagram's top-level order is then copied back from
        /// the new row order.
        /// </summary>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            elementsGrid.MoveUpSelectedRows();
            UpdateOrderInDiagram();
        }

        /// <summary>
        /// Rebuilds only the top-level element list from grid order. It skips header and group rows
        /// and any element still held by a group. Example: rows Header, GroupA, a1, b, c give [b,
        /// c], because GroupA contains a1. The order of elements within groups is not changed here.
        /// </summary>
        private void UpdateOrderInDiagram()
        {
            customDiagram.ElementDefinitions.Clear();
            for (int i = 1; i < elementsGrid.Data.Rows.Count; i++)
            {
                object tag = elementsGrid.Data.Rows[i].Tag;

                ElementDefinition element = tag as ElementDefinition;
                if (element != null && !customDiagram.ElementGroups.Any(g => g.ElementDefinitions.Contains(element)))
                {
                    customDiagram.ElementDefinitions.Add(element);
                }
            }
            changed = true;
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            elementsGrid.MoveDownSelectedRows();
            UpdateOrderInDiagram();
        }

        /// <summary>
        /// Row drags change grid order the same way as the move buttons, so the same copy-back
        /// runs.
        /// </summary>
        private void ElementsGrid_RowMoved(object sender, RowMovedEventArgs e)
        {
            UpdateOrderInDiagram();
        }

        /// <summary>
        /// Only a Bitmap result is accepted, so a cancelled dialog or a non-bitmap image leaves the
        /// icon unchanged.
        /// </summary>
        private void BrowseIconButton_Click(object sender, EventArgs e)
        {
            string fileName;
            Image image = DialogUtils.OpenImageDialog(this, out fileName);
            if (image is Bitmap)
            {
                SetIcon(image);
                changed = true;
            }
        }

        /// <summary>
        /// Keeps the field, the picture box and the definition pointing at the same image. BindData
        /// also calls this, which is why it does not set changed.
        /// </summary>
        private void SetIcon(Image image)
        {
            selectedIcon = image;
            iconPictureBox.BackgroundImage = image;
            customDiagram.Icon = image;
        }

        /// <summary>
        /// Closing with DialogResult OK never prompts. Otherwise, if there are unsaved changes and
        /// the answer is anything but Yes, the close is cancelled and DialogResult reset to None so
        /// the form stays open.
        /// </summary>
        private void CustomDiagramCreatorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                if (changed)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("CloseCustomDiagramEditor",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        DialogResult = DialogResult.None;
                    }
                }
            }
        }

        /// <summary>
        /// Built from the embedded SVG resource on first call and then served from the static
        /// cache; the control passed to GetLargeIcon is whichever form asked first.
        /// </summary>
        public Image GetThumbnail()
        {
            if (myIcon == null)
                myIcon = ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.CustomDiagrams).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        /// <summary>
        /// Edits the conditions of the connection in the current cell. The header row is rejected;
        /// the row Tag is the source and the column Tag is the target.
        /// </summary>
        private void DetailsButton_Click(object sender, EventArgs e)
        {
            if (connectionsGrid.CurrentRowIndex <= 0)
                return;
            
            var row = this.connectionsGrid.Data.Rows[connectionsGrid.CurrentRowIndex];
            var column = this.connectionsGrid.Data.Columns[connectionsGrid.CurrentColumnIndex];

            var fromElement = (ElementDefinition)row.Tag;
            var toElement = (ElementDefinition)column.Tag;
            ElementDefinition onlyForRelationship = null;
            var selectedRelationship = relationshipComboBox.SelectedValue as ElementDefinition;
            if (selectedRelationship != null)
            {
                onlyForRelationship = selectedRelationship;
            }

            // Existing conditions are looked up with a new Connection built from the pair. Under
            // <All> the connection's own conditions are used; with a relationship selected, that
            // relationship's entry is used. Otherwise the dialog starts with null conditions.
            Connection connection = new Connection(fromElement, toElement);
            ConnectorConditions conditions = null;
            if (customDiagram.Connections.ContainsKey(connection))
            {
                if (onlyForRelationship == null)
                {
                    conditions = customDiagram.Connections[connection].Conditions;
                }
                else if(customDiagram.Connections[connection].AllowedRelationships.ContainsKey(onlyForRelationship))
                {
                    conditions = customDiagram.Connections[connection].AllowedRelationships[onlyForRelationship];
                }
            }

            using (ConnectionDetailForm f = new ConnectionDetailForm(fromElement, toElement))
            {
                f.Owner = this.ParentForm;
                f.Conditions = conditions;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's conditions are stored for the same pair and relationship
                    // filter that was used to look them up.
                    customDiagram.SetConnectionConditions(fromElement, toElement, onlyForRelationship, f.Conditions);
                }
            }
        }

        /// <summary>
        /// Returns early when the value did not change or the new value is null. Otherwise the new
        /// value is applied to every selected element, not only the edited row, so one edit can
        /// update many elements at once.
        /// </summary>
        private void ElementsGrid_CellEdited(object sender, global::GarreTix.Controls.FastGrid.CellEditedEventArgs e)
        {
            if (e.NewValue?.Equals(e.OldValue) ?? true)
                return;

            foreach (GridRow row in elementsGrid.SelectedRows)
            {
                ElementDefinition element = row.Tag as ElementDefinition;

                if (element != null)
                {
                    if (elementsGrid.Data.Columns[e.ColumnIndex] == nameColumn)
                    {
                        element.Name = (string)e.NewValue;
                    }
                    else if (elementsGrid.Data.Columns[e.ColumnIndex] == typeColumn)
                    {
                        element.BasicType = (BasicElementType)e.NewValue;
                    }
                    else if (elementsGrid.Data.Columns[e.ColumnIndex] == isContainerColumn)
                    {
                        element.IsContainer = (bool)e.NewValue;
                    }
                    else if (elementsGrid.Data.Columns[e.ColumnIndex] == defaultWidthColumn)
                    {
                        // Width and height are parsed from the value's text with ParseInt, passing
                        // 0 as its second argument, and only the edited dimension changes.
                        // Example: editing width to 120 on a 100×60 element gives 120×60.
                        element.DefaultSize = new SizeF(GarreTix.Common.Utils.Parsers.ParseInt(e.NewValue?.ToString() ?? "", 0), element.DefaultSize.Height);
                    }
                    else if (elementsGrid.Data.Columns[e.ColumnIndex] == defaultHeightColumn)
                    {
                        element.DefaultSize = new SizeF(element.DefaultSize.Width, GarreTix.Common.Utils.Parsers.ParseInt(e.NewValue?.ToString() ?? "", 0));
                    }
                }
                else
                {
                    // For a selected group row, the group is taken from the edited row rather than
                    // the selected one, and only a name edit is applied to it.
                    ElementGroup group = elementsGrid.Data.Rows[e.RowIndex].Tag as ElementGroup;
                    if (group != null)
                    {
                        if (elementsGrid.Data.Columns[e.ColumnIndex] == nameColumn)
                        {
                            group.Name = (string)e.NewValue;
                        }
                    }
                }
            }

            // Rebinds so every row touched through the multi-selection shows its new value.
            BindElements();
        }

        /// <summary>
        /// Group rows show fixed text in the type column, so editing that cell is cancelled; their
        /// other columns are not blocked here.
        /// </summary>
        private void ElementsGrid_BeforeEditing(object sender, global::GarreTix.Controls.FastGrid.CellEventArgs e)
        {
            if (elementsGrid.Data.Rows[e.RowIndex].Tag is ElementGroup && e.ColumnIndex == typeColumn.Index)
            {
                e.Cancel = true;
            }
        }

        private void ElementsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-click shows the menu; its Opening handler then refreshes the MoveToGroup
            // sub-items.
            if (e.Button == MouseButtons.Right)
            {
                contextMenu.ShowMenu(this);
            }
        }

        /// <summary>
        /// Returns the base localizer unchanged; there are no form-specific localization steps.
        /// </summary>
        public override SpecializedLocalizer ApplyLocalization()
        {
            var localization = base.ApplyLocalization();
            return localization;
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage elementsTabPage;
        private global::GarreTix.Controls.FastGrid.FastGrid elementsGrid;
        private System.Windows.Forms.TabPage allowedConnectionsTabPage;
        private global::GarreTix.Controls.FastGrid.FastGrid connectionsGrid;
        private System.Windows.Forms.Panel relationshipPanel;
        private System.Windows.Forms.Button invertButton;
        private System.Windows.Forms.Button noneButton;
        private System.Windows.Forms.Button allButton;
        private System.Windows.Forms.Label relationshipLabel;
        private global::GarreTix.Controls.ThemedControls.ThemedComboBox relationshipComboBox;
        private System.Windows.Forms.TabPage generalTabPage;
        private global::GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private global::GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label diagramNameLabel;
        private System.Windows.Forms.TabPage tabPage1;
        private global::GarreTix.Controls.FastGrid.FastGrid nestingGrid;
        private System.Windows.Forms.Panel nestingPanel;
        private System.Windows.Forms.Button nestingInvertButton;
        private System.Windows.Forms.Button nestingNoneButton;
        private System.Windows.Forms.Button nestingAllButton;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Button browseIconButton;
        private System.Windows.Forms.Label iconLabel;
        private System.Windows.Forms.Button detailsButton;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the four tabs in this order: General with name, description and
        /// icon; Elements with a tree grid; Allowed Connections with a filter bar and matrix; and
        /// the nesting tab with its buttons and matrix. It also wires every control event to the
        /// handlers above, and the constructor must call it before anything that touches these
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDiagramCreatorForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.browseIconButton = new System.Windows.Forms.Button();
            this.iconLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new global::GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new global::GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.diagramNameLabel = new System.Windows.Forms.Label();
            this.elementsTabPage = new System.Windows.Forms.TabPage();
            this.elementsGrid = new global::GarreTix.Controls.FastGrid.FastGrid();
            this.allowedConnectionsTabPage = new System.Windows.Forms.TabPage();
            this.connectionsGrid = new global::GarreTix.Controls.FastGrid.FastGrid();
            this.relationshipPanel = new System.Windows.Forms.Panel();
            this.detailsButton = new System.Windows.Forms.Button();
            this.invertButton = new System.Windows.Forms.Button();
            this.noneButton = new System.Windows.Forms.Button();
            this.allButton = new System.Windows.Forms.Button();
            this.relationshipLabel = new System.Windows.Forms.Label();
            this.relationshipComboBox = new global::GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.nestingGrid = new global::GarreTix.Controls.FastGrid.FastGrid();
            this.nestingPanel = new System.Windows.Forms.Panel();
            this.nestingInvertButton = new System.Windows.Forms.Button();
            this.nestingNoneButton = new System.Windows.Forms.Button();
            this.nestingAllButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.elementsTabPage.SuspendLayout();
            this.allowedConnectionsTabPage.SuspendLayout();
            this.relationshipPanel.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.nestingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.generalTabPage);
            this.tabControl.Controls.Add(this.elementsTabPage);
            this.tabControl.Controls.Add(this.allowedConnectionsTabPage);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(737, 474);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.iconPictureBox);
            this.generalTabPage.Controls.Add(this.browseIconButton);
            this.generalTabPage.Controls.Add(this.iconLabel);
            this.generalTabPage.Controls.Add(this.descriptionTextBox);
            this.generalTabPage.Controls.Add(this.descriptionLabel);
            this.generalTabPage.Controls.Add(this.nameTextBox);
            this.generalTabPage.Controls.Add(this.diagramNameLabel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(729, 446);
            this.generalTabPage.TabIndex = 2;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.iconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.iconPictureBox.Location = new System.Drawing.Point(145, 130);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(64, 64);
            this.iconPictureBox.TabIndex = 29;
            this.iconPictureBox.TabStop = false;
            // 
            // browseIconButton
            // 
            this.browseIconButton.Location = new System.Drawing.Point(215, 171);
            this.browseIconButton.Name = "browseIconButton";
            this.browseIconButton.Size = new System.Drawing.Size(75, 23);
            this.browseIconButton.TabIndex = 27;
            this.browseIconButton.Text = "##Browse";
            this.browseIconButton.UseVisualStyleBackColor = true;
            this.browseIconButton.Click += new System.EventHandler(this.BrowseIconButton_Click);
            // 
            // iconLabel
            // 
            this.iconLabel.AutoSize = true;
            this.iconLabel.Location = new System.Drawing.Point(8, 130);
            this.iconLabel.Name = "iconLabel";
            this.iconLabel.Size = new System.Drawing.Size(44, 15);
            this.iconLabel.TabIndex = 28;
            this.iconLabel.Text = "##Icon";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = false;
            this.descriptionTextBox.AcceptsTab = false;
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.descriptionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.descriptionTextBox.AutoHeight = true;
            this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.descriptionTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.descriptionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.descriptionTextBox.Location = new System.Drawing.Point(145, 32);
            this.descriptionTextBox.MaxLength = 32767;
            this.descriptionTextBox.Modified = false;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.PasswordChar = '\0';
            this.descriptionTextBox.ReadOnly = false;
            this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionTextBox.SelectedText = "";
            this.descriptionTextBox.SelectionLength = 0;
            this.descriptionTextBox.SelectionStart = 0;
            this.descriptionTextBox.ShowBorder = true;
            this.descriptionTextBox.Size = new System.Drawing.Size(576, 92);
            this.descriptionTextBox.TabIndex = 3;
            this.descriptionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.descriptionTextBox.UseDefaultTheme = true;
            this.descriptionTextBox.UseSystemPasswordChar = false;
            this.descriptionTextBox.UseSystemTheme = true;
            this.descriptionTextBox.WaterMarkText = "";
            this.descriptionTextBox.WordWrap = true;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(8, 35);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(126, 15);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "##DiagramDescription";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Location = new System.Drawing.Point(145, 6);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new System.Drawing.Size(576, 22);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // diagramNameLabel
            // 
            this.diagramNameLabel.AutoSize = true;
            this.diagramNameLabel.Location = new System.Drawing.Point(8, 9);
            this.diagramNameLabel.Name = "diagramNameLabel";
            this.diagramNameLabel.Size = new System.Drawing.Size(98, 15);
            this.diagramNameLabel.TabIndex = 0;
            this.diagramNameLabel.Text = "##DiagramName";
            // 
            // elementsTabPage
            // 
            this.elementsTabPage.Controls.Add(this.elementsGrid);
            this.elementsTabPage.Location = new System.Drawing.Point(4, 24);
            this.elementsTabPage.Name = "elementsTabPage";
            this.elementsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.elementsTabPage.Size = new System.Drawing.Size(729, 446);
            this.elementsTabPage.TabIndex = 0;
            this.elementsTabPage.Text = "##Elements";
            this.elementsTabPage.UseVisualStyleBackColor = true;
            // 
            // elementsGrid
            // 
            this.elementsGrid.AllowAddNewRow = false;
            this.elementsGrid.AllowColumnDrag = false;
            this.elementsGrid.AllowDeleteRow = false;
            this.elementsGrid.AllowEditing = true;
            this.elementsGrid.AllowMultiSelect = true;
            this.elementsGrid.AllowPasteRows = true;
            this.elementsGrid.AllowRowDrag = true;
            this.elementsGrid.AllowRowResizing = false;
            this.elementsGrid.AllowSort = false;
            this.elementsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.elementsGrid.AutoScrollAreaSize = 20;
            this.elementsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.elementsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.elementsGrid.CheckOnlyOnExactClick = true;
            this.elementsGrid.ColumnAutoSize = false;
            this.elementsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.elementsGrid.DefaultRowHeight = 25;
            this.elementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsGrid.EditStyle = global::GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.elementsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.elementsGrid.ExtendLastColumn = false;
            this.elementsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.elementsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.elementsGrid.FixedCellEditStyle = global::GarreTix.Controls.FastGrid.EditStyle.None;
            this.elementsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.elementsGrid.FixedColumns = 1;
            this.elementsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.elementsGrid.FixedRows = 1;
            this.elementsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.elementsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.elementsGrid.Location = new System.Drawing.Point(3, 3);
            this.elementsGrid.Name = "elementsGrid";
            this.elementsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.elementsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.elementsGrid.OffsetOnlyTreeColumn = false;
            this.elementsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.elementsGrid.ShowColumnLines = true;
            this.elementsGrid.ShowRowLines = true;
            this.elementsGrid.Size = new System.Drawing.Size(723, 440);
            this.elementsGrid.SymbolColor = System.Drawing.Color.Black;
            this.elementsGrid.TabIndex = 2;
            this.elementsGrid.VerticalTextInColumns = false;
            this.elementsGrid.BeforeEditing += new global::GarreTix.Controls.FastGrid.FastGrid.CellEventHandler(this.ElementsGrid_BeforeEditing);
            this.elementsGrid.CellEdited += new global::GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.ElementsGrid_CellEdited);
            this.elementsGrid.RowMoved += new global::GarreTix.Controls.FastGrid.FastGrid.RowMovedEventHandler(this.ElementsGrid_RowMoved);
            this.elementsGrid.DoubleClick += new System.EventHandler(this.ElementsGrid_DoubleClick);
            this.elementsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ElementsGrid_MouseUp);
            // 
            // allowedConnectionsTabPage
            // 
            this.allowedConnectionsTabPage.Controls.Add(this.connectionsGrid);
            this.allowedConnectionsTabPage.Controls.Add(this.relationshipPanel);
            this.allowedConnectionsTabPage.Location = new System.Drawing.Point(4, 24);
            this.allowedConnectionsTabPage.Name = "allowedConnectionsTabPage";
            this.allowedConnectionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.allowedConnectionsTabPage.Size = new System.Drawing.Size(729, 446);
            this.allowedConnectionsTabPage.TabIndex = 1;
            this.allowedConnectionsTabPage.Text = "##AllowedConnections";
            this.allowedConnectionsTabPage.UseVisualStyleBackColor = true;
            // 
            // connectionsGrid
            // 
            this.connectionsGrid.AllowAddNewRow = false;
            this.connectionsGrid.AllowColumnDrag = false;
            this.connectionsGrid.AllowDeleteRow = false;
            this.connectionsGrid.AllowEditing = true;
            this.connectionsGrid.AllowMultiSelect = false;
            this.connectionsGrid.AllowPasteRows = true;
            this.connectionsGrid.AllowRowDrag = false;
            this.connectionsGrid.AllowRowResizing = false;
            this.connectionsGrid.AllowSort = true;
            this.connectionsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.connectionsGrid.AutoScrollAreaSize = 20;
            this.connectionsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.connectionsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.connectionsGrid.CheckOnlyOnExactClick = true;
            this.connectionsGrid.ColumnAutoSize = false;
            this.connectionsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.connectionsGrid.DefaultRowHeight = 25;
            this.connectionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionsGrid.EditStyle = global::GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.connectionsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.connectionsGrid.ExtendLastColumn = false;
            this.connectionsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.connectionsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.connectionsGrid.FixedCellEditStyle = global::GarreTix.Controls.FastGrid.EditStyle.None;
            this.connectionsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.connectionsGrid.FixedColumns = 1;
            this.connectionsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.connectionsGrid.FixedRows = 1;
            this.connectionsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.connectionsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.connectionsGrid.Location = new System.Drawing.Point(3, 31);
            this.connectionsGrid.Name = "connectionsGrid";
            this.connectionsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.connectionsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.connectionsGrid.OffsetOnlyTreeColumn = false;
            this.connectionsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.connectionsGrid.ShowColumnLines = true;
            this.connectionsGrid.ShowRowLines = true;
            this.connectionsGrid.Size = new System.Drawing.Size(723, 412);
            this.connectionsGrid.SymbolColor = System.Drawing.Color.Black;
            this.connectionsGrid.TabIndex = 1;
            this.connectionsGrid.VerticalTextInColumns = false;
            this.connectionsGrid.CellEdited += new global::GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.ConnectionsGrid_CellEdited);
            // 
            // relationshipPanel
            // 
            this.relationshipPanel.Controls.Add(this.detailsButton);
            this.relationshipPanel.Controls.Add(this.invertButton);
            this.relationshipPanel.Controls.Add(this.noneButton);
            this.relationshipPanel.Controls.Add(this.allButton);
            this.relationshipPanel.Controls.Add(this.relationshipLabel);
            this.relationshipPanel.Controls.Add(this.relationshipComboBox);
            this.relationshipPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.relationshipPanel.Location = new System.Drawing.Point(3, 3);
            this.relationshipPanel.Name = "relationshipPanel";
            this.relationshipPanel.Size = new System.Drawing.Size(723, 28);
            this.relationshipPanel.TabIndex = 0;
            // 
            // detailsButton
            // 
            this.detailsButton.Location = new System.Drawing.Point(645, 3);
            this.detailsButton.Name = "detailsButton";
            this.detailsButton.Size = new System.Drawing.Size(75, 23);
            this.detailsButton.TabIndex = 4;
            this.detailsButton.Text = "##Details";
            this.detailsButton.UseVisualStyleBackColor = true;
            this.detailsButton.Click += new System.EventHandler(this.DetailsButton_Click);
            // 
            // invertButton
            // 
            this.invertButton.Location = new System.Drawing.Point(530, 3);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new System.Drawing.Size(75, 23);
            this.invertButton.TabIndex = 3;
            this.invertButton.Text = "##Invert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new System.EventHandler(this.InvertButton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Location = new System.Drawing.Point(449, 3);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(75, 23);
            this.noneButton.TabIndex = 2;
            this.noneButton.Text = "##None";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.NoneButton_Click);
            // 
            // allButton
            // 
            this.allButton.Location = new System.Drawing.Point(368, 3);
            this.allButton.Name = "allButton";
            this.allButton.Size = new System.Drawing.Size(75, 23);
            this.allButton.TabIndex = 1;
            this.allButton.Text = "##All";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new System.EventHandler(this.AllButton_Click);
            // 
            // relationshipLabel
            // 
            this.relationshipLabel.AutoSize = true;
            this.relationshipLabel.Location = new System.Drawing.Point(3, 6);
            this.relationshipLabel.Name = "relationshipLabel";
            this.relationshipLabel.Size = new System.Drawing.Size(86, 15);
            this.relationshipLabel.TabIndex = 1;
            this.relationshipLabel.Text = "##Relationship";
            // 
            // relationshipComboBox
            // 
            this.relationshipComboBox.AutoCompleteFromDropDown = false;
            this.relationshipComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.relationshipComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.relationshipComboBox.AutoHeight = true;
            this.relationshipComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.relationshipComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.relationshipComboBox.ButtonSize = 20;
            this.relationshipComboBox.CustomItemDrawing = false;
            this.relationshipComboBox.DataSource = null;
            this.relationshipComboBox.DisplayMember = null;
            this.relationshipComboBox.DropDownHeight = 0;
            this.relationshipComboBox.DropDownKind = global::GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.relationshipComboBox.DropDownWidth = 0;
            this.relationshipComboBox.ItemCreationFunc = null;
            this.relationshipComboBox.ItemHeight = null;
            this.relationshipComboBox.ItemOffset = 3;
            this.relationshipComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.relationshipComboBox.Localizer = null;
            this.relationshipComboBox.Location = new System.Drawing.Point(119, 3);
            this.relationshipComboBox.MaxDropDownItems = 10;
            this.relationshipComboBox.MaxLength = 32767;
            this.relationshipComboBox.Name = "relationshipComboBox";
            this.relationshipComboBox.SelectedIndex = -1;
            this.relationshipComboBox.SelectedItem = null;
            this.relationshipComboBox.SelectedListItem = null;
            this.relationshipComboBox.SelectedValue = null;
            this.relationshipComboBox.SelectionLength = 0;
            this.relationshipComboBox.SelectionStart = 0;
            this.relationshipComboBox.ShowBorder = true;
            this.relationshipComboBox.Size = new System.Drawing.Size(243, 24);
            this.relationshipComboBox.TabIndex = 0;
            this.relationshipComboBox.UseDefaultTheme = true;
            this.relationshipComboBox.UseSystemTheme = true;
            this.relationshipComboBox.ValueMember = null;
            this.relationshipComboBox.SelectedIndexChanged += new System.EventHandler(this.RelationshipComboBox_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.nestingGrid);
            this.tabPage1.Controls.Add(this.nestingPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(729, 446);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "##AllowedNesting";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // nestingGrid
            // 
            this.nestingGrid.AllowAddNewRow = false;
            this.nestingGrid.AllowColumnDrag = false;
            this.nestingGrid.AllowDeleteRow = false;
            this.nestingGrid.AllowEditing = true;
            this.nestingGrid.AllowMultiSelect = false;
            this.nestingGrid.AllowPasteRows = true;
            this.nestingGrid.AllowRowDrag = false;
            this.nestingGrid.AllowRowResizing = false;
            this.nestingGrid.AllowSort = true;
            this.nestingGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.nestingGrid.AutoScrollAreaSize = 20;
            this.nestingGrid.BackColor = System.Drawing.SystemColors.Window;
            this.nestingGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.nestingGrid.CheckOnlyOnExactClick = true;
            this.nestingGrid.ColumnAutoSize = false;
            this.nestingGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.nestingGrid.DefaultRowHeight = 25;
            this.nestingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nestingGrid.EditStyle = global::GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.nestingGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.nestingGrid.ExtendLastColumn = false;
            this.nestingGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.nestingGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.nestingGrid.FixedCellEditStyle = global::GarreTix.Controls.FastGrid.EditStyle.None;
            this.nestingGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.nestingGrid.FixedColumns = 1;
            this.nestingGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.nestingGrid.FixedRows = 1;
            this.nestingGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nestingGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.nestingGrid.Location = new System.Drawing.Point(3, 31);
            this.nestingGrid.Name = "nestingGrid";
            this.nestingGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.nestingGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.nestingGrid.OffsetOnlyTreeColumn = false;
            this.nestingGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.nestingGrid.ShowColumnLines = true;
            this.nestingGrid.ShowRowLines = true;
            this.nestingGrid.Size = new System.Drawing.Size(723, 412);
            this.nestingGrid.SymbolColor = System.Drawing.Color.Black;
            this.nestingGrid.TabIndex = 2;
            this.nestingGrid.VerticalTextInColumns = false;
            this.nestingGrid.CellEdited += new global::GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.NestingGrid_CellEdited);
            // 
            // nestingPanel
            // 
            this.nestingPanel.Controls.Add(this.nestingInvertButton);
            this.nestingPanel.Controls.Add(this.nestingNoneButton);
            this.nestingPanel.Controls.Add(this.nestingAllButton);
            this.nestingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nestingPanel.Location = new System.Drawing.Point(3, 3);
            this.nestingPanel.Name = "nestingPanel";
            this.nestingPanel.Size = new System.Drawing.Size(723, 28);
            this.nestingPanel.TabIndex = 3;
            // 
            // nestingInvertButton
            // 
            this.nestingInvertButton.Location = new System.Drawing.Point(167, 3);
            this.nestingInvertButton.Name = "nestingInvertButton";
            this.nestingInvertButton.Size = new System.Drawing.Size(75, 23);
            this.nestingInvertButton.TabIndex = 3;
            this.nestingInvertButton.Text = "##Invert";
            this.nestingInvertButton.UseVisualStyleBackColor = true;
            this.nestingInvertButton.Click += new System.EventHandler(this.NestingInvertButton_Click);
            // 
            // nestingNoneButton
            // 
            this.nestingNoneButton.Location = new System.Drawing.Point(86, 3);
            this.nestingNoneButton.Name = "nestingNoneButton";
            this.nestingNoneButton.Size = new System.Drawing.Size(75, 23);
            this.nestingNoneButton.TabIndex = 2;
            this.nestingNoneButton.Text = "##None";
            this.nestingNoneButton.UseVisualStyleBackColor = true;
            this.nestingNoneButton.Click += new System.EventHandler(this.NestingNoneButton_Click);
            // 
            // nestingAllButton
            // 
            this.nestingAllButton.Location = new System.Drawing.Point(5, 3);
            this.nestingAllButton.Name = "nestingAllButton";
            this.nestingAllButton.Size = new System.Drawing.Size(75, 23);
            this.nestingAllButton.TabIndex = 1;
            this.nestingAllButton.Text = "##All";
            this.nestingAllButton.UseVisualStyleBackColor = true;
            this.nestingAllButton.Click += new System.EventHandler(this.NestingAllButton_Click);
            // 
            // CustomDiagramCreatorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CustomDiagramCreatorForm";
            this.Size = new System.Drawing.Size(737, 474);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomDiagramCreatorForm_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.elementsTabPage.ResumeLayout(false);
            this.allowedConnectionsTabPage.ResumeLayout(false);
            this.relationshipPanel.ResumeLayout(false);
            this.relationshipPanel.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.nestingPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
