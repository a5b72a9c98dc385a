/*
 * Splits model elements into groups linked through relations, relation ends, root owners and owned
 * items, or collects the single group reached from one given element. Both public methods run the
 * same walk: a work list of cursor items is drained from its end, each item is offered to the
 * graph through AddElementToGraph, and so is everything it links to. AddElementToGraph is the only
 * gate. An element joins the graph and the work list only while it is still in the caller's copy
 * of the remaining items, and it leaves that copy at once. So no element lands in two graphs, and
 * an element that is not in the input list never joins any graph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Algorithms.Model
{
    public class SeparatedModelGraphFinder
    {
        /// <summary>
        /// Returns one graph per connected group, and together they cover every element of items;
        /// an empty list gives an empty result. Example: if A's Relations holds a relation whose
        /// ToItem is B, and C has no links, the first pass seeds at A and pulls in B, and the
        /// second pass seeds at C, giving two graphs.
        /// </summary>
        public List<SeparatedModelGraph> FindSeparatedGraphs(List<IModelElement> items)
        {
            List<SeparatedModelGraph> graphs = new List<SeparatedModelGraph>();

            // a copy the items (to keep track of remaining items)
            var remainingItems = new List<IModelElement>(items);

            // loop while there are more element in the
            // list that need to be assigned to a graph
            while (remainingItems.Count > 0)
            {
                var graph = new SeparatedModelGraph();

                // The seed is still in remainingItems, so its own AddElementToGraph call removes
                // it; each outer pass therefore shrinks the list by at least one, which ends the
                // outer loop.
                var cursor = remainingItems[0];

                var cursorItems = new List<IModelElement>();
                cursorItems.Add(cursor);

                // Runs until the work list is empty, that is, until no added element is left whose
                // links have not been followed.
                while (cursorItems.Count > 0)
                {
                    // The loop walks downward from the count taken on entry. Items appended during
                    // this sweep sit above i and wait for the next while pass, and removing the
                    // item at i does not shift the lower indices still to visit.
                    for (int i = cursorItems.Count - 1; i >= 0; --i)
                    {
                        var cursorItem = cursorItems[i];

                        // make sure we don't double iterate anything
                        cursorItems.Remove(cursorItem);

                        // The seed enters the graph here; for any other item this returns false,
                        // because it was added when it was queued.
                        this.AddElementToGraph(graph,
                                               cursorItems,
                                               remainingItems,
                                               cursorItem);

                        // Each relation is itself a model element and is offered before its ends,
                        // so a relation that is in items joins the same graph as the elements it
                        // connects.
                        foreach (var relation in cursorItem.Relations)
                        {
                            // they don't contain the actual element
                            // but the identifier may bind them
                            this.AddElementToGraph(graph,
                                                   cursorItems,
                                                   remainingItems,
                                                   relation);

                            // the actual elements connected to the
                            // relation
                            if (relation.FromItem != null)
                            {
                                this.AddElementToGraph(graph,
                                                       cursorItems,
                                                       remainingItems,
                                                       relation.FromItem);
                            }
                            if (relation.ToItem != null)
                            {
                                this.AddElementToGraph(graph,
                                                       cursorItems,
                                                       remainingItems,
                                                       relation.ToItem);
                            }

                            // since sub items (diagram instance, port(s), etc)
                            // and their parent items assume each others existence
                            // we need to traverse them recursively.

                            if (relation.FromItem != null)
                            {
                                // The root owner and the owned items pass the same remainingItems
                                // gate: those not in items are skipped, and those already taken
                                // are not added again.
                                var rootItem = relation.FromItem.GetRootOwner();
                                var ownedItems = cursor.GetAllOwnedItemsRecursively(false);
                                this.AddElementToGraph(graph,
                                                            cursorItems,
                                                            remainingItems,
                                                            rootItem);

                                foreach (var ownedItem in ownedItems)
                                {
                                    this.AddElementToGraph(graph,
                                                                cursorItems,
                                                                remainingItems,
                                                                ownedItem);
                                }
                            }
                            if (relation.ToItem != null)
                            {
                                var rootItem = relation.ToItem.GetRootOwner();
                                var ownedItems = cursor.GetAllOwnedItemsRecursively(false);
                                this.AddElementToGraph(graph,
                                                            cursorItems,
                                                            remainingItems,
                                                            rootItem);

                                foreach (var ownedItem in ownedItems)
                                {
                                    this.AddElementToGraph(graph,
                                                                cursorItems,
                                                                remainingItems,
                                                                ownedItem);
                                }
                            }
                        }
                    }
                }

                // The work list is empty here, so the graph holds the whole group reached from the
                // seed, and its members are already gone from remainingItems.
                graphs.Add(graph);
            }

            // Graphs come out in the order their seeds first appear in items, because each seed is
            // the first element still left in the ordered copy.
            return graphs;
        }

        /// <summary>
        /// Returns true when the element was newly added; the callers shown ignore the result.
        /// remainingItems.Contains and Remove scan the list, so each call costs time in proportion
        /// to the items left.
        /// </summary>
        private bool AddElementToGraph(
                        SeparatedModelGraph graph,
                        List<IModelElement> cursorItems,
                        List<IModelElement> remainingItems,
                        IModelElement element)
        {
            // An element already in this graph, already taken by an earlier graph, or never in
            // items fails this test. That stops the walk from looping on cyclic relations.
            if (! graph.Contains(element) && remainingItems.Contains(element))
            {
                graph.Add(element);
                // Queuing the element lets the while loop follow its relations and owners on a
                // later sweep.
                cursorItems.Add(element);

                // make sure we don't assign the element
                // to different graph
                remainingItems.Remove(element);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns only the group reached from fromElement, using the same walk as
        /// FindSeparatedGraphs but without the outer loop. fromElement is queued directly, so its
        /// relations are followed even when it is not in items; in that case it is not itself added
        /// to the graph. items is not changed, because the walk works on a copy.
        /// </summary>
        public SeparatedModelGraph FindSeparatedGraph(List<IModelElement> items, IModelElement fromElement)
        {
            // a copy the items (to keep track of remaining items)
            var remainingItems = new List<IModelElement>(items);

            var graph = new SeparatedModelGraph();

            var cursor = fromElement;

            var cursorItems = new List<IModelElement>();
            cursorItems.Add(cursor);

            // Stops once nothing is queued; every queued element is either fromElement or came
            // from a successful AddElementToGraph call.
            while (cursorItems.Count > 0)
            {
                for (int i = cursorItems.Count - 1; i >= 0; --i)
                {
                    var cursorItem = cursorItems[i];

                    // make sure we don't double iterate anything
                    cursorItems.Remove(cursorItem);

                    // Adds fromElement on its first visit if it is in items; later visits return
                    // false.
                    this.AddElementToGraph(graph,
                                            cursorItems,
                                            remainingItems,
                                            cursorItem);

                    // Links are offered in the same order as in FindSeparatedGraphs: the relation,
                    // its FromItem and ToItem, then root owners and owned items.
                    foreach (var relation in cursorItem.Relations)
                    {
                        // they don't contain the actual element
                        // but the identifier may bind them
                        this.AddElementToGraph(graph,
                                                cursorItems,
                                                remainingItems,
                                                relation);

                        // the actual elements connected to the
                        // relation
                        if (relation.FromItem != null)
                        {
                            this.AddElementToGraph(graph,
                                                    cursorItems,
                                                    remainingItems,
                                                    relation.FromItem);
                        }
                        if (relation.ToItem != null)
                        {
                            this.AddElementToGraph(graph,
                                                    cursorItems,
                                                    remainingItems,
                                                    relation.ToItem);
                        }

                        // since sub items (diagram instance, port(s), etc)
                        // and their parent items assume each others existence
                        // we need to traverse them recursively.

                        if (relation.FromItem != null)
                        {
                            var rootItem = relation.FromItem.GetRootOwner();
                            var ownedItems = cursor.GetAllOwnedItemsRecursively(false);
                            this.AddElementToGraph(graph,
                                                        cursorItems,
                                                        remainingItems,
                                                        rootItem);

                            foreach (var ownedItem in ownedItems)
                            {
                                this.AddElementToGraph(graph,
                                                            cursorItems,
                                                            remainingItems,
                                                            ownedItem);
                            }
                        }
                        if (relation.ToItem != null)
                        {
                            var rootItem = relation.ToItem.GetRootOwner();
                            var ownedItems = cursor.GetAllOwnedItemsRecursively(false);
                            this.AddElementToGraph(graph,
                                                        cursorItems,
                                                        remainingItems,
                                                        rootItem);

                            foreach (var ownedItem in ownedItems)
                            {
                                this.AddElementToGraph(graph,
                                                            cursorItems,
                                                            remainingItems,
                                                            ownedItem);
                            }
                        }
                    }
                }
            }

            // Holds fromElement's reachable group; with an empty items list it stays empty.
            return graph;
        }
    }
}
