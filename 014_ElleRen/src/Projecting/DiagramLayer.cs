/*
 * Holds one named layer of a diagram. The layer keeps a set of concrete items keyed by uid, a
 * uid-to-position map that fixes their stacking order, and a cached list sorted by that map. The
 * add methods attach items to the layer, append them at the next position and rebuild the cached
 * list, while RemoveItem closes the gap left in the positions. Hit tests walk the cached list from
 * its end, so later items count as on top, and they find nothing while the layer is hidden or
 * disabled. Save writes items in list order, and Load re-adds them in file order, which rebuilds
 * the positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using ElleRen.DiagramItems;
using System.Xml.Linq;
using ElleRen.Utils;
using System.Xml;
using ElleRen.ProjectXml;


namespace ElleRen.Projecting
{
    [Serializable()]
    public class DiagramLayer
    {
        #region Properties
        private Diagram diagram = null;
        public Diagram Diagram
        {
            get { return diagram; }
            private set { diagram = value; }
        }
        public Project Project { get { return diagram.Project; } }


        private string name = null;
        public string Name { get { return name; } set { name = value; } }

        bool visible = true;
        public bool Visible { get { return visible; } set { visible = value; } }

        bool enabled = true;
        public bool Enabled { get { return enabled; } set { enabled = value; } }

        bool locked = false;
        public bool Locked { get { return locked; } set { locked = value; } }

        /// <summary>
        /// Maps each uid to a position from 0 to n-1 and should hold the same keys as items.
        /// Assigning a new map rebuilds OrderedItems, and any uid that is not in items makes that
        /// rebuild throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> itemOrder = new Dictionary<string, int>();
        public Dictionary<string, int> ItemOrder { get { return itemOrder; } set { itemOrder = value; UpdateOrderedItems(); } }

        private List<ConcreteDiagramItem> orderedItems = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> OrderedItems { get { return orderedItems; } }

        protected Dictionary<string, ConcreteDiagramItem> items = new Dictionary<string, ConcreteDiagramItem>();
        /// <summary>
        /// Builds a new snapshot on every call. Its order follows dictionary enumeration, not the
        /// stacking positions.
        /// </summary>
        public ReadOnlyCollection<ConcreteDiagramItem> Items { 
            get { return items.Select(x => x.Value).ToList().AsReadOnly(); } }
        #endregion


        public DiagramLayer(Diagram diagram, string name)
        {
            this.diagram = diagram;
            this.name = name;
        }


        #region Items
        public ConcreteDiagramItem GetItem(string uid)
        {
            // Dictionary.ContainsKey throws on a null key, so a null uid is answered with null
            // here instead.
            if(uid == null)
                return null;
            
            if(items.ContainsKey(uid))
                return items[uid];
            
            return null; 
        }
        /// <summary>
        /// The item is first given the project if its model item has none. It is then registered
        /// with the project unless the caller says it already is there or it is a null object. Next
        /// its uid is regenerated until no other item in this layer uses it. Finally it is tied to
        /// the diagram's model and stored at the next free position.
        /// </summary>
        public ConcreteDiagramItem AddItem(ConcreteDiagramItem item, bool isAlreadyInProject)
        {
            if(item == null)
                return null;

            if(item.DiagramItem != null && item.DiagramItem.Project == null)
                item.DiagramItem.AssignToProject(Project);

            if(!isAlreadyInProject && item.DiagramItem != null && !item.DiagramItem.IsNullObject)
                Project.AddItem(item.DiagramItem);

            while(items.ContainsKey(item.Uid))
                item.UpdateItemId(Project, true);

            if(item.DiagramItem != null)
                item.DiagramItem.Parent = diagram.Model;

            item.ParentDiagram = diagram;
            item.Layer = this;

            items.Add(item.Uid, item);

            // The new position equals the current count; with three items at 0, 1 and 2, the
            // fourth gets 3. RemoveItem keeps positions contiguous, so this value is never already
            // taken.
            itemOrder.Add(item.Uid, itemOrder.Count);
            UpdateOrderedItems();
        
            return item;
        }
        private void UpdateOrderedItems()
        {
            // Sorts the uids by position and looks each one up in items, so every key in itemOrder
            // must have a matching item.
            orderedItems = itemOrder.OrderBy(i => i.Value).Select(i => items[i.Key]).ToList();
        }

        /// <summary>
        /// Always registers the model item with the project and keys the new concrete item by the
        /// model item's uid. Unlike the other overload there is no renaming loop, so a uid already
        /// in the layer makes Dictionary.Add throw.
        /// </summary>
        public ConcreteDiagramItem AddItem(AbstractDiagramItem item)
        {
            if(item == null)
                return null;

            Project.AddItem(item);
            ConcreteDiagramItem ret = item.GetConcreteItem(RectangleF.Empty);
            ret.ParentDiagram = diagram;
            ret.Layer = this;

            items.Add(item.Uid, ret);

            itemOrder.Add(item.Uid, itemOrder.Count);
            UpdateOrderedItems();
            
            return ret;
        }

        /// <summary>
        /// Makes a second concrete view of the same model item at the same bounds and keys it by
        /// the source item's uid. It returns null if that uid is already in this layer, although
        /// the view has already been created by then.
        /// </summary>
        public ConcreteDiagramItem AddLinkToItem(ConcreteDiagramItem item)
        {
            if(item == null)
                return null;

            ConcreteDiagramItem newItem = item.DiagramItem.GetConcreteItem(item.Bounds);
            if(items.ContainsKey(item.Uid))
                return null;

            items.Add(item.Uid, newItem);

            itemOrder.Add(item.Uid, itemOrder.Count);
            UpdateOrderedItems();

            return newItem;
        }
        public void RemoveItem(string id)
        {
            // The id must be in itemOrder, or the indexer below throws after the item has already
            // been removed from items.
            items.Remove(id);

            int orderIndex = itemOrder[id];
            itemOrder.Remove(id);

            // Shifts later positions down by one. For example, a=0, b=1, c=2 with b removed gives
            // a=0, c=1, and the cached list loses its entry directly instead of being rebuilt.
            var itemsToUpdate = itemOrder.Where(x => x.Value > orderIndex).ToList();
            foreach(var item in itemsToUpdate)
                itemOrder[item.Key] = item.Value - 1;

            orderedItems.Remove(orderedItems.Where(x => x.Uid == id).FirstOrDefault());
        }
        #endregion

        #region Item Finding
        /// <summary>
        /// Searches from the top of the stacking order, so where containers overlap the one added
        /// or ordered last wins.
        /// </summary>
        public ConcreteDiagramItem GetContainerAt(Point location)
        {
            if(!visible || !enabled)
                return null;

            List<ConcreteDiagramItem> items = OrderedItems;
            for(int i = items.Count - 1; i >= 0; i--)
            {
                ConcreteDiagramItem item = items[i];

                if(item.IsContainer && item.ContainsPoint(location))
                    return item;
            }

            return null;
        }
        public ConcreteDiagramItem GetItemAt(Point location)
        {
            if(!visible || !enabled)
                return null;

            return GetItemAt(location, (ConcreteDiagramItem)null);
        }
        /// <summary>
        /// Skips the active item, such as one being moved, so it does not hit itself. Nested items
        /// are searched before their parent, so a child inside a container is found ahead of the
        /// container.
        /// </summary>
        public ConcreteDiagramItem GetItemAt(Point location, ConcreteDiagramItem activeItem)
        {
            if(!visible || !enabled)
                return null;

            List<ConcreteDiagramItem> items = OrderedItems;
            for(int i = items.Count - 1; i >= 0; i--)
            {
                ConcreteDiagramItem item = items[i];

                if(activeItem != item)
                {
                    if(item.NestedItems != null && item.NestedItems.Count > 0)
                    {
                        ConcreteDiagramItem ret = item.GetNestedItemAt(location, activeItem);
                        if(ret != null)
                            return ret;
                    }

                    if(item.ContainsPoint(location))
                        return item;
                }
            }

            return null;
        }
        public ConcreteDiagramItem GetItemAt(Point location, List<ConcreteDiagramItem> activeItems)
        {
            if(!visible || !enabled)
                return null;

            List<ConcreteDiagramItem> items = OrderedItems;
            for(int i = items.Count - 1; i >= 0; i--)
            {
                ConcreteDiagramItem item = items[i];

                // A null list skips every item, so this overload then returns null. Items inside a
                // container are reachable only through their parent's nested search.
                if(activeItems != null && !activeItems.Contains(item))
                {
                    if(item.NestedItems != null && item.NestedItems.Count > 0)
                    {
                        ConcreteDiagramItem ret = item.GetNestedItemAt(location, activeItems);
                        if(ret != null)
                            return ret;
                    }

                    if(item.Container == null && item.ContainsPoint(location))
                        return item;
                }
            }

            return null;
        }
        #endregion


        #region Getting the size
        /// <summary>
        /// Measures from the origin to the furthest right and bottom edges, rounded up. An empty
        /// layer gives 0 by 0, and items lying wholly at negative coordinates add nothing.
        /// </summary>
        public Size GetSize()
        {
            int maxRight = 0;
            int maxBottom = 0;

            foreach(var item in Items)
            {
                if(item.Bounds.Right > maxRight)
                    maxRight = (int)Math.Ceiling(item.Bounds.Right);

                if(item.Bounds.Bottom > maxBottom)
                    maxBottom = (int)Math.Ceiling(item.Bounds.Bottom);
            }

            return new Size(maxRight, maxBottom);
        }
        public Rectangle GetBounds()
        {
            // Left and top are also rounded up. An item at X 10.2 with width 5 gives left 11 and
            // right 16, so width 5. On an empty layer the start values survive and the width and
            // height come out negative.
            int minLeft = 1073741823;
            int minTop = 1073741823;
            int maxRight = 0;
            int maxBottom = 0;

            foreach(var item in Items)
            {
                if(item.Bounds.Left < minLeft)
                    minLeft = (int)Math.Ceiling(item.Bounds.Left);

                if(item.Bounds.Top < minTop)
                    minTop = (int)Math.Ceiling(item.Bounds.Top);

                if(item.Bounds.Right > maxRight)
                    maxRight = (int)Math.Ceiling(item.Bounds.Right);

                if(item.Bounds.Bottom > maxBottom)
                    maxBottom = (int)Math.Ceiling(item.Bounds.Bottom);
            }

            return new Rectangle(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
        }
        #endregion


        public bool ContainsItem(string id)
        {
            return items.ContainsKey(id);
        }


        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("layer");

            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("visible", SimXmlWriter.BooleanToString(visible));
            xw.WriteAttributeString("enabled", SimXmlWriter.BooleanToString(enabled));
            xw.WriteAttributeString("locked", SimXmlWriter.BooleanToString(locked));

            // The write order is the stacking order, and Load depends on it to restore the
            // positions.
            foreach(var item in OrderedItems)
            {
                if(item != null)
                    item.Save(xw);
            }

            xw.WriteEndElement();
        }

        public static DiagramLayer Load(Diagram diagram, XElement xElem)
        {
            /////////////////////////////////////
            // The order of the items on the diagram is saved in the
            // order that the items are saved in the file.  It will
            // automatically be restored when the items are added
            // since the order is incremented with each added item.
            /////////////////////////////////////

            string name = XmlUtils.GetValue(xElem.Attribute("name"));

            DiagramLayer layer = new DiagramLayer(diagram, name);
            layer.enabled = SimXmlReader.GetBoolean(xElem.Attribute("enabled"));
            layer.visible = SimXmlReader.GetBoolean(xElem.Attribute("visible"));
            layer.locked = SimXmlReader.GetBoolean(xElem.Attribute("locked"));

            var elems = xElem.Elements("item");
            foreach(var elem in elems)
            {
                ConcreteDiagramItem item = ConcreteDiagramItem.Load(diagram, elem);
                // A uid that appears twice in the file is kept only once. Passing true skips
                // project registration because Load has already resolved the items.
                if(!layer.ContainsItem(item.Uid))
                    layer.AddItem(item, true);
            }

            return layer;
        }
    }
}
