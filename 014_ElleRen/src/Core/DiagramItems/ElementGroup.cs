/*
 * Acts as a diagram element that stands in for other concrete diagram elements: drawing, hit
 * testing, searching, field lookup, binding and persistence all go through the grouped members.
 * When the group's bounds change, each member is restored to a snapshot and rescaled from it. The
 * snapshot is the group bounds in originalGroupBounds plus one layout memento per member in
 * originalBounds, so every resize starts from the same baseline. The snapshot is retaken whenever
 * the member list is assigned or layout data is loaded. Temporary groups also push their own
 * rotation onto members.
 */
using GarreTix.Common.Assertions;
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Diagrams.Layout;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Extensions;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Searching;
using ElleRen.ProjectXml;
using ElleRen.Synchro.ExtensionMethods;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems;

/// <summary>
/// Represents a hierarchical layered element that can unify several model elements and also visual concrete items.
/// </summary>
[Serializable]
public class ElementGroup : ConcreteDiagramElement, IBindableFromDiagram, IBindableFromProject
{
    #region Fields

    /// <summary>
    /// Members of the group; each gets ParentElementGroup set to this group when added through the
    /// GroupedElements setter or loaded from XML.
    /// </summary>
    private NotifyingList<ConcreteDiagramElementBase> groupedElements;
    /// <summary>
    /// Group bounds at snapshot time; the reference rectangle that member and relation geometry is
    /// scaled from.
    /// </summary>
    private RectangleF originalGroupBounds;
    /// <summary>
    /// Full layout memento of each member at snapshot time; a member without an entry is neither
    /// restored nor rescaled.
    /// </summary>
    private NotifyingDictionary<ConcreteDiagramElementBase, LocationSizeMemento> originalBounds;

    #endregion

    #region Properties

    public IList<IConcreteDiagramElement> GroupedElements
    {
        // Builds a new list of specifications on each call, so adding to or removing from the
        // returned list does not change the group.
        get { return groupedElements.Select(x => x.Specification).ToList(); }
        set
        {
            // The list must be replaced before UpdateGroupedElementBounds, which computes the
            // union bounds and the snapshot from groupedElements.
            groupedElements.Set(value.GetBases(), false);
            UpdateGroupedElementBounds();
            foreach (var element in groupedElements)
            {
                element.ParentElementGroup = this;
            }
        }
    }

    public RectangleF OriginalGroupBounds
    {
        get { return originalGroupBounds; }
        private set
        {
            // Skips the write and the notification when the value is unchanged or the instance is
            // locked.
            if (originalGroupBounds != value && !IsLockedInstance())
            {
                originalGroupBounds = value;
                OnPropertyChanged(value);
            }
        }
    }

    public NotifyingDictionary<ConcreteDiagramElementBase, LocationSizeMemento> OriginalBounds
    {
        get { return originalBounds; }
        private set
        {
            if (originalBounds != value && !IsLockedInstance())
            {
                // Copies the entries into the existing dictionary instead of replacing the field's
                // reference.
                originalBounds.Set(value, false);
                OnPropertyChanged(value);
            }
        }
    }

    #endregion

    #region Constructors

    protected ElementGroup() { }

    public ElementGroup(ModelElement abstractGroup, RectangleF bounds) : base(abstractGroup, bounds) { }

    public ElementGroup(Project project, string name)
        : base(new AbstractElementGroup(project, name), false)
    {
    }

    /// <summary>
    /// Assigning GroupedElements makes the group bounds the union of the items and records the
    /// snapshot that later resizes scale from.
    /// </summary>
    public ElementGroup(Project project, string name, bool isTemporary, IEnumerable<IConcreteDiagramElement> items)
        : base(new AbstractElementGroup(project, name), false)
    {
        IsTemporary = isTemporary;
        GroupedElements = new List<IConcreteDiagramElement>(items);
    }

    public ElementGroup(Project project, string name, RectangleF bounds) : base(new AbstractElementGroup(project, name), bounds) { }

    #endregion

    public override void InitializeLists()
    {
        base.InitializeLists();

        // Creates each list only when it is null, so a repeated call keeps existing contents.
        groupedElements ??= new NotifyingList<ConcreteDiagramElementBase>(this, nameof(groupedElements));
        originalBounds ??= new NotifyingDictionary<ConcreteDiagramElementBase, LocationSizeMemento>(this, nameof(originalBounds));
    }

