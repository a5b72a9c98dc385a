/*
 * Turns brainstorming results, grouped by target, into a single combined command. Build walks the
 * groups, and BuildGroup handles each one in two phases. First, BuildElementsFromIdentifiedItems
 * clears three shared lists and refills them through BuildElementOrField and ProcessNestedItems.
 * Then BuildGroup reads those lists to emit folder, move, diagram, diagram-element, layout and
 * glossary commands. Because the lists are instance state that each group resets, groups are built
 * strictly one at a time, and the filling has to finish before the reading starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Glossary;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Layouts;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Brainstorming;
using ElleRen.Core.Projecting.Glossary;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Diagraming;
using ElleRen.DiagramControl;
using ElleRen.Properties;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Forms.Brainstorming;

public class BrainstormingResultBuilder
{
    private Dictionary<IdentifiedGroup, List<IdentifiedItem>> groups = new Dictionary<IdentifiedGroup, List<IdentifiedItem>>();

    private Project project;
    /// <summary>
    /// These scratch lists hold only the group being built: BuildElementsFromIdentifiedItems
    /// refills them, and BuildGroup reads them.
    /// </summary>
    private List<BuiltRelationship> builtRelationships = new List<BuiltRelationship>();
    private List<ModelElement> builtModelElements = new List<ModelElement>();
    private List<GlossaryItem> builtGlossaryItems = new List<GlossaryItem>();

    public Dictionary<IdentifiedGroup, List<IdentifiedItem>> Groups
    {
        get
        {
            return groups;
        }
        set
        {
            groups = value;
        }
    }

    public Project Project
    {
        get
        {
            return project;
        }
        set
        {
            project = value;
        }
    }

    public BrainstormingResultBuilder(Project project)
    {
        this.project = project;
    }

    /// <summary>
    /// Returns one CombinedCommand with one child per group, in the dictionary's enumeration order.
    /// An empty Groups gives a combined command with no children.
    /// </summary>
    public Command Build()
    {
        List<Command> commands = new();

        foreach (KeyValuePair<IdentifiedGroup, List<IdentifiedItem>> groupItems in groups)
        {
            commands.Add(BuildGroup(groupItems));
        }

        Command command = new CombinedCommand("AddBrainstormingResultsToProject", commands);
        return command;
    }

    private Command BuildGroup(KeyValuePair<IdentifiedGroup, List<IdentifiedItem>> groupItems)
    {
        List<Command> commands = new();
        IdentifiedGroup group = groupItems.Key;

        // Build all elements and store them into the builtModelElements variable,
        // which is accessed later in the code when we work with diagram elements etc.
        BuildElementsFromIdentifiedItems(groupItems);
        // When DiagramType is set, this returns a newly created diagram; otherwise it returns
        // group.Diagram.
        Diagram diagram = GetDiagram(group);
        // Built elements go to the group's repository when one is set, and otherwise to the
        // diagram itself.
        IElementRepository repository = group.Repository ?? diagram;
        // if the group type is new folder, then create the folder
        if (group.Type == IdentifiedGroupType.NewFolder && group.Repository is Folder)
        {
            // A folder with no parent is added at project level; otherwise it is nested under
            // ParentFolder.
            if (group.ParentFolder == null)
                commands.Add(new AddFolderCommand(project, (Folder)group.Repository));
            else
                commands.Add(new AddNestedFolderCommand(group.ParentFolder, (Folder)group.Repository));
        }

        // create the model elements
        if (builtModelElements.Count > 0)
        {
            // This command also covers nested elements, because their ProcessNestedItems results
            // were appended to the same list.
            MoveElementsToRepositoryCommand moveCmd = new(repository, builtModelElements);
            commands.Add(moveCmd);
        }

        // create the diagram and elements
        if (group.CreateDiagramElements && diagram != null)
        {
            // if the group type is new diagram, then
            // create the new diagram with the correct type
            if (group.Type == IdentifiedGroupType.NewDiagram)
                commands.Add(new AddNewDiagramCommand(group.ParentFolder, diagram, false));

            // create the concrete diagram elements
            List<IConcreteDiagramElement> diagramElements = [];
            // Makes one concrete element per built model element, in the same order.
            foreach (ModelElement builtModelElement in builtModelElements)
            {
                // at the size that shows the element (made without bounds, it was drawn as a dot)
                IConcreteDiagramElement diagramElement = diagram.CreateLinkedElement(builtModelElement);
                diagramElements.Add(diagramElement);
            }

            // set Container property for all diagram elements
            foreach (var builtModelElement in diagramElements)
            {
                // Nesting is copied onto the diagram. For example, a class owned by a container
                // element gets that container's concrete element as its Container. If the owner is
                // not among this group's elements, FirstOrDefault yields null.
                IModelElement owner = builtModelElement.ModelElement.Owner;
                if (owner != null)
                {
                    builtModelElement.Container = diagramElements.FirstOrDefault(x => x.ModelElement == owner);
                }
            }

            // create the relationships
            foreach (BuiltRelationship builtRelationship in builtRelationships)
            {
                // A new generator is made for each relationship, using the default line style and
                // connector auto-path settings.
                TransitionGenerator transitionGenerator = new(
                    diagram,
                    ElementProjectVisibility.Normal,
                    Settings.Default.DefaultLineStyle,
                    Settings.Default.ConnectorsAutoPath
                    );

                // Each end is either the parent element or a sibling, and both are already in
                // builtModelElements, so each end has a concrete element in the list.
                IConcreteDiagramElement fromConcrete = diagramElements.FirstOrDefault(x => x.ModelElement == builtRelationship.FromElement);
                IConcreteDiagramElement toConcrete = diagramElements.FirstOrDefault(x => x.ModelElement == builtRelationship.ToElement);

                // The connector is appended to the same list, so it is added and laid out together
                // with the nodes.
                diagramElements.Add(transitionGenerator.CreateRelationship(
                    builtRelationship.Transition.Relationship,
                    null,
                    fromConcrete,
                    toConcrete, null, targetElementExists: true));
            }

            commands.Add(new AddDiagramElementsCommand(diagram, diagramElements));

            // apply smart layout to these new elements
            commands.Add(new LayoutCommand(diagramElements, new EnhancedSmartLayoutMaker(LineStyle.Rectangular)));

            // create the glossary items, if any
            if (builtGlossaryItems.Count > 0)
            {
                foreach (GlossaryItem gi in builtGlossaryItems)
                {
                    commands.Add(new AddGlossaryItemCommand(Project.Glossary, gi));
                }
            }
        }

        Command ret = new CombinedCommand("AddBrainstormingItems", commands);
        return ret;
    }

    private void BuildElementsFromIdentifiedItems(KeyValuePair<IdentifiedGroup, List<IdentifiedItem>> groupItems)
    {
        // Clearing here discards the previous group's results before the lists are reused.
        builtModelElements.Clear();
        builtRelationships.Clear();
        builtGlossaryItems.Clear();
        // process the list of identified items - create the actual elements out of them, and add them to the builtModelElements list
        foreach (IdentifiedItem identifiedItem in groupItems.Value)
        {
            // The result is a model element, another element type, a Stereotype, a GlossaryItem,
            // or the identified item itself for any other kind.
            var item = BuildElementOrField(identifiedItem);

            if (item is ModelElement)
            {
                var mdlElement = (ModelElement)item;
                builtModelElements.Add(mdlElement);
                builtModelElements.AddRange(ProcessNestedItems(mdlElement, identifiedItem.NestedItems));
            }
            else if (item is GlossaryItem)
            {
                var glossaryItem = (GlossaryItem)item;
                builtGlossaryItems.Add(glossaryItem);
            }
            else if (identifiedItem.Kind == IdentifiedItemKind.ParenthesisGroup)
            {
                // A parenthesis group has no element of its own, so its nested items are processed
                // without a parent and get chained as siblings.
                builtModelElements.AddRange(ProcessNestedItems(null, identifiedItem.NestedItems));
            }
        }
    }

    /// <summary>
    /// Fields, stereotypes and documentation attach to the parent. Nested elements become owned
    /// items of a container parent, or else get a relationship from the parent. Without a parent,
    /// each element connects to the previous one. For example, (A, B, C) yields A→B and B→C when
    /// those transitions are allowed. Every nested element is returned, whether or not it was
    /// connected.
    /// </summary>
    private List<ModelElement> ProcessNestedItems(ModelElement parentElement, IEnumerable<IdentifiedItem> nestedItems)
    {
        ModelElement sibling = null;
        List<ModelElement> ret = new List<ModelElement>();
        foreach (IdentifiedItem item in nestedItems)
        {
            var newItem = BuildElementOrField(item);
            if (newItem is INamedField)
            {
                parentElement.AddNamedFields(
                    new List<INamedField>() { (INamedField)newItem }
                );
            }
            else if (newItem is Stereotype)
            {
                parentElement.AddStereotype((Stereotype)newItem);
            }
            else if (newItem is IdentifiedItem && ((IdentifiedItem)newItem).Kind == IdentifiedItemKind.Documentation)
            {
                // Documentation arrives as the IdentifiedItem itself, because BuildElementOrField
                // passes that kind through unchanged.
                ItemDocumentation.SetMainDocumentation(parentElement, ((IdentifiedItem)newItem).FormattedText);
            }
            else if (newItem is ModelElement)
            {
                var newElement = (ModelElement)newItem;
                if (parentElement != null)
                {
                    if (parentElement.IsContainer)
                    {
                        parentElement.AddOwnedItem(newElement, ModelElementRole.Owned, true);
                        ret.Add(newElement);
                    }
                    else
                    {
                        ret.Add(newElement);
                        // the parent is not a container, so the new element should connect to it
                        var parentType = MetaModel.Instance.GetElementTypeById(parentElement.TypeName);
                        var newElementType = MetaModel.Instance.GetElementTypeById(newElement.TypeName);
                        var allowedTransitions = AllowedTransitions.Instance.GetAllowedTransition(
                            parentType, parentElement.Stereotypes, newElementType, newElement.Stereotypes
                        );

                        // Only the first allowed transition is used. If none is allowed, the
                        // element is still returned but stays unconnected.
                        if (allowedTransitions.Count > 0)
                        {
                            var transition = allowedTransitions.First();

                            builtRelationships.Add(new BuiltRelationship(transition, parentElement, newElement));
                        }

                    }

                }
                else if (sibling != null)
                {
                    ret.Add(newElement);
                    // connect the new element to the sibling
                    var parentType = MetaModel.Instance.GetElementTypeById(sibling.TypeName);
                    var newElementType = MetaModel.Instance.GetElementTypeById(newElement.TypeName);
                    var allowedTransitions = AllowedTransitions.Instance.GetAllowedTransition(
                        parentType, sibling.Stereotypes, newElementType, newElement.Stereotypes
                    );

                    if (allowedTransitions.Count > 0)
                    {
                        var transition = allowedTransitions.First();

                        builtRelationships.Add(new BuiltRelationship(transition, sibling, newElement));
                    }
                }
                else
                {
                    ret.Add(newElement);
                }

                // The sibling is updated only by elements, so fields, stereotypes and
                // documentation between elements do not break the chain.
                sibling = newElement;
            }
        }

        return ret;
    }

    /// <summary>
    /// Chooses what to build by the item's kind: Element, Stereotype and GlossaryTerm produce new
    /// objects.
    /// </summary>
    private object BuildElementOrField(IdentifiedItem item)
    {
        if (item.Kind == IdentifiedItemKind.Element)
        {
            ElementType et = item.ElementType;
            Type type = et.Type;

            // A model element is made as a new one, with its id (made empty, it could not join the
            // project); other types need some parameterless constructor, public or not.
            object ret = typeof(ModelElement).IsAssignableFrom(type) ? ModelElement.CreateModelElementInstance(type, project, item.Name) : Activator.CreateInstance(type, true);
            // The name is set again after construction, which also covers non-model types that
            // support naming.
            if (ret is INamedItem)
                ((INamedItem)ret).Name = item.Name;
            if (ret is ModelElement)
                ((ModelElement)ret).Project = project;

            return ret;
        }
        else if (item.Kind == IdentifiedItemKind.Stereotype)
        {
            // Uses Stereotype's explicit conversion from the item's name string.
            var ret = (Stereotype)item.Name;
            return ret;
        }
        else if (item.Kind == IdentifiedItemKind.GlossaryTerm)
        {
            var ret = new GlossaryItem(project.Glossary, item.Name, null, "");
            return ret;
        }

        // Any other kind, such as Documentation or ParenthesisGroup, is returned as is so that
        // callers can inspect it.
        return item;
    }

    /// <summary>
    /// Each call with a DiagramType creates a fresh diagram from ParentFolder, so ParentFolder must
    /// be set in that case.
    /// </summary>
    private Diagram GetDiagram(IdentifiedGroup group)
    {
        // New diagram
        if (group.DiagramType != null)
        {
            DiagramType diagramType = group.DiagramType;
            var diagram = group.ParentFolder.CreateDiagram(diagramType);
            return diagram;
        }

        // Existing diagram
        else
        {
            return group.Diagram;
        }
    }
}

/// <summary>
/// Records a connector still to be drawn between two built elements, along with the allowed
/// transition chosen for it.
/// </summary>
public class BuiltRelationship
{
    public AllowedTransition Transition { get; set; }
    public IModelElement FromElement { get; set; }
    public IModelElement ToElement { get; set; }

    public BuiltRelationship(AllowedTransition transition, IModelElement fromElement, IModelElement toElement)
    {
        Transition = transition;
        FromElement = fromElement;
        ToElement = toElement;
    }
}

/// <summary>
/// Describes where one group's items go. NewFolder with a Folder repository adds that folder,
/// NewDiagram adds the diagram, and CreateDiagramElements gates all diagram and glossary work.
/// </summary>
public class IdentifiedGroup
{
    /// <summary>
    /// Leaves every property at its default, so CreateDiagramElements is false.
    /// </summary>
    public IdentifiedGroup() { }

    public IdentifiedGroup(IdentifiedGroupType type, string name)
    {
        this.Type = type;
        this.Name = name;
    }

    public string Name { get; set; }

    public IElementRepository Repository { get; set; }

    public Diagram Diagram { get; set; }

    public DiagramType DiagramType { get; set; }

    public Folder ParentFolder { get; set; }

    public IdentifiedGroupType Type { get; set; }

    public bool CreateDiagramElements { get; set; }
}
