/*
 * Changes the stacking order of selected items inside their layers, where each layer's ItemOrder
 * maps an item UID to its position. The diagram is the memento originator, so Execute snapshots it
 * before reordering and undo restores that snapshot. Every reorder rebuilds ItemOrder with
 * positions numbered from zero without gaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.Commands.Mementos;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class OrderCommand : MementoCommand, IBoundsCommand
    {

        public Diagram Diagram { get; set; }
        public OrderType OrderType { get; set; }
        List<ConcreteDiagramItem> items = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> Items
        {
            get { return items; }
            private set { items = value; }
        }

        /// <summary>
        /// The diagram goes to the base as the snapshot originator; the items may span several
        /// layers.
        /// </summary>
        public OrderCommand(Diagram diagram, List<ConcreteDiagramItem> items, OrderType orderType) :base (diagram)
        {
            this.Diagram = diagram;
            this.items = items;
            this.OrderType = orderType;
        }
        public override Command Execute()
        {
            base.Execute();
            switch (OrderType)
            {
                case OrderType.BringToFront:
                    BringToFront();
                    break;
                case OrderType.BringToBack:
                    BringToBack();
                    break;
                case OrderType.BackOne:
                    BackOne();
                    break;
                case OrderType.ForwardOne:
                    ForwardOne();
                    break;
            }
            return this;
        }
        void ForwardOne()
        {
            MoveBy(1);
        }

        void MoveBy(int step)
        {
            // Handles each layer once; every selected item's UID must be a key in its layer's
            // ItemOrder, or the index lookup throws.
            var layers = items.Select(x => x.Layer).Distinct().ToList();
            foreach(var layer in layers)
            {
                var ids = items.Where(x => x.Layer == layer).Select(x => x.Uid).ToList();
                var updatedIndexes = new List<int>(ids.Count);
                var otherIds = layer.ItemOrder.Where(x => !ids.Contains(x.Key)).Select(x => x.Key).ToList();
                var newOrder = new Dictionary<string, int>(layer.ItemOrder.Count);
                foreach (var id in ids)
                {
                    updatedIndexes.Add(layer.ItemOrder[id] + step);
                }
                // Target positions are walked upward from the lower of zero and the smallest
                // target. At each position a selected item aiming there is placed first, otherwise
                // the next unselected item; a position with neither is skipped.
                var minInt = Math.Min(updatedIndexes.Min(), 0);
                int otherIndex = 0;
                // Example with order A0, B1, C2 and B selected: step 1 gives targets [2], so
                // positions 0 and 1 take A and C and position 2 takes B, giving A, C, B. Step -1
                // gives B, A, C. Moving C forward leaves position 2 empty and places C at 3, where
                // it is numbered 2.
                while (newOrder.Count != layer.ItemOrder.Count)
                {
                    if (updatedIndexes.Contains(minInt))
                    {
                        var index = updatedIndexes.IndexOf(minInt);
                        newOrder.Add(ids[index], newOrder.Count);
                    }
                    else if(otherIndex < otherIds.Count)
                    {
                        newOrder.Add(otherIds[otherIndex], newOrder.Count);
                        otherIndex++;
                    }
                    minInt++;
                }
                layer.ItemOrder = newOrder;
            }
        }
        void BackOne()
        {
            MoveBy(-1);
        }

        void BringToBack()
        {
            // Selected items take the first positions in the order of the items list, followed by
            // the other items in the dictionary's enumeration order.
            var layers = items.Select(x => x.Layer).ToList();
            foreach(var layer in layers)
            {
                var ids = items.Where(x => x.Layer == layer).Select(x => x.Uid).ToList();
                var otherIds = layer.ItemOrder.Where(x => !ids.Contains(x.Key)).Select(x => x.Key).ToList();
                var newOrder = new Dictionary<string, int>(layer.ItemOrder.Count);
                foreach (var id in ids)
                {
                    newOrder.Add(id, newOrder.Count);
                }
                foreach (var id in otherIds)
                {
                    newOrder.Add(id, newOrder.Count);
                }
                layer.ItemOrder = newOrder;
            }
        }

        void BringToFront()
        {
            // Mirrors BringToBack: unselected items come first and selected items last.
            var layers = items.Select(x => x.Layer).ToList();
            foreach (var layer in layers)
            {
                var ids = items.Where(x => x.Layer == layer).Select(x => x.Uid).ToList();
                var otherIds = layer.ItemOrder.Where(x => !ids.Contains(x.Key)).Select(x => x.Key).ToList();
                var newOrder = new Dictionary<string, int>(layer.ItemOrder.Count);
                foreach (var id in otherIds)
                {
                    newOrder.Add(id, newOrder.Count);
                }
                foreach (var id in ids)
                {
                    newOrder.Add(id, newOrder.Count);
                }
                layer.ItemOrder = newOrder;
            }
        }
        public override string ToString()
        {
            return "Order - " + OrderType;
        }
    }
}
