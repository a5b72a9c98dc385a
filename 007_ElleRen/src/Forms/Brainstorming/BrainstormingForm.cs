/*
 * Runs a brainstorming window in which free text is turned into model content. The user selects
 * text in the editor and turns it into identified items (elements, stereotypes, glossary terms,
 * documentation, chains), each stored in the session and shown as a list box option whose Tag is
 * that item. Options are then moved or copied into a result tree under group nodes (new diagram,
 * existing diagram or existing repository). Confirm turns the tree into one command on the
 * project. The constructor builds the controls and toolbars, OnLoad creates or loads the session
 * and fills the list box, and closing writes the text and the list box contents back into the
 * session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Lists;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.MultiChoiceBoxControl;
using GarreTix.Localization;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.Pickers;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using DiagramType = ElleRen.Core.Projecting.DiagramType;
using Orientation = System.Windows.Forms.Orientation;

namespace ElleRen.Forms.Brainstorming
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class BrainstormingForm : MainFormChild, IThumbnailForm
    {
        /// <summary>
        /// Shared by every instance; used both when rebuilding options in BuildOption and when
        /// adding new glossary terms.
        /// </summary>
        private static AnyImage glossaryTermIcon = SvgIcon.FromBytes(Resources.GlossaryTerm);
        private BetterToolbar mainToolbar;
        /// <summary>
        /// Split buttons below have their DefaultItem and Caption switched to whichever menu item
        /// was used last, so a plain click repeats that action.
        /// </summary>
        private SplitButton? addElementButton;
        private Item? addElementMenuItem;
        private Item? addStereotypeMenuItem;
        private SplitButton? addMultipleElementsButton;
        private Item? addMultipleElementsMenuItem;
        private Item? addStereotypesMenuItem;
        private SplitButton? addGlossaryTermButton;
        private Item? addGlossaryTermMenuItem;
        private Item? addGlossaryTermsMenuItem;
        private Item? addDocumentationButton;
        private Item? saveSessionButton;

        private BetterToolbar? treeToolbar;
        private Item? addNewDiagramButton;
        private Item? addExistingButton;
        private Item? addExistingRepositoryButton;
        private Item? deleteTreeItemButton;
        private Item? removeElementMenuItem;
        private Item? clearTreeMenuItem;
        private Item? confirmButton;

        private BetterToolbar? identifiedElementsToolbar;
        private Item? changeTypeButton;
        private Item? removeElementButton;
        private Item? addChainButton;
        private Item? moveToDiagramButton;
        private Item? moveToDiagramMenuItem;
        private Item? copyToDiagramMenuItem;

        public override string LocalizedFormName => "BrainstormingForm";

        /// <summary>
        /// Taken from the main form at construction; InitializeEnvironment passes it to the text
        /// editor.
        /// </summary>
        private Project project;
        /// <summary>
        /// True only when InitializeEnvironment had to create the session; SaveSessionButton_Click
        /// acts only while it is true and clears it after a successful save.
        /// </summary>
        private bool isNewSession;
        /// <summary>
        /// Null from construction until OnLoad when no session is passed in; every method that uses
        /// it with '!' relies on OnLoad having run first.
        /// </summary>
        private BrainstormingSession? session;
        public BrainstormingSession? Session => session;

        private System.ComponentModel.IContainer? components = null;

        private ElleRen.Controls.FormattedTextEditor.FormattedTextEditor formattedTextEditor;
        private GroupBox textGroupBox;
        private SplitContainer splitContainer;
        private GroupBox identifiedElementsGroupBox;
        private SplitContainer splitContainer1;
        private MultiChoiceListBox multiChoiceListBox;
        private Panel typePanel;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox elementTypeComboBox;
        private Label defaultElementTypeLabel;
        private FastTree resultTree;

        /// <summary>
        /// Static cache, so the first GetThumbnail call fixes the icon size for all later forms.
        /// </summary>
        private static Image? myIcon;

        /// <summary>
        /// A null session means a new, unsaved one; it is created later in InitializeEnvironment,
        /// not here.
        /// </summary>
        public BrainstormingForm(MainForm mainForm, BrainstormingSession? session)
            : base(mainForm)
        {
            // Must run first: the next lines and InitializeToolbar use resultTree and
            // splitContainer1, which are created here.
            InitializeComponent();
            // Group nodes only set ImageKey (a type name or "model"), so this image list must be
            // in place before any node is added.
            resultTree.ImageList = ProjectTreeIcons.ImageList;

            this.session = session;
            project = mainForm.Project;
            InitializeToolbar();
        }

        /// <summary>
        /// Environment setup and binding run when the form is loaded into its window: a tab of the
        /// main window keeps the form visible from the start, so it never becomes visible later.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeEnvironment(project);
            BindItems();
        }

        /// <summary>
        /// Relies on InitializeToolbar having created the buttons and menu items, which is why the
        /// '!' uses below hold.
        /// </summary>
        private void InitializeEnvironment(Project project)
        {
            formattedTextEditor.Project = project;

            addElementButton!.DefaultItem = addElementMenuItem;
            // The first two split buttons take the menu item caption only when it is localized;
            // the glossary button below always takes it.
            if (addElementMenuItem!.IsLocalized) addElementButton.Caption = addElementMenuItem.Caption;
            addMultipleElementsButton!.DefaultItem = addMultipleElementsMenuItem;
            if (addMultipleElementsMenuItem!.IsLocalized) addMultipleElementsButton.Caption = addMultipleElementsMenuItem.Caption;
            addGlossaryTermButton!.DefaultItem = addGlossaryTermMenuItem;
            addGlossaryTermButton.Caption = addGlossaryTermMenuItem!.Caption;

            // Creating the session here is what lets BindItems and the Add methods use session
            // without a null check.
            if (session == null)
            {
                session = new BrainstormingSession(project);
                isNewSession = true;
            }
            else
            {
                // A session passed in already belongs to the project, so its text is shown and the
                // save button is hidden for good.
                formattedTextEditor.FormattedText = session.Text;
                saveSessionButton!.Available = false;
            }
        }

        /// <summary>
        /// Builds three toolbars that share one localizer: the main toolbar above the form, one
        /// docked inside the result tree and one above the list box in the left panel; the strings
        /// passed in are localization keys.
        /// </summary>
        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);

            addElementButton = mainToolbar.AddSplitButton("AddElement", SvgIcon.FromBytes(Resources.Add1), null, true);
            addElementMenuItem = addElementButton.AddItem("AddElement", AddElementMenuItem_Click);
            addStereotypeMenuItem = addElementButton.AddItem("AddStereotype", AddStereotypeMenuItem_Click);
            addMultipleElementsButton = mainToolbar.AddSplitButton("AddMultipleElements", SvgIcon.FromBytes(Resources.Add1), null, true);
            addMultipleElementsMenuItem = addMultipleElementsButton.AddItem("AddMultipleElements", AddMultipleElementsMenuItem_Click);
            addStereotypesMenuItem = addMultipleElementsButton.AddItem("AddStereotypes", AddStereotypesMenuItem_Click);
            addGlossaryTermButton = mainToolbar.AddSplitButton("AddGlossaryTerm", SvgIcon.FromBytes(Resources.Glossary1), null, true);
            addGlossaryTermMenuItem = addGlossaryTermButton.AddItem("AddGlossaryTerm", AddGlossaryTermMenuItem_Click);
            addGlossaryTermsMenuItem = addGlossaryTermButton.AddItem("AddGlossaryTerms", AddGlossaryTermsMenuItem_Click);
            addDocumentationButton = mainToolbar.AddButton("AddDocumentation", SvgIcon.FromBytes(Resources.AddDocument1), AddDocumentationButton_Click, true);
            mainToolbar.AddSeparator();
            saveSessionButton = mainToolbar.AddButton("IncludeInProject", SvgIcon.FromBytes(Resources.Save1), SaveSessionButton_Click, true);

            treeToolbar = new BetterToolbar();
            treeToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            treeToolbar.Localizer = localizer;
            treeToolbar.AutoHeight = true;
            treeToolbar.Dock = DockStyle.Top;
            treeToolbar.Visible = true;
            resultTree.Controls.Add(treeToolbar);

            addNewDiagramButton = treeToolbar.AddButton("AddNewDiagram", SvgIcon.FromBytes(Resources.AddDiagram1), AddNewDiagramButton_Click, false);
            addExistingButton = treeToolbar.AddButton("AddExistingDiagram", SvgIcon.FromBytes(Resources.AddExistingDiagram1), AddExistingButton_Click, false);
            addExistingRepositoryButton = treeToolbar.AddButton("AddExistingRepository", SvgIcon.FromBytes(Resources.AddFolder), AddExistingRepositoryButton_Click, false);
            treeToolbar.AddSeparator();
            // The button click and the RemoveElement menu item both call DeleteTreeItem; ClearTree
            // instead empties the whole tree.
            deleteTreeItemButton = treeToolbar.AddSplitButton("Remove", SvgIcon.FromBytes(Resources.Delete1), DeleteTreeItemButton_ButtonClick, false);
            removeElementMenuItem = deleteTreeItemButton.AddItem("RemoveElement", RemoveElementMenuItem_Click);
            clearTreeMenuItem = deleteTreeItemButton.AddItem("ClearTree", ClearTreeMenuItem_Click);
            treeToolbar.AddSeparator();
            confirmButton = treeToolbar.AddButton("Confirm", SvgIcon.FromBytes(Resources.Accept1), ConfirmButton_Click, true);

            identifiedElementsToolbar = new BetterToolbar();
            identifiedElementsToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            identifiedElementsToolbar.Localizer = localizer;
            identifiedElementsToolbar.AutoHeight = true;
            identifiedElementsToolbar.Dock = DockStyle.Top;
            identifiedElementsToolbar.Visible = true;
            splitContainer1.Panel1.Controls.Add(identifiedElementsToolbar);

            changeTypeButton = identifiedElementsToolbar.AddButton("ChangeType", SvgIcon.FromBytes(Resources.Edit1), ChangeTypeButton_Click, true);
            removeElementButton = identifiedElementsToolbar.AddButton("RemoveElement", SvgIcon.FromBytes(Resources.Delete1), RemoveElementButton_Click, true);
            addChainButton = identifiedElementsToolbar.AddButton("AddChain", SvgIcon.FromBytes(Resources.Add1), AddChainButton_Click, true);
            identifiedElementsToolbar.AddSeparator();
            moveToDiagramButton = identifiedElementsToolbar.AddSplitButton("MoveToDiagram", SvgIcon.FromBytes(Resources.Right1), MoveToDiagramButton_ButtonClick, true);
            moveToDiagramMenuItem = moveToDiagramButton.AddItem("MoveToDiagram", MoveToDiagramMenuItem_Click);
            copyToDiagramMenuItem = moveToDiagramButton.AddItem("CopyToDiagram", CopyToDiagramMenuItem_Click);
        }

        protected override void OnLoadCompleted(EventArgs e)
        {
            base.OnLoadCompleted(e);
        }

        /// <summary>
        /// Only top-level items get their own option; nested items are added under their parent by
        /// BuildOption's recursion, so adding them here would show them twice.
        /// </summary>
        private void BindItems()
        {
            foreach (IdentifiedItem item in session!.Items)
            {
                if (item.Parent == null)
                {
                    MultiChoiceOption option = BuildOption(item);
                    multiChoiceListBox.Add(option);
                }
            }
        }

        /// <summary>
        /// Rebuilds an option from a stored item; the title is the plain text of the item's
        /// formatted text when there is one, else its name.
        /// </summary>
        private MultiChoiceOption BuildOption(IdentifiedItem item)
        {
            MultiChoiceOption result = null!;
            string title = item.FormattedText?.Text ?? item.Name;
            switch (item.Kind)
            {
                case IdentifiedItemKind.Chain:
                    // Chains have no title; only the arrow icon marks them.
                    result = new MultiChoiceOption("", "", null, SvgIcon.FromBytes(Resources.Right1).GetIcon(multiChoiceListBox.ImageSize.Width, this), item);
                    break;
                case IdentifiedItemKind.Documentation:
                    result = new MultiChoiceOption(title, title, null, SvgIcon.FromBytes(Resources.Documentation1).GetIcon(multiChoiceListBox.ImageSize.Width, this), item);
                    break;
                case IdentifiedItemKind.Element:
                    result = new MultiChoiceOption(title, title, null, null, item);
                    // SetType sets the image from the item's own element type and writes the same
                    // type back to the item.
                    SetType(result, item.ElementType);
                    break;
                case IdentifiedItemKind.GlossaryTerm:
                    result = new MultiChoiceOption(title, title, null, glossaryTermIcon.GetIcon(multiChoiceListBox.ImageSize.Width, this), item);
                    break;
                case IdentifiedItemKind.Stereotype:
                    result = new MultiChoiceOption(title, title, null, SvgIcon.FromBytes(Resources.Stereotype).GetIcon(multiChoiceListBox.ImageSize.Width, this), item);
                    break;
            }

            // Recurses depth-first, so an item with nested items that have their own nested items
            // gives a matching tree of options; each nested option is owned by the same list box.
            foreach (IdentifiedItem nestedItem in item.NestedItems)
            {
                MultiChoiceOption nestedOption = BuildOption(nestedItem);
                nestedOption.Owner = multiChoiceListBox;
                result.AddNestedOption(nestedOption);
            }

            return result;
        }

        /// <summary>
        /// Adds a new element to the session and the list box in one step; its type comes from the
        /// combo box at the time of the call.
        /// </summary>
        private void AddElement(string text)
        {
            IdentifiedItem result = new IdentifiedItem(session!);
            result.Kind = IdentifiedItemKind.Element;
            result.Name = text;
            session!.Items.Add(result);
            MultiChoiceOption item = new MultiChoiceOption(text, text, null, null, result);
            SetType(item, GetDefaultElementType());
            multiChoiceListBox.Add(item);
        }

        /// <summary>
        /// Options whose Tag is not an IdentifiedItem are ignored; otherwise the model item and the
        /// option image are kept in step.
        /// </summary>
        private void SetType(MultiChoiceOption option, ElementType elementType)
        {
            if (option.Tag is not IdentifiedItem item) return;
            item.ElementType = elementType;
            if (item.ElementType != null)
            {
                // The image is looked up by the name of ElementType.Type at the list box image
                // width (24 in the designer) and the form's DPI.
                option.Image = ProjectTreeIcons.ImageList.GetImage(item.ElementType.Type.Name, multiChoiceListBox.ImageSize.Width, this.DeviceDpi);
            }
            else option.Image = null;
        }

        /// <summary>
        /// Returns null when the combo box has no selection; SetType then leaves the item untyped
        /// and without an image.
        /// </summary>
        private ElementType GetDefaultElementType()
        {
            return elementTypeComboBox.SelectedElementType!;
        }

        private void AddEnumeration(string text)
        {
            // One element per piece returned by StringUtils.SmartSplit; an empty result adds
            // nothing.
            string[] items = StringUtils.SmartSplit(text);
            foreach (string item in items)
            {
                AddElement(item);
            }
        }

        private void AddMultipleGlossaryTerms(string text)
        {
            // Same splitting as AddEnumeration, but each piece becomes a glossary term.
            string[] items = StringUtils.SmartSplit(text);
            foreach (string item in items)
            {
                AddGlossaryTerm(item);
            }
        }

        /// <summary>
        /// Glossary terms get the shared glossary icon and no element type.
        /// </summary>
        private void AddGlossaryTerm(string text)
        {
            IdentifiedItem result = new IdentifiedItem(session!);
            result.Kind = IdentifiedItemKind.GlossaryTerm;
            result.Name = text;
            session!.Items.Add(result);
            MultiChoiceOption item = new MultiChoiceOption(text, text, null, glossaryTermIcon.GetSmallIcon(this), result);
            multiChoiceListBox.Add(item);
        }

        /// <summary>
        /// Applies the combo box's current type to every selected option, so a multi-selection is
        /// retyped in one click.
        /// </summary>
        private void ChangeTypeButton_Click(object? sender, EventArgs e)
        {
            ElementType elementType = GetDefaultElementType();
            List<MultiChoiceOption> items = multiChoiceListBox.SelectedItems;
            foreach (MultiChoiceOption item in items)
            {
                if (item.Tag is IdentifiedItem iItem)
                {
                    SetType(item, elementType);
                }
            }
            // Called once after the loop because the option images changed.
            multiChoiceListBox.UpdateLayout();
        }


        /// <summary>
        /// Removes the options from the list box only; session.Items keeps them until ApplyChanges
        /// rebuilds it from the list box on close.
        /// </summary>
        private void RemoveElementButton_Click(object? sender, EventArgs e)
        {
            multiChoiceListBox.RemoveSelected();
        }

        /// <summary>
        /// Two dialogs in sequence: cancelling the folder picker aborts at once, and cancelling the
        /// new diagram dialog adds nothing.
        /// </summary>
        private void AddNewDiagramButton_Click(object? sender, EventArgs e)
        {
            Folder? folder = null;
            using (FolderPickerForm folderPickerForm = new FolderPickerForm(MainForm.Project))
            {
                folderPickerForm.Owner = ParentForm;
                if (folderPickerForm.ShowDialog(this) != DialogResult.OK) return;
                folder = folderPickerForm.Folder;

                using (NewDiagramForm newDiagramForm = new NewDiagramForm(folder))
                {
                    newDiagramForm.Owner = ParentForm;
                    if (newDiagramForm.ShowDialog() == DialogResult.OK)
                    {
                        string name = newDiagramForm.ResultName;
                        DiagramType diagramType = newDiagramForm.ResultDiagramType;
                        // The group records everything the result builder needs to create the
                        // diagram later: name, type, target folder, and that diagram elements are
                        // wanted.
                        IdentifiedGroup group = new IdentifiedGroup(IdentifiedGroupType.NewDiagram, name);
                        group.DiagramType = diagramType;
                        group.ParentFolder = folder;
                        group.CreateDiagramElements = true;
                        FastTreeNode node = new FastTreeNode(name);
                        node.Tag = group;
                        // Picks the icon from ProjectTreeIcons by the name of the diagram type's
                        // main type.
                        node.ImageKey = diagramType.MainType.Name;
                        AddGroupNode(node);
                    }
                }
            }
        }

        /// <summary>
        /// Group nodes are always added at root level; RefreshTree is needed for the new node to be
        /// drawn.
        /// </summary>
        private void AddGroupNode(FastTreeNode node)
        {
            resultTree.AddNode(node);
            resultTree.RefreshTree();
        }

        /// <summary>
        /// Unlike the new diagram case, this group points at an existing diagram, and the icon key
        /// is the diagram object's runtime type name.
        /// </summary>
        private void AddExistingButton_Click(object? sender, EventArgs e)
        {
            using (DiagramPickerForm diagramPickerForm = new DiagramPickerForm(MainForm.Project))
            {
                if (diagramPickerForm.ShowDialog(this) == DialogResult.OK)
                {
                    IdentifiedGroup group = new IdentifiedGroup(IdentifiedGroupType.ExistingDiagram, diagramPickerForm.Diagram.Name);
                    group.Diagram = diagramPickerForm.Diagram;
                    group.CreateDiagramElements = true;
                    FastTreeNode node = new FastTreeNode(diagramPickerForm.Diagram.Name);
                    node.Tag = group;
                    node.ImageKey = diagramPickerForm.Diagram.GetType().Name;
                    AddGroupNode(node);
                }
            }
        }

        /// <summary>
        /// When Build returns null nothing runs and the tree is kept; after a successful run the
        /// tree is emptied without returning its options to the list box.
        /// </summary>
        private void ConfirmButton_Click(object? sender, EventArgs e)
        {
            BrainstormingResultBuilder commandBuilder = new BrainstormingResultBuilder(MainForm.Project);
            commandBuilder.Groups = GetGroups();
            Command? command = commandBuilder.Build();
            if (command != null)
            {
                MainForm.Project.Execute(command);
                resultTree.Clear();
            }
        }

        /// <summary>
        /// Starts from the root nodes; FillGroups walks the rest of the tree.
        /// </summary>
        private Dictionary<IdentifiedGroup, List<IdentifiedItem>> GetGroups()
        {
            Dictionary<IdentifiedGroup, List<IdentifiedItem>> result = new Dictionary<IdentifiedGroup, List<IdentifiedItem>>();

            foreach (FastTreeNode item in resultTree.Nodes)
            {
                FillGroups(result, item);
            }

            return result;
        }

        /// <summary>
        /// Each group node maps to the items of its direct child nodes; for example a root "A" with
        /// children X and Y gives {A: [X's item, Y's item]}, and a group without children maps to
        /// an empty list.
        /// </summary>
        private void FillGroups(Dictionary<IdentifiedGroup, List<IdentifiedItem>> result, FastTreeNode node)
        {
            if (node.Tag is IdentifiedGroup group)
            {
                List<IdentifiedItem> items = new List<IdentifiedItem>();
                foreach (FastTreeNode item in node.Nodes)
                {
                    // Child nodes are tagged with the list box option, so the item is reached
                    // through the option's Tag.
                    if (((item.Tag as MultiChoiceOption)?.Tag is IdentifiedItem identifiedItem)) items.Add(identifiedItem);
                }
                result.Add(group, items);
            }

            foreach (FastTreeNode item in node.Nodes)
            {
                // Recurses into every child, so group nodes at any depth are found.
                FillGroups(result, item);
            }
        }

        /// <summary>
        /// Resolves the tree selection to the group node that receives new items: a group node
        /// stands for itself, and an item or option node resolves to its parent. Any other
        /// selection, or none, gives null.
        /// </summary>
        private FastTreeNode? GetCurrentDiagramNode()
        {
            FastTreeNode? node = resultTree.SelectedNode;
            if (node == null) return null;
            object? tag = node?.Tag;
            if (tag == null) return null;
            FastTreeNode? result = null;
            if (tag is IdentifiedGroup) result = node;
            else if (tag is IdentifiedItem || tag is MultiChoiceOption) result = node!.Parent;
            return result;
        }

        /// <summary>
        /// Repository groups set CreateDiagramElements to false, since there is no diagram to place
        /// elements on.
        /// </summary>
        private void AddExistingRepositoryButton_Click(object? sender, EventArgs e)
        {
            using (RepositoryPickerForm repositoryPickerForm = new RepositoryPickerForm(MainForm.Project))
            {
                repositoryPickerForm.Owner = ParentForm;
                if (repositoryPickerForm.ShowDialog(ParentForm!) == DialogResult.OK)
                {
                    IElementRepository repository = repositoryPickerForm.Repository;
                    IdentifiedGroup group = new IdentifiedGroup(IdentifiedGroupType.ExistingRepository, repository.Name);
                    group.Repository = repository;
                    group.CreateDiagramElements = false;
                    FastTreeNode node = new FastTreeNode(repository.Name);
                    node.Tag = group;
                    node.ImageKey = "model";
                    AddGroupNode(node);
                }
            }
        }

        private void RemoveElementMenuItem_Click(object? sender, EventArgs e)
        {
            DeleteTreeItem();
        }

        private void DeleteTreeItemButton_ButtonClick(object? sender, EventArgs e)
        {
            DeleteTreeItem();
        }

        /// <summary>
        /// Removes the selected tree nodes and hands the options found on each node and all its
        /// sub-nodes back to the list box, so moved items return to the list.
        /// </summary>
        private void DeleteTreeItem()
        {
            List<FastTreeNode> nodes = resultTree.SelectedNodes.ToList();
            if (nodes.Count == 0) return;

            List<MultiChoiceOption> multiChoiceOptions = new List<MultiChoiceOption>();
            foreach (FastTreeNode node in nodes)
            {
                List<FastTreeNode> subNodes = node.GetAllSubNodes().ToList();
                // The node itself is added because GetAllSubNodes yields only its descendants.
                subNodes.Add(node);
                foreach (FastTreeNode subNode in subNodes)
                {
                    if (subNode.Tag is MultiChoiceOption item)
                    {
                        multiChoiceOptions.Add(item);
                    }
                }

                // Root nodes belong to the tree itself; other nodes must be detached from their
                // parent.
                if (node.Parent == null) resultTree.RemoveNode(node);
                else node.Parent.RemoveNode(node);
            }

            // The options are returned in one AddRange after the tree has been redrawn.
            resultTree.RefreshTree();
            multiChoiceListBox.AddRange(multiChoiceOptions);
        }

        private void ClearTreeMenuItem_Click(object? sender, EventArgs e)
        {
            ClearTree();
        }

        /// <summary>
        /// Same as DeleteTreeItem, but applied to every node from GetAllNodes instead of the
        /// selection.
        /// </summary>
        private void ClearTree()
        {
            List<FastTreeNode> nodes = resultTree.GetAllNodes();
            if (nodes.Count == 0) return;

            List<MultiChoiceOption> multiChoiceOptions = new List<MultiChoiceOption>();
            foreach (FastTreeNode node in nodes)
            {
                List<FastTreeNode> subNodes = node.GetAllSubNodes().ToList();
                subNodes.Add(node);
                foreach (FastTreeNode subNode in subNodes)
                {
                    if (subNode.Tag is MultiChoiceOption item)
                    {
                        multiChoiceOptions.Add(item);
                    }
                }

                if (node.Parent == null) resultTree.RemoveNode(node);
                else node.Parent.RemoveNode(node);
            }

            resultTree.RefreshTree();
            multiChoiceListBox.AddRange(multiChoiceOptions);
        }

        /// <summary>
        /// Mirrors a drag-nest in the list box into the model: each nested option's item is
        /// attached to the item of its new parent option.
        /// </summary>
        private void MultiChoiceListBox_ItemsNested(object? sender, ItemsEventArgs e)
        {
            foreach (MultiChoiceOption item in e.Items)
            {
                if (item.Tag is IdentifiedItem itemItem)
                {
                    IdentifiedItem parentItem = (item.Parent?.Tag as IdentifiedItem)!;
                    parentItem.AddNestedItem(itemItem);
                }
            }
        }

        /// <summary>
        /// Keeps the formatted selection, not just its text; with nothing selected nothing is
        /// added.
        /// </summary>
        private void AddDocumentationButton_Click(object? sender, EventArgs e)
        {
            FormattedText? formattedText = formattedTextEditor.SelectedText;
            if (formattedText != null)
            {
                AddDocumentation(formattedText);
            }
        }

        /// <summary>
        /// With nothing selected no element is added, but this menu item still becomes the split
        /// button's default.
        /// </summary>
        private void AddElementMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddElement(text);
            }
            addElementButton!.DefaultItem = addElementMenuItem;
            addElementButton.Caption = addElementMenuItem!.Caption;
        }

        private void AddStereotypeMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddStereotype(text);
            }
            addElementButton!.DefaultItem = addStereotypeMenuItem;
            addElementButton.Caption = addStereotypeMenuItem!.Caption;
        }

        private void AddMultipleElementsMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddEnumeration(text);
            }
            addMultipleElementsButton!.DefaultItem = addMultipleElementsMenuItem;
            addMultipleElementsButton.Caption = addMultipleElementsMenuItem!.Caption;
        }

        private void AddStereotypesMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddStereotypes(text);
            }
            addMultipleElementsButton!.DefaultItem = addStereotypesMenuItem;
            addMultipleElementsButton.Caption = addStereotypesMenuItem!.Caption;
        }

        private void AddGlossaryTermMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddGlossaryTerm(text);
            }
            addGlossaryTermButton!.DefaultItem = addGlossaryTermMenuItem;
            addGlossaryTermButton.Caption = addGlossaryTermMenuItem!.Caption;
        }

        private void AddGlossaryTermsMenuItem_Click(object? sender, EventArgs e)
        {
            string? text = formattedTextEditor.SelectedText?.Text;
            if (text != null)
            {
                AddMultipleGlossaryTerms(text);
            }
            addGlossaryTermButton!.DefaultItem = addGlossaryTermsMenuItem;
            addGlossaryTermButton.Caption = addGlossaryTermsMenuItem!.Caption;
        }

        /// <summary>
        /// The item keeps both the plain text as its name and the formatted text, which BuildOption
        /// prefers for the title when the session is reopened.
        /// </summary>
        private void AddDocumentation(FormattedText formattedText)
        {
            string? text = formattedText?.Text;
            IdentifiedItem result = new IdentifiedItem(session!);
            result.Name = text;
            result.FormattedText = formattedText;
            result.Kind = IdentifiedItemKind.Documentation;
            session!.Items.Add(result);
            MultiChoiceOption item = new MultiChoiceOption(text, text, null, SvgIcon.FromBytes(Resources.Documentation1).GetNormalIcon(this), result);
            multiChoiceListBox.Add(item);
        }

        private void AddStereotypes(string text)
        {
            string[] items = StringUtils.SmartSplit(text);
            foreach (string item in items)
            {
                AddStereotype(item);
            }
        }

        /// <summary>
        /// Stereotypes carry only a name and the stereotype icon.
        /// </summary>
        private void AddStereotype(string text)
        {
            IdentifiedItem result = new IdentifiedItem(session!);
            result.Name = text;
            result.Kind = IdentifiedItemKind.Stereotype;
            session!.Items.Add(result);
            MultiChoiceOption item = new MultiChoiceOption(text, text, null, SvgIcon.FromBytes(Resources.Stereotype).GetSmallIcon(this), result);
            multiChoiceListBox.Add(item);
        }

        private void MoveToDiagramMenuItem_Click(object? sender, EventArgs e)
        {
            AddToDiagram();
        }

        /// <summary>
        /// Adds one child node per selected option under the current group node; the node's Tag is
        /// the option itself, which FillGroups and DeleteTreeItem depend on. With move true the
        /// options also leave the list box, and with no group selected nothing happens.
        /// </summary>
        private void AddToDiagram(bool move = true)
        {
            FastTreeNode? node = GetCurrentDiagramNode();
            if (node != null)
            {
                foreach (MultiChoiceOption selectedItem in multiChoiceListBox.SelectedItems)
                {
                    FastTreeNode newNode = new FastTreeNode(selectedItem.Name);
                    newNode.Tag = selectedItem;
                    newNode.Image = selectedItem.Image;
                    node.AddNode(newNode);
                }
                resultTree.RefreshTree();
                if (move) multiChoiceListBox.RemoveSelected();
            }
        }

        private void CopyToDiagramMenuItem_Click(object? sender, EventArgs e)
        {
            AddToDiagram(false);
        }

        private void MoveToDiagramButton_ButtonClick(object? sender, EventArgs e)
        {
            AddToDiagram();
        }

        private void AddChainButton_Click(object? sender, EventArgs e)
        {
            AddChain();
        }

        /// <summary>
        /// Chains do not use the text selection; each click adds one untitled chain item.
        /// </summary>
        private void AddChain()
        {
            IdentifiedItem result = new IdentifiedItem(session!);
            result.Kind = IdentifiedItemKind.Chain;
            session!.Items.Add(result);
            MultiChoiceOption item = new MultiChoiceOption("", "", null, SvgIcon.FromBytes(Resources.Right1).GetSmallIcon(this), result);
            multiChoiceListBox.Add(item);
        }

        /// <summary>
        /// Runs only for a session created by this form; cancelling the name prompt leaves it
        /// unsaved.
        /// </summary>
        private void SaveSessionButton_Click(object? sender, EventArgs e)
        {
            if (isNewSession)
            {
                string? name = InputForm.ShowLocalizedInputBox(this, "NewBrainstormingSession", "BrainstormingSessionName");
                if (name != null)
                {
                    isNewSession = false;
                    session!.Name = name;
                    // The current editor text is stored before the command adds the session to the
                    // context folder.
                    session!.Text = formattedTextEditor.FormattedText;
                    Folder? folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();
                    AddBrainstormingSessionCommand command = new AddBrainstormingSessionCommand(folder, session);
                    MainForm.ExecuteCommand(command);
                    // Hidden after the first save so the same session is not added twice.
                    saveSessionButton!.Available = false;
                }
            }
        }

        /// <summary>
        /// Changes are written to the session when the window closes, after the base handling.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ApplyChanges();
        }

        /// <summary>
        /// Stores the editor text, then clears session.Items and refills it in list box order. Each
        /// item is detached from any parent and stored at top level, so items moved into the result
        /// tree or removed from the list box drop out of the session.
        /// </summary>
        private void ApplyChanges()
        {
            if (session != null)
            {
                session.Text = formattedTextEditor.FormattedText;
                session.Items.Clear();
                foreach (MultiChoiceOption item in multiChoiceListBox.Items)
                {
                    // The cast requires every option's Tag to be an IdentifiedItem, which holds
                    // for options made by this form's Add methods and BuildOption.
                    IdentifiedItem i = (IdentifiedItem)item.Tag!;
                    i.Parent?.RemoveNestedItem(i);
                    session.Items.Add(i);
                }
            }
        }

        /// <summary>
        /// The large icon is made once at the first caller's DPI and reused by every form.
        /// </summary>
        public Image? GetThumbnail()
        {
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.Brainstorming1).GetLargeIcon(this);
            return myIcon;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the text editor on top and, below, a vertical
        /// split with the type panel and list box on the left and the result tree on the right;
        /// list box nesting is wired to MultiChoiceListBox_ItemsNested here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrainstormingForm));
            formattedTextEditor = new ElleRen.Controls.FormattedTextEditor.FormattedTextEditor();
            textGroupBox = new GroupBox();
            splitContainer = new SplitContainer();
            identifiedElementsGroupBox = new GroupBox();
            splitContainer1 = new SplitContainer();
            multiChoiceListBox = new MultiChoiceListBox();
            typePanel = new Panel();
            elementTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            defaultElementTypeLabel = new Label();
            resultTree = new FastTree();
            textGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            identifiedElementsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            typePanel.SuspendLayout();
            resultTree.SuspendLayout();
            SuspendLayout();
            // 
            // formattedTextEditor
            // 
            formattedTextEditor.ActiveElement = null;
            formattedTextEditor.AllowMultiplePages = false;
            formattedTextEditor.AllowOpenInWindow = false;
            formattedTextEditor.AutoCompleteForm = null;
            formattedTextEditor.AutoCompleteStartIndex = 0;
            formattedTextEditor.Dock = DockStyle.Fill;
            formattedTextEditor.HideToolbarForRibbonGuiStyle = true;
            formattedTextEditor.LinkAutoComplete = true;
            formattedTextEditor.Location = new System.Drawing.Point(3, 41);
            formattedTextEditor.Name = "formattedTextEditor";
            formattedTextEditor.Project = null;
            formattedTextEditor.ReadOnly = false;
            formattedTextEditor.SelectionLength = 0;
            formattedTextEditor.SelectionStart = 0;
            formattedTextEditor.Size = new System.Drawing.Size(901, 305);
            formattedTextEditor.TabIndex = 0;
            formattedTextEditor.TooltipForGlossaryTermsEnabled = true;
            formattedTextEditor.Zoom = 1F;
            // 
            // textGroupBox
            // 
            textGroupBox.Controls.Add(formattedTextEditor);
            textGroupBox.Dock = DockStyle.Fill;
            textGroupBox.Location = new System.Drawing.Point(0, 0);
            textGroupBox.Name = "textGroupBox";
            textGroupBox.Size = new System.Drawing.Size(907, 349);
            textGroupBox.TabIndex = 4;
            textGroupBox.TabStop = false;
            textGroupBox.Text = "##FreeText";
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(textGroupBox);
            splitContainer.Panel2.Controls.Add(identifiedElementsGroupBox);
            splitContainer.Size = new System.Drawing.Size(907, 529);
            splitContainer.SplitterDistance = 349;
            splitContainer.TabIndex = 5;
            // 
            // identifiedElementsGroupBox
            // 
            identifiedElementsGroupBox.Controls.Add(splitContainer1);
            identifiedElementsGroupBox.Dock = DockStyle.Fill;
            identifiedElementsGroupBox.Location = new System.Drawing.Point(0, 0);
            identifiedElementsGroupBox.Name = "identifiedElementsGroupBox";
            identifiedElementsGroupBox.Size = new System.Drawing.Size(907, 176);
            identifiedElementsGroupBox.TabIndex = 5;
            identifiedElementsGroupBox.TabStop = false;
            identifiedElementsGroupBox.Text = "##IdentifiedElements";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(3, 16);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(multiChoiceListBox);
            splitContainer1.Panel1.Controls.Add(typePanel);
            splitContainer1.Panel2.Controls.Add(resultTree);
            splitContainer1.Size = new System.Drawing.Size(901, 157);
            splitContainer1.SplitterDistance = 604;
            splitContainer1.TabIndex = 7;
            // 
            // multiChoiceListBox
            // 
            multiChoiceListBox.AllowAreaSelection = true;
            multiChoiceListBox.AllowDragging = true;
            multiChoiceListBox.AllowFiltering = true;
            multiChoiceListBox.AllowItemNesting = true;
            multiChoiceListBox.AllowRemoveSelected = true;
            multiChoiceListBox.BackColor = System.Drawing.Color.White;
            multiChoiceListBox.BorderStyle = BorderStyle.FixedSingle;
            multiChoiceListBox.DefaultItemSize = new System.Drawing.Size(70, 28);
            multiChoiceListBox.Dock = DockStyle.Fill;
            multiChoiceListBox.HorizontalItemOffset = 7;
            multiChoiceListBox.ImageSize = new System.Drawing.Size(24, 24);
            multiChoiceListBox.ItemPadding = new Padding(3);
            multiChoiceListBox.Location = new System.Drawing.Point(0, 67);
            multiChoiceListBox.Name = "multiChoiceListBox";
            multiChoiceListBox.Padding = new Padding(2);
            multiChoiceListBox.Size = new System.Drawing.Size(604, 90);
            multiChoiceListBox.SmallFont = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            multiChoiceListBox.TabIndex = 7;
            multiChoiceListBox.VerticalItemOffset = 7;
            multiChoiceListBox.ItemsNested += MultiChoiceListBox_ItemsNested;
            // 
            // typePanel
            // 
            typePanel.Controls.Add(elementTypeComboBox);
            typePanel.Controls.Add(defaultElementTypeLabel);
            typePanel.Dock = DockStyle.Top;
            typePanel.Location = new System.Drawing.Point(0, 25);
            typePanel.Name = "typePanel";
            typePanel.Size = new System.Drawing.Size(604, 42);
            typePanel.TabIndex = 8;
            // 
            // elementTypeComboBox
            // 
            elementTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            elementTypeComboBox.DropDownHeight = 252;
            elementTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            elementTypeComboBox.IncludeEntities = true;
            elementTypeComboBox.IncludeRelationships = true;
            elementTypeComboBox.ItemHeight = 25;
            elementTypeComboBox.Location = new System.Drawing.Point(142, 6);
            elementTypeComboBox.MaxDropDownItems = 10;
            elementTypeComboBox.Name = "elementTypeComboBox";
            elementTypeComboBox.Size = new System.Drawing.Size(459, 31);
            elementTypeComboBox.TabIndex = 2;
            // 
            // defaultElementTypeLabel
            // 
            defaultElementTypeLabel.AutoSize = true;
            defaultElementTypeLabel.Location = new System.Drawing.Point(3, 16);
            defaultElementTypeLabel.Name = "defaultElementTypeLabel";
            defaultElementTypeLabel.Size = new System.Drawing.Size(117, 13);
            defaultElementTypeLabel.TabIndex = 1;
            defaultElementTypeLabel.Text = "##DefaultElementType";
            // 
            // resultTree
            // 
            resultTree.AllowDragNode = true;
            resultTree.AllowDrop = true;
            resultTree.AllowRename = false;
            resultTree.BackColor = System.Drawing.SystemColors.Window;
            resultTree.DefaultNodeIcon = null;
            resultTree.Dock = DockStyle.Fill;
            resultTree.ForeColor = System.Drawing.SystemColors.WindowText;
            resultTree.ImageList = null;
            resultTree.ItemHeight = 20;
            resultTree.LevelOffset = 20;
            resultTree.Location = new System.Drawing.Point(0, 0);
            resultTree.Name = "resultTree";
            resultTree.SelectedNode = null;
            resultTree.ShowCheckboxes = false;
            resultTree.ShowSearchBox = false;
            resultTree.Size = new System.Drawing.Size(293, 157);
            resultTree.TabIndex = 0;
            // 
            // BrainstormingForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainer);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "BrainstormingForm";
            Size = new System.Drawing.Size(907, 529);
            textGroupBox.ResumeLayout(false);
            textGroupBox.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            identifiedElementsGroupBox.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            typePanel.ResumeLayout(false);
            typePanel.PerformLayout();
            resultTree.ResumeLayout(false);
            resultTree.PerformLayout();
            ResumeLayout(false);
        }
    }
}
