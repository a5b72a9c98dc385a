/*
 * Shows a tree of everything related to one model element or field of a project, and lets the user
 * act on the elements it lists. Setting ContextItem rebuilds the tree. For a model element, each
 * Process method gathers one kind of relation into a titled group node and records the relations
 * it used in a shared list, then ProcessOthers groups whatever relations remain by type. For a
 * field, only the referenced type elements are listed. Element nodes carry their element in Tag,
 * which SelectedItem, the context menu, renaming and deletion all read, and they load their own
 * relation groups lazily when expanded.
 */
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Controls.DiagramMenu;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System.ComponentModel;
using ElleRen.Core.DiagramItems.UmlObjects;
using NodeLabelEditEventArgs = GarreTix.Controls.FastTree.NodeLabelEditEventArgs;

namespace ElleRen.Forms.ElementBrowser;

using Resources = ElleRen.Resources.Properties.Resources;

/// <summary>
/// Group captions and group icons are loaded once at construction and read each time nodes are
/// built, while child nodes pick their image from ProjectTreeIcons.ImageList by CLR type name.
/// </summary>
public class RelatedElementsControl : UserControl, ILocalizable
{
    /// <summary>
    /// Images assigned directly to group header nodes, rendered once in SetIcons.
    /// </summary>
    private Image generalizationIcon;
    private Image constraintIcon;
    private Image commentIcon;
    private Image aggregationIcon;
    private Image compositionIcon;
    private Image containmentIcon;
    private Image elementIcon;

    /// <summary>
    /// Localized group captions filled by ApplyLocalization and read whenever nodes are built, so
    /// calling ApplyLocalization again only affects the next binding.
    /// </summary>
    private string superElementsText;
    private string subElementsText;
    private string aggregatedElementsText;
    private string compositionElementsText;
    private string partInAggregationsText;
    private string partInCompositionsText;
    private string containedInText;
    private string containsText;
    private string notesText;
    private string constraintsText;
    private string fromText;
    private string toText;
    private string ownedElementsText;

    /// <summary>
    /// Opened by a right click on a node whose Tag is a model element; every action in it works on
    /// SelectedItem.
    /// </summary>
    private BetterContextMenu elementContextMenu;
    private Item openDiagramToolStripMenuItem;
    private Item renameToolStripMenuItem;
    private Item deleteToolStripMenuItem;
    private Item propertiesToolStripMenuItem;

    /// <summary>
    /// Hosted as the drop-down of the open-diagram item and refilled each time that item opens.
    /// </summary>
    private DiagramMenu diagramMenu;

    /// <summary>
    /// Holds the last value given to ContextItem, even when that value is neither an element nor a
    /// field.
    /// </summary>
    private IIdentifiableProjectItem contextItem;
    /// <summary>
    /// Fetched anew on each model-element binding and used by ProcessOthers to translate role
    /// names; it stays null until the first such binding.
    /// </summary>
    private SpecializedLocalizer roleLocalizer;
    private MainForm mainForm;

    private FastTree relatedElementsTree;

    private IContainer components = null;

    /// <summary>
    /// Get/set the main form.
    /// </summary>
    // ReSharper disable once MemberCanBePrivate.Global
    // ReSharper disable once MemberCanBeInternal
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MainForm MainForm
    {
        get { return mainForm; }
        set
        {
            mainForm = value;
            // The item exists only after InitializeContextMenu, which also reads mainForm, so in
            // either order the item ends up available exactly when a main form is set.
            if (openDiagramToolStripMenuItem != null)
            {
                openDiagramToolStripMenuItem.Available = mainForm != null;
            }
        }
    }

    /// <summary>
    /// Get/set the item being shown.
    /// </summary>
    // ReSharper disable once MemberCanBePrivate.Global
    // ReSharper disable once MemberCanBeInternal
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IIdentifiableProjectItem ContextItem
    {
        get { return contextItem; }
        set
        {
            contextItem = value;
            // A model element gets the full relation tree and a field gets a flat list of its
            // types; any other item leaves the tree showing its previous content.
            if (contextItem is IModelElement modelElement)
            {
                BindModelElementRelationships(modelElement);
            }
            else if (contextItem is INamedField namedField)
            {
                BindFieldRelationships(namedField);
            }
        }
    }

