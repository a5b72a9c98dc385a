using System.Timers;
using System.Drawing.Imaging;
using ElleRen.Core.Projecting;
using GarreTix;
using ElleRen.Core.ProjectXml;
using System.Drawing.Drawing2D;
using ElleRen.Core.Layouts;
using GarreTix.Common;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Handler for diagram events, receiving the sender and the diagram arguments.
    /// </summary>
    public delegate void DiagramEventHandler(object sender, DiagramEventArgs e);

    public class DiagramEventArgs : EventArgs
    {
        public Diagram Diagram { get; }

        public DiagramEventArgs(Diagram diagram)
        {
            this.Diagram = diagram;
        }
    }

    /// <summary>
    /// A diagram: its owner (a folder or an element), its layers and the diagram elements on
    /// them. Each diagram kind names itself by TypeName, which the project file stores.
    /// </summary>
    [Serializable]
    public abstract partial class Diagram : IIdentifiableProjectItem, ElleRen.Core.ChangeTracking.IChangeTrackable, ElleRen.Synchro.Synchronization.IChangeNotifiable, IDocumentable, GarreTix.Common.TextRendering.ILinkableObject
    {
        private readonly List<DiagramLayer> layers = new List<DiagramLayer>();
        private DiagramLayer currentLayer;
        private string name;

        protected Diagram()
        {
            this.Uid = Guid.NewGuid().ToString();
            this.CreationDate = DateTime.Now;
            this.currentLayer = new DiagramLayer(this, "Default");
            this.layers.Add(currentLayer);
            InitializeLists();
        }

        protected Diagram(IDiagramOwner owner) : this(owner, owner.GenerateUniqueId())
        {
        }

        protected Diagram(IDiagramOwner owner, string id) : this()
        {
            this.Uid = id;
            this.Owner = owner;
            OnFirstInitialization();
        }

        public string Uid { get; set; }
        public DateTime CreationDate { get; private set; }
        public abstract string TypeName { get; }
        public IDiagramOwner Owner { get; set; }
        public DiagramSize Size { get; set; } = DiagramSize.Empty;
        /// <summary>The plain text of the diagram's main documentation section; null when it has none.</summary>
        public string Documentation
        {
            get { return Documentations?.FirstOrDefault(x => x.IsMain)?.Documentation?.NativeText; }
            set
            {
                ItemDocumentation main = Documentations.FirstOrDefault(x => x.IsMain);
                if (main != null)
                    main.Documentation = new GarreTix.Common.TextRendering.FormattedText(value ?? "");
                else if (!string.IsNullOrEmpty(value))
                    Documentations.Insert(0, new ItemDocumentation(ItemDocumentation.MainSectionName, new GarreTix.Common.TextRendering.FormattedText(value)) { Owner = this });
            }
        }
        /// <summary>The model version the diagram belongs to; null for none.</summary>
        public ElleRen.Core.Projecting.Versioning.ModelVersion Version { get; set; }

        [Comparison.Comparable]
        public string Name
        {
            get { return name; }
            set
            {
                if (name == value) return;
                name = value;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Project Project
        {
            get { return Owner?.Project; }
            set { }
        }

        public List<DiagramLayer> Layers { get { return layers; } }

        public DiagramLayer CurrentLayer
        {
            get { return currentLayer; }
            set { if (value != null && layers.Contains(value)) currentLayer = value; }
        }

        /// <summary>The elements of all layers, bottom layer first.</summary>
        public ReadOnlyCollection<IConcreteDiagramElement> AllElements
        {
            get { return layers.SelectMany(l => l.Elements).ToList().AsReadOnly(); }
        }

        /// <summary>The parts that the diagram's elements show where they set none of their own.</summary>
        public PartSettings PartSettings { get; set; } = new PartSettings();

        public ElleRen.Core.ChangeTracking.ChangeTrackingState ChangeTrackingState { get; set; }
        public ElleRen.Core.ChangeTracking.IChangeTrackingPrincipal PreviousState { get; set; }

        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ElleRen.Core.ChangeTracking.ChangeTrackingState.Unchanged) ChangeTrackingState = ElleRen.Core.ChangeTracking.ChangeTrackingState.Changed;
            if (Project != null) Project.IsChanged = true;
        }

        public bool IsChangeOf(ElleRen.Core.ChangeTracking.IChangeTrackable item)
        {
            return item is Diagram other && other.Uid == Uid;
        }

        public ElleRen.Synchro.Synchronization.ObjectChangeNotifier ChangeNotifier => Project?.ChangeNotifier;

        public string ObjectUniqueID
        {
            get { return Uid; }
            set { Uid = value; }
        }

        /// <summary>Tells the project's change notifier that a property of this diagram took a new value.</summary>
        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        /// <summary>Runs once, after a new diagram is added to its folder, before it is shown.</summary>
        public virtual void InitializationAfterCreation() { }

        public event EventHandler NameChanged;
        public event EventHandler ContentChanged;

        protected virtual void InitializeLists() { }
        protected virtual void OnFirstInitialization() { }

        protected virtual void OnContentChanged(EventArgs e)
        {
            ContentChanged?.Invoke(this, e);
        }

        public Folder GetOwningFolder()
        {
            if (Owner is Folder folder) return folder;
            return Owner?.GetOwningFolder();
        }

        public IConcreteDiagramElement AddElement(IConcreteDiagramElement element)
        {
            return AddElement(element, false);
        }

        /// <summary>Adds the element to the current layer; with keepOrderIndex it keeps the order index it has. A connector joins its ends' relationships again.</summary>
        public IConcreteDiagramElement AddElement(IConcreteDiagramElement element, bool keepOrderIndex)
        {
            if (element == null) return null;
            currentLayer.AddElement(element, keepOrderIndex);
            element.ParentDiagram = this;
            element.OnParentDiagramChanged(this);
            (element as DiagramItems.Concrete.ConcreteRelation)?.SetJoined(true);
            OnContentChanged(EventArgs.Empty);
            return element;
        }

        /// <summary>Takes the element off its layer; a connector leaves its ends' relationships too.</summary>
        public void RemoveElement(IConcreteDiagramElement element)
        {
            foreach (DiagramLayer layer in layers)
            {
                if (layer.RemoveElement(element))
                {
                    (element as DiagramItems.Concrete.ConcreteRelation)?.SetJoined(false);
                    OnContentChanged(EventArgs.Empty);
                    return;
                }
            }
        }

        public IConcreteDiagramElement GetElement(string uid)
        {
            if (uid == null) return null;
            return AllElements.FirstOrDefault(e => e.Uid == uid);
        }

        public bool ContainsElement(IConcreteDiagramElement element)
        {
            return layers.Any(l => l.Elements.Contains(element));
        }

        public DiagramLayer GetLayerOf(IConcreteDiagramElement element)
        {
            return layers.FirstOrDefault(l => l.Elements.Contains(element));
        }

        public DiagramLayer AddLayer(string layerName)
        {
            DiagramLayer layer = new DiagramLayer(this, layerName);
            layers.Add(layer);
            return layer;
        }

        /// <summary>
        /// Removes a layer; its elements move to the layer below (the first layer stays).
        /// </summary>
        public void RemoveLayer(DiagramLayer layer)
        {
            int index = layers.IndexOf(layer);
            if (index < 0 || layers.Count == 1) return;
            DiagramLayer target = layers[index == 0 ? 1 : index - 1];
            foreach (IConcreteDiagramElement element in layer.Elements.ToList()) layer.MoveToLayer(element, target);
            layers.RemoveAt(index);
            if (currentLayer == layer) currentLayer = target;
        }

        /// <summary>The area that the diagram's elements cover; empty for an empty diagram.</summary>
        public RectangleF GetBounds()
        {
            RectangleF bounds = RectangleF.Empty;
            foreach (IConcreteDiagramElement element in AllElements)
                bounds = bounds.IsEmpty ? element.Bounds : RectangleF.Union(bounds, element.Bounds);
            return bounds;
        }

        public virtual ToolDefinition GetDefaultTool()
        {
            return null;
        }

        protected virtual Type GetDefaultRelationshipSystemType()
        {
            return null;
        }

        public Type DefaultRelationshipSystemType
        {
            get { return GetDefaultRelationshipSystemType(); }
        }

        public virtual Command GetAdditionalCreationCommand()
        {
            return null;
        }

        public virtual bool IsAutoLayoutSupported
        {
            get { return false; }
        }

        public virtual void PerformAutoLayout(IConcreteDiagramElement lastMovedElement) { }

        public virtual void AutoArrange() { }

        /// <summary>Binds what the elements refer to after loading; false when nothing was bound.</summary>
        public virtual bool BindReferences()
        {
            foreach (IConcreteDiagramElement element in AllElements) element.BindAttachedParts(this);
            return true;
        }

        public void InvalidateLayoutOfAllInstances()
        {
            foreach (IConcreteDiagramElement element in AllElements) element.InvalidateLayout();
        }

        public void RegisterReferences() { }
        public void UnregisterReferences() { }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        protected virtual void SaveOtherAttributes(XmlTextWriter xw) { }
        protected virtual void SaveOtherData(XmlTextWriter xw) { }
        protected virtual void LoadOtherData(XElement elem) { }
        protected virtual void LoadOtherDataAfter(XElement elem) { }

        /// <summary>
        /// Writes the diagram: its kind, id, name, size and lock, then each layer with its elements'
        /// places, their details and the ids of their model elements.
        /// </summary>
        public void Save(SimXmlWriter sxw)
        {
            XmlTextWriter xw = sxw.Writer;
            xw.WriteStartElement("diagram");
            xw.WriteAttributeString("type", TypeName);
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("name", Name ?? "");
            xw.WriteAttributeString("size", Size.Width.ToString(CultureInfo.InvariantCulture) + ";" + Size.Height.ToString(CultureInfo.InvariantCulture) + ";" + Size.Unit.Symbol + ";" + Size.Type);
            SaveOtherAttributes(xw);
            if (Locked) xw.WriteAttributeString("locked", "true");
            if (!string.IsNullOrEmpty(CreatedByTemplate)) xw.WriteAttributeString("created-by-template", CreatedByTemplate);
            if (Version != null) xw.WriteAttributeString("version", Version.Name ?? "");
            ItemDocumentation.SaveDocumentations(xw, Documentations);
            SaveRepositoryElements(xw);
            if (ActiveFields.Count > 0)
            {
                xw.WriteStartElement("active-fields");
                foreach (var field in ActiveFields)
                {
                    xw.WriteStartElement("active-field");
                    xw.WriteAttributeString("element", field.ElementIid ?? "");
                    if (!string.IsNullOrEmpty(field.FieldId)) xw.WriteAttributeString("field", field.FieldId);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
            PartSettings.Save(xw);
            xw.WriteStartElement("layers");
            foreach (DiagramLayer layer in layers) layer.Save(sxw);
            xw.WriteEndElement();
            SaveOtherData(xw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads a diagram written by Save: the diagram class is the one whose TypeName the file
        /// names; its elements are made again from their model elements in the project.
        /// </summary>
        public static Diagram FromXElement(IDiagramOwner owner, XElement elem, SimXmlReader reader)
        {
            string type = (string)elem.Attribute("type");
            Type diagramType = FindDiagramType(type);
            if (diagramType == null) return null;
            Diagram diagram = (Diagram)Activator.CreateInstance(diagramType, true);
            diagram.Owner = owner;
            diagram.Uid = (string)elem.Attribute("id") ?? diagram.Uid;
            diagram.Name = (string)elem.Attribute("name");
            string[] size = ((string)elem.Attribute("size") ?? "").Split(';');
            // "width;height" in pixels, or "width;height;unit;type".
            if (size.Length >= 2)
                diagram.Size = new DiagramSize(float.Parse(size[0], CultureInfo.InvariantCulture), float.Parse(size[1], CultureInfo.InvariantCulture),
                    size.Length >= 4 ? LengthUnit.GetBySymbol(size[2], LengthUnit.Pixel) : LengthUnit.Pixel,
                    size.Length >= 4 && Enum.TryParse(size[3], out DiagramSizeType sizeType) ? sizeType : DiagramSizeType.Fixed);
            diagram.Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
            if (elem.Element("documentation") != null) diagram.Documentation = (string)elem.Element("documentation");
            diagram.CreatedByTemplate = (string)elem.Attribute("created-by-template");
            diagram.Locked = (string)elem.Attribute("locked") == "true";
            diagram.Version = reader?.Project?.Versions.FirstOrDefault(x => elem.Attribute("version") != null && x.Name == (string)elem.Attribute("version"));
            foreach (XElement field in elem.Element("active-fields")?.Elements("active-field") ?? Enumerable.Empty<XElement>())
                diagram.ActiveFields.Add(new DiagramTemplates.ActiveField((string)field.Attribute("element"), (string)field.Attribute("field")));
            diagram.PartSettings.Load(elem.Element("part-settings"));
            diagram.LoadOtherData(elem);
            XElement layersElement = elem.Element("layers");
            if (layersElement != null)
            {
                diagram.layers.Clear();
                foreach (XElement layerElement in layersElement.Elements("layer"))
                    diagram.layers.Add(DiagramLayer.Load(reader, diagram, layerElement));
                if (diagram.layers.Count == 0) diagram.layers.Add(new DiagramLayer(diagram, "Default"));
                diagram.currentLayer = diagram.layers[0];
                // Nested elements name their container by its instance id.
                foreach (XElement nested in layersElement.Elements("layer").Elements().Where(x => x.Attribute("container") != null))
                    diagram.GetItemByIid((string)nested.Attribute("container"))?.AddNestedElement(diagram.GetItemByIid((string)nested.Attribute("iid")), true);
                // Relations name their ends by the ids of elements read with them (those in groups too).
                foreach (var relation in ElleRen.Core.DiagramItems.ElementGroup.GetGroupsAndUngroupedElements(diagram.AllElements.ToList()).OfType<ElleRen.Core.DiagramItems.Concrete.ConcreteRelation>())
                    relation.BindToEntities(diagram);
            }
            diagram.LoadOtherDataAfter(elem);
            return diagram;
        }

        private static Dictionary<string, Type> diagramTypes;

        private static Type FindDiagramType(string typeName)
        {
            if (diagramTypes == null)
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                foreach (Type t in typeof(Diagram).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Diagram).IsAssignableFrom(t)))
                {
                    try
                    {
                        Diagram sample = (Diagram)Activator.CreateInstance(t, true);
                        if (sample.TypeName != null && !types.ContainsKey(sample.TypeName)) types.Add(sample.TypeName, t);
                    }
                    catch (MissingMethodException) { }
                }
                diagramTypes = types;
            }
            diagramTypes.TryGetValue(typeName ?? "", out Type type);
            return type;
        }

        /// <summary>
        /// A new diagram of the class whose TypeName is the given one, in the owner, with the id;
        /// null for a type name that no diagram class has.
        /// </summary>
        public static Diagram CreateDiagramByTypeName(string typeName, IDiagramOwner owner, string id)
        {
            Type diagramType = FindDiagramType(typeName);
            return diagramType == null ? null : (Diagram)Activator.CreateInstance(diagramType, owner, id);
        }

        private readonly List<TaggedValue> taggedValues = new List<TaggedValue>();

        /// <summary>The fields that the user fills in, in turn (those of the template the diagram was made from).</summary>
        public List<DiagramTemplates.ActiveField> ActiveFields { get; } = new List<DiagramTemplates.ActiveField>();

        /// <summary>The template that the diagram is, while it is opened for editing; null for a diagram of a project.</summary>
        public DiagramTemplates.DiagramTemplate Template { get; set; }

        /// <summary>The id of the template the diagram was made from; null for none.</summary>
        public string CreatedByTemplate { get; set; }

        /// <summary>A locked diagram takes no changes from the canvas.</summary>
        public bool Locked { get; set; }
        public bool IsLocked()
        {
            return Locked;
        }

        public string Namespace { get; set; }
        public string DefaultTypeSetName { get; set; }
        public bool? ShowFrame { get; set; }
        public bool ProjectTreeExpanded { get; set; }
        public BackgroundType BackgroundType { get; set; } = BackgroundType.Solid;
        public Color BackgroundColor1 { get; set; } = Color.White;
        public Color BackgroundColor2 { get; set; } = Color.White;
        public MetaData Meta { get; set; } = new MetaData();
        /// <summary>The diagram's own style set; null uses the project's.</summary>
        public Styles.StyleSet StyleSet { get; set; }

        public Folder Folder
        {
            get { return GetOwningFolder(); }
        }

        public int ElementCount
        {
            get { return layers.Sum(l => l.Elements.Count); }
        }

        /// <summary>The area that the elements cover, in whole units.</summary>
        public Rectangle OutlineBounds
        {
            get { return Rectangle.Round(GetBounds()); }
        }

        public IReadOnlyList<TaggedValue> TaggedValues { get { return taggedValues; } }

        public void AddTaggedValue(TaggedValue taggedValue)
        {
            taggedValues.Add(taggedValue);
        }

        public bool ContainsTag(string tag)
        {
            return taggedValues.Any(x => x.Name == tag);
        }

        /// <summary>The program's names for AddElement and RemoveElement.</summary>
        public void AddItem(IConcreteDiagramElement element)
        {
            AddElement(element);
        }

        public void RemoveItem(IConcreteDiagramElement element)
        {
            RemoveElement(element);
        }

        /// <summary>Whether the diagram shows the element; with nested, also inside the elements it shows.</summary>
        public bool Contains(IConcreteDiagramElement element, bool nested)
        {
            if (element == null) return false;
            if (ContainsElement(element)) return true;
            return nested && AllElements.Any(e => e.GetAllNestedItemsRecursive(false).Contains(element));
        }

        /// <summary>Whether one of the diagram's elements shows the model element.</summary>
        public bool Contains(IModelElement modelElement)
        {
            return modelElement != null && AllElements.Any(e => e.ModelElement == modelElement);
        }

        /// <summary>The element type of the relationships that the diagram draws by default; ElementType.Unknown when it has none.</summary>
        public ElleRen.Core.MetaModel.ElementType GetDefaultRelationshipType()
        {
            System.Type type = DefaultRelationshipSystemType;
            return (type == null ? null : ElleRen.Core.MetaModel.MetaModel.Instance.GetElementType(type)) ?? ElleRen.Core.MetaModel.ElementType.Unknown;
        }

        /// <summary>The element of the instance id, on the diagram or in one of its groups.</summary>
        public IConcreteDiagramElement GetItemByIid(string iid)
        {
            return ElleRen.Core.DiagramItems.ElementGroup.GetGroupsAndUngroupedElements(AllElements.ToList()).FirstOrDefault(e => e.Iid == iid);
        }

        /// <summary>The diagram elements that show the model element of the id.</summary>
        public List<IConcreteDiagramElement> GetAllItems(string modelElementUid)
        {
            return AllElements.Where(e => e.ModelElement != null && e.ModelElement.Uid == modelElementUid).ToList();
        }

        public IConcreteDiagramElement GetFirstItem(string modelElementUid)
        {
            return GetAllItems(modelElementUid).FirstOrDefault();
        }

        /// <summary>The one of the elements that show the model element that was added last.</summary>
        public IConcreteDiagramElement GetNewestElement(string modelElementUid)
        {
            return GetAllItems(modelElementUid).LastOrDefault();
        }

        /// <summary>
        /// The topmost element under the point on a visible layer; with relationsOnTop, a relation
        /// there wins over the element below it.
        /// </summary>
        public IConcreteDiagramElement GetElementAt(Point location, bool relationsOnTop, bool ignoreLabels)
        {
            return GetElementAt(location, null, relationsOnTop, ignoreLabels);
        }

        /// <summary>The same, leaving out one element (the one being dragged).</summary>
        public IConcreteDiagramElement GetElementAt(Point location, IConcreteDiagramElement except, bool relationsOnTop, bool ignoreLabels)
        {
            List<IConcreteDiagramElement> hits = layers.Where(l => l.Visible)
                .SelectMany(l => l.OrderedElements)
                .Where(e => e != except && e.ContainsPoint(location, ignoreLabels))
                .ToList();
            if (relationsOnTop)
            {
                IConcreteDiagramElement relation = hits.LastOrDefault(e => e is DiagramItems.Concrete.ConcreteRelation);
                if (relation != null) return relation;
            }
            return hits.LastOrDefault();
        }

        /// <summary>The elements of the visible, unlocked layers, in drawing order.</summary>
        public List<IConcreteDiagramElement> GetAllSelectableItems()
        {
            return layers.Where(l => l.Visible && !l.Locked).SelectMany(l => l.OrderedElements).ToList();
        }

        /// <summary>The selectable element after the given one, wrapping round; the first when it is none of them.</summary>
        public IConcreteDiagramElement GetNextItem(IConcreteDiagramElement element)
        {
            List<IConcreteDiagramElement> items = GetAllSelectableItems();
            if (items.Count == 0) return null;
            return items[(items.IndexOf(element) + 1) % items.Count];
        }

        /// <summary>The selectable element before the given one, wrapping round; the last when it is none of them.</summary>
        public IConcreteDiagramElement GetPreviousItem(IConcreteDiagramElement element)
        {
            List<IConcreteDiagramElement> items = GetAllSelectableItems();
            if (items.Count == 0) return null;
            int index = items.IndexOf(element);
            return items[index <= 0 ? items.Count - 1 : index - 1];
        }

        /// <summary>Paints the diagram's background over the drawer's clip area: one colour or a gradient of the two.</summary>
        public void DrawBackground(DiagramRendering.DiagramDrawer drawer)
        {
            if (BackgroundType == BackgroundType.None) return;
            RectangleF area = drawer.ClipArea;
            LinearGradientMode? mode = BackgroundType switch
            {
                BackgroundType.HorizontalLinearGradient => LinearGradientMode.Horizontal,
                BackgroundType.VerticalLinearGradient => LinearGradientMode.Vertical,
                BackgroundType.BackwardDiagonalGradient => LinearGradientMode.BackwardDiagonal,
                BackgroundType.ForwardDiagonalGradient => LinearGradientMode.ForwardDiagonal,
                _ => null
            };
            if (mode == null || BackgroundColor1 == BackgroundColor2 || area.Width <= 0 || area.Height <= 0)
            {
                using (var brush = new SolidBrush(BackgroundColor1)) drawer.FillRectangle(brush, area);
                return;
            }
            RectangleF whole = RectangleF.Union(new RectangleF(PointF.Empty, Size.GetPixelSize(96)), area);
            using (var brush = new LinearGradientBrush(whole, BackgroundColor1, BackgroundColor2, mode.Value))
                drawer.FillRectangle(brush, area);
        }

        /// <summary>The topmost element under the point, relations ranked as the rendering order draws them.</summary>
        public IConcreteDiagramElement GetElementAt(Point location, DiagramRendering.RelationshipRenderingOrder order, bool ignoreLabels)
        {
            return GetElementAt(location, null, order, ignoreLabels);
        }

        public IConcreteDiagramElement GetElementAt(Point location, IConcreteDiagramElement except, DiagramRendering.RelationshipRenderingOrder order, bool ignoreLabels)
        {
            if (order != DiagramRendering.RelationshipRenderingOrder.AlwaysOnBackground)
                return GetElementAt(location, except, order == DiagramRendering.RelationshipRenderingOrder.AlwaysOnTop, ignoreLabels);
            List<IConcreteDiagramElement> hits = layers.Where(l => l.Visible)
                .SelectMany(l => l.OrderedElements)
                .Where(e => e != except && e.ContainsPoint(location, ignoreLabels))
                .ToList();
            return hits.LastOrDefault(e => !(e is DiagramItems.Concrete.ConcreteRelation)) ?? hits.LastOrDefault();
        }

        /// <summary>True when no element (but the one left out) covers any part of the bounds.</summary>
        public bool IsEmptySpace(RectangleF bounds, IConcreteDiagramElement except = null)
        {
            return !AllElements.Any(e => e != except && e.IntersectsWith(bounds));
        }

        /// <summary>
        /// True when no element covers any part of the bounds grown by the margin; with
        /// ignoreRelationships, connectors crossing them do not count.
        /// </summary>
        public bool IsEmptySpace(RectangleF bounds, int margin, bool ignoreRelationships)
        {
            bounds.Inflate(margin, margin);
            return !AllElements.Any(e => !(ignoreRelationships && e is DiagramItems.Concrete.ConcreteRelation) && e.IntersectsWith(bounds));
        }

        public bool IntersectsAnyElement(RectangleF area)
        {
            return AllElements.Any(e => e.IntersectsWith(area));
        }

        /// <summary>The size of the diagram in pixels at the dpi: its own size, grown to its elements.</summary>
        public Size GetSize(int dpi = 96)
        {
            RectangleF bounds = GetBounds();
            SizeF page = Size.GetPixelSize(96);
            float width = Math.Max(page.Width, bounds.Right);
            float height = Math.Max(page.Height, bounds.Bottom);
            return new Size((int)Math.Ceiling(width * dpi / 96f), (int)Math.Ceiling(height * dpi / 96f));
        }

        /// <summary>Grows the diagram's size to hold its elements; a diagram of no page (0 x 0) keeps none.</summary>
        public void UpdateBounds()
        {
            RectangleF bounds = GetBounds();
            SizeF page = Size.GetPixelSize(96);
            if (!page.IsEmpty && (bounds.Right > page.Width || bounds.Bottom > page.Height))
                Size = new DiagramSize(Math.Max(page.Width, bounds.Right), Math.Max(page.Height, bounds.Bottom), LengthUnit.Pixel, Size.Type);
        }

        public void InvalidateLayout()
        {
            InvalidateLayoutOfAllInstances();
        }

        public void RefreshLayout()
        {
            InvalidateLayoutOfAllInstances();
            OnContentChanged(EventArgs.Empty);
        }

        public void InsertLayer(int index, DiagramLayer layer)
        {
            layers.Insert(Math.Max(0, Math.Min(index, layers.Count)), layer);
        }

        /// <summary>Puts the layers in place of the diagram's (undo of a layer change); the first becomes current.</summary>
        public void SetLayers(IEnumerable<DiagramLayer> newLayers)
        {
            layers.Clear();
            layers.AddRange(newLayers);
            if (layers.Count == 0) layers.Add(new DiagramLayer(this, "Default"));
            if (!layers.Contains(currentLayer)) currentLayer = layers[0];
        }

        /// <summary>Removes every layer and its elements; one empty layer stays.</summary>
        public void ClearLayers()
        {
            SetLayers(Enumerable.Empty<DiagramLayer>());
        }

        /// <summary>The elements whose associated diagrams name this diagram.</summary>
        public List<IModelElement> AssociatedWith
        {
            get
            {
                if (Project == null) return new List<IModelElement>();
                return Project.GetAllModelElementsInProject().OfType<ModelElement>().Where(e => e.AssociatedDiagrams.Contains(this)).Cast<IModelElement>().ToList();
            }
        }

        /// <summary>The line style of the relations drawn on the diagram; Default takes the program's setting.</summary>
        public LineStyle DefaultLineStyle { get; set; } = LineStyle.Default;

        /// <summary>Tells ContentChanged that the diagram's content changed (a slide's animation, say).</summary>
        public void NotifyContentChange()
        {
            OnContentChanged(EventArgs.Empty);
        }

        /// <summary>The documentation sections of the diagram.</summary>
        public ElleRen.Synchro.Synchronization.NotifyingList<ItemDocumentation> Documentations { get; set; } = new ElleRen.Synchro.Synchronization.NotifyingList<ItemDocumentation>(null, "documentations");

        public IList<string> GetPredefinedDocumentationSections()
        {
            return ItemDocumentation.GetDefaultDocumentationSections();
        }

        /// <summary>A diagram is linked from a documentation text as the project's model elements are.</summary>
        public string ObjectUid => Uid;
        public GarreTix.Common.TextRendering.ILinkableObjectOwner ObjectOwner => Project;
        public string GetName(GarreTix.Common.TextRendering.LinkableObjectNameFormat format) => Name;
        public GarreTix.Common.TextRendering.LinkableObjectNameFormat[] GetFormats() => new[] { GarreTix.Common.TextRendering.LinkableObjectNameFormat.Default };

        /// <summary>The elements of the visible, unlocked layers whose bounds meet the area, in drawing order.</summary>
        public List<IConcreteDiagramElement> GetAllIntersectingSelectableElements(RectangleF area, bool allowRecalculation = false)
        {
            return layers.Where(l => l.Visible && !l.Locked).SelectMany(l => l.GetElementsIntersecting(area, allowRecalculation)).ToList();
        }

        /// <summary>The selectable elements that the area (a selection rectangle) meets.</summary>
        public List<IConcreteDiagramElement> GetAllIntersectingSelectableItems(RectangleF area)
        {
            return GetAllIntersectingSelectableElements(area).Where(e => e.IntersectsWith(area)).ToList();
        }

        /// <summary>
        /// The element nearest to the point, at most maxDistance from its bounds, leaving out the
        /// given element and relations; with ignoreContainers, containers too (a line drawn inside
        /// a container goes to the elements in it). Null when none is near enough.
        /// </summary>
        public IConcreteDiagramElement GetNearestElementAt(IConcreteDiagramElement except, PointF location, bool ignoreContainers, int maxDistance)
        {
            RectangleF area = new RectangleF(location.X - maxDistance, location.Y - maxDistance, 2 * maxDistance, 2 * maxDistance);
            IConcreteDiagramElement nearest = null;
            double nearestDistance = double.MaxValue;
            foreach (IConcreteDiagramElement element in GetAllIntersectingSelectableElements(area))
            {
                if (element == except || element is DiagramItems.Concrete.ConcreteRelation || (ignoreContainers && element.IsContainer)) continue;
                RectangleF bounds = element.Bounds;
                double dx = Math.Max(Math.Max(bounds.Left - location.X, 0), location.X - bounds.Right);
                double dy = Math.Max(Math.Max(bounds.Top - location.Y, 0), location.Y - bounds.Bottom);
                double distance = Math.Sqrt(dx * dx + dy * dy);
                // Later elements lie on top, so they win a tie.
                if (distance <= maxDistance && distance <= nearestDistance)
                {
                    nearest = element;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }

        [NonSerialized]
        private Diagram previousStateDiagram;

        /// <summary>
        /// The diagram as it stood when change tracking took its state: a copy of it, made the
        /// first time it is asked for (or anew when tracking takes the diagram's state), that the
        /// previous states of its elements name as their owner.
        /// </summary>
        public Diagram GetOrCreatePreviousState(bool anew = false)
        {
            if (previousStateDiagram == null || anew)
            {
                previousStateDiagram = (Diagram)MemberwiseClone();
                previousStateDiagram.previousStateDiagram = previousStateDiagram;
                previousStateDiagram.ChangeTrackingState = ElleRen.Core.ChangeTracking.ChangeTrackingState.Unchanged;
            }
            return previousStateDiagram;
        }

        /// <summary>An empty diagram that belongs to no folder: the other side when a compared diagram stands on one side only.</summary>
        public static Diagram GetEmptyUnboundDiagram()
        {
            return new UnboundDiagram();
        }

        /// <summary>A diagram of no kind (its TypeName is null, so no file names it).</summary>
        private sealed class UnboundDiagram : Diagram
        {
            public override string TypeName { get { return null; } }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