    /// <summary>
    /// The group draws nothing of its own; only members are drawn, in list order.
    /// </summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        foreach (var element in groupedElements)
        {
            element.Specification.Draw(drawer, param);
        }
    }

    /// <summary>
    /// A hit needs a member under the point; empty space inside the group rectangle does not count
    /// here, unlike the background test below that uses the whole Bounds.
    /// </summary>
    public override bool ContainsPoint(Point point, bool ignoreLabels)
    {
        foreach (var element in groupedElements)
        {
            if (element.Specification.ContainsPoint(point, ignoreLabels))
            {
                return true;
            }
        }

        return false;
    }

    protected override bool ContainsPointOnBackgroundInternal(Point point)
    {
        return Bounds.Contains(point);
    }

    /// <summary>
    /// After a container moves the group, members are re-laid out so they follow the group.
    /// </summary>
    protected override void OnUpdatedLocationByContainer()
    {
        base.OnUpdatedLocationByContainer();

        var newGroupBounds = GetCurrentGroupBounds();
        UpdateGroupedElementsLayout(newGroupBounds);
    }

    /// <summary>
    /// currentGroupBounds is the union of the members before they move. If the user resized the
    /// group from 100x50 to 200x50, Bounds is already 200x50 while the union is still 100x50, so
    /// the members are rescaled.
    /// </summary>
    public override void OnBoundsChanged(RectangleF previousBounds)
    {
        var currentGroupBounds = GetCurrentGroupBounds();

        if (!currentGroupBounds.Equals(previousBounds) || !currentGroupBounds.Equals(Bounds))
        {
            UpdateGroupedElementsLayout(currentGroupBounds);
        }

        // Bounds are reset to the members' union afterwards, so the group rectangle always matches
        // its members rather than the requested rectangle.
        SetBoundsWithoutRecalculation(GetCurrentGroupBounds());

        base.OnBoundsChanged(previousBounds);
    }

    /// <summary>
    /// Suspends layout on members and on every item they affect. Restores each member to its
    /// snapshot, then scales entities, nested items and relations to the group's current Bounds and
    /// recomputes the group bounds. Then applies container layouts, invalidates, resumes and
    /// performs layout, refreshing relations last.
    /// </summary>
    private void UpdateGroupedElementsLayout(RectangleF currentBounds)
    {
        var abstractElements = new HashSet<IConcreteDiagramElement>();
        foreach (var element in groupedElements)
        {
            // Passing the growing set as the evaluated set keeps items that were already collected
            // from being walked again.
            abstractElements.UnionWith(element.Specification.GetAllChangeAffectedItems(abstractElements));
            element.LayoutSuspended = true;
        }

        // Members are removed so the later passes over the affected items do not suspend, resume
        // or lay out a member twice.
        abstractElements.ExceptWith(groupedElements.Select(x => x.Specification));
        foreach (var element in abstractElements)
        {
            element.LayoutSuspended = true;
        }

        // Restoring the snapshot first makes scaling start from the original geometry, not from
        // the result of an earlier resize.
        foreach (var element in groupedElements)
        {
            if (originalBounds.TryGetValue(element, out var originalBoundsMemento))
            {
                element.SetMemento(originalBoundsMemento);
            }
        }

        foreach (var entity in groupedElements)
        {
            UpdateEntityBounds(entity, currentBounds, Bounds);
            entity.RefreshLayout();
        }

        // Non-relation entities: without a container layout the relative positions of nested items
        // are recomputed from the new bounds; with one, that layout is reset.
        foreach (var entity in groupedElements.Where(x => !x.Is<ConcreteRelation>()))
        {
            if (entity.ContainerLayout == null)
            {
                entity.Specification.UpdateRelativeLocationsOfNestedItems();
            }
            else
            {
                entity.ContainerLayout?.ResetElementsLayout();
            }
        }

        // Relations are transformed after the entities they connect have been moved.
        foreach (var relationship in groupedElements.Where(x => x.Is<ConcreteRelation>()))
        {
            UpdateRelationBounds(relationship.Get<ConcreteRelation>(), currentBounds, Bounds);
        }

        // Group bounds are recomputed before container layouts run, so those layouts see the
        // group's final rectangle.
        SetBoundsWithoutRecalculation(GetCurrentGroupBounds());

        foreach (var entity in groupedElements)
        {
            if (entity.Specification.IsContainer)
            {
                if (entity.ContainerLayout == null)
                {
                    entity.Specification.UpdateNestedItemsLocation();
                }
                else
                {
                    entity.ContainerLayout.ApplyLayout();
                }
            }
        }

        foreach (var entity in groupedElements)
        {
            entity.Specification.InvalidateLayout();
        }

        // Every element is resumed with false before any PerformLayout call, so no layout runs
        // while other items are still suspended.
        foreach (var element in groupedElements)
        {
            element.ResumeLayout(false);
        }

        foreach (var element in abstractElements)
        {
            element.ResumeLayout(false);
        }

        foreach (var element in groupedElements)
        {
            element.PerformLayout();
        }

        foreach (var element in abstractElements)
        {
            element.PerformLayout();
        }

        // Relations are refreshed last, after their endpoints and containers have settled.
        foreach (var relationship in groupedElements.Where(x => x.Is<ConcreteRelation>()))
        {
            relationship.RefreshLayout();
        }
    }

    /// <summary>
    /// Rescales one level of members, then recurses into the members of allGroupedElements whose
    /// container lies in this level. Recursion ends when a level is empty.
    /// </summary>
    private void UpdateGroupedElementsLayout(IList<ConcreteDiagramElementBase> groupedElements, IList<ConcreteDiagramElementBase> allGroupedElements,
        RectangleF currentBounds)
    {
        if (groupedElements.Count == 0) return;

        foreach (var entity in groupedElements)
        {
            UpdateEntityBounds(entity, currentBounds, Bounds);
        }

        foreach (var entity in groupedElements.Where(x => !x.Is<ConcreteRelation>()))
        {
            entity.Specification.UpdateRelativeLocationsOfNestedItems();
        }

        foreach (var relationship in groupedElements.Where(x => x.Is<ConcreteRelation>()))
        {
            UpdateRelationBounds(relationship.Get<ConcreteRelation>(), currentBounds, Bounds);
        }

        var groupedElementsHashSet = new HashSet<ConcreteDiagramElementBase>(groupedElements);
        // A member belongs to the next level when its container's base element is in the current
        // level.
        var subGroupedElements = allGroupedElements.Where(x => x.Container != null && groupedElementsHashSet.Contains(x.Container?.BaseElement)).ToList();
        UpdateGroupedElementsLayout(subGroupedElements, allGroupedElements, currentBounds);
    }

    /// <summary>
    /// Skips items that cannot be moved or have no snapshot; otherwise maps the item's snapshotted
    /// bounds and preferred bounds from originalGroupBounds into newBounds.
    /// </summary>
    private void UpdateEntityBounds(ConcreteDiagramElementBase item, RectangleF currentBounds, RectangleF newBounds)
    {
        if (!item.CanBeMoved()) return;

        if (originalBounds.TryGetValue(item, out var memento))
        {
            var itemBounds = memento.Bounds;
            var itemPreferredBounds = memento.PreferredBounds;
            item.UpdateBoundsWithinGroup(originalGroupBounds, itemBounds, itemPreferredBounds, newBounds);
        }
    }

    private void UpdateRelationBounds(ConcreteRelation relationship, RectangleF currentBounds, RectangleF newBounds)
    {
        if (relationship.IsPositionLocked)
        {
            return;
        }

        if (originalBounds.ContainsKey(relationship.BaseElement))
        {
            // Restores the relation's snapshotted points so the transform applies to the original
            // geometry.
            relationship.SetMemento(originalBounds[relationship.BaseElement]);
            // Each scale factor is the rounded new size divided by the rounded original size, e.g.
            // a width going from 100 to 200 gives scaleX 2.
            var scaleX = Math.Round((float)newBounds.Width) / Math.Round((float)originalGroupBounds.Width);
            var scaleY = Math.Round((float)newBounds.Height) / Math.Round((float)originalGroupBounds.Height);
            // With Append each step follows the previous one. If the original group is at (10,20)
            // and the new one at (30,20) with scale (2,1), the point (60,30) becomes (50,10), then
            // (100,10), then (130,30).
            var relationMatrix = new Matrix();
            relationMatrix.Translate(-originalGroupBounds.X, -originalGroupBounds.Y);
            relationMatrix.Scale((float)scaleX, (float)scaleY, MatrixOrder.Append);
            relationMatrix.Translate(newBounds.X, newBounds.Y, MatrixOrder.Append);
            relationship.TransformAllPoints(relationMatrix);
        }
    }

    #region Static members

    /// <summary>
    /// Returns the result of recalculation of the bounds of this group based on the bounds of its grouped elements.
    /// </summary>
    public RectangleF GetCurrentGroupBounds()
    {
        // Union of the members' bounds within the group, through GetGroupBounds.
        return GetGroupBounds(groupedElements);
    }

    /// <summary>
    /// Returns the result of recalculation of the core bounds of this group based on the core bounds of its grouped elements.
    /// </summary>
    public RectangleF GetCurrentGroupCoreBounds()
    {
        return GetGroupCoreBounds(groupedElements);
    }

    /// <summary>
    /// Calculates the bounds of a group.
    /// </summary>
    public static RectangleF GetGroupBounds(IEnumerable<IConcreteDiagramElement> elements)
    {
        return GetGroupBounds(elements.Select(x => x.BaseElement));
    }

    /// <summary>
    /// Calculates the bounds of a group.
    /// </summary>
    public static RectangleF GetGroupBounds(IEnumerable<ConcreteDiagramElementBase> elements)
    {
        // Null or empty input gives RectangleF.Empty, and null members are ignored.
        if (elements == null || !elements.Any())
        {
            return RectangleF.Empty;
        }

        // The query is deferred, so GetElementBoundsWithinGroup is re-evaluated for each of the
        // Any, Min and Max calls below.
        var offsettedBounds = elements.Where(x => x != null).Select(x => x.GetElementBoundsWithinGroup());
        if (!offsettedBounds.Any())
        {
            return RectangleF.Empty;
        }

        float left = offsettedBounds.Min(x => x.X);
        float top = offsettedBounds.Min(x => x.Y);
        float right = offsettedBounds.Max(x => x.Right);
        float bottom = offsettedBounds.Max(x => x.Bottom);

        var resultBounds = RectangleF.FromLTRB(left, top, right, bottom);
        // Width and height are forced to at least 1; a single vertical line at x=5 gives a
        // rectangle of width 1 instead of 0.
        if (resultBounds.Width <= 0)
        {
            resultBounds.Width = 1;
        }

        if (resultBounds.Height <= 0)
        {
            resultBounds.Height = 1;
        }

        return resultBounds;
    }

    /// <summary>
    /// Calculates the core bounds of a group.
    /// </summary>
    public static RectangleF GetGroupCoreBounds(IEnumerable<ConcreteDiagramElementBase> elements)
    {
        // Relations are left out of the core bounds; when the group holds only relations, the full
        // bounds are returned instead.
        if (elements == null || !elements.Any())
        {
            return RectangleF.Empty;
        }

        var offsettedBounds = elements.Where(x => x != null && !x.Is<ConcreteRelation>()).Select(x => x.GetElementBoundsWithinGroup());
        if (!offsettedBounds.Any())
        {
            return GetGroupBounds(elements);
        }

        float left = offsettedBounds.Min(x => x.X);
        float top = offsettedBounds.Min(x => x.Y);
        float right = offsettedBounds.Max(x => x.Right);
        float bottom = offsettedBounds.Max(x => x.Bottom);

        var resultBounds = RectangleF.FromLTRB(left, top, right, bottom);
        if (resultBounds.Width <= 0)
        {
            resultBounds.Width = 1;
        }

        if (resultBounds.Height <= 0)
        {
            resultBounds.Height = 1;
        }

        return resultBounds;
    }

    /// <summary>
    /// Takes each non-null item's full layout memento; null input gives an empty dictionary, and a
    /// duplicate item makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<ConcreteDiagramElementBase, LocationSizeMemento> GetOriginalBounds(IList<ConcreteDiagramElementBase> items)
    {
        Dictionary<ConcreteDiagramElementBase, LocationSizeMemento> boundsDictionary = new Dictionary<ConcreteDiagramElementBase,LocationSizeMemento>();
        if (items == null)
        {
            return boundsDictionary;
        }

        foreach (var item in items)
        {
            if (item != null)
            {
                boundsDictionary.Add(item, item.GetFullLayoutMemento());
            }
        }

        return boundsDictionary;
    }

    #endregion

    /// <summary>
    /// Members are written inside a group-items element; SetDetailsFromXElement reads the item
    /// children of that element back.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
        xw.Writer.WriteStartElement("group-items");

        foreach (ConcreteDiagramElementBase item in groupedElements)
        {
            item?.Save(xw);
        }

        xw.Writer.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        // Expects a group-items child under elem.
        var elementsXElem = elem.Element("group-items").Elements("item");
        foreach (var itemXElem in elementsXElem)
        {
            var item = ConcreteDiagramElementBase.Load(reader, ParentDiagram, itemXElem);
            // Items that fail to load are skipped; each loaded item is added and told its parent
            // group.
            if (item != null)
            {
                groupedElements.Add(item);
                item.ParentElementGroup = this;
            }
        }
    }

    protected override void LoadLayoutData(XElement elem)
    {
        base.LoadLayoutData(elem);

        // The snapshot is retaken from the loaded layout, so later resizes scale from the saved
        // geometry. The field is assigned directly, without the property's notification or lock
        // check.
        originalGroupBounds = Bounds;
        originalBounds.Set(GetOriginalBounds(groupedElements), false);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        // Item details use the same parsing as SetDetailsFromXElement.
        SetDetailsFromXElement(reader, elem);
    }

    public bool BindToEntities(Project project)
    {
        var isAllBound = true;
        foreach (var element in GroupedElements)
        {
            if (element is IBindableFromProject bindable)
            {
                // Using &= still binds every member after one fails. The result is true only if
                // all bindable members bound; members that are not bindable are ignored, and an
                // empty group returns true.
                isAllBound &= bindable.BindToEntities(project);
            }
        }

        return isAllBound;
    }

    /// <summary>
    /// Same as the project overload, but binds members against a diagram.
    /// </summary>
    public bool BindToEntities(Diagram diagram)
    {
        var isAllBound = true;
        foreach (var element in GroupedElements)
        {
            if (element is IBindableFromDiagram bindable)
            {
                isAllBound &= bindable.BindToEntities(diagram);
            }
        }

        return isAllBound;
    }

    public override void UpdateAfterDeserialization(IReadOnlyList<IConcreteDiagramElement> elements, Project project, bool reuseExistingModel, 
        IReadOnlyDictionary<IModelElement, string> originalIds)
    {
        base.UpdateAfterDeserialization(elements, project, reuseExistingModel, originalIds);

        foreach (var element in groupedElements)
        {
            // Each member is updated in turn, and a member with a model element has it added to
            // the project's repository.
            element.Specification.UpdateAfterDeserialization(elements, project, reuseExistingModel, originalIds);
            if (element.ModelElement != null)
            {
                project.AddElementToRepository(element.ModelElement);
            }
        }
    }

    public override void UpdateRelationsAfterBoundsChanged(HashSet<IConcreteDiagramElement> elements, HashSet<ConcreteRelation> updated, PointF startLocation, 
        PointF endLocation, LocationSizeMemento savedState)
    {
        // First pass puts every grouped relation into updated and registers each member with its
        // model element, so both are in place before any member's own update runs in the second
        // pass.
        foreach (var element in groupedElements)
        {
            if (element.Is<ConcreteRelation>())
            {
                updated.Add(element.Get<ConcreteRelation>());
            }

            element.ModelElement?.RegisterConcreteItem(element.Specification);
        }

        foreach (var element in groupedElements)
        {
            element.UpdateRelationsAfterBoundsChanged(elements, updated, startLocation, endLocation, savedState);
        }
    }

    public override HashSet<IConcreteDiagramElement> GetAllChangeAffectedItems(HashSet<IConcreteDiagramElement> evaluatedElements)
    {
        // The result holds this group plus everything its members affect. The shared
        // evaluatedElements set stops a member reached through several paths from being expanded
        // twice.
        HashSet<IConcreteDiagramElement> result = new HashSet<IConcreteDiagramElement>();
        if (!result.Contains(this))
        {
            result.Add(this);
        }

        foreach (var element in groupedElements)
        {
            if (!evaluatedElements.Contains(element.Specification))
            {
                evaluatedElements.Add(element.Specification);
                foreach (var childElem in element.Specification.GetAllChangeAffectedItems(evaluatedElements))
                {
                    if (!result.Contains(childElem))
                    {
                        result.Add(childElem);
                    }
                }
            }
        }

        return result;
    }

    #region Hierarchical processing and searching

    /// <summary>
    /// Depth-first search through nested groups; returns the first member whose Iid matches, or
    /// null.
    /// </summary>
    internal IConcreteDiagramElement GetItemByIid(string iid)
    {
        foreach (var element in groupedElements)
        {
            if (element.Iid == iid)
            {
                return element.Specification;
            }

            if (element.Is<ElementGroup>())
            {
                var childItem = element.Get<ElementGroup>().GetItemByIid(iid);
                if (childItem != null)
                {
                    return childItem;
                }
            }
        }

        return null;
    }

    public override DiagramNavigableField GetField(IElementField field)
    {
        foreach (var elem in groupedElements)
        {
            // The first member, in list order, that returns a field wins.
            var navField = elem.Specification.GetField(field);
            if (navField != null)
            {
                return navField;
            }
        }

        return null;
    }

    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
    {
        foreach (var elem in groupedElements)
        {
            // Same first-match rule as GetField, applied to a location.
            var navField = elem.Specification.GetFieldAt(location);
            if (navField != null)
            {
                return navField;
            }
        }

        return null;
    }

    #endregion

    public override void RefreshLayout()
    {
        // The group's own layout is refreshed before each member's.
        base.RefreshLayout();

        foreach (var element in groupedElements)
        {
            element.RefreshLayout();
        }
    }

    public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
    {
        var memento = base.GetLayoutMemento(grip);
        // CoreBounds in the memento is replaced with the union of the non-relation members.
        memento.CoreBounds = GetCurrentGroupCoreBounds();
        return memento;
    }

    public override List<FirmlyConnectedElementInfo> GetFirmlyConnectedElements(bool includeNested = false)
    {
        var result = new List<FirmlyConnectedElementInfo>();
        foreach (var element in groupedElements)
        {
            // Results are concatenated without removing duplicates.
            var elementResult = element.GetFirmlyConnectedElements(includeNested);
            result.AddRange(elementResult);
        }

        return result;
    }

    public bool ContainsElement(ConcreteDiagramElementBase element)
    {
        // Matches direct members, then searches nested groups recursively.
        return groupedElements.Contains(element) || groupedElements.Any(x =>
        {
            if (x.Specification is ElementGroup group)
            {
                return group.ContainsElement(element);
            }

            return false;
        });
    }

    public void UpdateGroupedElementBounds()
    {
        // Bounds must be set first, because originalGroupBounds is copied from Bounds two lines
        // later. These fields are written directly, so no change notification is raised.
        SetBoundsWithoutRecalculation(GetCurrentGroupBounds());
        originalBounds.Set(GetOriginalBounds(groupedElements), false);
        originalGroupBounds = Bounds;
    }

    public override void OnParentDiagramChanged(Diagram parentDiagram)
    {
        base.OnParentDiagramChanged(parentDiagram);

        foreach (var element in groupedElements)
        {
            // Members follow the group into the new parent diagram.
            element.ParentDiagram = parentDiagram;
        }
    }

    public override void ResumeContainerLayouts(bool recalculate = false, PointF boundsCorrection = new PointF(), bool applyRotationOffsets = true)
    {
        // Members' nested items are relocated and their container layouts resumed before the
        // group's own.
        foreach (var element in GroupedElements)
        {
            if (element is ConcreteDiagramElement concrete)
            {
                concrete.UpdateNestedItemsLocation();
                concrete.ContainerLayout?.Resume(recalculate, boundsCorrection, applyRotationOffsets);
            }
        }

        base.ResumeContainerLayouts(recalculate, boundsCorrection, applyRotationOffsets);
    }

    public override void SuspendContainerLayouts()
    {
        // Members are suspended before the group's own container layouts.
        foreach (var element in GroupedElements)
        {
            if (element is ConcreteDiagramElement concrete)
            {
                concrete.SuspendContainerLayouts();
            }
        }

        base.SuspendContainerLayouts();
    }

    public override void RotateTo(float angle, LocationSizeMemento memento, GridSettings gridSettings, ChangeBoundsSettings settings)
    {
        base.RotateTo(angle, memento, gridSettings, settings);
        // Only temporary groups pass their rotation on to members.
        if (IsTemporary)
        {
            ApplyTransformationToGroupedElements();
        }
    }

    private Matrix GetTransformMatrixWithinTemporaryGroup(ConcreteDiagramElementBase element)
    {
        // Starts from the group transform, or identity, and adds the element's own rotation around
        // its temporary absolute center if set, else around its bounds center offset by its
        // relative rotation center.
        var matrix = GetTransformMatrix() ?? new Matrix();
        if (element.AbsoluteTemporaryRotationCenter.HasValue)
        {
            matrix.RotateAt(element.RotationAngle, element.AbsoluteTemporaryRotationCenter.Value);
        }
        else
        {
            matrix.RotateAt(element.RotationAngle, DrawingUtils.OffsetPoint(element.Bounds.GetCenterOfRectangle(), element.RelativeRotationCenter));
        }

        return matrix;
    }

    public void ApplyTransformationToGroupedElements()
    {
        var elementsHashSet = new HashSet<ConcreteDiagramElementBase>(groupedElements);
        // Members are taken outer nesting level first. Relations are skipped, and so are members
        // whose container is also a member.
        foreach (var element in groupedElements.OrderBy(x => x.GetNestingLevel()))
        {
            if (element.Specification is ConcreteRelation)
            {
                continue;
            }

            if (!elementsHashSet.Contains(element.Container?.BaseElement))
            {
                var matrixElements = GetTransformMatrixWithinTemporaryGroup(element).Elements;
                // The angle is atan2 of the matrix's second and first elements in degrees, rounded
                // to 4 decimals; a group rotation of 30 plus an element rotation of 60 gives
                // atan2(1,0), which is 90.
                var newRotationAngle = (float)Math.Round((float)(Math.Atan2(matrixElements[1], matrixElements[0]) * (180 / Math.PI)), 4);

                var matrix = GetTransformMatrix() ?? new Matrix();
                // Only the group transform moves the center; the new Location is that point minus
                // half the size. A 40x20 element whose center maps to (100,100) gets location
                // (80,90).
                var locationPoints = new PointF[]{ element.Bounds.GetCenter() };
                matrix.TransformPoints(locationPoints);

                element.RotationAngle = newRotationAngle;

                var newLocation = locationPoints[0];
                newLocation -= new SizeF(element.Size.Width / 2f, element.Size.Height / 2f);
                element.Location = newLocation;
            }
        }
    }

    public override SearchInfo Search(SearchRequest request)
    {
        // Results of the group's own search are combined with those of each member.
        var info = base.Search(request);
        foreach (var subItem in groupedElements)
        {
            info.Add(subItem.Specification.Search(request));
        }

        return info;
    }

    public override DiagramNavigableField GetDefaultField()
    {
        // A group has no default field of its own.
        return null;
    }

    public override void ChangeBoundsOnUserAction(RectangleF newBounds, bool isFinalPosition)
    {
        // After the base change, each member is told the new group bounds and whether they are
        // final.
        base.ChangeBoundsOnUserAction(newBounds, isFinalPosition);
        foreach (var item in groupedElements)
        {
            item.Specification.NotifyGroupBoundsChanged(newBounds, isFinalPosition);
        }
    }

    public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
    {
        base.OnContainerChanged(oldContainer);
    }

    public static IEnumerable<IConcreteDiagramElement> GetGroupsAndUngroupedElements(List<IConcreteDiagramElement> elements)
    {
        // Each group is replaced by itself plus all nested members. The HashSet drops duplicates
        // and does not keep input order.
        var result = new HashSet<IConcreteDiagramElement>();
        foreach (var element in elements)
        {
            if (element is ElementGroup group)
            {
                result.UnionWith(group.GetGroupsAndAllGroupedElements());
            }
            else
            {
                result.Add(element);
            }
        }

        return result;
    }

    /// <summary>
    /// Recurses through nested groups, collecting every group and member once.
    /// </summary>
    public IEnumerable<IConcreteDiagramElement> GetGroupsAndAllGroupedElements()
    {
        var result = new HashSet<IConcreteDiagramElement>();
        result.Add(this);
        foreach (var element in groupedElements)
        {
            result.Add(element.Specification);
            if (element.Specification is ElementGroup group)
            {
                result.UnionWith(group.GetGroupsAndAllGroupedElements());
            }
        }

        return result;
    }
}