    /// <summary>
    /// Get the selected item.
    /// </summary>
    // ReSharper disable once MemberCanBePrivate.Global
    // ReSharper disable once MemberCanBeInternal
    public IIdentifiableProjectItem SelectedItem
    {
        get
        {
            // Null when nothing is selected, or when the selected node is a group header or a
            // field type node, because those nodes carry no Tag.
            return relatedElementsTree.SelectedNode?.Tag as IIdentifiableProjectItem;
        }
    }

    public string LocalizedFormName
    {
        get { return "RelatedElementsControl"; }
    }

    public RelatedElementsControl()
    {
        // Order matters: the tree must exist before anything touches it, the captions must be
        // loaded before any binding, and the diagram menu must exist before InitializeContextMenu
        // sets it as a drop-down.
        this.InitializeComponent();
        this.ApplyLocalization();
        this.SetIcons();
        this.InitializeDiagramMenu();
        this.InitializeContextMenu();
    }

    private void InitializeDiagramMenu()
    {
        diagramMenu = new DiagramMenu();
        // Navigation starts off; DropDownOpening switches it on after it has supplied an element
        // and its diagrams.
        diagramMenu.AutoSize = false;
        diagramMenu.MinimumSize = new Size(452, 425);
        diagramMenu.Name = "diagramMenu";
        diagramMenu.NavigateToClickedDiagram = false;
        diagramMenu.ShowMoreButton = false;
        diagramMenu.Size = new Size(452, 425);
    }

    private void InitializeContextMenu()
    {
        elementContextMenu = new BetterContextMenu();
        elementContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        elementContextMenu.Localizer = Localizer.Instance.GetFormLocalizer(this);

        this.openDiagramToolStripMenuItem = elementContextMenu.AddItem("OpenDiagram");
        openDiagramToolStripMenuItem.GroupOpening += OpenDiagramToolStripMenuItem_DropDownOpening;
        openDiagramToolStripMenuItem.SubItemClick += OpenDiagramToolStripMenuItem_DropDownItemClicked;
        // diagramMenu has to be created before this point, or the drop-down control would be null.
        openDiagramToolStripMenuItem.DropDownControl = diagramMenu;
        openDiagramToolStripMenuItem.Available = mainForm != null;

        elementContextMenu.AddItem(new SeparatorItem());

        this.renameToolStripMenuItem = elementContextMenu.AddItem("Rename", RenameToolStripMenuItem_Click);
        this.deleteToolStripMenuItem = elementContextMenu.AddItem("Delete", DeleteToolStripMenuItem_Click);
        this.propertiesToolStripMenuItem = elementContextMenu.AddItem("Properties", PropertiesToolStripMenuItem_Click);
    }

    private void OpenDiagramToolStripMenuItem_DropDownItemClicked(object sender, ItemEventArgs e)
    {
        // Close the menu once the diagram has been clicked...
        elementContextMenu.Close();
    }

    private void OpenDiagramToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
    {
        // If the selection is not a model element, the diagram menu keeps the settings it was
        // given last time.
        if (this.SelectedItem is IModelElement modelElement)
        {
            // Only occurrences placed on a diagram count, and Distinct collapses repeats. For
            // example, three concrete elements on D1, on D1 and on no diagram give the list [D1].
            List<Diagram> diagrams = modelElement.ConcreteElements.Where(x => x.ParentDiagram != null).Select(x => x.ParentDiagram).Distinct().ToList();
            diagramMenu.ElementsToSelect = new List<IModelElement> { modelElement };
            diagramMenu.Tag = null;
            diagramMenu.NavigateToClickedDiagram = true;
            diagramMenu.ShowMoreButton = false;
            diagramMenu.MainForm = this.MainForm;
            diagramMenu.Diagrams = diagrams;
        }
    }

