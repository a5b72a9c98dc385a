/*
 * Reorders the selected diagram items within their layers: to the front, to the back, or one step
 * either way. Each layer keeps a map from item Uid to position, where a low number is the back.
 * Execute first calls the memento base, then rebuilds that map for every layer that holds a
 * selected item. It never edits the old map; it assigns a new one. Items are grouped by their own
 * Layer, so items on other layers are never moved relative to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    /// <summary>
    /// Command for bring-to-front/forward-one etc.
    /// </summary>
    public class OrderCommand : MementoCommand, IBoundsCommand
    {
        private Diagram diagram;
        /// <summary>
        /// Diagram this command was done on.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        private OrderType orderType;

        /// <summary>
        /// Type of this order command.
        /// </summary>
        public OrderType OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        private List<ConcreteDiagramItem> items = new List<ConcreteDiagramItem>();
        /// <summary>
        /// Diagram items this command affects.
        /// </summary>
        public List<ConcreteDiagramItem> Items
        {
            get { return items; }
            private set { items = value; }
        }
      

        /// <summary>
        /// Creates new instance of Order command.
        /// </summary>
        public OrderCommand(Diagram diagram,
            List<ConcreteDiagramItem> items,
            OrderType orderType)
            : base(diagram)
        {

            this.diagram = diagram;
            // The caller's list is stored as it is, not copied, so later changes to that list
            // change what a later Execute reorders.
            this.items = items;
            this.orderType = orderType;
        }

        /// <summary>
        /// Executes the commands.
        /// </summary>
        public override Command Execute()
        {
            // The base Execute runs before any reordering, so whatever it does sees the order as
            // it stood.
            base.Execute();

            // An OrderType that matches none of these cases leaves every layer as it was, and the
            // command is still returned.
            switch (orderType)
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

        private void ForwardOne()
        {
            MoveBy(1);
        }

        /// <summary>
        /// Shifts each selected item by step places among the other items of its layer. Selected
        /// items keep their order among themselves.
        /// </summary>
        private void MoveBy(int step)
        {
            // Distinct makes each layer rebuild only once. The ids list below is never empty,
            // because every layer here comes from a selected item, so indexes.Min() always has
            // values.
            List<DiagramLayer> layers = this.items.Select(x => x.Layer).Distinct().ToList();

            foreach (DiagramLayer layer in layers)
            {
                List<string> ids = this.items.Where(x => x.Layer == layer)
                  .Select(x => x.Uid).ToList();

                //new indexes
                List<int> indexes = new List<int>(ids.Count);
                //ids of items to modify as they are not listed above
                List<string> itemsToModify = layer.ItemOrder.Where(x => !ids.Contains(x.Key))
                    .Select(x => x.Key).ToList();
                //order after the operations                  
                Dictionary<string, int> newOrder = new Dictionary<string, int>
                    (layer.ItemOrder.Count);

                //create new indexes for selected ids
                foreach (string id in ids)
                {
                    // Each target position is the item's current position plus step. It can be -1
                    // or one past the last position.
                    indexes.Add(layer.ItemOrder[id] + step);
                }

                //automate the order modification
                int index = Math.Min(indexes.Min(), 0);
                int i = 0;
                // Positions are walked upward from the lowest target, or from 0 if that is lower.
                // At a target position the selected item is placed next. Otherwise the next
                // unselected item is placed. Example: order A0 B1 C2, with A and B selected and
                // step +1, gives targets [1,2]. Position 0 takes C, 1 takes A and 2 takes B, so
                // the new order is C0 A1 B2.
                while (newOrder.Count != layer.ItemOrder.Count)
                {
                    if (indexes.Contains(index))
                    {
                        //set the items indexed `index` to the back 
                        //or front of the order
                        int pos = indexes.IndexOf(index);
                        // When two selected items share a target, IndexOf finds only the first of
                        // them.
                        newOrder.Add(ids[pos], newOrder.Count);
                    }
                    else
                    {
                        // Past the last unselected item, a position that is not a target adds
                        // nothing. The walk goes on until the selected items with higher targets
                        // have been placed.
                        if (i < itemsToModify.Count)
                        {
                            newOrder.Add(itemsToModify[i], newOrder.Count);
                            i++;
                        }
                    }

                    // Moving to the next position keeps the loop going until every Uid of the
                    // layer has a new number.
                    index++;
                }


                //apply the new order
                layer.ItemOrder = newOrder;
            }
        }

        private void BackOne()
        {
            MoveBy(-1);
        }

        /// <summary>
        /// Gives the selected items positions 0 upward, in the order of the selected list. Every
        /// other item follows them, in the order ItemOrder lists them.
        /// </summary>
        private void BringToBack()
        {
            List<DiagramLayer> layers = this.items.Select(x => x.Layer).ToList();

            foreach (DiagramLayer layer in layers)
            {
                List<string> ids = this.items.Where(x => x.Layer == layer)
                 .Select(x => x.Uid).ToList();

                List<string> itemsToModify = layer.ItemOrder.Where(x => !ids.Contains(x.Key))
                    .Select(x => x.Key).ToList();

                Dictionary<string, int> newOrder = new Dictionary<string, int>
                    (layer.ItemOrder.Count);

                //insert selected to the back then everything else
                foreach (string id in ids)
                {
                    newOrder.Add(id, newOrder.Count);
                }

                foreach (string id in itemsToModify)
                {
                    newOrder.Add(id, newOrder.Count);
                }


                //apply the new order
                layer.ItemOrder = newOrder;
            }
        }

        /// <summary>
        /// Mirrors BringToBack: the unselected items take the low numbers first, so the selected
        /// items end with the highest numbers of their layer.
        /// </summary>
        private void BringToFront()
        {
            List<DiagramLayer> layers = this.items.Select(x => x.Layer).ToList();

            foreach (DiagramLayer layer in layers)
            {
                List<string> ids = this.items.Where(x => x.Layer == layer)
                    .Select(x => x.Uid).ToList();

                List<string> itemsToModify = layer.ItemOrder.Where(x => !ids.Contains(x.Key))
                    .Select(x => x.Key).ToList();

                Dictionary<string, int> newOrder = new Dictionary<string, int>
                    (layer.ItemOrder.Count);

                //insert non-selected back, then selected items
                foreach (string id in itemsToModify)
                {
                    newOrder.Add(id, newOrder.Count);
                }

                
                foreach (string id in ids)
                {
                    newOrder.Add(id, newOrder.Count);
                }


                //apply the new order
                layer.ItemOrder = newOrder;
            }
        }

        /// <summary>
        /// The text used for this command, e.g. "Order - BringToFront".
        /// </summary>
        public override string ToString()
        {
            return "Order - " + orderType.ToString();
        }
    }
}
