/*
 * Diagram item that holds other concrete items and moves or scales them as one unit. Setting Items
 * records the group's bounding box and a location/size memento for each child. Later bounds
 * changes map each unlocked child from its recorded state into the new group bounds, scaled by the
 * ratio of new to recorded group size. Relations have their line points remapped instead of their
 * box. Saving writes each child under group-items, loading reads them back with
 * ConcreteDiagramItem.Load, and LoadLayout takes the recorded baseline again after the layout is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.Commands;
using ElleRen.Utils;

using System.Xml;
using System.Xml.Linq;
using ElleRen.Commands.Mementos;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;


#pragma warning disable 1591
namespace ElleRen.DiagramItems
{
    [Serializable]
    public class ElementGroup : ConcreteDiagramItem
    {
        /// <summary>
        /// The setter stores the caller's list itself, not a copy.
        /// </summary>
        private List<ConcreteDiagramItem> items = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
                // The order matters. Bounds come from the new children, the mementos are taken
                // from their current state, and the recorded group bounds are set equal to those
                // bounds, which become the baseline for scaling.
                bounds = GetBoundsOfGroup();
                originalBounds = GetOriginalBounds(items);
                originalGroupBounds = bounds;
            }
        }
        private RectangleF originalGroupBounds;
        public RectangleF OriginalGroupBounds
        {
            get { return originalGroupBounds; }
            private set { originalGroupBounds = value; }
        }
        /// <summary>
        /// Keyed by child reference. Every child that gets scaled needs an entry here, or the
        /// lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ConcreteDiagramItem, LocationSizeMemento> originalBounds = new Dictionary<ConcreteDiagramItem, LocationSizeMemento>();
        public Dictionary<ConcreteDiagramItem, LocationSizeMemento> OriginalBounds
        {
            get { return originalBounds; }
            private set { originalBounds = value; }
        }


        public ElementGroup(AbstractDiagramItem abstractGroup, RectangleF bounds)
            : base(abstractGroup, bounds)
        {
        }
        public ElementGroup(Project project, string name)
            : base(new AbstractElementGroup(project, name))
        {
        }
        public ElementGroup(Project project, string name, List<ConcreteDiagramItem> items) : base(new AbstractElementGroup(project, name))
        {
            Items = items;
        }
        public ElementGroup(Project project, string name, RectangleF bounds) : base(new AbstractElementGroup(project, name), bounds) {
        }
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Children are drawn in list order, so later items paint over earlier ones.
            foreach (var item in Items)
            {
                item.Draw(drawer, param);
            }
        }

        protected override void OnBoundsChanged()
        {
            // Bounds derived from the children. If they already equal the group's bounds, the
            // children are left in place.
            var currentBounds = GetBoundsOfGroup();
            if (!currentBounds.Equals(this.bounds))
            {
                foreach (var item in items)
                {
                    if (item is ConcreteRelation)
                    {
                        UpdateRelationBounds((ConcreteRelation)item, currentBounds, bounds);
                    }
                    else
                    {
                        UpdateEntityBounds(item, currentBounds, bounds);
                    }
                }
            }
            base.OnBoundsChanged();
        }

        private void UpdateEntityBounds(ConcreteDiagramItem item, RectangleF currentBounds, RectangleF newBounds)
        {
            // Locked children keep their position and size when the group changes.
            if(item.IsLocked)
                return;
            // A group that has no mementos leaves plain children untouched.
            if (originalBounds.Count > 0) {
                // Example: recorded group (0,0,30,15) and new bounds (10,10,60,30) give both
                // scales as 2. A child recorded at (20,5,10,10) becomes (50,20,20,20).
                var xscale = (double)(newBounds.Width / originalGroupBounds.Width);
                var yscale = (double)(newBounds.Height / originalGroupBounds.Height);
                RectangleF original = this.originalBounds[item].Bounds;
                var newItemBounds = new RectangleF((float)((original.X - originalGroupBounds.X) * xscale) + newBounds.X, (float)((original.Y - originalGroupBounds.Y) * yscale) + newBounds.Y, (float)(original.Width * xscale), (float)(original.Height * yscale));
                item.Bounds = newItemBounds;
            }
        }

        private void UpdateRelationBounds(ConcreteRelation item, RectangleF currentBounds, RectangleF newBounds)
        {
            if(item.IsLocked)
                return;
            var xscale = (double)(newBounds.Width / originalGroupBounds.Width);
            var yscale = (double)(newBounds.Height / originalGroupBounds.Height);
            // Only point positions present both now and in the memento are remapped. Any extra
            // current points stay where they are.
            var minCount = Math.Min(item.LinePoints.Count, originalBounds[item].Points.Count);
            for (var i = 0; i < minCount; i++)
            {
                var inPoint = originalBounds[item].Points[i];
                // Applies the same offset-and-scale formula as for entity bounds to each recorded
                // point.
                item.LinePoints[i] = new PointF((float)((inPoint.X-originalGroupBounds.X)*xscale + newBounds.X), (float)((inPoint.Y-originalGroupBounds.Y)*yscale + newBounds.Y));
            }
        }

        private RectangleF GetBoundsOfGroup() {
            // The starting values are extremes so that the first child sets every edge. With no
            // children, left stays at float.MaxValue and right at float.MinValue, so the width is
            // not a positive number.
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var item in items)
            {
                if (item.Bounds.X<minX)
                    minX = item.Bounds.X;
                if (item.Bounds.Y < minY)
                    minY = item.Bounds.Y;
                if (item.Bounds.Right > maxX)
                    maxX = item.Bounds.Right;
                if (item.Bounds.Bottom > maxY)
                    maxY = item.Bounds.Bottom;
            }
            // Example: children (0,0,10,10) and (20,5,10,10) give left 0, top 0, right 30 and
            // bottom 15.
            return RectangleF.FromLTRB(minX, minY, maxX, maxY);
        }
        private Dictionary<ConcreteDiagramItem, LocationSizeMemento> GetOriginalBounds(List<ConcreteDiagramItem> items) {
            var res = new Dictionary<ConcreteDiagramItem, LocationSizeMemento>();
            foreach (var item in items)
            {
                // Each child's current location and size state is captured as the reference for
                // later scaling.
                res.Add(item, item.GetLSState());
            }
            return res;
        }
        protected override void SaveDetails(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("group-items");
            foreach (var item in items)
            {
                // Null entries are skipped, so they are not written.
                if(item!=null)
                    item.Save(xw);
            }
            xw.WriteEndElement();
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
            // Each item element under group-items is loaded against the parent diagram and added
            // after any existing children. Bounds and mementos are not updated here.
            var items = elem.Element("group-items").Elements("item");
            foreach (var el in items)
            {
                var item = ConcreteDiagramItem.Load(this.ParentDiagram, el);
                this.items.Add(item);
            }
        }

        protected override void LoadLayout(XElement elem)
        {
            base.LoadLayout(elem);
            // Runs after the base layout has set bounds, so later scaling is measured from the
            // loaded layout. The mementos come from whatever children the list holds at this
            // point.
            originalGroupBounds = bounds;
            originalBounds = GetOriginalBounds(items);
        }

        protected override void LoadItemDetails(XElement elem)
        {
            // Child loading is done entirely by SetDetailsFromXElement.
            SetDetailsFromXElement(elem);
        }
    }
}
#pragma warning restore 1591
