/*
 * Builds undoable diagram edits, each returned as a CombinedCommand that wraps a list of smaller
 * commands in the order they are queued, or null where a builder finds nothing to do. The relation
 * builders compare the model relations of shown elements with the relations already drawn and
 * queue an add for each missing one whose two ends are both on the diagram. SplitDiagram deletes a
 * diagram and rebuilds each separated graph of it as a new diagram. SwapElements trades two
 * elements' centers. SplitRelationshipAndConnectElement rewires a relation that an item lands on,
 * so that it runs into the item and a cloned relation runs out of it.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Core.Algorithms.Model;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.Geometry;
using ElleRen.Core.Layouts;
using ElleRen.Core.Utils;

namespace ElleRen.Core.Diagramming.CommandBuilders
{
    public static class DiagramCommandBuilder
    {
        /// <summary>
        /// Scans every non-relation element of the diagram; a null diagram or one with nothing
        /// missing gives null.
        /// </summary>
        public static Command BuildAddAllRelationshipsCommand(Diagram diagram)
        {
            if (diagram != null)
            {
                // Holds the model relations already drawn and grows as adds are queued, so a
                // relation reached from both of its ends is added once: for a missing A–B
                // relation, visiting A queues it and visiting B then filters it out.
                var allRelationships = diagram.AllElements
                    .Where(x => x is ConcreteRelation)
                    .Select(x => ((ConcreteRelation)x).ModelElement)
                    .ToList();
                var allElements = diagram.AllElements
                    .Where(x => !(x is ConcreteRelation))
                    .ToList();

                var commands = new List<Command>();
                foreach (var element in allElements)
                {
                    // Add missing relations
                    var missingRelations = element.ModelElement.Relations
                        .Where(x => !allRelationships.Any(y => y == x));

                    foreach (var missingRelation in missingRelations)
                    {
                        // A relation with either end not shown on this diagram is left out.
                        if (allElements.Any(x => x.ModelElement == missingRelation.FromItem) &&
                            allElements.Any(x => x.ModelElement == missingRelation.ToItem))
                        {
                            commands.Add(new AddConcreteElementToDiagramCommand(diagram, missingRelation));
                            allRelationships.Add(missingRelation);
                        }
                    }
                }

                // An empty list yields null, not an empty combined command, so callers must check
                // for null.
                if (commands.Count > 0)
                    return new CombinedCommand("AddAllRelationships", commands);
            }

            return null;
        }

        /// <summary>
        /// Works like the diagram overload but only follows the relations of the given elements.
        /// The ends are still looked up among all of the diagram's elements, and the diagram is
        /// taken from the first element, so all of the elements are expected to share it. Null or
        /// empty input gives null.
        /// </summary>
        public static Command BuildAddAllRelationshipsCommand(IEnumerable<IConcreteDiagramElement> elements)
        {
            if (elements != null && elements.Count() > 0)
            {
                var diagram = elements.First().ParentDiagram;
                var allRelationships = diagram.AllElements
                    .Where(x => x is ConcreteRelation)
                    .Select(x => ((ConcreteRelation)x).ModelElement)
                    .ToList();
                var allElements = diagram.AllElements
                    .Where(x => !(x is ConcreteRelation))
                    .ToList();

                var commands = new List<Command>();
                foreach (var element in elements)
                {
                    // Add missing relations
                    var missingRelations = element.ModelElement.Relations
                        .Where(x => !allRelationships.Any(y => y == x));

                    foreach (var missingRelation in missingRelations)
                    {
                        if (allElements.Any(x => x.ModelElement == missingRelation.FromItem) &&
                            allElements.Any(x => x.ModelElement == missingRelation.ToItem))
                        {
                            commands.Add(new AddConcreteElementToDiagramCommand(diagram, missingRelation));
                            allRelationships.Add(missingRelation);
                        }
                    }
                }

                if (commands.Count > 0)
                    return new CombinedCommand("AddElementMissingRelationships", commands);
            }

            return null;
        }

        /// <summary>
        /// Queues the deletion of the diagram and its elements, then one new diagram per separated
        /// graph. The graphs are found now from the current elements, because none of the queued
        /// commands has run yet.
        /// </summary>
        public static Command SplitDiagram(Diagram diagram)
        {
            var commands = new List<Command>();

            // Remove the old diagram
            commands.Add(new DeleteCommand(diagram.AllElements.ToList(), diagram));
            commands.Add(new DeleteDiagramCommand(new List<Diagram>() { diagram }, diagram.Project));

            // Split the diagram up into it's constituent graphs
            var result = new SeparatedGraphFinder().FindSeparatedGraphs(diagram.AllElements.ToList());

            // Add a new diagram for each graph
            int i = 1;
            foreach (var sepGraph in result)
            {
                // Create the new diagram
                var newDiagram = Diagram.CreateDiagramByTypeName(diagram.TypeName, diagram.Folder, diagram.Folder.GenerateUniqueId());
                // New diagrams go in the same folder with the same type and are numbered from 1,
                // for example Name_1 and Name_2.
                newDiagram.Name = diagram.Name + "_" + i;
                commands.Add(new AddNewDiagramCommand(diagram.Folder, newDiagram, false));
                commands.Add(new AddDiagramElementsCommand(newDiagram, sepGraph.Elements.ToList(), true));

                // Shift everything up and to the left as much as possible
                var minX = sepGraph.Elements.Min(x => x.Bounds.X);
                var minY = sepGraph.Elements.Min(x => x.Bounds.Y);
                // Moves the graph so its smallest X and Y become zero; with a minimum X of 40 and
                // a minimum Y of 15, it shifts by (-40, -15).
                commands.Add(new MoveCommand(sepGraph.Elements.ToList(), -minX, -minY));

                i++;
            }

            return new CombinedCommand("SplitDiagram", commands);
        }

        /// <summary>
        /// Swaps the places of two elements: each takes the other's center and keeps its own size.
        /// </summary>
        public static Command SwapElements(IConcreteDiagramElement first, IConcreteDiagramElement second)
        {
            // Both bounds are read before either command is built, so each new position comes from
            // the original places. For example, first (0,0,100,50) and second (200,100,40,20) give
            // first (170,85,100,50), whose center is second's old center (220,110).
            var firstBounds = first.Bounds;
            var secondBounds = second.Bounds;
            return new CombinedCommand("SwapElements", new List<Command>
            {
                new SetBoundsCommand(first, new RectangleF(secondBounds.X + (secondBounds.Width - firstBounds.Width) / 2, secondBounds.Y + (secondBounds.Height - firstBounds.Height) / 2, firstBounds.Width, firstBounds.Height)),
                new SetBoundsCommand(second, new RectangleF(firstBounds.X + (firstBounds.Width - secondBounds.Width) / 2, firstBounds.Y + (firstBounds.Height - secondBounds.Height) / 2, secondBounds.Width, secondBounds.Height))
            });
        }

        /// <summary>
        /// Uses the item's current bounds and does not ignore the item. A null item passes empty
        /// bounds, and the overload below then returns null.
        /// </summary>
        public static Command SplitRelationshipAndConnectElement(
            Command command, Diagram diagram, IConcreteDiagramElement createdItem)
        {
            return SplitRelationshipAndConnectElement(command, diagram, createdItem, createdItem?.Bounds ?? RectangleF.Empty, false);
        }

        /// <summary>
        /// Splits the relationship that the given bounds of the item intersect, as the item will
        /// stand once command has run; with ignoreItem the item at its present place is not
        /// counted among the intersecting elements (an element that is moved, not created).
        /// </summary>
        public static Command SplitRelationshipAndConnectElement(
            Command command, Diagram diagram, IConcreteDiagramElement createdItem, RectangleF bounds, bool ignoreItem)
        {
            // Only non-relation items can split a relation.
            if (createdItem == null)
                return null;

            if (createdItem is ConcreteRelation)
                return null;

            // Split a relationship that the newly added item intersects with and do not have a connection to
            var intersectingItems = diagram.GetAllIntersectingSelectableElements(bounds).Where(x => !ignoreItem || x != createdItem).ToList();
            // Acts only when exactly one selectable element meets the bounds and it is a relation.
            // With ignoreItem the item itself is excluded, so a moved item that overlaps only a
            // relation still counts as a single hit.
            if (intersectingItems.Count == 1 && createdItem != null)
            {
                var item = intersectingItems.FirstOrDefault();

                if (item is ConcreteRelation)
                {
                    var relation = (ConcreteRelation)item;
                    // The flattened line is cut at the bounds. Any result other than two pieces
                    // leaves the relation alone and falls through to null.
                    var splittedRelationshipLines = DrawingUtils.SplitPolyline(relation.GetFlattenPoints(), bounds);

                    if (splittedRelationshipLines.Count == 2)
                    {
                        var commands = new List<Command>();
                        // The passed command comes first, so the item is created or moved before
                        // the relation is rewired.
                        commands.Add(command);

                        var toItem = relation.ToItem;
                        // The old ToItem is kept for the second half. The points are cleared right
                        // away rather than by a command, and before the clone below, so the clone
                        // also starts with no points.
                        relation.AllPoints.Clear();

                        var firstPoints = splittedRelationshipLines[0].Points;
                        var secondPoints = splittedRelationshipLines[1].Points;
                        // For curves the halves come from the control points. The first half's
                        // last point and the second half's first point are then replaced by the
                        // flattened split's cut points, so both halves meet the item where the
                        // straight split did.
                        if (relation.LineStyle == LineStyle.Curve)
                        {
                            // Split the control points using the shape bounds
                            var splittedControlPoints = DrawingUtils.SplitPolyline(relation.ControlPoints, bounds);

                            // Make sure they start/end with the start/end points not the control points
                            splittedControlPoints[0].Points[splittedControlPoints[0].Points.Count - 1] = firstPoints.Last();
                            splittedControlPoints[1].Points[0] = secondPoints.First();

                            firstPoints = splittedControlPoints[0].Points;
                            secondPoints = splittedControlPoints[1].Points;
                        }

                        // Unlock it from the fields before doing this
                        commands.Add(new LockRelationPointsToAttributesCommand(new List<ConcreteRelation> { relation }, false));

                        // The original relation keeps its FromItem and becomes the first half,
                        // ending at the item.
                        commands.Add(new SetToItemCommand(relation, createdItem));
                        commands.Add(new SetRelationPointsCommand(relation, firstPoints));
                        commands.Add(new SetStartPointCommand(relation, firstPoints[0]));
                        commands.Add(new SetEndPointCommand(relation, firstPoints.Last()));

                        // Lock the first point to the shape
                        commands.Add(new LockRelationPointCommand(new List<ConcreteRelation> { relation },
                            RelationPointType.StartPoint, true));

                        // Lock the last point to the new element just added
                        commands.Add(new LockRelationPointCommand(new List<ConcreteRelation> { relation },
                            RelationPointType.EndPoint, true));

                        // Clone the relation
                        var newRelation = (ConcreteRelation)ObjectUtils.CloneObject(relation);

                        // Need to reset this otherwise the fields will overwrite the points
                        newRelation.LockedToFields = false;
                        ((ConcreteDiagramElement)newRelation).UpdateAfterDeserialization(new List<IConcreteDiagramElement> { newRelation }, diagram.Project, true, null);

                        // The clone becomes the second half, running from the item to the old
                        // ToItem. Its perimeter positions are recalculated from the new points
                        // before it is created on the diagram.
                        newRelation.FromItem = createdItem;
                        newRelation.ToItem = toItem;
                        newRelation.SetLinePoints(secondPoints);
                        newRelation.StartPoint = secondPoints[0];
                        newRelation.EndPoint = secondPoints.Last();
                        newRelation.CalculatePerimeterStartPosition(true);
                        newRelation.CalculatePerimeterEndPosition(true);
                        commands.Add(new CreateCommand(newRelation, diagram, ElementProjectVisibility.Diagram));

                        // We need to do this otherwise the link to model will be replaced by a new element copy
                        commands.Add(new SetToItemCommand(newRelation, toItem));

                        return new CombinedCommand("SplitRelationship", commands);
                    }
                }
            }

            // Reached when there is no single intersecting relation or the split does not give two
            // pieces.
            return null;
        }
    }
}
