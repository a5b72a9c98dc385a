/*
 * Turns a design pattern template into concrete diagram elements and adds them to a diagram in one
 * combined command. Build reads the requested names per role, then clones each role's template
 * items once per requested instance. It then clones the pattern's additional items (mostly
 * relations) around those instances and rewires their endpoints through AddHelpItemsFor. The
 * private fields act as shared working state across Build, AddHelpItemsFor and AddItemsToDiagram,
 * and Build resets only some of them. Finally the collected items are added, laid out if extra
 * instances were created, and moved to TargetLocation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Cloning;
using GarreTix.Common.Commands;
using ElleRen.Core.Cloning;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Patterns.DesignPatterns;

public class DesignPatternInstanceBuilder
{
    private DesignPattern designPattern;

    // context
    private List<KeyValuePair<DesignPatternRole, string>> names = [];

    /// <summary>
    /// When set, Build moves the whole created group so that its bounding box's top-left corner
    /// lands on this point; when null, elements keep their cloned positions.
    /// </summary>
    public Nullable<PointF> TargetLocation
    {
        get; internal set;
    }

    public DesignPattern DesignPattern
    {
        get
        {
            return designPattern;
        }
    }

    /// <summary>
    /// Each pair requests one instance of its role. The number of pairs per role sets how many
    /// instances Build creates, and their order supplies the instance names.
    /// </summary>
    public List<KeyValuePair<DesignPatternRole, string>> Names
    {
        get
        {
            return names;
        }
        set
        {
            names = value;
        }
    }

    public DesignPatternInstanceBuilder(DesignPattern designPattern)
    {
        this.designPattern = designPattern;
    }

    /// <summary>
    /// Clones role items instance by instance, attaches additional items, gathers everything into
    /// addedItems and executes add, optional layout and optional move as one command on the
    /// diagram's project.
    /// </summary>
    public void Build(Diagram diagram)
    {
        var full = false;
        var cloner = new ProjectCloner(true, true, null);
        // Counts the requested instances per role, so names [(R,"a"),(R,"b"),(S,"c")] give R=2 and
        // S=1.
        var actualInstanceCounts = new Dictionary<DesignPatternRole, int>();
        foreach (var pair in names)
        {
            actualInstanceCounts.TryAdd(pair.Key, 0);
            actualInstanceCounts[pair.Key]++;
        }

        // clone additional items
        unrelatedHelpItems = new Dictionary<string, IConcreteDiagramElement>();
        // Every additional item is cloned up front. Any entry that AddHelpItemsFor never binds to
        // a role instance stays here and is added once, unchanged, after the instances.
        foreach (var item in designPattern.AdditionalItems)
        {
            unrelatedHelpItems.Add(item.Uid, cloner.Clone(item));
        }

        // clone basic items
        var entityAdded = 0;
        instanceIndex = 0;
        singleInstanceElements = new Dictionary<string, IConcreteDiagramElement>();
        instanceItems = new Dictionary<string, IConcreteDiagramElement>();
        allItems = new List<IConcreteDiagramElement>();
        addedItems = new List<IConcreteDiagramElement>();
        // One pass per instanceIndex. For example, a role with one template item and three names
        // is cloned at indexes 0, 1 and 2, and index 3 adds nothing, which ends the loop.
        do
        {
            // flush to diagram if Nx for any role, for example add many instances of diagram
            foreach (var role in designPattern.Roles)
            {
                // Once an index runs past a role's template items while more instances are still
                // requested, the items gathered so far are flushed to addedItems before the next
                // copy is cloned. The break ensures at most one flush per pass.
                if (actualInstanceCounts.TryGetValue(role.Value, out var count))
                {
                    if (count > instanceIndex)
                    {
                        if (instanceIndex >= role.Value.Items.Count)
                        {
                            AddItemsToDiagram(diagram);
                            break;
                        }
                    }
                }
            }

            entityAdded = 0;
            foreach (var role in designPattern.Roles)
            {
                if (actualInstanceCounts.ContainsKey(role.Value) && actualInstanceCounts[role.Value] > instanceIndex)
                {
                    IConcreteDiagramElement clone;
                    // With no template item left at this index, the most recent clone of the
                    // role's last template item is cloned again, so repeated instances chain from
                    // one another. This also sets full, which later triggers automatic layout.
                    if (instanceIndex >= role.Value.Items.Count)
                    {
                        var lastItem = role.Value.Items.Last();
                        var cloningItem = lastClones.GetValueOrDefault(lastItem) ?? lastItem;
                        clone = cloner.Clone(cloningItem);
                        lastClones[lastItem] = clone;

                        roleElementUids.Add(clone, lastItem.Uid);
                        full = true;
                    }
                    else
                    {
                        var item = role.Value.Items[instanceIndex];
                        clone = cloner.Clone(item);
                        lastClones[item] = clone;
                        roleElementUids.Add(clone, item.Uid);
                    }

                    // The clone and its model, base model and base elements each get their lists
                    // initialized before the clone is named and registered.
                    clone.InitializeLists();
                    clone.ModelElement.InitializeLists();
                    clone.ModelElement.Base.InitializeLists();
                    clone.BaseElement.InitializeLists();
                    // Takes the name at position instanceIndex among this role's names, so with
                    // names a, b for the role, index 1 gives "b".
                    clone.Name = names.Where(x => x.Key == role.Value)
                        .Select(x => x.Value).Skip(instanceIndex).FirstOrDefault();
                    instanceItems.Add(clone.Uid, clone);
                    instanceItemRoles.Add(clone, role.Value);
                    // Roles limited to one occurrence are tracked separately, so AddItemsToDiagram
                    // skips them and Build adds them exactly once near the end.
                    if (role.Value.MaximalOccurance == 1)
                        singleInstanceElements.Add(clone.Uid, clone);
                    allItems.Add(clone);
                    entityAdded++;
                }
            }

            instanceIndex++;
        } while (entityAdded > 0);

        // fixup references
        foreach (var allItem in allItems.ToList())
        {
            // The loop walks a copy of allItems because AddHelpItemsFor appends new relation
            // clones to allItems while it runs.
            var newItem = allItem;
            if (instanceItemRoles.ContainsKey(newItem))
            {
                var role = instanceItemRoles[newItem];
                AddHelpItemsFor(cloner, newItem, role);
            }
        }

        // The final flush moves the remaining instance items, including relation clones created
        // during fixup, into addedItems.
        AddItemsToDiagram(diagram);

        // add pattern-external items to diagrams
        foreach (var pair in singleInstanceElements)
        {
            pair.Value.InitializeLists();
            pair.Value.ModelElement?.InitializeLists();
            addedItems.Add(pair.Value);
        }

        foreach (var pair in unrelatedHelpItems)
        {
            pair.Value.InitializeLists();
            pair.Value.ModelElement?.InitializeLists();
            addedItems.Add(pair.Value);
        }

        // A container that is not among the added items is replaced by the added item with the
        // same Uid, or null if there is none, so no element points at a template container.
        foreach (var item in addedItems)
        {
            if (item.Container != null)
            {
                if (!addedItems.Contains(item.Container))
                {
                    item.Container = addedItems.FirstOrDefault(x => x.Uid == item.Container.Uid);
                }
            }
        }

        // fire all changed
        foreach (var item in addedItems)
        {
            // Each item and every element it references are updated against the complete added
            // set, letting references resolve to the new elements.
            item.UpdateAfterDeserialization(addedItems, diagram.Project);
            var modelElements = item.GetAllReferencedElements();
            foreach (var referenced in modelElements)
            {
                referenced.UpdateAfterDeserialization(addedItems);
            }
        }

        var commands = new List<Command>();
        var addCommand = new AddDiagramElementsCommand(diagram, addedItems);
        commands.Add(addCommand);
        // Automatic layout runs only when some role produced more instances than it has template
        // items, since those extra copies have no designed positions.
        if (full)
        {
            commands.Add(new LayoutCommand(addedItems, new EnhancedSmartLayoutMaker()));
        }

        if (TargetLocation.HasValue)
        {
            // Example: group bounds starting at (100, 50) with a target of (300, 200) give a move
            // of (200, 150).
            var bounds = ElementGroup.GetGroupBounds(addedItems);
            var deltaX = TargetLocation.Value.X - bounds.X;
            var deltaY = TargetLocation.Value.Y - bounds.Y;
            commands.Add(new MoveCommand(addedItems, deltaX, deltaY));
        }

        // Add, layout and move are run together as a single command named "ApplyPattern".
        var command = new CombinedCommand("ApplyPattern", commands);
        diagram.Project.Execute(command);
    }

    /// <summary>
    /// For every additional template item that references the template of newItem, finds or creates
    /// a matching clone. It binds that clone to newItem and points the relation ends at the right
    /// instances, and ProcessingInfo records which ends are already set.
    /// </summary>
    private void AddHelpItemsFor(GarreTix.Common.Cloning.Cloner cloner, IConcreteDiagramElement newItem, DesignPatternRole role)
    {
        foreach (IConcreteDiagramElement diagramElement in designPattern.AdditionalItems)
        {
            // roleElementUids maps newItem back to the Uid of the template item it was cloned
            // from, and that Uid is what the template references are matched on.
            if (diagramElement.HasAnyBindableReferenceOf(roleElementUids[newItem]))
            {
                IConcreteDiagramElement element;
                ProcessingInfo info = null;
                // An element already registered under the template's Uid is reused instead of
                // cloning it again.
                if (instanceItems.ContainsKey(diagramElement.Uid))
                {
                    element = instanceItems[diagramElement.Uid];
                }
                else
                {
                    var lastClone = lastClones.GetValueOrDefault(diagramElement);
                    var newItemRoleId = roleElementUids.GetValueOrDefault(newItem);
                    // The endpoint identities are expressed as template Uids, so clones of the
                    // same template relation can be matched whatever instances their ends
                    // currently point to.
                    var roleFromItemId = roleElementUids.GetValueOrDefault((diagramElement as ConcreteRelation).FromItem)
                                         ?? (diagramElement as ConcreteRelation).FromItem?.Uid;
                    var roleToItemId = roleElementUids.GetValueOrDefault((diagramElement as ConcreteRelation).ToItem)
                                       ?? (diagramElement as ConcreteRelation).ToItem?.Uid;
                    // Collects earlier relation clones whose ends map to the same template
                    // endpoints as this template relation.
                    var pairs = additionalItemsProcessings.Where(x =>
                    {
                        return x.Key is ConcreteRelation relation &&
                               (roleElementUids.GetValueOrDefault(relation.FromItem) ?? relation.FromItemId) ==
                               roleFromItemId &&
                               (roleElementUids.GetValueOrDefault(relation.ToItem) ?? relation.ToItemId) ==
                               roleToItemId;
                    }).ToList();
                    var fromPair = pairs
                        .Where(x => x.Key is ConcreteRelation relation
                                    && roleElementUids.GetValueOrDefault(relation.FromItem)
                                    == newItemRoleId
                                    && !x.Value.FromItemProcessed)
                        .FirstOrDefault();
                    var toPair = pairs
                        .Where(x => x.Key is ConcreteRelation relation
                                    && roleElementUids.GetValueOrDefault(relation.ToItem)
                                    == newItemRoleId
                                    && !x.Value.ToItemProcessed)
                        .FirstOrDefault();
                    // A matching clone whose end for newItem's role is still unset is preferred,
                    // with the From end checked first, so one relation clone receives both of its
                    // ends instead of being cloned twice.
                    if (fromPair.Key != null)
                    {
                        element = fromPair.Key;
                        info = fromPair.Value;
                    }
                    else if (toPair.Key != null)
                    {
                        element = toPair.Key;
                        info = toPair.Value;
                    }
                    else
                    {
                        // Cloning starts from the last clone of this template when there is one,
                        // mirroring how repeated role instances are cloned.
                        element = cloner.Clone(lastClone ?? diagramElement);
                        lastClones[diagramElement] = element;
                        allItems.Add(element);
                        info = new ProcessingInfo();
                        additionalItemsProcessings.Add(element, info);
                        element.InitializeLists();
                        element.ModelElement.InitializeLists();
                        element.ModelElement.Base.InitializeLists();
                        element.BaseElement.InitializeLists();
                        instanceItems.Add(element.Uid, element);
                        // When instanceIndex has reached the role's template count, the new clone
                        // is also bound to every single-instance element.
                        if (instanceIndex >= role.Items.Count)
                        {
                            foreach (var singleInstanceItem in singleInstanceElements)
                            {
                                element.BindReference(singleInstanceItem.Value);
                            }
                        }
                    }
                }

                element.BindReference(newItem);
                // Once bound to an instance, the template no longer counts as an unrelated item,
                // so it is not added a second time as-is.
                unrelatedHelpItems.Remove(diagramElement.Uid);
                if (element is ConcreteRelation cr && diagramElement is ConcreteRelation crInstance)
                {
                    // An end whose template matches newItem's template is pointed at newItem and
                    // marked processed.
                    if (crInstance.FromItem?.Uid == roleElementUids[newItem])
                    {
                        cr.FromItem = newItem;
                        if (info != null) info.FromItemProcessed = true;
                    }
                    
                    if (crInstance.ToItem?.Uid == roleElementUids[newItem])
                    {
                        cr.ToItem = newItem;
                        if (info != null) info.ToItemProcessed = true;
                    }

                    // An end that still refers to something outside allItems is redirected to the
                    // latest clone of its template endpoint and marked processed.
                    if (!allItems.Contains(cr.FromItem) && crInstance.FromItem != null)
                    {
                        cr.FromItem = lastClones.GetValueOrDefault(crInstance.FromItem);
                        if (info != null) info.FromItemProcessed = true;
                    }

                    if (!allItems.Contains(cr.ToItem) && crInstance.ToItem != null)
                    {
                        cr.ToItem = lastClones.GetValueOrDefault(crInstance.ToItem);
                        if (info != null) info.ToItemProcessed = true;
                    }
                }
            }
        }
    }

    // context
    private Dictionary<string, IConcreteDiagramElement> unrelatedHelpItems = new();
    private Dictionary<string, IConcreteDiagramElement> singleInstanceElements = new();
    private Dictionary<string, IConcreteDiagramElement> instanceItems = new();
    private Dictionary<IConcreteDiagramElement, DesignPatternRole> instanceItemRoles = new();
    private List<IConcreteDiagramElement> allItems = [];
    private int instanceIndex = 0;
    private List<IConcreteDiagramElement> addedItems = [];
    /// <summary>
    /// Maps each clone to the Uid of the template item it came from.
    /// </summary>
    private Dictionary<IConcreteDiagramElement, string> roleElementUids = new();
    /// <summary>
    /// Maps each template item to its most recent clone; later copies are cloned from this entry.
    /// </summary>
    private Dictionary<IConcreteDiagramElement, IConcreteDiagramElement> lastClones = new();
    /// <summary>
    /// Tracks, for each relation clone created here, whether its From and To ends have been
    /// assigned.
    /// </summary>
    private Dictionary<IConcreteDiagramElement, ProcessingInfo> additionalItemsProcessings = new();

    /// <summary>
    /// Moves the current instanceItems into the field addedItems and starts a fresh instanceItems
    /// for the next batch.
    /// </summary>
    private void AddItemsToDiagram(Diagram diagram)
    {
        // This local list shadows the field, which is why the field is written through
        // this.addedItems.
        List<IConcreteDiagramElement> addedItems;
        addedItems = instanceItems.Values.ToList();
        foreach (var addedItem in addedItems)
        {
            addedItem.ResumeLayoutWithoutUpdating();
            // Relations with a missing end are not added, and since instanceItems is reset below
            // they are dropped from this batch.
            if (addedItem is ConcreteRelation relation &&
                (relation.FromItem == null || relation.ToItem == null))
            {
                continue;
            }

            if (!singleInstanceElements.ContainsKey(addedItem.Uid))
                this.addedItems.Add(addedItem);
        }

        instanceItems = new Dictionary<string, IConcreteDiagramElement>();
    }
}
