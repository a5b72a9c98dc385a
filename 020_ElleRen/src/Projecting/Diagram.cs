/*
 * Keeps a diagram as an ordered list of layers of concrete items, with one current layer that
 * receives every added item. Queries either flatten all layers into a fresh list (AllItems, size,
 * bounds, navigation) or scan the layers from last to first for hit tests, where hidden or
 * disabled layers are skipped. Undo of reordering works through order mementos that snapshot each
 * layer's item order. Save writes the type, id, name, metadata and layers, and FromXElement
 * reverses this by choosing a concrete subclass from the type attribute, then restoring the name,
 * metadata and layers from either an item-based or a layer-based format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Commands;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramItems;
using ElleRen.Diagrams.Compartments;
using ElleRen.Diagrams.Other;
using ElleRen.Diagrams.UmlDiagrams;
using ElleRen.Diagrams.UmlDiagrams.Compartments;
using ElleRen.Diagrams.UmlDiagrams.UserControls;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.GraphicsEngine;
using ElleRen.ProjectXml;
using ElleRen.Utils;

namespace ElleRen.Projecting
{
    [System.Serializable()]
    public abstract class Diagram : IProjectItem, IMultiMementoOriginator
    {
        private string name;
        /// <summary>
        /// Gets or sets the name of the diagram.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            // Every assignment raises NameChanged, even when the value is unchanged.
            set
            {
                this.name = value;
                this.OnNameChanged();
            }
        }

        private MetaData meta = new MetaData();
        public MetaData Meta
        {
            get { return this.meta; }
            set { this.meta = value; }
        }

        /// <summary>
        /// Fixed at construction. Uid's setter is private, and constructors write this field
        /// directly.
        /// </summary>
        private string id;

        /// <summary>
        /// Gets the unique identifier for this diagram.
        /// </summary>
        public string Uid
        {
            get { return this.id; }
            private set { this.id = value; }
        }

        private Model model;
        public Model Model
        {
            get { return this.model; }
            set { this.model = value; }
        }

        /// <summary>
        /// Needs Model to be set, because the project is read through it on every call.
        /// </summary>
        public Project Project
        {
            get { return model.Project; }
        }

        /// <summary>
        /// Target layer for AddItem and AddLinkToItem. The constructor sets it to the Default
        /// layer, and loading resets it.
        /// </summary>
        private DiagramLayer currentLayer;

        internal DiagramLayer CurrentLayer
        {
            get { return this.currentLayer; }
            set { this.currentLayer = value; }
        }

        public abstract string TypeName
        {
            get;
        }

        /// <summary>
        /// Order matters: hit tests scan from the last layer to the first, so later layers take
        /// precedence, and Save writes the layers in this order.
        /// </summary>
        private List<DiagramLayer> layers = new List<DiagramLayer>();

        internal List<DiagramLayer> Layers
        {
            get { return this.layers; }
            private set { this.layers = value; }
        }

        /// <summary>
        /// Rebuilds the whole AllItems list on each call.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return this.AllItems.Count;
            }
        }

        /// <summary>
        /// Gets the items of all the layers of this diagram.
        /// </summary>
        public ReadOnlyCollection<ConcreteDiagramItem> AllItems
        {
            // A new snapshot on every read, in layer order. It includes hidden and disabled
            // layers, unlike GetAllSelectableItems.
            get
            {
                List<ConcreteDiagramItem> items = new List<ConcreteDiagramItem>();
                foreach (DiagramLayer layer in this.layers)
                {
                    items.AddRange(layer.Items);
                }
                return items.AsReadOnly();
            }
        }

        public ReadOnlyCollection<ConcreteDiagramItem> CurrentLayerItems
        {
            get
            {
                return this.currentLayer.Items;
            }
        }

        public event EventHandler NameChanged;
        protected void OnNameChanged()
        {
            if (this.NameChanged != null)
            {
                NameChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Takes a fresh id from the model and then runs the full constructor below.
        /// </summary>
        public Diagram(Model model) : this(model, model.GenerateUniqueId())
        {
        }

        public Diagram(Model model, string id)
        {
            this.id = id;
            this.model = model;
            // A diagram always starts with one layer, so AddItem has a current layer right away.
            // FromXElement clears this layer when loading.
            DiagramLayer defaultLayer = new DiagramLayer(this, "Default");
            this.layers.Add(defaultLayer);
            this.currentLayer = defaultLayer;
            Initialize();
        }

        private void Initialize()
        {
            // Both dates start equal. Loading replaces the whole MetaData object afterwards.
            this.meta.CreationDate = DateTime.Now;
            this.meta.LastChangeDate = DateTime.Now;
        }

        /// <summary>
        /// Null entries are skipped. The same item listed twice makes Dictionary.Add throw an
        /// ArgumentException.
        /// </summary>
        public Dictionary<IMultiMementoOriginator, LocationSizeMemento> GetLSStateForItems(IList<ConcreteDiagramItem> items)
        {
            Dictionary<IMultiMementoOriginator, LocationSizeMemento> ls = new Dictionary<IMultiMementoOriginator, LocationSizeMemento>();
            LocationSizeMemento mem;
            foreach (ConcreteDiagramItem item in items)
            {
                if (item == null)
                {
                    continue;
                }
                mem = item.GetLSState();
                ls.Add(item, mem);
            }
            return ls;
        }

        /// <summary>
        /// Does nothing here. Subclasses such as UmlDiagram override it.
        /// </summary>
        public virtual void AutoArrange()
        {
        }

        public ConcreteDiagramItem GetItem(string uid)
        {
            // A null uid returns null without scanning. Otherwise the first layer in list order
            // that holds the uid wins.
            if (uid == null)
            {
                return null;
            }
            ConcreteDiagramItem item;
            foreach (DiagramLayer layer in this.layers)
            {
                item = layer.GetItem(uid);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The item goes to the current layer, and then each nested item is added the same way,
        /// recursively. Nested items therefore land on the current layer too, with the same
        /// isAlreadyInProject flag.
        /// </summary>
        public ConcreteDiagramItem AddItem(ConcreteDiagramItem item, bool isAlreadyInProject)
        {
            if (item == null) { return null; }
            this.currentLayer.AddItem(item, isAlreadyInProject);
            if (item.NestedItems != null)
            {
                foreach (ConcreteDiagramItem nestedItem in item.NestedItems)
                {
                    this.AddItem(nestedItem, isAlreadyInProject);
                }
            }
            return item;
        }

        /// <summary>
        /// Shorthand that treats the item as new to the project.
        /// </summary>
        public ConcreteDiagramItem AddItem(ConcreteDiagramItem item)
        {
            return this.AddItem(item, false);
        }

        /// <summary>
        /// The layer builds and returns the concrete item. No nested items are walked here.
        /// </summary>
        public ConcreteDiagramItem AddItem(AbstractDiagramItem item)
        {
            if (item == null) { return null; }
            return this.currentLayer.AddItem(item);
        }

        public ConcreteDiagramItem AddLinkToItem(ConcreteDiagramItem item)
        {
            if (item == null) { return null; }
            return this.currentLayer.AddLinkToItem(item);
        }

        /// <summary>
        /// Removes the item from the first layer that contains the id. An unknown id is ignored.
        /// </summary>
        public void RemoveItem(string id)
        {
            DiagramLayer diagramLayer = this.GetLayerOfItem(id);
            if (diagramLayer != null)
            {
                diagramLayer.RemoveItem(id);
            }
        }

        internal DiagramLayer GetLayerOfItem(string id)
        {
            foreach (DiagramLayer diagramLayer in layers)
            {
                if (diagramLayer.ContainsItem(id))
                {
                    return diagramLayer;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans from the last layer to the first. Unlike GetItemAt, this does not skip hidden or
        /// disabled layers.
        /// </summary>
        public ConcreteDiagramItem GetContainerAt(Point location)
        {
            for (int i = this.layers.Count - 1; i >= 0; i--)
            {
                DiagramLayer layer = this.layers[i];
                ConcreteDiagramItem containerAt = layer.GetContainerAt(location);
                if (containerAt != null)
                {
                    return containerAt;
                }
            }
            return null;
        }

        public ConcreteDiagramItem GetItemAt(Point location)
        {
            return this.GetItemAt(location, (ConcreteDiagramItem)null);
        }

        /// <summary>
        /// The topmost layer that is both visible and enabled and reports a hit wins. activeItem is
        /// passed on to each layer.
        /// </summary>
        public ConcreteDiagramItem GetItemAt(Point location, ConcreteDiagramItem activeItem)
        {
            for (int i = this.layers.Count - 1; i >= 0; i--)
            {
                DiagramLayer layer = this.layers[i];
                if (!layer.Visible || !layer.Enabled)
                {
                    continue;
                }
                ConcreteDiagramItem itemAt = layer.GetItemAt(location, activeItem);
                if (itemAt != null)
                {
                    return itemAt;
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as the single-item overload, with the list of active items passed to each
        /// layer.
        /// </summary>
        public ConcreteDiagramItem GetItemAt(Point location, List<ConcreteDiagramItem> activeItems)
        {
            for (int i = this.layers.Count - 1; i >= 0; i--)
            {
                DiagramLayer layer = this.layers[i];
                if (!layer.Visible || !layer.Enabled)
                {
                    continue;
                }
                ConcreteDiagramItem itemAt = layer.GetItemAt(location, activeItems);
                if (itemAt != null)
                {
                    return itemAt;
                }
            }
            return null;
        }

        /// <summary>
        /// Measured from the origin. Right and bottom edges round up, so a right edge of 120.2
        /// gives width 121. Negative coordinates are ignored, and no items gives 0 by 0.
        /// </summary>
        public Size GetSize()
        {
            int maxX = 0;
            int maxY = 0;
            ReadOnlyCollection<ConcreteDiagramItem> items = this.AllItems;
            foreach (ConcreteDiagramItem item in items)
            {
                if (item.Bounds.Right > maxX)
                {
                    maxX = (int)Math.Ceiling(item.Bounds.Right);
                }
                if (item.Bounds.Bottom > maxY)
                {
                    maxY = (int)Math.Ceiling(item.Bounds.Bottom);
                }
            }
            return new Size(maxX, maxY);
        }

        /// <summary>
        /// Gets the bounds of all the items in the diagram. Takes into consideration that
        /// items with negative coordinates might exist.
        /// </summary>
        internal Rectangle GetBounds()
        {
            int minX = int.MaxValue / 2;
            int minY = int.MaxValue / 2;
            // The maxima start at 0, so the bounds always reach the origin on the right and
            // bottom. Items spanning x -40 to -10 give minX -40, maxX 0 and width 40.
            int maxX = 0;
            int maxY = 0;
            ReadOnlyCollection<ConcreteDiagramItem> items = this.AllItems;
            foreach (ConcreteDiagramItem item in items)
            {
                // Left and top also round up with Ceiling, so 10.4 becomes 11.
                if (item.Bounds.Left < minX)
                {
                    minX = (int)Math.Ceiling(item.Bounds.Left);
                }
                if (item.Bounds.Top < minY)
                {
                    minY = (int)Math.Ceiling(item.Bounds.Top);
                }
                if (item.Bounds.Right > maxX)
                {
                    maxX = (int)Math.Ceiling(item.Bounds.Right);
                }
                if (item.Bounds.Bottom > maxY)
                {
                    maxY = (int)Math.Ceiling(item.Bounds.Bottom);
                }
            }
            // Width and height are the spans between the extremes. For example, minX 11 and maxX
            // 121 give width 110.
            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Only OrderCommand is supported. Each layer's ItemOrder is copied into a new dictionary,
        /// so later reordering leaves the snapshot unchanged.
        /// </summary>
        public Memento GetMementoFor(Command command)
        {
            if (command is OrderCommand)
            {
                Dictionary<DiagramLayer, LayerItemOrderMemento> ordermemento = new Dictionary<DiagramLayer, LayerItemOrderMemento>();
                foreach (DiagramLayer layer in this.layers)
                {
                    ordermemento.Add(layer, new LayerItemOrderMemento(new Dictionary<string, int>(layer.ItemOrder)));
                }
                return new OrderMemento(ordermemento);
            }
            else
            {
                throw new ArgumentException("Cannot create a memento object for this object type.");
            }
        }

        /// <summary>
        /// Writes the captured order back into each layer key. Layers missing from the memento keep
        /// their current order. The memento's own dictionary is assigned, not a copy.
        /// </summary>
        public void SetMemento(Memento memento)
        {
            if (memento is OrderMemento)
            {
                Dictionary<DiagramLayer, LayerItemOrderMemento> om = ((OrderMemento)memento).ItemOrder;
                foreach (KeyValuePair<DiagramLayer, LayerItemOrderMemento> level in om)
                {
                    level.Key.ItemOrder = level.Value.ItemOrder;
                }
            }
            else
            {
                throw new ArgumentException("Cannot set this memento object.");
            }
        }

        /// <summary>
        /// Diagrams accept no group mementos, so both group overloads throw.
        /// </summary>
        public void SetMemento(IGroupMemento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        public void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        /// <summary>
        /// bounds is a struct copy, so growing it by 15 on each side leaves the caller's rectangle
        /// unchanged. For example, (0,0,100,50) becomes (-15,-15,130,80). Items on hidden layers
        /// count too.
        /// </summary>
        internal bool IsEmptySpace(RectangleF bounds)
        {
            bounds.Inflate(15, 15);
            ReadOnlyCollection<ConcreteDiagramItem> items = this.AllItems;
            foreach (ConcreteDiagramItem item in items)
            {
                if (item.Bounds.IntersectsWith(bounds))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps from the last item to the first. An item that is not found gives index -1, which
        /// becomes 0, so the first item is returned. Each AllItems access rebuilds the list.
        /// </summary>
        public ConcreteDiagramItem GetNextItem(ConcreteDiagramItem item)
        {
            int nextIndex = this.AllItems.IndexOf(item);
            nextIndex++;
            if (nextIndex >= this.AllItems.Count)
            {
                nextIndex = 0;
            }
            return this.AllItems[nextIndex];
        }

        /// <summary>
        /// Wraps from the first item to the last. An item that is not found gives -1, then -2, so
        /// the last item is returned.
        /// </summary>
        public ConcreteDiagramItem GetPreviousItem(ConcreteDiagramItem item)
        {
            int nextIndex = this.AllItems.IndexOf(item);
            nextIndex--;
            if (nextIndex < 0)
            {
                nextIndex = this.AllItems.Count - 1;
            }
            return this.AllItems[nextIndex];
        }

        #region SAVING / LOADING

        /// <summary>
        /// The type attribute is the TypeName that FromXElement matches on, and the id is kept so
        /// reloading preserves it. The element closes only after every layer has been written.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("diagram");
            xw.WriteAttributeString("type", this.TypeName);
            xw.WriteAttributeString("id", this.Uid);
            xw.WriteAttributeString("name", this.Name);
            this.Meta.Save(xw);
            foreach (DiagramLayer layer in this.layers)
            {
                layer.Save(xw);
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Constructing the subclass runs the normal constructors, so a default name, a Default
        /// layer and new dates are created first and then replaced below.
        /// </summary>
        public static Diagram FromXElement(Model model, XElement elem)
        {
            Diagram diagram = null;
            string id = XmlUtils.GetValue(elem.Attribute("id"));
            string type = XmlUtils.GetValue(elem.Attribute("type"));
            if(type == "uml-class")
            {
                diagram = new UmlClassDiagram(model, id);
            }
            else if(type == "uml-usecase")
            {
                diagram = new UmlUseCaseDiagram(model, id);
            }
            else if (type == "uml-activity")
            {
                diagram = new UmlActivityDiagram(model, id);
            }
            else if(type == "uml-statechart")
            {
                diagram = new UmlActivityDiagram(model, id);
            }
            else if (type == "uml-sequence")
            {
                diagram = new UmlSequenceDiagram(model, id);
            }
            else if (type == "uml-deployment")
            {
                diagram = new UmlDeploymentDiagram(model, id);
            }
            else if (type == "uml-object")
            {
                diagram = new UmlObjectDiagram(model, id);
            }
            else if (type == "uml-component")
            {
                diagram = new UmlComponentDiagram(model, id);
            }
            else if (type == "uml-composite-structure")
            {
                diagram = new UmlCompositeStructureDiagram(model, id);
            }
            else if (type == "uml-package")
            {
                diagram = new UmlPackageDiagram(model, id);
            }
            else if (type == "uml-profile")
            {
                diagram = new UmlProfileDiagram(model, id);
            }
            else if (type == "uml-communication")
            {
                diagram = new UmlCommunicationDiagram(model, id);
            }
            else if (type == "uml-mixed")
            {
                diagram = new UmlMixedDiagram(model, id);
            }
            else if (type == "uml-interaction-overview")
            {
                diagram = new UmlInteractionOverviewDiagram(model, id);
            }
            else if (type == "entity-relationship")
            {
                diagram = new EntityRelationshipDiagram(model, id);
            }
            else if (type == "user-interface")
            {
                diagram = new UserInterfaceDiagram(model, id);
            }
            else if (type == "requirements")
            {
                diagram = new RequirementDiagram(model, id);
            }
            else if (type == "crc-cards")
            {
                diagram = new CrcCardDiagram(model, id);
            }
            else if (type == "mind-map")
            {
                diagram = new MindMap(model, id);
            }
            else if (type == "data-flow")
            {
                diagram = new DataFlowDiagram(model, id);
            }
            else
            {
                // A modal warning. Loading then continues with a class diagram so that the items
                // can still be read.
                MessageBox.Show("Diagrams of type '" + type + "' are not supported in this version and that's why " +
                    "can be loaded inproperly.", "Unsupported Diagram Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                diagram = new UmlClassDiagram(model, id);
            }
            // Setting the name raises NameChanged. The metadata object is replaced wholesale.
            diagram.Name = XmlUtils.GetValue(elem.Attribute("name"));
            diagram.meta = MetaData.FromXElement(elem.Element("meta"));

            // Iterate over items.
            LoadItems(diagram, elem);

            // set the first as the active layer.
            if (diagram.layers.Count > 0)
            {
                // This runs after LoadItems, so the first layer ends up current whenever any layer
                // exists.
                diagram.currentLayer = diagram.layers[0];
            }
            return diagram;
        }

        /// <summary>
        /// Two layouts are read. If item elements sit directly under the diagram, one Default layer
        /// receives them all. Otherwise each layer element is loaded in order.
        /// </summary>
        private static void LoadItems(Diagram diagram, XElement elem)
        {
            IEnumerable<XElement> items = elem.Elements("item");
            if (items.Count() != 0)
            {
                // Old file format
                diagram.layers.Clear();
                diagram.currentLayer = new DiagramLayer(diagram, "Default");
                diagram.layers.Add(diagram.currentLayer);
                foreach (XElement itemElement in items)
                {
                    ConcreteDiagramItem item = ConcreteDiagramItem.Load(diagram, itemElement);
                    // true marks the items as already in the project. Nested items are added
                    // recursively by AddItem.
                    diagram.AddItem(item, true);
                }
            }
            else // new file format
            {
                // Clear the layers that the diagram has constructed by default.
                diagram.layers.Clear();
                IEnumerable<XElement> layers = elem.Elements("layer");
                DiagramLayer newLayer;
                foreach (var layer in layers)
                {
                    newLayer = DiagramLayer.Load(diagram, layer);
                    diagram.Layers.Add(newLayer);
                    // If several layers are flagged active, the last one wins.
                    if (SimXmlReader.GetBoolean(layer.Attribute("is-active")))
                    {
                        diagram.currentLayer = newLayer;
                    }
                }
            }
            // This should really never need to happen, but always good to be safe.
            if (diagram.currentLayer == null)
            {
                // Needs at least one layer. With neither item nor layer children, First throws an
                // InvalidOperationException.
                diagram.currentLayer = diagram.layers.First();
            }
        }

        #endregion

        /// <summary>
        /// Like AllItems, but it skips layers that are hidden or disabled, which matches the filter
        /// used by GetItemAt.
        /// </summary>
        internal ReadOnlyCollection<ConcreteDiagramItem> GetAllSelectableItems()
        {
            List<ConcreteDiagramItem> items = new List<ConcreteDiagramItem>();
            foreach (DiagramLayer layer in this.layers)
            {
                if (!layer.Visible || !layer.Enabled)
                {
                    continue;
                }
                items.AddRange(layer.Items);
            }
            return items.AsReadOnly();
        }
    }
}