    private void RenameToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // BeforeLabelEdit decides whether the edit really starts and which text it starts with.
        relatedElementsTree.BeginEdit(relatedElementsTree.SelectedNode);
    }

    private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
        DeleteSelectedElements(true);
    }

    /// <summary>
    /// Delete all the selected elements.
    /// </summary>
    /// <param name="askBeforeDelete">True to ask the user before deleting.</param>
    public void DeleteSelectedElements(bool askBeforeDelete)
    {
        // Acts on the single node reported by SelectedNode; group headers and field type nodes
        // have no element and are ignored.
        if (this.SelectedItem is IModelElement modelElement)
        {
            // Short-circuit evaluation skips the dialog when askBeforeDelete is false; otherwise
            // only a Yes answer lets the deletion go ahead.
            if (!askBeforeDelete ||
                Localizer.Instance.ShowLocalizedMessageBox("ElementBrowserDeleteElement", modelElement.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                DeleteFromProjectCommand command = new DeleteFromProjectCommand(new IModelElement[] { modelElement }, modelElement.Project, false);
                // The command runs through the element's own project rather than by changing the
                // model directly.
                modelElement.Project.Execute(command);
            }
        }
    }

    private void PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (this.SelectedItem is IModelElement modelElement)
        {
            using ItemPropertiesForm itemPropertiesForm = new ItemPropertiesForm(modelElement.Project, modelElement);
            // The dialog is modal and owned by this control, and the using declaration disposes it
            // when the method returns.
            itemPropertiesForm.ShowDialog(this);
        }
    }

    private void SetIcons()
    {
        // Each resource is parsed as SVG and turned into a small image. These images serve group
        // headers only, because child nodes use ImageKey lookups instead.
        this.generalizationIcon = SvgIcon.FromBytes(Resources.UmlGeneralization).GetSmallIcon(this);
        this.constraintIcon = SvgIcon.FromBytes(Resources.UmlConstraint).GetSmallIcon(this);
        this.commentIcon = SvgIcon.FromBytes(Resources.UmlComment).GetSmallIcon(this);
        this.aggregationIcon = SvgIcon.FromBytes(Resources.UmlAggregation).GetSmallIcon(this);
        this.compositionIcon = SvgIcon.FromBytes(Resources.UmlComposition).GetSmallIcon(this);
        this.containmentIcon = SvgIcon.FromBytes(Resources.UmlContainment).GetSmallIcon(this);
        this.elementIcon = SvgIcon.FromBytes(Resources.GenericRectangularElement).GetSmallIcon(this);
    }

    private void BindModelElementRelationships(IModelElement modelElement)
    {
        // This must be set before GetRelatedElementNodes runs, because ProcessOthers localizes
        // role names through it.
        roleLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Roles");
        // The selection text and expansion state are captured before Clear wipes the nodes, so
        // rebuilding for the same element, for example after a rename, keeps the view where it
        // was.
        var selectedText = relatedElementsTree.SelectedNode?.Text;
        var state = relatedElementsTree.SaveState();
        relatedElementsTree.Clear();
        relatedElementsTree.ImageList = ProjectTreeIcons.ImageList;
        relatedElementsTree.AddNodes(GetRelatedElementNodes(modelElement));
        relatedElementsTree.UpdateContent();
        relatedElementsTree.ExpandAll(false, false);
        // RestoreState runs after ExpandAll, so the saved expansion state is applied last.
        relatedElementsTree.RestoreState(state, false);
        // Selection is matched by label text rather than by element, so a node whose label changed
        // is not reselected.
        relatedElementsTree.SelectNodes(x => x.Text == selectedText);
    }

    private List<FastTreeNode> GetRelatedElementNodes(IModelElement modelElement)
    {
        // The order of the calls below is the order in which the groups are displayed.
        List<FastTreeNode> nodes = [];
        // When the element is itself a relation, its two ends come first as from and to header
        // nodes.
        if (modelElement is IAbstractRelation abstractRelation)
        {
            nodes.AddRange(GetGeneralRelationshipNodes(abstractRelation));
        }
        // Each Process method appends the relations it displayed. ProcessOthers must stay after
        // all of them, because it lists only relations missing from this list. A fresh list per
        // call keeps lazily loaded sub-trees independent of each other.
        List<IAbstractRelation> processedRelationships = [];
        nodes.AddRange(this.ProcessSuperElements(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessSubElements(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessContainments(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessContainmentOwners(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessAggregantionParts(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessAggregantionWholes(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessCompositionParts(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessCompositionWholes(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessConstraints(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessNotes(processedRelationships, modelElement));
        nodes.AddRange(this.ProcessOthers(processedRelationships, modelElement));
        // Owned items are listed whether or not their relations appeared in another group.
        nodes.AddRange(this.ProcessOwnedElements(processedRelationships, modelElement));
        return nodes;
    }

    private List<FastTreeNode> ProcessOwnedElements(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Because false sorts before true, non-relation items come first, and each part is ordered
        // by name. For example, Zeta (class), Alpha (association) and Beta (class) come out as
        // Beta, Zeta, Alpha.
        var ownedElements = modelElement.OwnedItems.OrderBy(x => x is IAbstractRelation).ThenBy(x => x.Name).ToList();
        if (ownedElements.Any())
        {
            // The header uses a fixed image and the children take theirs from the image list.
            // These children get no lazy loader, unlike the nodes built by GetRelatedElementsNode.
            FastTreeNode otherTypeNode = new FastTreeNode(ownedElementsText);
            otherTypeNode.Image = elementIcon;
            nodes.Add(otherTypeNode);
            foreach (var element in ownedElements)
            {
                otherTypeNode.AddNode(new FastTreeNode(element.GetDescribedName())
                {
                    ImageKey = element.GetType().Name,
                    Tag = element,
                });
            }
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessOthers(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = new List<FastTreeNode>();

        // Except also removes duplicates, so a relation that appears twice, or that two Process
        // methods both recorded, is handled once.
        var otherRelations = modelElement.Relations.Except(processedRelationships);
        if (otherRelations.Any())
        {
            // There is one header per relation type. Its caption comes from the meta model entry
            // of the group's first relation, and its image from that relation's CLR type name.
            var otherGroups = otherRelations.GroupBy(x => x.TypeName);
            foreach (var group in otherGroups)
            {
                var firstItem = group.First();
                string groupName = MetaModel.Instance.GetElementType(firstItem).Name;
                FastTreeNode otherTypeNode = new FastTreeNode(groupName);
                otherTypeNode.ImageKey = firstItem.GetType().Name;
                nodes.Add(otherTypeNode);
                foreach (var item in group)
                {
                    IModelElement? otherItem = null;
                    string role = "";
                    // The element's own end decides which role is shown: when the element is the
                    // from end, the other element is the to end and is labelled with the to role.
                    // A relation from the element to itself takes this branch.
                    if (item.FromItem == modelElement)
                    {
                        otherItem = item.ToItem;
                        // The ": " separator is added even when the localized role name is empty.
                        role = roleLocalizer.Localize(item.GetToRoleName()) + ": ";
                    }
                    else
                    {
                        otherItem = item.FromItem;
                        role = roleLocalizer.Localize(item.GetFromRoleName()) + ": ";
                    }
                    // A relation with a missing far end adds no child, but its type header has
                    // already been added.
                    if (otherItem != null)
                    {
                        otherTypeNode.AddNode(new FastTreeNode(role + otherItem.GetDescribedName())
                        {
                            ImageKey = otherItem.GetType().Name,
                            Tag = otherItem,
                        });
                    }
                }
            }
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessNotes(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Notes and constraints are both connector relations; the type of the far end decides
        // which of the two groups a connector belongs to.
        var notes = modelElement.Relations
            .OfType<UmlCommentConnector>()
            .Where(x => (x.FromItem == modelElement && x.ToItem is UmlComment) ||
                        (x.ToItem == modelElement && x.FromItem is UmlComment))
            .ToList();
        if (notes.Any())
        {
            // The label is the comment text, in place of the name and role prefix that
            // GetRelatedElementsNode would otherwise build.
            nodes.Add(this.GetRelatedElementsNode(modelElement, notes, notesText, commentIcon, x => (x as UmlComment)?.CommentText));
            processedRelationships.AddRange(notes);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessConstraints(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        var constraints = modelElement.Relations
            .OfType<UmlCommentConnector>()
            .Where(x => (x.FromItem == modelElement && x.ToItem is UmlConstraint) ||
                        (x.ToItem == modelElement && x.FromItem is UmlConstraint))
            .ToList();
        if (constraints.Any())
        {
            // As with notes, the label is the constraint text rather than the element's name.
            nodes.Add(this.GetRelatedElementsNode(modelElement, constraints, constraintsText, constraintIcon, x => (x as UmlConstraint)?.Constraint));
            processedRelationships.AddRange(constraints);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessCompositionWholes(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // && binds tighter than ||, so this reads as (to end is this element and start role
        // composite) or (from end is this element and end role composite): the composite role sits
        // at the far end. For A→B with a composite start role, A appears in B's
        // part-in-compositions group.
        var compositionTo = modelElement.Relations
            .OfType<UmlAssociation>()
            .Where(
                x =>
                    x.ToItem == modelElement &&
                    x.StartRole.AssociationType == UmlAggregationKind.Composite ||
                    (x.FromItem == modelElement && x.EndRole.AssociationType == UmlAggregationKind.Composite))
            .ToList();
        if (compositionTo.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, compositionTo, partInCompositionsText, compositionIcon));
            processedRelationships.AddRange(compositionTo);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessCompositionParts(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // This mirrors ProcessCompositionWholes, but here the composite role is at this element's
        // own end. For A→B with a composite start role, A's group lists B.
        var compositionFrom = modelElement.Relations
            .OfType<UmlAssociation>()
            .Where(
                x =>
                    (x.FromItem == modelElement &&
                     x.StartRole.AssociationType == UmlAggregationKind.Composite) ||
                    x.ToItem == modelElement &&
                    x.EndRole.AssociationType == UmlAggregationKind.Composite)
            .ToList();
        if (compositionFrom.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, compositionFrom, compositionElementsText, compositionIcon));
            processedRelationships.AddRange(compositionFrom);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessAggregantionWholes(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // This follows the same rule as the composition-wholes filter, with Shared in place of
        // Composite, so this element is the part of a shared aggregation.
        var aggregationTo = modelElement.Relations
            .OfType<UmlAssociation>()
            .Where(
                x =>
                    x.ToItem == modelElement &&
                    x.StartRole.AssociationType == UmlAggregationKind.Shared ||
                    (x.FromItem == modelElement && x.EndRole.AssociationType == UmlAggregationKind.Shared))
            .ToList();
        if (aggregationTo.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, aggregationTo, partInAggregationsText, aggregationIcon));
            processedRelationships.AddRange(aggregationTo);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessAggregantionParts(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // This element holds the shared role at its own end, so the far ends are listed as its
        // aggregated elements.
        var aggregationFrom = modelElement.Relations
            .OfType<UmlAssociation>()
            .Where(
                x =>
                    x.FromItem == modelElement &&
                    x.StartRole.AssociationType == UmlAggregationKind.Shared ||
                    (x.ToItem == modelElement && x.EndRole.AssociationType == UmlAggregationKind.Shared))
            .ToList();
        if (aggregationFrom.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, aggregationFrom, aggregatedElementsText, aggregationIcon));
            processedRelationships.AddRange(aggregationFrom);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessContainmentOwners(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Containments ending at this element list their from ends under the contained-in caption.
        var containments = modelElement.Relations
            .OfType<UmlContainment>()
            .Where(x => x.ToItem == modelElement)
            .ToList();
        if (containments.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, containments, containedInText, containmentIcon));
            processedRelationships.AddRange(containments);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessContainments(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Containments starting at this element list their to ends under the contains caption.
        var containments = modelElement.Relations
            .OfType<UmlContainment>()
            .Where(x => x.FromItem == modelElement)
            .ToList();
        if (containments.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, containments, containsText, containmentIcon));
            processedRelationships.AddRange(containments);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessSubElements(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Generalizations ending at this element list their from ends as sub elements.
        var subs = modelElement.Relations
            .OfType<UmlGeneralization>()
            .Where(x => x.ToItem == modelElement)
            .ToList();
        if (subs.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, subs, subElementsText, generalizationIcon));
            processedRelationships.AddRange(subs);
        }
        return nodes;
    }

    private List<FastTreeNode> ProcessSuperElements(List<IAbstractRelation> processedRelationships, IModelElement modelElement)
    {
        List<FastTreeNode> nodes = [];

        // Generalizations starting at this element list their to ends as super elements.
        var supers = modelElement.Relations
            .OfType<UmlGeneralization>()
            .Where(x => x.FromItem == modelElement)
            .ToList();
        if (supers.Any())
        {
            nodes.Add(this.GetRelatedElementsNode(modelElement, supers, superElementsText, generalizationIcon));
            processedRelationships.AddRange(supers);
        }
        return nodes;
    }

    private List<FastTreeNode> GetGeneralRelationshipNodes(IAbstractRelation relationship)
    {
        List<FastTreeNode> nodes = [];
        // The headers are labelled with the relation's own from and to role names and both use the
        // relation's image. Each header gets one child for its end when that end is set, and these
        // children have no lazy loader.
        FastTreeNode fromNode = new FastTreeNode(GetFromRoleName(relationship));
        fromNode.ImageKey = relationship?.GetType()?.Name;
        nodes.Add(fromNode);
        var fromItem = relationship.FromItem;
        if (fromItem != null)
        {
            fromNode.AddNode(new FastTreeNode(fromItem.GetDescribedName())
            {
                ImageKey = fromItem.GetType().Name,
                Tag = fromItem,
            });
        }
        FastTreeNode toNode = new FastTreeNode(GetToRoleName(relationship));
        toNode.ImageKey = relationship?.GetType()?.Name;
        nodes.Add(toNode);
        var toItem = relationship.ToItem;
        if (toItem != null)
        {
            toNode.AddNode(new FastTreeNode(toItem.GetDescribedName())
            {
                ImageKey = toItem.GetType().Name,
                Tag = toItem,
            });
        }
        return nodes;
    }

    private FastTreeNode GetRelatedElementsNode(IModelElement forElement, IEnumerable<IAbstractRelation> subElements, string groupName, Image groupIcon, Func<IModelElement, string> nameFunc = null)
    {
        FastTreeNode groupNode = new FastTreeNode(groupName);
        groupNode.Image = groupIcon;
        foreach (var subRelation in subElements)
        {
            string role = "";
            IModelElement subItem;
            // The far end is found by comparing FromItem, so a self-relation lands in this branch.
            // For associations the role shown belongs to the far end: EndRole when the far end is
            // ToItem, StartRole otherwise.
            if (subRelation.FromItem == forElement)
            {
                subItem = subRelation.ToItem;
                if (subRelation is UmlAssociation a)
                {
                    role = GetRoleName(a.EndRole);
                }
            }
            else
            {
                subItem = subRelation.FromItem;
                if (subRelation is UmlAssociation a)
                {
                    role = GetRoleName(a.StartRole);
                }
            }
            // The separator is added only when the role produced visible text; relations other
            // than associations get none.
            if (!string.IsNullOrWhiteSpace(role))
            {
                role += ": ";
            }
            if (subItem != null)
            {
                // When nameFunc is given, it replaces the whole label, role prefix included.
                groupNode.AddNode(new FastTreeNode(nameFunc == null ? (role + subItem.GetDescribedName()) : nameFunc(subItem))
                {
                    ImageKey = subItem.GetType().Name,
                    HasDynamicSubNodes = true,
                    Tag = subItem,
                    DynamicSubNodesLoader = x =>
                    {
                        // On expansion the loader builds the far element's own groups through
                        // GetRelatedElementNodes, so the tree can be walked element by element
                        // without being built in advance. Tags that are not ModelElement give no
                        // children.
                        return x.Tag is not ModelElement element ? [] : GetRelatedElementNodes(element);
                    }
                });
            }
        }
        return groupNode;
    }

    private string GetRoleName(UmlAssociationRole associationRole)
    {
        // For example, role name items with multiplicity 0..* gives "items [0..*]", an empty
        // multiplicity gives just the role name, and a blank role name with multiplicity 1 gives "
        // [1]".
        return associationRole.RoleName + (!string.IsNullOrWhiteSpace(associationRole.Multiplicity) ? " [" + associationRole.Multiplicity + "]" : "");
    }

    private void BindFieldRelationships(INamedField field)
    {
        // Unlike the model-element binding, this saves no state, so expansion and selection are
        // lost.
        relatedElementsTree.Clear();
        relatedElementsTree.ImageList = ProjectTreeIcons.ImageList;
        if (field is ITypedField typedField)
        {
            // Only types that reference a ModelElement are shown; a type without a referenced
            // element adds nothing.
            var typeElement = typedField.Type?.ReferencedElement as ModelElement;
            if (typeElement != null)
            {
                // These nodes carry no Tag, so they get no context menu, cannot be renamed and
                // leave SelectedItem null.
                relatedElementsTree.AddNode(new FastTreeNode(typeElement.GetDescribedName()));
            }
            if (typedField is OperationField operationField)
            {
                // Parameter types follow the field's own type in parameter order, and a type used
                // several times is listed several times.
                foreach (OperationParameter parameter in operationField.Parameters)
                {
                    var paramElement = parameter.Type?.ReferencedElement as ModelElement;
                    if (paramElement != null) relatedElementsTree.AddNode(new FastTreeNode(paramElement.GetDescribedName()));
                }
            }
        }
        relatedElementsTree.UpdateContent();
        relatedElementsTree.ExpandAll(false, false);
    }

    private static string GetToRoleName(IAbstractRelation relationship)
    {
        return relationship.GetToRoleName();
    }

    private static string GetFromRoleName(IAbstractRelation relationship)
    {
        return relationship.GetFromRoleName();
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        // The form localizer for this control is applied to the control itself, while the captions
        // below are kept for building nodes; the localizer is also returned to the caller.
        SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
        localizer.AutoLocalizeControl(this);
        this.superElementsText = localizer.Get("SuperElements", true);
        this.subElementsText = localizer.Get("SubElements", true);
        this.notesText = localizer.Get("Notes", true);
        this.constraintsText = localizer.Get("Constraints", true);
        this.aggregatedElementsText = localizer.Get("AggregatedElements", true);
        this.compositionElementsText = localizer.Get("CompositionElements", true);
        this.partInAggregationsText = localizer.Get("PartInAggregations", true);
        this.partInCompositionsText = localizer.Get("PartInCompositions", true);
        this.containedInText = localizer.Get("ContainedIn", true);
        this.containsText = localizer.Get("Contains", true);
        this.ownedElementsText = localizer.Get("OwnedElements", true);
        this.fromText = localizer.Get("From", true);
        this.toText = localizer.Get("To", true);
        return localizer;
    }

    private void RelatedElementsTree_NodeClick(object sender, NodeClickEventArgs e)
    {
        // Only right clicks on element nodes open the menu; group headers and field type nodes get
        // none.
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            if (e.Node.Tag is IModelElement)
            {
                elementContextMenu.ShowMenu(this);
            }
        }
    }

    private void RelatedElementsTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        if (e.Node.Tag is IModelElement element)
        {
            // The edit starts from the bare name, not from the shown label with its role prefix or
            // multiplicity.
            e.Text = element.Name;
        }
        else
        {
            // Untagged nodes, such as group headers, cannot be renamed.
            e.Cancel = true;
        }
    }

    private void RelatedElementsTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        if (e.Node.Tag is IModelElement element)
        {
            // A null text becomes an empty name.
            RenameModelElementCommand command = new RenameModelElementCommand(element, (e.Text ?? "").ToString());
            element.Project.Execute(command);
            // Assigning the property to itself reruns the binding, so every label showing the old
            // name is rebuilt.
            ContextItem = ContextItem;
        }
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
    /// AllowRename is set to false here and back to true further down, and the later value wins, so
    /// label editing is enabled. The three handlers wired here drive the context menu and renaming.
    /// </summary>
    private void InitializeComponent()
    {
        this.relatedElementsTree = new FastTree();
        this.SuspendLayout();
        this.relatedElementsTree.AllowDragNode = true;
        this.relatedElementsTree.AllowDrop = true;
        this.relatedElementsTree.AllowMultipleNodesSelection = true;
        this.relatedElementsTree.AllowRename = false;
        this.relatedElementsTree.CheckAlsoNestedNodes = false;
        this.relatedElementsTree.DefaultNodeIcon = null;
        this.relatedElementsTree.Dock = DockStyle.Fill;
        this.relatedElementsTree.ImageList = null;
        this.relatedElementsTree.ItemHeight = 20;
        this.relatedElementsTree.LevelOffset = 20;
        this.relatedElementsTree.Location = new Point(0, 0);
        this.relatedElementsTree.Name = "relatedElementsTree";
        this.relatedElementsTree.SelectedNode = null;
        this.relatedElementsTree.ShowCheckboxes = false;
        this.relatedElementsTree.ShowSearchBox = false;
        this.relatedElementsTree.Size = new Size(150, 150);
        this.relatedElementsTree.TabIndex = 1;
        this.relatedElementsTree.NodeClick += RelatedElementsTree_NodeClick;
        this.relatedElementsTree.AfterLabelEdit += RelatedElementsTree_AfterLabelEdit;
        this.relatedElementsTree.BeforeLabelEdit += RelatedElementsTree_BeforeLabelEdit;
        this.relatedElementsTree.AllowRename = true;
        this.AutoScaleMode = AutoScaleMode.None;
        this.Controls.Add(this.relatedElementsTree);
        this.Name = "RelatedElementsControl";
        this.ResumeLayout(false);
    }
}
