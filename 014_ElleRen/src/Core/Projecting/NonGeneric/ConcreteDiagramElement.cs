/*
 * Holds the geometry and structure of one element placed on a diagram, and passes naming,
 * stereotypes, documentation, style fallback and field editing to the IModelElement it shows. A
 * change of Bounds runs through OnBoundsChanged, which moves nested elements by their stored
 * offsets from this element, makes attached relationships recompute their end points and marks the
 * layout invalid; Draw then recalculates the layout only when it is invalid or the layout hash has
 * changed. Between instances of this class, containment is recorded on both sides: SetContainer,
 * AddNestedElement and RemoveNestedElement call each other but stop once both sides agree.
 * Relationship ends are placed by a perimeter fraction from 0 to 1, mapped through a rotation
 * matrix that combines this element's rotation with its containers'. SaveLayoutAttributes and
 * SaveLayout write the layout as XML, LoadLayout reads it back, and UpdateAfterDeserialization
 * then links each element to its container again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Searching;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;
using Orientation = System.Windows.Forms.Orientation;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The base of every shape and connector placed on a diagram (the older code calls it
    /// ConcreteDiagramItem): its bounds, location and rotation, its container and nested elements,
    /// the relationships attached to it and the points on its border where they end, its layout,
    /// its name field and how its layout is written to the project file. The model element it
    /// shows holds the name, stereotypes and documentation; the element hands those on to it.
    /// </summary>
    [Serializable]
    public abstract class ConcreteDiagramElement : IConcreteDiagramElement
    {
        /// <summary>Distance in pixels within which a resize grip is hit.</summary>
        protected const float GripSize = 6f;
        /// <summary>The smallest width and height that resizing leaves.</summary>
        protected const float MinimalSize = 5f;

        /// <summary>
        /// Backing field for ModelElement; assign through the property so that the element is
        /// registered with, and unregistered from, its model element.
        /// </summary>
        private IModelElement modelElement;
        /// <summary>The element's bounds; items that lay themselves out read and set it without the notifications that Bounds gives.</summary>
        protected RectangleF bounds;
        /// <summary>
        /// The size the element would like to have. The Bounds setter replaces it only when the
        /// size changes, and the PreferredBounds getter falls back to bounds while it is empty.
        /// </summary>
        protected RectangleF preferredBounds;
        /// <summary>
        /// Offset of this element's location from its container's location. It is meaningful only
        /// while Container is set, and it is what UpdateLocationByContainer adds to the container's
        /// location.
        /// </summary>
        private PointF relativeLocation;
        /// <summary>
        /// Rotation in degrees. The RotationAngle setter reduces it with % 360, so it stays
        /// strictly between -360 and 360 and keeps its sign.
        /// </summary>
        private float rotationAngle;
        /// <summary>
        /// Rotation centre as fractions of the width and height, so it stays in the same relative
        /// place when the element is resized.
        /// </summary>
        private PointF relativeRotationCenter = new PointF(0.5f, 0.5f);
        /// <summary>
        /// Backing field for Container; only SetContainer changes it, so the container's nested
        /// list stays in step.
        /// </summary>
        private IConcreteDiagramElement container;
        /// <summary>
        /// Kept in insertion order. Drawing and hit testing sort by OrderIndex on the fly, and
        /// ConfirmNestedElementOrder sorts the list itself.
        /// </summary>
        private readonly List<IConcreteDiagramElement> nestedElements = new List<IConcreteDiagramElement>();
        /// <summary>
        /// Relationships that end on this element, without duplicates (see AddRelationship). A
        /// change of bounds makes each of them recompute its points and layout.
        /// </summary>
        private readonly List<ConcreteRelation> relationships = new List<ConcreteRelation>();
        /// <summary>
        /// Parts attached to this element. BindAttachedParts gives them the diagram, and
        /// IsFreePositionOnBorder treats their bounds as occupied border space.
        /// </summary>
        private readonly List<IConcreteDiagramElement> attachedParts = new List<IConcreteDiagramElement>();
        private readonly List<IConcreteDiagramElement> parentGroups = new List<IConcreteDiagramElement>();
        /// <summary>
        /// Labels are hit-tested by ContainsPoint and IntersectsWith in diagram coordinates,
        /// without the element's rotation.
        /// </summary>
        private readonly List<ElementLabel> labels = new List<ElementLabel>();
        /// <summary>
        /// Concrete fields made by ConfirmField. A layout pass that ClearFields starts and
        /// ConfirmFieldLayout ends drops the ones no longer confirmed.
        /// </summary>
        private readonly List<ConcreteField> fields = new List<ConcreteField>();
        /// <summary>
        /// A nesting counter rather than a flag: each SuspendLayout needs one ResumeLayout before
        /// layouts run again.
        /// </summary>
        private int layoutSuspendCount;
        /// <summary>The layout hash that the last layout was calculated for (see GetLayoutHash).</summary>
        protected int cachedLayoutHash;
        /// <summary>
        /// Cached result of CalculateOutlineBounds; null means it must be computed again. Changes
        /// to bounds, rotation and layout reset it through InvalidateOutlineBounds.
        /// </summary>
        private RectangleF? outlineBounds;
        /// <summary>
        /// Not serialized, so a deserialized element has no diagram until ParentDiagram is assigned
        /// again.
        /// </summary>
        [NonSerialized]
        private Diagram parentDiagram;
        /// <summary>
        /// Not serialized; the ChangeNotifier property creates it again on first use.
        /// </summary>
        [NonSerialized]
        private ObjectChangeNotifier changeNotifier;

        /// <summary>Bounds of the stereotype texts, one per stereotype, set by the layout.</summary>
        protected List<RectangleF> stereotypesBounds = new List<RectangleF>();

        /// <summary>Bounds of the tagged value texts, one per tagged value of the model element, set by the layout.</summary>
        protected List<RectangleF> taggedValuesBounds = new List<RectangleF>();

        #region Construction

        /// <summary>
        /// Every new instance gets fresh ids, which LoadLayout can replace later. InitializeLists
        /// and InitializeLabels are virtual calls made from this constructor, so their overrides
        /// run before the body of the subclass constructor.
        /// </summary>
        protected ConcreteDiagramElement()
        {
            // The base wraps this element; UpdateAfterDeserialization makes a new one if it is
            // missing.
            BaseElement = new ConcreteDiagramElementBase(this);
            // Iid and UniqueInstanceId are two independent GUIDs. Iid can be replaced later by
            // loading or by UpdateItemId, while UniqueInstanceId changes only through its setter
            // or RegenerateUniqueInstanceId.
            Iid = Guid.NewGuid().ToString();
            UniqueInstanceId = Guid.NewGuid().ToString();
            // Local time of construction; a loaded element gets the time it was loaded, because
            // nothing in this class reads a stored value.
            CreationDate = DateTime.Now;
            InitializeLists();
            InitializeLabels();
        }

        /// <summary>
        /// Shows the model element; a temporary element (one that a tool draws while the user
        /// drags) is not registered with its model element.
        /// </summary>
        protected ConcreteDiagramElement(IModelElement item, bool isTemporary = false) : this()
        {
            // IsTemporary is set before ModelElement so that the ModelElement setter already sees
            // it and leaves a temporary element unregistered.
            IsTemporary = isTemporary;
            ModelElement = item;
        }

        /// <summary>
        /// Assigns the fields directly, so OnBoundsChanged does not run; this is safe only because
        /// a new element has no container, nested elements or relationships yet.
        /// </summary>
        protected ConcreteDiagramElement(IModelElement item, RectangleF bounds) : this(item, false)
        {
            this.bounds = bounds;
            preferredBounds = bounds;
        }

        /// <summary>
        /// Called from the base constructor, so an override cannot rely on fields that the
        /// subclass's constructor body sets.
        /// </summary>
        public virtual void InitializeLists()
        {
        }

        /// <summary>
        /// Also called from the constructor, after InitializeLists; the same restriction on
        /// subclass fields applies.
        /// </summary>
        public virtual void InitializeLabels()
        {
        }

        /// <summary>
        /// Hook for work after creation; the base does nothing and nothing in this class calls it.
        /// </summary>
        public virtual void OnCreated()
        {
        }

        #endregion

        #region Identity, model element, naming

        /// <summary>
        /// Settable because deserialization may leave it null; UpdateAfterDeserialization fills it
        /// in again.
        /// </summary>
        public ConcreteDiagramElementBase BaseElement { get; set; }

        /// <summary>
        /// The element is its own specification.
        /// </summary>
        public IConcreteDiagramElement Specification => this;

        public string Iid { get; protected set; }

        public string UniqueInstanceId { get; set; }

        /// <summary>
        /// Combines the element id with the model's versioned id. For example, Iid "a" with
        /// VersionedEntityId "v" gives "a@v", and without a model element it gives "a@".
        /// </summary>
        public string VersionedEntityIid => Iid + "@" + (ModelElement?.VersionedEntityId ?? string.Empty);

        /// <summary>
        /// Every diagram instance of the same model element shares the model's Uid; only an element
        /// without a model element falls back to its own Iid.
        /// </summary>
        public virtual string Uid => ModelElement?.Uid ?? Iid;

        /// <summary>
        /// Another name for Iid; setting it replaces the element id.
        /// </summary>
        public string ObjectUniqueID
        {
            get { return Iid; }
            set { Iid = value; }
        }

        public DateTime CreationDate { get; protected set; }

        /// <summary>
        /// Falls back to the runtime class name when there is no model element.
        /// </summary>
        public virtual string TypeName => ModelElement?.TypeName ?? GetType().Name;

        /// <summary>
        /// Each concrete element registers itself with the model element it shows, which lets the
        /// model reach all of its instances (see InvalidateLayoutOfAllInstances).
        /// </summary>
        public IModelElement ModelElement
        {
            get { return modelElement; }
            set
            {
                // Reference comparison: assigning the same model element again registers nothing
                // twice.
                if (modelElement == value)
                    return;
                // The old value is saved first so that it can still be unregistered after the
                // field has been overwritten.
                IModelElement old = modelElement;
                modelElement = value;
                if (!IsTemporary)
                {
                    // Unregistering happens before registering. With a null old or new value that
                    // side is skipped, so assigning null only detaches the element.
                    old?.UnregisterConcreteItem(this);
                    value?.RegisterConcreteItem(this);
                }
            }
        }

        /// <summary>
        /// Many members below fall back to defaults when this is false.
        /// </summary>
        public bool HasModel => ModelElement != null;

        /// <summary>
        /// The owner of the model element, not the diagram container; null without a model element.
        /// </summary>
        public IModelElement OwnerRepresentative => ModelElement?.Owner;

        /// <summary>
        /// Without a model element, this gives the interface type rather than null.
        /// </summary>
        public virtual Type GetModelElementType()
        {
            return ModelElement?.GetType() ?? typeof(IModelElement);
        }

        /// <summary>
        /// The name lives on the model element. Without one the getter returns an empty string and
        /// the setter does nothing.
        /// </summary>
        public virtual string Name
        {
            get { return ModelElement?.Name ?? string.Empty; }
            set
            {
                if (ModelElement != null)
                    ModelElement.Name = value;
            }
        }

        /// <summary>
        /// Falls back to Name, which is empty when there is no model element either.
        /// </summary>
        public virtual string FullName => ModelElement?.FullName ?? Name;

        /// <summary>
        /// The diagram's project comes first, and the model element's project is used only when the
        /// element is on no diagram.
        /// </summary>
        public Project Project
        {
            get { return ParentDiagram?.Project ?? ModelElement?.Project; }
            set { }
        }

        /// <summary>The name as the element shows it, by its name style, else by its diagram's.</summary>
        public virtual string GetDisplayedName()
        {
            // The element's own NameStyle wins unless it is Default; then the diagram's
            // PartSettings style is used, or Default when there is no diagram. The three fully
            // qualified styles give FullName, and every other style, Default included, gives Name.
            switch (NameStyle == NameStyle.Default ? ParentDiagram?.PartSettings.NameStyle ?? NameStyle.Default : NameStyle)
            {
                case NameStyle.FullyQualifiedName:
                case NameStyle.FullyQualifiedNameWithParents:
                case NameStyle.FullyQualifiedNameAutoParents:
                    return FullName;
                default:
                    return Name;
            }
        }

        public virtual string GetDescribedName()
        {
            // For example, TypeName "Class" with displayed name "Order" gives "Class Order", while
            // an empty name gives just "Class".
            string name = GetDisplayedName();
            return string.IsNullOrEmpty(name) ? TypeName : TypeName + " " + name;
        }

        public virtual string GetTextDefinition()
        {
            // The model element's text definition, or the displayed name when there is no model
            // element.
            return ModelElement?.GetTextDefinition() ?? GetDisplayedName();
        }

        public virtual string GetIconKey()
        {
            // Without a model element, the type name is used as the icon key.
            return ModelElement?.GetIconKey() ?? TypeName;
        }

        /// <summary>
        /// Used by UpdateItemId when the id is empty or already taken.
        /// </summary>
        public void RegenerateIid()
        {
            Iid = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Replaces only the instance id; Iid keeps its value.
        /// </summary>
        public void RegenerateUniqueInstanceId()
        {
            UniqueInstanceId = Guid.NewGuid().ToString();
        }

        /// <summary>Keeps the element's id unless it is empty or, when asked, already used in the project's diagrams.</summary>
        public virtual void UpdateItemId(Project project, bool newIfExists)
        {
            // An empty id is always replaced. With newIfExists, the method scans every element of
            // every diagram in the project and compares ids, skipping only this same instance, so
            // a copy that still carries the original's Iid gets a new one.
            if (string.IsNullOrEmpty(Iid))
                RegenerateIid();
            else if (newIfExists && project != null && project.GetAllDiagrams().Any(d => d.AllElements.Any(e => e != this && e.Iid == Iid)))
                RegenerateIid();
        }

        /// <summary>
        /// Compares by Iid only, so two instances that share an Iid count as equal.
        /// </summary>
        public bool IsEqual(IConcreteDiagramElement item)
        {
            return item != null && item.Iid == Iid;
        }

        /// <summary>
        /// The displayed name, so the name style affects debugger and list displays.
        /// </summary>
        public override string ToString()
        {
            return GetDisplayedName();
        }

        #endregion

        #region Diagram, layer, order

        /// <summary>
        /// Setting the same diagram again does nothing; a different one is passed down to nested
        /// elements by OnParentDiagramChanged.
        /// </summary>
        public Diagram ParentDiagram
        {
            get { return parentDiagram; }
            set
            {
                if (parentDiagram == value)
                    return;
                parentDiagram = value;
                OnParentDiagramChanged(value);
            }
        }

        /// <summary>
        /// An override must call the base, or nested elements keep their old diagram. The change
        /// passes down recursively, because each nested element's setter calls its own override.
        /// </summary>
        public virtual void OnParentDiagramChanged(Diagram parentDiagram)
        {
            foreach (IConcreteDiagramElement item in nestedElements)
                item.ParentDiagram = parentDiagram;
        }

        public DiagramLayer Layer { get; set; }

        /// <summary>
        /// Decides drawing order and hit-test order among siblings; higher values are drawn later,
        /// so they appear on top.
        /// </summary>
        public virtual int OrderIndex { get; set; }

        public int ProjectTreeOrderIndex { get; set; }

        /// <summary>
        /// The container page this element belongs to; a null page is drawn on every page.
        /// </summary>
        public string ContainerPage { get; set; }

        /// <summary>
        /// The page whose nested elements Draw passes on to DrawNestedElements.
        /// </summary>
        public string ActiveContainerPage { get; set; }

        /// <summary>
        /// Must be set before ModelElement is assigned, because the setter reads it to decide
        /// whether to register.
        /// </summary>
        public bool IsTemporary { get; set; }

        public bool IsFilteredOut { get; set; }

        public bool IsPlaceholder { get; set; }

        /// <summary>
        /// Blocks moving, resize grips and user resizing, and deleting while the element is inside
        /// a container.
        /// </summary>
        public bool IsPositionLocked { get; set; }

        public virtual bool IsComplicated => false;

        public ProjectImage Image { get; set; }

        /// <summary>
        /// Depth-first: each nested element gets the diagram and then passes it on to its own
        /// nested elements.
        /// </summary>
        public virtual void AddChildrenToDiagram(Diagram diagram)
        {
            foreach (IConcreteDiagramElement item in nestedElements)
            {
                item.ParentDiagram = diagram;
                item.AddChildrenToDiagram(diagram);
            }
        }

        /// <summary>
        /// Only recurses, so that each level's override can detach what it holds.
        /// </summary>
        public virtual void RemoveChildrenFromDiagram(Diagram diagram)
        {
            foreach (IConcreteDiagramElement item in nestedElements)
                item.RemoveChildrenFromDiagram(diagram);
        }

        /// <summary>Registers the element with its model element when it is placed on a diagram.</summary>
        public virtual void AddToParent()
        {
            // Registers again on placement, because the element may have been unregistered when it
            // was removed from its diagram.
            ModelElement?.RegisterConcreteItem(this);
        }

        /// <summary>
        /// Unregisters from the model and leaves the container, which also clears Container through
        /// RemoveNestedElement.
        /// </summary>
        public virtual void RemoveFromParent()
        {
            ModelElement?.UnregisterConcreteItem(this);
            Container?.RemoveNestedElement(this);
        }

        /// <summary>
        /// Public entry points that route to the RegisterReferences hooks below.
        /// </summary>
        public virtual void AddReferences()
        {
            RegisterReferences();
        }

        public virtual void RemoveReferences()
        {
            UnregisterReferences();
        }

        /// <summary>
        /// Hook for subclasses that refer to other project items; the base refers to none.
        /// </summary>
        public virtual void RegisterReferences()
        {
        }

        public virtual void UnregisterReferences()
        {
        }

        /// <summary>
        /// True for the model element itself, or for any item with the same Uid. Because Uid comes
        /// from the model element, another instance of the same model element also matches.
        /// </summary>
        public virtual bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return item != null && (item == ModelElement || item.Uid == Uid);
        }

        /// <summary>
        /// Through the model element, every diagram instance of it is invalidated; without one,
        /// only this element is.
        /// </summary>
        public void InvalidateLayoutOfAllInstances()
        {
            if (ModelElement != null)
                ModelElement.InvalidateLayoutOfAllInstances();
            else
                InvalidateLayout();
        }

        /// <summary>
        /// A new list on every call, holding at most the one model element.
        /// </summary>
        public virtual List<IModelElement> GetAllReferencedElements()
        {
            return ModelElement != null ? new List<IModelElement> { ModelElement } : new List<IModelElement>();
        }

        /// <summary>
        /// Compares the id with the model element's Uid, not with the element's own Iid.
        /// </summary>
        public virtual bool HasAnyBindableReferenceOf(string id)
        {
            return ModelElement != null && ModelElement.Uid == id;
        }

        /// <summary>
        /// The base element refers to no areas.
        /// </summary>
        public virtual IEnumerable<ReferencedArea> GetReferencedAreas()
        {
            return Enumerable.Empty<ReferencedArea>();
        }

        public virtual bool IsConditionFulfilled(string condition)
        {
            return true;
        }

        public virtual void BindReference(IConcreteDiagramElement item)
        {
        }

        /// <summary>
        /// Attached parts are not nested elements, so they get the diagram here rather than in
        /// OnParentDiagramChanged.
        /// </summary>
        public virtual void BindAttachedParts(Diagram diagram)
        {
            foreach (IConcreteDiagramElement part in attachedParts)
                part.ParentDiagram = diagram;
        }

        /// <summary>
        /// An unlocked element can always be deleted, and so can a locked one outside any
        /// container; only a locked element inside a container cannot.
        /// </summary>
        public virtual bool IsAllowedDelete()
        {
            return !IsPositionLocked || Container == null;
        }

        public virtual bool IsAllowedMoving()
        {
            return !IsPositionLocked;
        }

        public virtual bool CanBeSelectedTogetherWithOthers()
        {
            return true;
        }

        public virtual bool IsExcludedFromContainerBoundsCalculation()
        {
            return false;
        }

        #endregion

        #region Project tree order

        /// <summary>
        /// The siblings include the element itself. A top-level element gets an empty list here,
        /// because diagram-level siblings are not reached from the element.
        /// </summary>
        public IList<IOrderableItem> GetSiblings()
        {
            return Container != null ? Container.NestedElements.Cast<IOrderableItem>().ToList() : new List<IOrderableItem>();
        }

        /// <summary>
        /// A null type returns all nested elements; IsInstanceOfType also matches subclasses and
        /// interface implementations.
        /// </summary>
        public IList<IOrderableItem> GetChildren(Type type)
        {
            return nestedElements.Where(x => type == null || type.IsInstanceOfType(x)).Cast<IOrderableItem>().ToList();
        }

        public IOrderableItem GetParent()
        {
            return Container;
        }

        /// <summary>
        /// The project tree uses the same nesting rules as the diagram canvas.
        /// </summary>
        public virtual bool CanBeSubItem(IOrderableItem item)
        {
            return item is IConcreteDiagramElement element && CanBeUsedAsContainerFor(element);
        }

        /// <summary>
        /// Items that are not diagram elements are ignored.
        /// </summary>
        public void AddSubItem(IOrderableItem item)
        {
            if (item is IConcreteDiagramElement element)
                AddNestedElement(element);
        }

        public void RemoveOwnedItem(IOrderableItem item)
        {
            if (item is IConcreteDiagramElement element)
                RemoveNestedElement(element);
        }

        /// <summary>
        /// The base element has no entangled items.
        /// </summary>
        public List<IOrderableItem> GetEntangledItems()
        {
            return new List<IOrderableItem>();
        }

        #endregion

        #region Bounds, location, size

        /// <summary>
        /// Setting the bounds is what makes nested elements, relationships and the container
        /// follow; SetBoundsWithoutRecalculation bypasses all of that.
        /// </summary>
        public virtual RectangleF Bounds
        {
            get { return bounds; }
            set
            {
                // Equal bounds cause no notifications and no layout invalidation.
                if (bounds == value)
                    return;
                RectangleF previousBounds = bounds;
                bounds = value;
                // Only a size change resets the preferred bounds. Moving (0,0,100,60) to
                // (10,10,100,60) keeps them, while (0,0,120,60) replaces them.
                if (previousBounds.Size != value.Size)
                    preferredBounds = value;
                // The outline cache is cleared before OnBoundsChanged, so handlers already read
                // the new outline.
                InvalidateOutlineBounds();
                OnBoundsChanged(previousBounds);
            }
        }

        /// <summary>
        /// The setter changes only the preferred bounds, never the actual bounds.
        /// </summary>
        public virtual RectangleF PreferredBounds
        {
            // An empty preferred rectangle means there is no preference, so the actual bounds are
            // returned.
            get { return preferredBounds.IsEmpty ? bounds : preferredBounds; }
            set
            {
                preferredBounds = value;
                OnPreferedBoundsChanged();
            }
        }

        /// <summary>The bounds' top-left corner; setting where it already is changes nothing (an activation bar centres itself on its lifeline by setting it from its bounds).</summary>
        public PointF Location
        {
            get { return bounds.Location; }
            set
            {
                // Goes through Bounds, so a real move notifies nested elements and relationships,
                // while the same location does nothing.
                if (value != bounds.Location)
                    Bounds = new RectangleF(value, bounds.Size);
            }
        }

        public SizeF Size
        {
            get { return bounds.Size; }
            // Resizing keeps the location and goes through Bounds, so the preferred bounds take
            // the new size.
            set { Bounds = new RectangleF(bounds.Location, value); }
        }

        public float X => bounds.X;
        public float Y => bounds.Y;
        public float Width => bounds.Width;
        public float Height => bounds.Height;
        public float Bottom => bounds.Bottom;

        /// <summary>The location measured from the container's location (the absolute one when there is no container).</summary>
        public PointF RelativeLocation
        {
            // Without a container the relative location is the absolute one, whatever the field
            // holds.
            get { return Container == null ? Location : relativeLocation; }
            set
            {
                // The field is set first because UpdateLocationByContainer reads it. For example,
                // a container at (100,50) and a value of (10,20) place the element at (110,70).
                relativeLocation = value;
                if (Container != null)
                    UpdateLocationByContainer(Container.Location);
                else
                    Location = value;
            }
        }

        /// <summary>Sets the bounds without the layout being calculated again, optionally making them the preferred bounds too.</summary>
        protected void SetBoundsWithoutRecalculation(RectangleF newBounds, bool updatePreferredBounds = false)
        {
            // Skips OnBoundsChanged: nested elements, relationships and the container are not
            // told, so the caller must update them if needed.
            bounds = newBounds;
            if (updatePreferredBounds)
                preferredBounds = newBounds;
            InvalidateOutlineBounds();
        }

        /// <summary>
        /// A null argument keeps that coordinate. For example, width: 80 alone keeps x, y and
        /// height.
        /// </summary>
        protected void SetBoundsWithoutRecalculation(float? x = null, float? y = null, float? width = null, float? height = null)
        {
            // Calls the RectangleF overload without updating the preferred bounds.
            SetBoundsWithoutRecalculation(new RectangleF(x ?? bounds.X, y ?? bounds.Y, width ?? bounds.Width, height ?? bounds.Height));
        }

        /// <summary>
        /// Nested elements follow the element when it moves, relationships put their ends on its
        /// border again and are laid out again, and the element's container is told.
        /// </summary>
        public virtual void OnBoundsChanged(RectangleF previousBounds)
        {
            // Only a move recomputes offsets and shifts inner parts; a resize at the same location
            // skips this block.
            if (previousBounds.Location != bounds.Location)
            {
                // The offset from the container is computed again, so later moves of the container
                // keep this new position.
                if (Container != null)
                    relativeLocation = new PointF(bounds.X - Container.Location.X, bounds.Y - Container.Location.Y);
                // Shifts by the difference between the old and new location. For example, a move
                // from (10,10) to (30,25) shifts the name, stereotype and tagged value bounds by
                // (20,15) without a new layout.
                OffsetInnerParts(bounds.X - previousBounds.X, bounds.Y - previousBounds.Y);
                // Nested elements are placed from their stored offsets and this element's new
                // location.
                UpdateNestedItemsLocation();
            }
            // Only size changes reach the container, and only when the container is of this class.
            if (previousBounds.Size != bounds.Size && Container is ConcreteDiagramElement container)
                container.OnUpdatedNestedItemSize();
            // Every attached relationship recomputes its end points on the new border and then its
            // layout.
            foreach (ConcreteRelation relation in relationships)
            {
                relation.UpdatePoints();
                relation.InvalidateLayout();
            }
            // The subclass normalizes its bounds before the layout is invalidated.
            NormalizeAfterBoundsChange();
            InvalidateLayout();
        }

        /// <summary>Moves the parts that the element places itself (name, stereotype and tagged value areas) with the element.</summary>
        protected virtual void OffsetInnerParts(float offsetX, float offsetY)
        {
            // Only the location moves; the size that the last layout gave is kept.
            NameBounds = new RectangleF(NameBounds.X + offsetX, NameBounds.Y + offsetY, NameBounds.Width, NameBounds.Height);
            // Index-based loops write each shifted rectangle back into the list, because
            // RectangleF is a value type.
            for (int i = 0; i < stereotypesBounds.Count; i++)
                stereotypesBounds[i] = new RectangleF(stereotypesBounds[i].X + offsetX, stereotypesBounds[i].Y + offsetY, stereotypesBounds[i].Width, stereotypesBounds[i].Height);
            for (int i = 0; i < taggedValuesBounds.Count; i++)
                taggedValuesBounds[i] = new RectangleF(taggedValuesBounds[i].X + offsetX, taggedValuesBounds[i].Y + offsetY, taggedValuesBounds[i].Width, taggedValuesBounds[i].Height);
        }

        /// <summary>Called when a nested element changed its size: the layout is done again.</summary>
        protected virtual void OnUpdatedNestedItemSize()
        {
            // The container is laid out again because its content changed size.
            InvalidateLayout();
        }

        /// <summary>
        /// Hook that OnBoundsChanged calls after relationships are updated; the base does nothing.
        /// </summary>
        public virtual void NormalizeAfterBoundsChange()
        {
        }

        /// <summary>
        /// Hook for the PreferredBounds setter; the base does nothing.
        /// </summary>
        public virtual void OnPreferedBoundsChanged()
        {
        }

        /// <summary>
        /// A 100 by 60 rectangle at the origin; the auto size and SetDefaultSize use only its size.
        /// </summary>
        public virtual RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 100, 60);
        }

        /// <summary>Gives the element the size of its default bounds, keeping its location.</summary>
        public virtual void SetDefaultSize()
        {
            // Goes through Size and then Bounds, so the usual notifications run and the preferred
            // bounds reset.
            Size = GetDefaultBounds().Size;
        }

        /// <summary>Keeps the bounds to the element's rules; the base keeps the minimal size.</summary>
        public virtual void ApplyBoundsConstraints()
        {
            // Only grows, and keeps the location. For example, 3 by 40 becomes 5 by 40; no bounds
            // notification runs.
            if (bounds.Width < MinimalSize || bounds.Height < MinimalSize)
                SetBoundsWithoutRecalculation(new RectangleF(bounds.X, bounds.Y, Math.Max(bounds.Width, MinimalSize), Math.Max(bounds.Height, MinimalSize)));
        }

        /// <summary>
        /// The area used for selection, before rotation.
        /// </summary>
        public virtual RectangleF SelectionBounds => Bounds;

        /// <summary>
        /// The axis-aligned box around the selection area after the element's and its containers'
        /// rotation.
        /// </summary>
        public RectangleF SelectionBoundsAfterRotation => GetRotatedBounds(SelectionBounds);

        /// <summary>
        /// Cached until InvalidateOutlineBounds is called, which bounds, rotation and layout
        /// changes all do.
        /// </summary>
        public virtual RectangleF OutlineBounds
        {
            get
            {
                if (!outlineBounds.HasValue)
                    outlineBounds = CalculateOutlineBounds();
                return outlineBounds.Value;
            }
        }

        /// <summary>
        /// The path comes back already rotated, so the outline bounds include rotation; the using
        /// block disposes the path.
        /// </summary>
        protected virtual RectangleF CalculateOutlineBounds()
        {
            using (GraphicsPath path = GetOutlinePath())
                return path.GetBounds();
        }

        public void InvalidateOutlineBounds()
        {
            outlineBounds = null;
        }

        /// <summary>
        /// Set by the layout. The base layout makes it the whole bounds, so hit tests treat the
        /// entire element as the name.
        /// </summary>
        public virtual RectangleF NameBounds { get; protected set; }

        /// <summary>
        /// The base allows every grip unless the element is locked.
        /// </summary>
        public virtual bool IsAllowedToResize(GripType grip)
        {
            return !IsPositionLocked;
        }

        /// <summary>
        /// The base ignores the offsets and decides by the lock alone.
        /// </summary>
        public virtual bool CanBeMoved(float moveX, float moveY)
        {
            return IsAllowedMoving();
        }

        /// <summary>
        /// During a drag the bounds follow the pointer as they are; the minimal size is applied
        /// only once the drag ends.
        /// </summary>
        public virtual void ChangeBoundsOnUserAction(RectangleF newBounds, bool isFinalPosition)
        {
            Bounds = newBounds;
            if (isFinalPosition)
                ApplyBoundsConstraints();
        }

        /// <summary>
        /// Hook for elements that follow a group's bounds; the base does nothing.
        /// </summary>
        public virtual void NotifyGroupBoundsChanged(RectangleF newBounds, bool isFinalPosition)
        {
        }

        /// <summary>
        /// The scaling of an element inside a resized group is done by BaseElement.
        /// </summary>
        public virtual void UpdateBoundsWithinGroup(RectangleF originalGroupBounds, RectangleF itemOriginalBounds, RectangleF itemOriginalPreferredBounds, RectangleF newBounds)
        {
            BaseElement.UpdateBoundsWithinGroup(originalGroupBounds, itemOriginalBounds, itemOriginalPreferredBounds, newBounds);
        }

        /// <summary>The size that shows all the content, no smaller than the present size when useCurrentSizeAsDefault is set.</summary>
        public virtual RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            // The three-argument call binds to the overload without optional parameters, not back
            // to this one. For example, an auto size of 100 by 60 and current bounds of 150 by 40
            // give 150 by 60 when useCurrentSizeAsDefault is set.
            RectangleF result = GetAutoSize(drawer, includeNested, maxWidth);
            if (useCurrentSizeAsDefault)
                result = new RectangleF(result.Location, new SizeF(Math.Max(result.Width, Bounds.Width), Math.Max(result.Height, Bounds.Height)));
            return result;
        }

        /// <summary>The default size at the present location, grown to hold the nested elements.</summary>
        public virtual RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested, int maxWidth)
        {
            // Starts from the default size at the current location; maxWidth has no effect in the
            // base.
            RectangleF result = new RectangleF(Location, GetDefaultBounds().Size);
            if (includeNested)
            {
                // Nested bounds are absolute, so the union can also grow left or up. For example,
                // an element at (0,0) with a nested element at (80,40,50,50) gives (0,0,130,90).
                foreach (IConcreteDiagramElement item in nestedElements)
                    result = RectangleF.Union(result, item.Bounds);
            }
            return result;
        }

        public virtual AutoSizeInfo GetAdvancedAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            // Wraps the plain auto size; subclasses can supply more information.
            return new AutoSizeInfo(GetAutoSize(drawer, includeNested, maxWidth, useCurrentSizeAsDefault));
        }

        #endregion

        #region Rotation and transformation

        /// <summary>
        /// When false, RotateTo leaves the angle unchanged.
        /// </summary>
        public virtual bool IsRotationSupported => true;

        public virtual float RotationAngle
        {
            get { return rotationAngle; }
            set
            {
                // C#'s % keeps the sign: 370 becomes 10 and -450 becomes -90. Relationships are
                // not updated here.
                rotationAngle = value % 360;
                InvalidateOutlineBounds();
            }
        }

        /// <summary>The rotation centre as a share of the width and height; (0.5, 0.5) is the middle.</summary>
        public PointF RelativeRotationCenter
        {
            get { return relativeRotationCenter; }
            set { relativeRotationCenter = value; }
        }

        /// <summary>
        /// The centre in pixels from the top-left corner. For example, 100 by 60 with (0.5,0.5)
        /// gives (50,30).
        /// </summary>
        public PointF RelativeScaledRotationCenter => new PointF(bounds.Width * relativeRotationCenter.X, bounds.Height * relativeRotationCenter.Y);

        /// <summary>
        /// In diagram coordinates. With bounds at (10,20) and the example above, this gives
        /// (60,50).
        /// </summary>
        public PointF AbsoluteRotationCenter => new PointF(bounds.X + RelativeScaledRotationCenter.X, bounds.Y + RelativeScaledRotationCenter.Y);

        /// <summary>
        /// Walks up through the containers, so an unrotated element inside a rotated container
        /// still counts as rotated.
        /// </summary>
        public bool IsAnyRotation()
        {
            if (RotationAngle != 0)
                return true;
            return Container != null && Container.IsAnyRotation();
        }

        /// <summary>
        /// Sets the angle only when rotation is supported; the other parameters serve overrides.
        /// </summary>
        public virtual void RotateTo(float angle, LocationSizeMemento memento, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            if (IsRotationSupported)
                RotationAngle = angle;
        }

        /// <summary>Turns the element by its rotation angle around its rotation centre, within its rotated containers.</summary>
        public Matrix GetTransformMatrix()
        {
            // The container's matrix comes first. RotateAt prepends by default, so a point is
            // turned around this element's centre first and then by each container outward. The
            // caller owns the new Matrix and must dispose it.
            Matrix matrix = Container != null ? Container.GetTransformMatrix() : new Matrix();
            if (RotationAngle != 0)
                matrix.RotateAt(RotationAngle, AbsoluteRotationCenter);
            return matrix;
        }

        /// <summary>
        /// Gives the same matrix as the parameterless overload.
        /// </summary>
        public Matrix GetTransformMatrix(DiagramDrawer drawer)
        {
            return GetTransformMatrix();
        }

        /// <summary>
        /// Only the element's own rotation, without containers. During a group transform,
        /// BaseElement's temporary centre replaces the usual one.
        /// </summary>
        public Matrix GetTransformMatrixWithinGroup()
        {
            Matrix matrix = new Matrix();
            if (RotationAngle != 0)
                matrix.RotateAt(RotationAngle, BaseElement.AbsoluteTemporaryRotationCenter ?? AbsoluteRotationCenter);
            return matrix;
        }

        /// <summary>
        /// Maps diagram points back into the element's unrotated space; a rotation matrix is always
        /// invertible.
        /// </summary>
        public Matrix GetInvertedTransformMatrix()
        {
            Matrix matrix = GetTransformMatrix();
            matrix.Invert();
            return matrix;
        }

        public Matrix GetInvertedTransformMatrix(DiagramDrawer drawer)
        {
            return GetInvertedTransformMatrix();
        }

        /// <summary>
        /// Maps a point from unrotated space into diagram space.
        /// </summary>
        public PointF TransformPoint(PointF point)
        {
            return Transform(GetTransformMatrix(), point);
        }

        /// <summary>
        /// Maps a diagram point into the element's unrotated space, where its bounds are
        /// axis-aligned.
        /// </summary>
        public PointF InverseTransformPoint(PointF point)
        {
            return Transform(GetInvertedTransformMatrix(), point);
        }

        /// <summary>
        /// Takes ownership of the matrix and disposes it, so callers pass a newly made one.
        /// </summary>
        private static PointF Transform(Matrix matrix, PointF point)
        {
            using (matrix)
            {
                PointF[] points = { point };
                matrix.TransformPoints(points);
                return points[0];
            }
        }

        /// <summary>
        /// Transforms all four corners and takes their bounding box. For example, (0,0,100,60)
        /// turned 90 degrees around (50,30) gives (20,-20,60,100).
        /// </summary>
        private RectangleF GetRotatedBounds(RectangleF area)
        {
            if (!IsAnyRotation())
                return area;
            PointF[] corners = { area.Location, new PointF(area.Right, area.Top), new PointF(area.Right, area.Bottom), new PointF(area.Left, area.Bottom) };
            using (Matrix matrix = GetTransformMatrix())
                matrix.TransformPoints(corners);
            // The min and max of the turned corners span the smallest upright rectangle that holds
            // them.
            return RectangleF.FromLTRB(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Max(p => p.X), corners.Max(p => p.Y));
        }

        #endregion

        #region Outline, hit testing

        /// <summary>The outline of the element before rotation: its bounds by default.</summary>
        protected virtual GraphicsPath GetElementOutlinePath()
        {
            // The caller owns the returned path and must dispose it.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(Bounds);
            return path;
        }

        public virtual GraphicsPath GetOutlinePath()
        {
            // The transform is applied only when the element or one of its containers is rotated.
            GraphicsPath path = GetElementOutlinePath();
            if (IsAnyRotation())
            {
                using (Matrix matrix = GetTransformMatrix())
                    path.Transform(matrix);
            }
            return path;
        }

        public virtual bool ContainsPoint(Point point, bool ignoreLabels)
        {
            // Element-space test after undoing the rotation; labels are then tested with the
            // original diagram point.
            Point normalized = Point.Round(InverseTransformPoint(point));
            if (ContainsPointInternal(normalized, ignoreLabels))
                return true;
            return !ignoreLabels && labels.Any(x => x.Contains(point));
        }

        /// <summary>
        /// Receives a point that is already unrotated.
        /// </summary>
        protected virtual bool ContainsPointInternal(Point point, bool ignoreLabels)
        {
            return Bounds.Contains(point);
        }

        /// <summary>True when the point is on the element itself and not on one of its nested elements.</summary>
        public virtual bool ContainsPointOnBackground(Point point)
        {
            // The point is unrotated before the background test.
            return ContainsPointOnBackgroundInternal(Point.Round(InverseTransformPoint(point)));
        }

        protected virtual bool ContainsPointOnBackgroundInternal(Point point)
        {
            // A point on a nested element does not count as background; labels of nested elements
            // are ignored.
            return Bounds.Contains(point) && !nestedElements.Any(x => x.ContainsPoint(point, true));
        }

        public virtual bool IntersectsWith(RectangleF area, bool includingLabels = true)
        {
            // Uses the rotated bounding box, so the empty corners of a rotated element's box also
            // count as hits.
            if (SelectionBoundsAfterRotation.IntersectsWith(area))
                return true;
            // Only visible labels count.
            return includingLabels && labels.Any(x => x.Visible && x.Bounds.IntersectsWith(area));
        }

        public virtual bool IsInContainerMainArea(PointF location)
        {
            // Rounds to whole pixels and uses the Point overload.
            return IsInContainerMainArea(Point.Round(location));
        }

        public virtual bool IsInContainerMainArea(Point location)
        {
            // The nesting area is tested in the element's unrotated space.
            return IsInContainerMainAreaInternal(InverseTransformPoint(location));
        }

        protected virtual bool IsInContainerMainAreaInternal(PointF location)
        {
            return GetContainerNestingArea().Contains(location);
        }

        /// <summary>The part of the element where nested elements are placed: below the name.</summary>
        public virtual RectangleF GetContainerNestingArea()
        {
            // The name area is cut off only when the name's bottom lies strictly inside the
            // bounds. For example, (0,0,100,60) with the name ending at y 20 gives (0,20,100,40).
            // With the base layout the name fills the whole bounds, so nothing is cut.
            RectangleF area = Bounds;
            if (!NameBounds.IsEmpty && NameBounds.Bottom > area.Top && NameBounds.Bottom < area.Bottom)
                area = RectangleF.FromLTRB(area.Left, NameBounds.Bottom, area.Right, area.Bottom);
            return area;
        }

        /// <summary>
        /// The base element offers no snap points.
        /// </summary>
        public virtual List<SnapPoint> GetSnapPoints()
        {
            return new List<SnapPoint>();
        }

        /// <summary>
        /// Tested against the last laid-out name area.
        /// </summary>
        public virtual bool IsNameVisible(RectangleF visibleArea)
        {
            return visibleArea.IntersectsWith(NameBounds);
        }

        /// <summary>
        /// The base element has no header that stays pinned in view.
        /// </summary>
        public virtual bool IsPinnableHeaderVisible(RectangleF visibleArea)
        {
            return false;
        }

        public virtual void DrawHeader(DiagramDrawer drawer, RectangleF visibleArea)
        {
        }

        /// <summary>
        /// Nested regions are stacked vertically by default.
        /// </summary>
        public virtual Orientation GetNestedRegionsOrientation()
        {
            return Orientation.Vertical;
        }

        #endregion

        #region Border points

        /// <summary>
        /// The point of the border at a perimeter position. Perimeter positions run from 0 to 1
        /// clockwise around the element, a quarter for each side: the top side from its left end
        /// (0 to 0.25), the right side from its top (0.25 to 0.5), the bottom side from its right
        /// end (0.5 to 0.75) and the left side from its bottom (0.75 to 1).
        /// </summary>
        public virtual Point GetPointOnBorder(double perimeterPosition)
        {
            // For example, on bounds (0,0,100,60) the position 0.375 falls on the right side
            // halfway down and gives (100,30), which is then rotated and rounded.
            return Point.Round(TransformPoint(GetUnrotatedPointOnBorder(NormalizePerimeter(perimeterPosition))));
        }

        /// <summary>
        /// The point of the border on the side that the perimeter position names, absolutePosition
        /// pixels from that side's start (in the clockwise direction).
        /// </summary>
        public virtual Point GetPointOnBorder(double perimeterPosition, double absolutePosition)
        {
            // For example, on (0,0,100,60) the position 0.6 (bottom side) with 25 pixels gives
            // share 0.25 of the width, so (75,60), since the bottom runs from right to left.
            return Point.Round(TransformPoint(GetUnrotatedPointOnBorder(NormalizePerimeter(perimeterPosition), absolutePosition)));
        }

        protected virtual Point GetUnrotatedPointOnBorder(double perimeterPosition)
        {
            // Uses the margin bounds, so subclasses can place relationship ends off the visible
            // edge.
            return Point.Round(GetPointOnRectangle(GetMarginBounds(), perimeterPosition));
        }

        protected virtual Point GetUnrotatedPointOnBorder(double perimeterPosition, double absolutePosition)
        {
            RectangleF area = GetMarginBounds();
            // The quarter index, from 0 to 3, names the side.
            int side = Math.Min(3, (int)(NormalizePerimeter(perimeterPosition) * 4));
            // The top and bottom sides (even indexes) run along the width; the right and left
            // sides run along the height.
            float length = side % 2 == 0 ? area.Width : area.Height;
            // The share is clamped to the side: a distance beyond its length pins to the far end,
            // a negative one to the start, and a zero-length side gives the start.
            double share = length <= 0 ? 0 : Math.Max(0, Math.Min(1, absolutePosition / length));
            // Adds the share to the side index and divides by 4 to turn it back into a perimeter
            // fraction.
            return Point.Round(GetPointOnRectangle(area, (side + share) / 4));
        }

        /// <summary>The area whose border relationships end on: the bounds by default.</summary>
        protected virtual RectangleF GetMarginBounds()
        {
            // The relationship ends sit on this rectangle; subclasses can widen or narrow it.
            return Bounds;
        }

        /// <summary>
        /// The direction from the centre, in degrees clockwise from the +X axis, that a perimeter
        /// position stands for on round shapes: 0 is the upper left (-135), 0.125 the top (-90),
        /// 0.375 the right (0), 0.625 the bottom (90) and 0.875 the left (180).
        /// </summary>
        protected float GetAngleFromPerimeterPosition(double perimeterPosition)
        {
            // For example, 0.25 gives -45, the upper right.
            return (float)(NormalizePerimeter(perimeterPosition) * 360 - 135);
        }

        /// <summary>The perimeter position of the border point in the direction of the point from the centre.</summary>
        public virtual double GetPerimeterPosition(PointF point)
        {
            // For example, on (0,0,100,60) the point (200,30) lies 150 pixels right of the centre
            // (50,30). The scale is 50/150, so the border point is (100,30), which gives 0.375.
            RectangleF area = GetMarginBounds();
            PointF local = InverseTransformPoint(point);
            PointF center = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);
            float dx = local.X - center.X;
            float dy = local.Y - center.Y;
            // A zero-sized area, or a point exactly at the centre, has no direction and gives 0.
            if (area.Width <= 0 || area.Height <= 0 || (dx == 0 && dy == 0))
                return 0;
            // the border point where the ray from the centre through the point leaves the area
            float scale = Math.Min(dx == 0 ? float.MaxValue : (area.Width / 2) / Math.Abs(dx), dy == 0 ? float.MaxValue : (area.Height / 2) / Math.Abs(dy));
            // The border point is converted to a fraction with the rectangle rules.
            return GetRectanglePerimeterPosition(area, new PointF(center.X + dx * scale, center.Y + dy * scale));
        }

        public virtual double GetPerimeterPosition(PointF point1, PointF point2)
        {
            // Uses point1 when the line does not cross the border.
            return GetPerimeterPosition(point1, point2, false);
        }

        /// <summary>
        /// The perimeter position where the line from point1 to point2 crosses the border. When it
        /// does not cross it, the position of point2 (the point the line goes to) when
        /// onlyStraightLine is set, else that of point1.
        /// </summary>
        public virtual double GetPerimeterPosition(PointF point1, PointF point2, bool onlyStraightLine)
        {
            // Both points move into unrotated space, where the border is an upright rectangle.
            RectangleF area = GetMarginBounds();
            PointF start = InverseTransformPoint(point1);
            PointF end = InverseTransformPoint(point2);
            // The crossing nearest to point1 wins when the line crosses twice.
            PointF? crossing = GetBorderCrossing(area, start, end);
            if (crossing.HasValue)
                return GetRectanglePerimeterPosition(area, crossing.Value);
            // The fallback goes through the single-point overload, so it takes the direction from
            // the centre.
            return GetPerimeterPosition(onlyStraightLine ? point2 : point1);
        }

        /// <summary>
        /// For example, on (0,0,100,60) the position 0.125 with distance 20 starts at (50,0) on the
        /// top side and moves up to (50,-20), then goes through the rotation.
        /// </summary>
        public PointF GetPerpendicularPoint(double perimeterPosition, int distance)
        {
            Point border = GetUnrotatedPointOnBorder(NormalizePerimeter(perimeterPosition));
            PointF result;
            switch (GetPointSide(perimeterPosition))
            {
                case Side.Top: result = new PointF(border.X, border.Y - distance); break;
                case Side.Right: result = new PointF(border.X + distance, border.Y); break;
                case Side.Bottom: result = new PointF(border.X, border.Y + distance); break;
                default: result = new PointF(border.X - distance, border.Y); break;
            }
            return TransformPoint(result);
        }

        /// <summary>
        /// Snaps any point onto the border along the ray from the centre.
        /// </summary>
        public virtual PointF AdjustBorderPoint(PointF point)
        {
            return GetPointOnBorder(GetPerimeterPosition(point));
        }

        /// <summary>
        /// The position is occupied when the snapped border point lies inside an attached part's
        /// bounds.
        /// </summary>
        public virtual bool IsFreePositionOnBorder(PointF location)
        {
            Point border = GetPointOnBorder(GetPerimeterPosition(location));
            return !attachedParts.Any(x => x.Bounds.Contains(border));
        }

        /// <summary>
        /// Hint read by code that places relationship ends; the base allows near ends in both
        /// directions.
        /// </summary>
        public virtual bool AllowNearRelationshipEndsVertically => true;

        public virtual bool AllowNearRelationshipEndsHorizontally => true;

        /// <summary>The side of the element that a perimeter position lies on (see GetPointOnBorder).</summary>
        public static Side GetPointSide(double perimeterPosition)
        {
            // For example, 0.3 gives 1.2, so Right, and -0.1 normalizes to 0.9, so Left.
            switch (Math.Min(3, (int)(NormalizePerimeter(perimeterPosition) * 4)))
            {
                case 0: return Side.Top;
                case 1: return Side.Right;
                case 2: return Side.Bottom;
                default: return Side.Left;
            }
        }

        protected static double NormalizePerimeter(double perimeterPosition)
        {
            // C#'s % keeps the sign, so -0.25 becomes 0.75, 1.25 becomes 0.25 and 1 becomes 0; the
            // result is always from 0 up to but not including 1.
            double value = perimeterPosition % 1;
            return value < 0 ? value + 1 : value;
        }

        /// <summary>The point of a rectangle's border at a perimeter position (see GetPointOnBorder).</summary>
        protected static PointF GetPointOnRectangle(RectangleF area, double perimeterPosition)
        {
            // For example, 0.8 on (0,0,100,60) gives 3.2: side 3 (left) with share 0.2 measured up
            // from the bottom, so (0,48).
            double position = NormalizePerimeter(perimeterPosition) * 4;
            int side = Math.Min(3, (int)position);
            float share = (float)(position - side);
            switch (side)
            {
                case 0: return new PointF(area.Left + area.Width * share, area.Top);
                case 1: return new PointF(area.Right, area.Top + area.Height * share);
                case 2: return new PointF(area.Right - area.Width * share, area.Bottom);
                default: return new PointF(area.Left, area.Bottom - area.Height * share);
            }
        }

        /// <summary>The perimeter position of a point on a rectangle's border (the nearest side counts).</summary>
        protected static double GetRectanglePerimeterPosition(RectangleF area, PointF point)
        {
            // The point is first clamped into the rectangle, so an outside point counts for its
            // nearest side.
            float x = Math.Max(area.Left, Math.Min(area.Right, point.X));
            float y = Math.Max(area.Top, Math.Min(area.Bottom, point.Y));
            float toTop = y - area.Top, toRight = area.Right - x, toBottom = area.Bottom - y, toLeft = x - area.Left;
            // Ties go to the first match in the order top, right, bottom, left, so the top-left
            // corner gives 0 and the top-right corner gives 0.25.
            float nearest = Math.Min(Math.Min(toTop, toRight), Math.Min(toBottom, toLeft));
            // A zero width or height is replaced by 1 to avoid dividing by zero.
            double width = area.Width <= 0 ? 1 : area.Width;
            double height = area.Height <= 0 ? 1 : area.Height;
            // The top side runs from the left, so toLeft over the width covers 0 to 0.25.
            if (nearest == toTop)
                return Math.Min(0.25, toLeft / width * 0.25) % 1;
            if (nearest == toRight)
                return 0.25 + toTop / height * 0.25;
            if (nearest == toBottom)
                return 0.5 + toRight / width * 0.25;
            // The left side runs up from the bottom; the bottom-left corner gives 0.75 and the
            // top-left reaches 1, which normalizes to 0.
            return NormalizePerimeter(0.75 + toBottom / height * 0.25);
        }

        /// <summary>Where the segment from start to end crosses the rectangle's border, nearest to start; null when it does not.</summary>
        private static PointF? GetBorderCrossing(RectangleF area, PointF start, PointF end)
        {
            // Edges run clockwise from the top-left corner.
            PointF[] corners = { area.Location, new PointF(area.Right, area.Top), new PointF(area.Right, area.Bottom), new PointF(area.Left, area.Bottom) };
            PointF? best = null;
            double bestT = double.MaxValue;
            for (int i = 0; i < 4; i++)
            {
                PointF a = corners[i], b = corners[(i + 1) % 4];
                // The cross product of the segment and the edge; near zero means they are
                // parallel, and that edge is skipped, so a segment lying along an edge gives no
                // crossing with it.
                double denominator = (end.X - start.X) * (b.Y - a.Y) - (end.Y - start.Y) * (b.X - a.X);
                if (Math.Abs(denominator) < 1e-9)
                    continue;
                // t is the fraction along the segment and u the fraction along the edge; both must
                // lie between 0 and 1 for a real crossing.
                double t = ((a.X - start.X) * (b.Y - a.Y) - (a.Y - start.Y) * (b.X - a.X)) / denominator;
                double u = ((a.X - start.X) * (end.Y - start.Y) - (a.Y - start.Y) * (end.X - start.X)) / denominator;
                // The smallest t is the crossing nearest to start. For example, from (50,30) to
                // (150,30) on (0,0,100,60) the right edge gives t 0.5, so (100,30).
                if (t >= 0 && t <= 1 && u >= 0 && u <= 1 && t < bestT)
                {
                    bestT = t;
                    best = new PointF((float)(start.X + t * (end.X - start.X)), (float)(start.Y + t * (end.Y - start.Y)));
                }
            }
            return best;
        }

        #endregion

        #region Containers and nesting

        /// <summary>
        /// Assigning goes through SetContainer, so both sides of the containment are updated and
        /// OnContainerChanged runs.
        /// </summary>
        public IConcreteDiagramElement Container
        {
            get { return container; }
            set { SetContainer(value); }
        }

        /// <summary>
        /// NestedElements and NestedItems both expose the same list.
        /// </summary>
        public IReadOnlyList<IConcreteDiagramElement> NestedElements => nestedElements;
        public IReadOnlyList<IConcreteDiagramElement> NestedItems => nestedElements;

        /// <summary>
        /// Another name for RemoveNestedElement, with layout changes.
        /// </summary>
        public void RemoveNestedItem(IConcreteDiagramElement item)
        {
            RemoveNestedElement(item);
        }

        public bool HasNestedElements => nestedElements.Count > 0;

        /// <summary>
        /// Border elements do not count, so a container holding only border elements reports false.
        /// </summary>
        public bool HasNestedNonBorderElements => nestedElements.Any(x => !(x is ConcreteBorderElement));

        public IReadOnlyList<IConcreteDiagramElement> AttachedParts => attachedParts;

        public IReadOnlyList<IConcreteDiagramElement> ParentGroups => parentGroups;

        public virtual bool IsContainer => false;

        public virtual bool IsNestableToNonContainers => false;

        public virtual bool IsDynamicGroup => false;

        public virtual bool AllowContainerAutoInflate => true;

        public virtual bool AllowContainerChange => true;

        /// <summary>
        /// Null places no restriction on the container (see IsContainerAllowed).
        /// </summary>
        public virtual Type[] AllowedContainers => null;

        public virtual ReadOnlyCollection<Type> AllowedNestedItems => null;

        public virtual bool AllowSnapLinesForNestedSiblings => true;

        public ContainerLayout ContainerLayout { get; set; }

        public ElementDockStyle DockStyle { get; set; }

        /// <summary>
        /// Top-left is the default; SaveLayoutAttributes omits it and LoadLayout restores it when
        /// the attribute is absent.
        /// </summary>
        public ElementAnchorStyles AnchorStyle { get; set; } = ElementAnchorStyles.Top | ElementAnchorStyles.Left;

        public CalculatedLayoutManager CalculatedLayoutManager { get; protected set; }

        /// <summary>
        /// Moves the element into another container (null takes it out of every container): it
        /// leaves the old container's nested elements and keeps its place relative to the new one.
        /// </summary>
        public virtual void SetContainer(IConcreteDiagramElement value, bool suppressDependantChanges = false)
        {
            // Setting the same container again changes nothing and runs no hook.
            if (container == value)
                return;
            IConcreteDiagramElement oldContainer = container;
            // The field is cleared before the old container removes the element, so
            // RemoveNestedElement sees that the element is no longer in it and does not call back
            // into SetContainer.
            container = null;
            oldContainer?.RemoveNestedElement(this, suppressDependantChanges);
            // The field is set before AddNestedElement, so that method sees the element already in
            // this container and does not call back here.
            container = value;
            if (value != null)
            {
                value.AddNestedElement(this, suppressDependantChanges);
                // The absolute position stays as it is and only the offset is computed. For
                // example, an element at (120,80) entering a container at (100,50) stores (20,30).
                relativeLocation = new PointF(bounds.X - value.Location.X, bounds.Y - value.Location.Y);
            }
            // With suppressDependantChanges the hook is skipped, and nested layout changes are
            // suppressed as well.
            if (!suppressDependantChanges)
                OnContainerChanged(oldContainer);
        }

        public virtual void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
        }

        public virtual void AddNestedElement(IConcreteDiagramElement item, bool suppressLayoutChanges = false)
        {
            // Null, the element itself and duplicates are ignored, which also ends the mutual
            // calls with SetContainer.
            if (item == null || item == this || nestedElements.Contains(item))
                return;
            nestedElements.Add(item);
            // Completes the other side of the link when the call did not come from SetContainer.
            if (item.Container != this)
                item.SetContainer(this, suppressLayoutChanges);
            // Both hooks run, the public one first.
            OnNestedElementAdded(item);
            OnNestedItemAdded(item);
            // Suppression leaves the layout valid, for batch changes such as reading a diagram.
            if (!suppressLayoutChanges)
                InvalidateLayout();
        }

        public virtual void RemoveNestedElement(IConcreteDiagramElement item, bool suppressLayoutChanges = false)
        {
            // An item that was not in the list is left alone, and no hook runs.
            if (item == null || !nestedElements.Remove(item))
                return;
            // Clears the item's side only when it still points here, which ends the mutual calls
            // with SetContainer.
            if (item.Container == this)
                item.SetContainer(null, suppressLayoutChanges);
            OnNestedElementRemoved(item);
            OnNestedItemRemoved(item);
            if (!suppressLayoutChanges)
                InvalidateLayout();
        }

        public virtual void OnNestedElementAdded(IConcreteDiagramElement item)
        {
        }

        public virtual void OnNestedElementRemoved(IConcreteDiagramElement item)
        {
        }

        protected virtual void OnNestedItemAdded(IConcreteDiagramElement item)
        {
        }

        protected virtual void OnNestedItemRemoved(IConcreteDiagramElement item)
        {
        }

        /// <summary>
        /// Null and duplicates are ignored.
        /// </summary>
        public void AddAttachedPart(IConcreteDiagramElement item)
        {
            if (item != null && !attachedParts.Contains(item))
                attachedParts.Add(item);
        }

        public void RemoveAttachedPart(IConcreteDiagramElement item)
        {
            attachedParts.Remove(item);
        }

        /// <summary>
        /// Walks up the container chain; an element is not nested in itself.
        /// </summary>
        public bool IsNestedIn(IConcreteDiagramElement obj)
        {
            for (IConcreteDiagramElement item = Container; item != null; item = item.Container)
            {
                if (item == obj)
                    return true;
            }
            return false;
        }

        /// <summary>The outermost container of the element; the element itself when it is in none.</summary>
        public IConcreteDiagramElement GetRootContainer()
        {
            // Walks up to the element whose Container is null.
            IConcreteDiagramElement root = this;
            while (root.Container != null)
                root = root.Container;
            return root;
        }

        /// <summary>
        /// The nearest container comes first and the outermost last.
        /// </summary>
        public List<IConcreteDiagramElement> GetAllContainers()
        {
            List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();
            for (IConcreteDiagramElement item = Container; item != null; item = item.Container)
                result.Add(item);
            return result;
        }

        /// <summary>
        /// Depth-first, each element before its own nested elements. With order set, each level is
        /// sorted by OrderIndex; OrderBy keeps the list order among equal values.
        /// </summary>
        public List<IConcreteDiagramElement> GetAllNestedItemsRecursive(bool order)
        {
            List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();
            IEnumerable<IConcreteDiagramElement> items = order ? nestedElements.OrderBy(x => x.OrderIndex) : (IEnumerable<IConcreteDiagramElement>)nestedElements;
            foreach (IConcreteDiagramElement item in items)
            {
                result.Add(item);
                result.AddRange(item.GetAllNestedItemsRecursive(order));
            }
            return result;
        }

        /// <summary>
        /// List.Sort does not keep the list order of elements with equal OrderIndex.
        /// </summary>
        public void ConfirmNestedElementOrder()
        {
            nestedElements.Sort((a, b) => a.OrderIndex.CompareTo(b.OrderIndex));
        }

        /// <summary>
        /// The element must be a container and the candidate must not already hold it somewhere
        /// above, which prevents cycles; the candidate's AllowedContainers must also accept it.
        /// </summary>
        public virtual bool CanBeUsedAsContainerFor(IConcreteDiagramElement element)
        {
            return IsContainer && element != null && element != this && !IsNestedIn(element) && element.IsContainerAllowed(this);
        }

        /// <summary>
        /// Only the model element is compared, since a model element has no position to check for
        /// cycles.
        /// </summary>
        public virtual bool CanBeUsedAsContainerFor(IModelElement modelElement)
        {
            return IsContainer && modelElement != null && modelElement != ModelElement;
        }

        /// <summary>The element's allowed containers (when it names them) decide; null means any container.</summary>
        public virtual bool IsContainerAllowed(IConcreteDiagramElement container)
        {
            // A null container (the diagram's top level) is always allowed.
            if (container == null)
                return true;
            Type[] allowed = AllowedContainers;
            // IsInstanceOfType also accepts subclasses of the listed types.
            return allowed == null || allowed.Any(x => x.IsInstanceOfType(container));
        }

        /// <summary>
        /// The base element never acts as a dynamic group.
        /// </summary>
        public virtual bool CanBeUsedAsDynamicGroupFor(IConcreteDiagramElement element)
        {
            return false;
        }

        public virtual bool CanBeUsedAsDynamicGroupFor(IModelElement modelElement)
        {
            return false;
        }

        public virtual bool IsDynamicGroupAllowed(IConcreteDiagramElement container)
        {
            return false;
        }

        /// <summary>
        /// The base element is its own substitute.
        /// </summary>
        public virtual IConcreteDiagramElement GetContainerSubstitute(IEnumerable<IConcreteDiagramElement> elementsToContainer)
        {
            return this;
        }

        public List<IConcreteDiagramElement> SelectAllowedElementsForNesting(IEnumerable<IConcreteDiagramElement> elements)
        {
            // Keeps the elements that this element may contain.
            return elements.Where(CanBeUsedAsContainerFor).ToList();
        }

        public IConcreteDiagramElement GetNestedElementByLocation(Point location)
        {
            // No element is excluded from the search.
            return GetNestedElementAt(location, Enumerable.Empty<IConcreteDiagramElement>());
        }

        public IConcreteDiagramElement GetNestedElementAt(Point location, IConcreteDiagramElement activeElement)
        {
            // A null active element excludes nothing.
            return GetNestedElementAt(location, activeElement != null ? new[] { activeElement } : Enumerable.Empty<IConcreteDiagramElement>());
        }

        /// <summary>The innermost nested element at the location, other than the active ones.</summary>
        public IConcreteDiagramElement GetNestedElementAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements)
        {
            // The list is built depth-first in OrderIndex order, so the last entry is the deepest
            // hit under the topmost hit. For example, A (order 1) with hit child A1 and a hit B
            // (order 2) give [A, A1, B], and the result is B.
            return GetNestedElementsAt(location, activeElements).LastOrDefault();
        }

        public List<IConcreteDiagramElement> GetNestedElementsAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements)
        {
            // The test uses ContainsPoint with labels ignored.
            return GetNestedElements(activeElements, x => x.ContainsPoint(location, true));
        }

        public IConcreteDiagramElement GetNestedElementOnBackgroundAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements)
        {
            return GetNestedElementsOnBackgroundAt(location, activeElements).LastOrDefault();
        }

        public List<IConcreteDiagramElement> GetNestedElementsOnBackgroundAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements)
        {
            return GetNestedElements(activeElements, x => x.ContainsPointOnBackground(location));
        }

        private List<IConcreteDiagramElement> GetNestedElements(IEnumerable<IConcreteDiagramElement> activeElements, Func<IConcreteDiagramElement, bool> hit)
        {
            // A null enumerable counts as empty. An active element is skipped together with its
            // whole subtree, because skipped items are not searched further.
            HashSet<IConcreteDiagramElement> active = new HashSet<IConcreteDiagramElement>(activeElements ?? Enumerable.Empty<IConcreteDiagramElement>());
            List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();
            // Lower OrderIndex comes first, so later entries are drawn above earlier ones.
            foreach (IConcreteDiagramElement item in nestedElements.OrderBy(x => x.OrderIndex))
            {
                if (active.Contains(item) || !hit(item))
                    continue;
                result.Add(item);
                // The search goes deeper only into elements of this class; other implementations
                // contribute themselves alone.
                result.AddRange(item is ConcreteDiagramElement element ? element.GetNestedElements(activeElements, hit) : new List<IConcreteDiagramElement>());
            }
            return result;
        }

        /// <summary>Remembers where the element stands in its container.</summary>
        public void UpdateRelativeLocation(PointF containerLocation)
        {
            // Stores the offset so that later container moves keep this position.
            relativeLocation = new PointF(bounds.X - containerLocation.X, bounds.Y - containerLocation.Y);
        }

        /// <summary>Puts the element back where it stands in its container after the container moved.</summary>
        public void UpdateLocationByContainer(PointF containerLocation)
        {
            // The bounds field is written directly, so OnBoundsChanged does not run: the offset
            // stays as it is, the container is not told and relationships only get their layout
            // invalidated.
            PointF newLocation = new PointF(containerLocation.X + relativeLocation.X, containerLocation.Y + relativeLocation.Y);
            if (newLocation != bounds.Location)
            {
                bounds = new RectangleF(newLocation, bounds.Size);
                InvalidateOutlineBounds();
                // Passes the move down, so deeper nested elements follow too.
                UpdateNestedItemsLocation();
                foreach (ConcreteRelation relation in relationships)
                    relation.InvalidateLayout();
            }
            // The hook runs even when the location did not change.
            OnUpdatedLocationByContainer();
        }

        protected virtual void OnUpdatedLocationByContainer()
        {
        }

        protected virtual void OnContainerBoundsChanged()
        {
        }

        /// <summary>Tells the nested elements that this container's bounds changed, so that they can follow it.</summary>
        protected void NotifyNestedElementsAboutBoundsChange()
        {
            // A copy of the list is iterated, so handlers may change this element's nested
            // elements.
            foreach (ConcreteDiagramElement item in nestedElements.OfType<ConcreteDiagramElement>().ToList())
                item.OnContainerBoundsChanged();
        }

        public void UpdateNestedItemsLocation()
        {
            // Each nested element is placed from this element's current location and its own
            // stored offset.
            foreach (IConcreteDiagramElement item in nestedElements)
                item.UpdateLocationByContainer(Location);
        }

        public void UpdateRelativeLocationsOfNestedItems()
        {
            // The opposite of UpdateNestedItemsLocation: it stores each nested element's current
            // offset.
            foreach (IConcreteDiagramElement item in nestedElements)
                item.UpdateRelativeLocation(Location);
        }

        public virtual void SuspendContainerLayouts()
        {
            // Each ancestor is suspended once; every call must be matched by
            // ResumeContainerLayouts.
            foreach (IConcreteDiagramElement item in GetAllContainers())
                item.SuspendLayout();
        }

        public virtual void ResumeContainerLayouts(bool recalculate = false, PointF boundsCorrection = new PointF(), bool applyRotationOffsets = true)
        {
            // Each ancestor is resumed once; those whose count reaches zero lay out again when
            // recalculate is set.
            foreach (IConcreteDiagramElement item in GetAllContainers())
                item.ResumeLayout(recalculate);
        }

        public virtual void DrawNestedElements(DiagramDrawer drawer, DrawingParameters param, string containerPage = null)
        {
            // A null page draws every nested element; an element without a page is drawn on every
            // page.
            foreach (IConcreteDiagramElement item in nestedElements.OrderBy(x => x.OrderIndex))
            {
                if (containerPage == null || item.ContainerPage == null || item.ContainerPage == containerPage)
                    item.Draw(drawer, param);
            }
        }

        #endregion

        #region Relationships

        public IReadOnlyList<ConcreteRelation> Relationships => relationships;

        /// <summary>
        /// Null and duplicates are ignored.
        /// </summary>
        public void AddRelationship(ConcreteRelation concreteRelation)
        {
            if (concreteRelation != null && !relationships.Contains(concreteRelation))
                relationships.Add(concreteRelation);
        }

        public void RemoveRelationship(ConcreteRelation concreteRelation)
        {
            relationships.Remove(concreteRelation);
        }

        /// <summary>
        /// True when any relationship ends here, whatever its direction.
        /// </summary>
        public virtual bool IsConnected()
        {
            return relationships.Count > 0;
        }

        public bool IsConnectedWith(IConcreteDiagramElement item)
        {
            // Checks both directions.
            return relationships.Any(x => (x.FromItem == this && x.ToItem == item) || (x.ToItem == this && x.FromItem == item));
        }

        public List<IConcreteDiagramElement> GetAllOutgoingElements()
        {
            // Distinct, because several relationships can lead to the same element.
            return relationships.Where(x => x.FromItem == this && x.ToItem != null).Select(x => x.ToItem).Distinct().ToList();
        }

        public List<IConcreteDiagramElement> GetAllIngoingElements()
        {
            return relationships.Where(x => x.ToItem == this && x.FromItem != null).Select(x => x.FromItem).Distinct().ToList();
        }

        public List<IConcreteDiagramElement> GetAllConnectedElements()
        {
            // Union also removes elements that are both sources and targets.
            return GetAllOutgoingElements().Union(GetAllIngoingElements()).ToList();
        }

        /// <summary>The element at the other end of the first relationship, or null.</summary>
        public virtual IConcreteDiagramElement GetConnectedElement()
        {
            // Outgoing targets come first in the union, so this gives the first outgoing target,
            // else the first incoming source.
            return GetAllConnectedElements().FirstOrDefault();
        }

        public virtual bool CanBeConnectedWith(IConcreteDiagramElement item)
        {
            // The base element accepts any non-null element.
            return item != null;
        }

        /// <summary>The base element makes no connection of its own; elements that connect by themselves override it.</summary>
        public virtual bool ConnectWith(IConcreteDiagramElement item)
        {
            return false;
        }

        /// <summary>True when the model element has relationships that its diagram does not show.</summary>
        public virtual bool HasMissingRelationships()
        {
            // An element without a model element, or without a diagram, reports nothing missing.
            if (ModelElement == null || ParentDiagram == null)
                return false;
            // The model relations that this element's relationships already show.
            HashSet<IModelElement> shown = new HashSet<IModelElement>(relationships.Where(x => x.ModelElement != null).Select(x => x.ModelElement));
            return ModelElement.Relations.OfType<IModelElement>().Any(x => !shown.Contains(x));
        }

        public virtual void UpdateRelationshipsLockedToFields()
        {
            // Every attached relationship is laid out again.
            foreach (ConcreteRelation relation in relationships)
                relation.InvalidateLayout();
        }

        /// <summary>Lays out again the relationships of the moved elements, each once.</summary>
        public virtual void UpdateRelationsAfterBoundsChanged(HashSet<IConcreteDiagramElement> elements, HashSet<ConcreteRelation> updated, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState)
        {
            // The set is shared across all moved elements, so a relationship between two of them
            // is invalidated only once.
            foreach (ConcreteRelation relation in relationships)
            {
                if (updated.Add(relation))
                    relation.InvalidateLayout();
            }
        }

        /// <summary>The element itself, its nested elements and its relationships, each once.</summary>
        public virtual HashSet<IConcreteDiagramElement> GetAllChangeAffectedItems(HashSet<IConcreteDiagramElement> evaluatedElements)
        {
            // The shared set of evaluated elements prevents repeats and endless loops; an element
            // already evaluated gives an empty set.
            HashSet<IConcreteDiagramElement> result = new HashSet<IConcreteDiagramElement>();
            if (!evaluatedElements.Add(this))
                return result;
            result.Add(this);
            foreach (ConcreteRelation relation in relationships)
                result.Add(relation);
            foreach (IConcreteDiagramElement item in nestedElements)
                result.UnionWith(item.GetAllChangeAffectedItems(evaluatedElements));
            return result;
        }

        /// <summary>
        /// The base element has no firm connections of its own; includeNested collects those of
        /// nested elements.
        /// </summary>
        public virtual List<FirmlyConnectedElementInfo> GetFirmlyConnectedElements(bool includeNested = false)
        {
            List<FirmlyConnectedElementInfo> result = new List<FirmlyConnectedElementInfo>();
            if (includeNested)
            {
                foreach (IConcreteDiagramElement item in nestedElements)
                    result.AddRange(item.GetFirmlyConnectedElements(true));
            }
            return result;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Starts true, so the first Draw calculates a layout.
        /// </summary>
        public bool LayoutInvalidated { get; protected set; } = true;

        /// <summary>
        /// Setting true makes the count at least 1 and keeps any deeper suspension; setting false
        /// clears it at once, however deep the nesting.
        /// </summary>
        public bool LayoutSuspended
        {
            get { return layoutSuspendCount > 0; }
            set { layoutSuspendCount = value ? Math.Max(1, layoutSuspendCount) : 0; }
        }

        public void SuspendLayout()
        {
            layoutSuspendCount++;
        }

        public void ResumeLayout(bool updateLayout)
        {
            // An extra resume never drives the count below zero. For example, after two suspends
            // the first ResumeLayout(true) does nothing and the second lays out.
            if (layoutSuspendCount > 0)
                layoutSuspendCount--;
            if (layoutSuspendCount == 0 && updateLayout)
                PerformLayout();
        }

        public void ResumeLayoutWithoutUpdating()
        {
            // Resumes one level without laying out.
            ResumeLayout(false);
        }

        public void InvalidateLayout()
        {
            // Marks the layout invalid only; nothing is calculated until the next Draw or
            // RefreshLayoutIfNeeded.
            LayoutInvalidated = true;
            InvalidateOutlineBounds();
            OnLayoutInvalidated();
        }

        public virtual void OnLayoutInvalidated()
        {
        }

        /// <summary>Applies the element's bounds rules and puts its nested elements in place; nothing while the layout is suspended.</summary>
        public virtual void PerformLayout()
        {
            // A suspended element skips the whole pass, constraints included.
            if (LayoutSuspended)
                return;
            // Suspended while it runs, so a bounds rule that refreshes the layout itself (a nested
            // region's) does not start it again.
            layoutSuspendCount++;
            try
            {
                ApplyBoundsConstraints();
                UpdateNestedItemsLocation();
            }
            finally
            {
                // Decremented in finally, so an exception does not leave the element suspended.
                layoutSuspendCount--;
            }
            // Marked invalid afterwards, because only Draw, which has a drawer, calculates the
            // name and field areas.
            InvalidateLayout();
        }

        public virtual void RefreshLayout()
        {
            // Subclasses can override RefreshLayout to do more than PerformLayout.
            PerformLayout();
        }

        public void RefreshLayoutIfNeeded()
        {
            // Lays out only when something has marked the layout invalid.
            if (LayoutInvalidated)
                RefreshLayout();
        }

        /// <summary>Calculates the layout (the name's and fields' bounds) with the drawer's measures.</summary>
        protected virtual void CalculateLayout(DiagramDrawer drawer)
        {
            // The hash is stored after the calculation, so Draw can tell whether the inputs have
            // changed since.
            CalculateLayoutInternal(drawer);
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }

        /// <summary>Lays the element out again before it is drawn; a subclass adds what hangs on the new layout.</summary>
        protected virtual void UpdateLayout(DiagramDrawer drawer)
        {
            // Draw calls this before drawing whenever the layout is stale.
            CalculateLayout(drawer);
        }

        protected virtual LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // The base name area is the whole element.
            NameBounds = Bounds;
            return new LayoutCalculationInfo();
        }

        /// <summary>A number that changes when anything that the layout depends on changes.</summary>
        protected virtual int GetLayoutHash()
        {
            // Changes of bounds, name or rotation alone make Draw lay out again, even without
            // InvalidateLayout; subclasses add their own inputs.
            return Bounds.GetHashCode() ^ (Name ?? string.Empty).GetHashCode() ^ RotationAngle.GetHashCode();
        }

        #endregion

        #region Drawing

        /// <summary>Lays the element out when needed and draws it, then its nested elements.</summary>
        public virtual void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // While suspended, the element is drawn with its old layout. Nested elements are drawn
            // afterwards so that they appear on top, and only those of the active page.
            if ((LayoutInvalidated || cachedLayoutHash != GetLayoutHash()) && !LayoutSuspended)
                UpdateLayout(drawer);
            DrawElement(drawer, param);
            DrawNestedElements(drawer, param, ActiveContainerPage);
        }

        /// <summary>Draws the element itself; the base element draws nothing.</summary>
        protected virtual void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
        }

        protected virtual void DrawSelection(DiagramDrawer drawer, DrawingParameters param)
        {
        }

        /// <summary>Outlines the field of this element that the pointer is over.</summary>
        protected void DrawFieldSelection(DiagramDrawer drawer, DrawingParameters param)
        {
            // Only a field that belongs to this element is outlined.
            if (param.HoverField != null && param.HoverField.Parent == this)
                drawer.DrawRectangle(drawer.FieldSelectionPen, param.HoverField.Bounds);
        }

        /// <summary>
        /// Draws a rectangle (with round corners when roundWidth is above 0) in the element's style
        /// or the given one: its shadow when asked, its background (or the given brush) and its border.
        /// </summary>
        protected void DrawRectangle(DiagramDrawer drawer, DrawingParameters param, RectangleF area, float roundWidth = 0, bool drawShadow = true, Brush background = null, ItemStyle style = null)
        {
            // An explicit style wins; otherwise the drawing parameters resolve the element's
            // Style.
            ItemStyle drawingStyle = style ?? param.GetStyle(Style);
            // A round path is made already shaped; a plain path gets its rectangle just below. The
            // using block disposes it.
            using (GraphicsPath path = roundWidth > 0 ? DrawingUtils.GetRoundRectPath(area, roundWidth) : new GraphicsPath())
            {
                if (roundWidth <= 0)
                    path.AddRectangle(area);
                // The shadow is drawn first, then the background, then the border on top.
                if (drawShadow)
                    drawer.DrawPathShadow(drawingStyle, path, area);
                if (background != null)
                    drawer.Graphics.FillPath(background, path);
                else
                    drawer.DrawPathBackground(drawingStyle, path, area);
                drawer.DrawPathBorder(drawingStyle, path, area);
            }
        }

        /// <summary>
        /// Clips what is drawn next to the area (with round corners when roundWidth is above 0);
        /// drawer.Graphics.ResetClip ends it.
        /// </summary>
        protected void ClipRectangle(DiagramDrawer drawer, DrawingParameters param, RectangleF area, float roundWidth = 0)
        {
            // Clipping works in screen coordinates, so the area is converted first.
            Rectangle screen = drawer.RectangleToScreen(area);
            if (roundWidth <= 0)
            {
                drawer.Graphics.SetClip(screen);
                return;
            }
            // The corner radius is scaled like the area. For example, an area 100 wide shown 200
            // wide on screen turns a radius of 5 into 10.
            float scale = area.Width > 0 ? screen.Width / area.Width : 1;
            using (GraphicsPath path = DrawingUtils.GetRoundRectPath(screen, roundWidth * scale))
                drawer.Graphics.SetClip(path);
        }

        public virtual void DrawName(DiagramDrawer drawer, DrawingParameters param, RectangleF? bounds = null)
        {
            // The last laid-out name area is used unless bounds are given.
            if (IsNameDisplayed)
                drawer.DrawString(GetDisplayedName(), Style.TextStyle, bounds ?? NameBounds);
        }

        public virtual void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawStereotypes(drawer, param, false);
        }

        /// <summary>Draws each stereotype's name in guillemets in the bounds the layout gave it.</summary>
        public virtual void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param, bool isVertical = false)
        {
            // Hidden stereotypes draw nothing.
            if (!AreStereotypesDisplayed)
                return;
            IReadOnlyList<Stereotype> stereotypes = Stereotypes;
            // Stereotypes and their areas are paired by index; only as many as both lists hold are
            // drawn.
            for (int i = 0; i < stereotypes.Count && i < stereotypesBounds.Count; i++)
                drawer.DrawString("«" + stereotypes[i]?.Name + "»", Style.StereotypeTextStyle, stereotypesBounds[i]);
        }

        public virtual void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param, Rectangle screenBounds)
        {
            if (!AreStereotypesDisplayed || Stereotypes.Count == 0)
                return;
            // All names go on one line, for example «a» «b».
            drawer.DrawString(string.Join(" ", Stereotypes.Select(x => "«" + x?.Name + "»")), Style.StereotypeTextStyle, screenBounds);
        }

        public virtual void DrawTaggedValues(DiagramDrawer drawer, DrawingParameters param, bool isVertical = false)
        {
            // Tagged values live on the model element, so an element without one draws nothing.
            if (!AreTaggedValuesDisplayed || ModelElement == null)
                return;
            var taggedValues = ModelElement.TaggedValues;
            // Paired with the layout's areas by index, like the stereotypes.
            for (int i = 0; i < taggedValues.Count && i < taggedValuesBounds.Count; i++)
                drawer.DrawString(taggedValues[i].ToString(), Style.TaggedValueTextStyle, taggedValuesBounds[i]);
        }

        public virtual void DrawCompartment(int index, DiagramDrawer drawer, DrawingParameters param, Rectangle bounds)
        {
        }

        public virtual void DrawCustomProperty(DiagramDrawer drawer, DrawingParameters param, Rectangle bounds, string fieldName, bool isVertical = false)
        {
            // The model element supplies the text; without one an empty string is drawn.
            drawer.DrawString(ModelElement?.GetPropertyText(fieldName) ?? string.Empty, Style.TextStyle, bounds);
        }

        #endregion

        #region Display settings

        /// <summary>
        /// A null display setting means that the element kind's or the diagram's default applies;
        /// the Are...Displayed properties resolve it.
        /// </summary>
        public bool? ShowCustomId { get; set; }
        public bool? ShowEmptyCompartments { get; set; }
        public bool? ShowFieldTaggedValues { get; set; }
        public bool? ShowFields { get; set; }
        public virtual bool? ShowName { get; set; }
        public bool? ShowParentName { get; set; }
        public bool? ShowSpecialIndicators { get; set; }
        public bool? ShowStereotypes { get; set; }
        public bool? ShowTaggedValues { get; set; }
        public NameStyle NameStyle { get; set; }
        public virtual PresentationStyle PresentationStyle { get; set; }

        /// <summary>A value that the element kind sets for its name, over the element's own setting; null sets none.</summary>
        public virtual bool? OverridenShowName => null;

        public virtual bool DefaultShowFields => true;

        /// <summary>
        /// The element kind's override wins, then the element's own setting, else the name is
        /// shown.
        /// </summary>
        public bool IsNameDisplayed => OverridenShowName ?? ShowName ?? true;
        public bool IsParentNameDisplayed => ShowParentName ?? false;
        public bool IsCustomIdDisplayed => ShowCustomId ?? false;
        /// <summary>
        /// The element's own setting wins; otherwise both the kind's default and the diagram's
        /// setting must allow fields, and without a diagram the diagram's part counts as allowing
        /// them.
        /// </summary>
        public bool AreFieldsDisplayed => ShowFields ?? (DefaultShowFields && (ParentDiagram?.PartSettings.ShowFields ?? true));
        public bool AreEmptyCompartmentsDisplayed => ShowEmptyCompartments ?? true;
        public bool AreFieldTaggedValuesDisplayed => ShowFieldTaggedValues ?? false;
        /// <summary>
        /// The element's setting, then the diagram's, then true.
        /// </summary>
        public bool AreSpecialIndicatorsDisplayed => ShowSpecialIndicators ?? ParentDiagram?.PartSettings.ShowSpecialIndicators ?? true;
        public virtual bool AreStereotypesDisplayed => ShowStereotypes ?? true;
        public bool AreTaggedValuesDisplayed => ShowTaggedValues ?? false;

        public virtual bool IsDisplayed(object field)
        {
            // A null field is never displayed.
            return field != null && AreFieldsDisplayed;
        }

        #endregion

        #region Style, documentation, change tracking

        /// <summary>
        /// The element's own style on this diagram; null means it uses the model element's style.
        /// </summary>
        private ItemStyle style;

        public ItemStyle Style
        {
            // May be null when neither the element nor its model element has a style.
            get { return style ?? ModelElement?.Style; }
            set { style = value; }
        }

        /// <summary>
        /// Only the element's own style, so copies and saved files do not fix an inherited style in
        /// place.
        /// </summary>
        public virtual ItemStyle NativeStyle => style;

        public string StyleClass { get; set; }

        /// <summary>
        /// True while the element has no style of its own; SaveLayout then writes no element-style.
        /// </summary>
        public bool HasDefaultStyle => style == null;

        public NotifyingList<ItemDocumentation> Documentations
        {
            // Documentation belongs to the model element and is shared by all of its instances;
            // null without a model element.
            get { return ModelElement?.Documentations; }
            set
            {
                if (ModelElement != null)
                    ModelElement.Documentations = value;
            }
        }

        public IList<string> GetPredefinedDocumentationSections()
        {
            return ModelElement?.GetPredefinedDocumentationSections() ?? new List<string>();
        }

        public ChangeTrackingState ChangeTrackingState { get; set; }

        public IChangeTrackingPrincipal PreviousState { get; set; }

        /// <summary>
        /// Only Unchanged becomes Changed; any other state is kept. The project is marked changed
        /// either way.
        /// </summary>
        public void MarkAsChanged()
        {
            if (ChangeTrackingState == ChangeTrackingState.Unchanged)
                ChangeTrackingState = ChangeTrackingState.Changed;
            if (Project != null)
                Project.IsChanged = true;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            // Matches by Iid, so a copy with the same Iid counts as a change of this element.
            return item is IConcreteDiagramElement element && element.Iid == Iid;
        }

        /// <summary>
        /// Created on first use, which also covers a deserialized element whose notifier was not
        /// stored.
        /// </summary>
        public ObjectChangeNotifier ChangeNotifier => changeNotifier ??= new ObjectChangeNotifier();

        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            MarkAsChanged();
            // Uses the field, so no notifier is created when nobody has subscribed.
            changeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public bool IsLocked()
        {
            // Locking is decided by the model element; an element without one is never locked.
            return ModelElement != null && ModelElement.IsLocked();
        }

        /// <summary>True when the element may not be changed because it is locked (by a team server lock on its model element).</summary>
        protected bool IsLockedInstance()
        {
            // A notifier can suppress locks for this element.
            return IsLocked() && !(changeNotifier?.LocksSuppressed ?? false);
        }

        #endregion

        #region Stereotypes (those of the model element)

        /// <summary>
        /// Two typed views of the same model element. The forwarding members below use them without
        /// a null check, so they need a model element.
        /// </summary>
        private IStereotypableElement Stereotypable => ModelElement;
        private ElleRen.Core.DiagramItems.Stereotyping.IStereotypable StereotypeInstanceOwner => ModelElement;

        /// <summary>
        /// Without a model element a new empty list is returned on every call.
        /// </summary>
        public IReadOnlyList<Stereotype> Stereotypes => ModelElement?.Stereotypes ?? new List<Stereotype>();
        public IReadOnlyList<StereotypeInstance> StereotypeInstances => ModelElement?.StereotypeInstances ?? new List<StereotypeInstance>();
        public IReadOnlyList<StereotypeField> StereotypeFields => ModelElement?.StereotypeFields ?? new List<StereotypeField>();
        public virtual IReadOnlyList<StereotypeField> AppliedStereotypeFields => ModelElement?.AppliedStereotypeFields ?? new List<StereotypeField>();

        public bool AddStereotype(StereotypeInstance instance) => StereotypeInstanceOwner.AddStereotype(instance);
        public StereotypeInstance AddStereotype(Stereotype stereotype) => StereotypeInstanceOwner.AddStereotype(stereotype);
        public List<StereotypeInstance> AddStereotypes(IEnumerable<Stereotype> stereotypes) => StereotypeInstanceOwner.AddStereotypes(stereotypes);
        public bool InsertStereotype(int index, StereotypeInstance instance) => StereotypeInstanceOwner.InsertStereotype(index, instance);
        public StereotypeInstance InsertStereotype(int index, Stereotype stereotype) => StereotypeInstanceOwner.InsertStereotype(index, stereotype);
        public void RemoveStereotype(Stereotype stereotype) => StereotypeInstanceOwner.RemoveStereotype(stereotype);
        public void RemoveStereotypeInstance(StereotypeInstance stereotype) => StereotypeInstanceOwner.RemoveStereotypeInstance(stereotype);
        public List<StereotypeInstance> SetStereotypes(IEnumerable<Stereotype> stereotypes) => StereotypeInstanceOwner.SetStereotypes(stereotypes);
        public void SetStereotypeInstances(IEnumerable<StereotypeInstance> stereotypes) => StereotypeInstanceOwner.SetStereotypeInstances(stereotypes);
        /// <summary>
        /// This and the Contains checks below are null-safe; without a model element they do
        /// nothing or return false.
        /// </summary>
        public void ClearStereotypes() => ModelElement?.ClearStereotypes();
        public bool ContainsStereotype(Stereotype stereotype, bool withDefinedInstance = false) => ModelElement != null && ModelElement.ContainsStereotype(stereotype, withDefinedInstance);
        public bool ContainsStereotypeWithName(string name) => ModelElement != null && ModelElement.ContainsStereotypeWithName(name);
        public bool ContainsStereotypeInstance(StereotypeInstance stereotype) => ModelElement != null && ModelElement.ContainsStereotypeInstance(stereotype);
        public bool ContainsStereotypeInstance<T>() where T : StereotypeInstance => ModelElement != null && ModelElement.ContainsStereotypeInstance<T>();

        /// <summary>
        /// Explicit interface members that return fields, forwarding to the model element like the
        /// public ones.
        /// </summary>
        StereotypeField IStereotypableElement.AddStereotype(Stereotype stereotype) => Stereotypable.AddStereotype(stereotype);
        StereotypeField IStereotypableElement.AddStereotype(StereotypeInstance stereotype) => Stereotypable.AddStereotype(stereotype);
        public StereotypeField AddStereotype(StereotypeField stereotype) => Stereotypable.AddStereotype(stereotype);
        StereotypeField IStereotypableElement.InsertStereotype(int index, Stereotype stereotype) => Stereotypable.InsertStereotype(index, stereotype);
        StereotypeField IStereotypableElement.InsertStereotype(int index, StereotypeInstance stereotype) => Stereotypable.InsertStereotype(index, stereotype);
        public void RemoveStereotype(StereotypeField stereotype) => Stereotypable.RemoveStereotype(stereotype);
        StereotypeField IStereotypableElement.RemoveStereotype(Stereotype stereotype) => Stereotypable.RemoveStereotype(stereotype);
        public void SetStereotypeFields(IEnumerable<StereotypeField> stereotypes) => Stereotypable.SetStereotypeFields(stereotypes);

        #endregion

        #region Fields

        /// <summary>
        /// Fields as the last layout confirmed them.
        /// </summary>
        public IEnumerable<ConcreteField> Fields => fields;

        public List<ConcreteField> GetFields(RectangleF insideBounds, bool fullContainment)
        {
            // fullContainment requires each field to lie wholly inside the area; otherwise
            // touching it is enough.
            return fields.Where(x => fullContainment ? insideBounds.Contains(x.Bounds) : insideBounds.IntersectsWith(x.Bounds)).ToList();
        }

        /// <summary>The concrete field that shows the model field, made when there is none yet.</summary>
        public virtual ConcreteField ConfirmField(IElementField field)
        {
            // Looks the field up by reference and creates a concrete field on first use. A null
            // field gives null.
            ConcreteField result = fields.FirstOrDefault(x => x.Field == field);
            if (result == null && field != null)
            {
                result = new ConcreteField(this, field);
                fields.Add(result);
            }
            if (result != null)
                confirmedFields?.Add(result);
            return result;
        }

        /// <summary>The fields confirmed in the layout pass that ClearFields started; null outside one.</summary>
        [NonSerialized]
        private HashSet<ConcreteField> confirmedFields;

        /// <summary>
        /// Starts a layout pass of the fields: the fields from fromIndex on count as gone until
        /// ConfirmField confirms them again, and ConfirmFieldLayout then drops the others.
        /// </summary>
        protected void ClearFields(int fromIndex = 0)
        {
            // The first fromIndex fields are kept without being confirmed again; for example, 2
            // keeps the first two.
            confirmedFields = new HashSet<ConcreteField>(fields.Take(fromIndex));
        }

        /// <summary>Ends the layout pass: the fields that were not confirmed in it (their model fields are gone) are dropped.</summary>
        protected void ConfirmFieldLayout()
        {
            if (confirmedFields == null)
                return;
            // Removes every field not confirmed since ClearFields.
            fields.RemoveAll(x => !confirmedFields.Contains(x));
            // Clearing the set ends the pass, so ConfirmField stops recording.
            confirmedFields = null;
        }

        public virtual DiagramNavigableField GetNameField()
        {
            // The name field is built with the rounded name area, so editing starts where the name
            // is drawn.
            return new DiagramNavigableField(this, null, "Name", Name, Rectangle.Round(NameBounds));
        }

        public virtual DiagramNavigableField GetDefaultField()
        {
            return GetNameField();
        }

        /// <summary>The laid-out field that shows the model field (null when none does), edited in its own text.</summary>
        public virtual DiagramNavigableField GetField(IElementField field)
        {
            ConcreteField shown = fields.FirstOrDefault(x => x.Field == field);
            if (shown == null)
                return null;
            // An editable field supplies its own text for this element; any other field uses its
            // ToString.
            object text = (object)(field as IEditableField)?.GetFieldText(this) ?? field.ToString();
            // Jumping to the next field is enabled, so editing can move on from this field.
            return new DiagramNavigableField(this, field, "Field", text, Rectangle.Round(shown.TextBounds)) { ConcreteField = shown, SupportJumpToNext = true };
        }

        public virtual DiagramNavigableField GetField(string fieldName, int fieldIndex)
        {
            // The base element knows only the name field by name; the index does not matter for
            // it.
            return fieldName == "Name" ? GetNameField() : null;
        }

        public virtual DiagramNavigableField GetFieldAt(Point location)
        {
            // The location is unrotated first, so the field areas can be tested as laid out.
            return GetFieldAtNormalized(Point.Round(InverseTransformPoint(location)));
        }

        /// <summary>The field at a location given without the element's rotation: the name when the name is hit, else the selectable laid-out field there.</summary>
        protected virtual DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // The name takes priority over any field under it.
            if (NameBounds.Contains(location))
                return GetNameField();
            // The first selectable field in list order wins.
            ConcreteField hit = fields.FirstOrDefault(x => x.IsSelectable && x.Contains(location));
            return hit == null ? null : GetField(hit.Field);
        }

        /// <summary>The base element has the name field only: editing goes from nothing to it and ends after it.</summary>
        public virtual DiagramNavigableField EditNextField(IElementEditor diagramControl, DiagramNavigableField editedField, bool reverseOrder, bool nextSection)
        {
            // Starting an edit gives the name field, and moving on from it ends the editing.
            return editedField == null ? GetDefaultField() : null;
        }

        /// <summary>
        /// The model element sets the field (its name, or what its kind holds, as a note's text); a
        /// field that it leaves and that parses its own text (an attribute, an operation ...) takes the text.
        /// </summary>
        public virtual bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            // Without a field or a model element nothing is set, and false is returned.
            if (field == null || ModelElement == null)
                return false;
            if (!ModelElement.SetField(field, newValue, out dependantChangeMemento))
            {
                if (!(field.FieldObject is IEditableField editable))
                    return false;
                // The fallback parses the text in the model element's project, for fields that
                // read their own syntax.
                editable.ParseIn(ModelElement.Project, this, newValue, out dependantChangeMemento);
            }
            // The layout is invalidated, because the text size may have changed.
            InvalidateLayout();
            return true;
        }

        public virtual bool SetObjectField(DiagramNavigableField field, object newValue)
        {
            // A null value is passed on as a null string, and any memento is discarded.
            return SetField(field, newValue?.ToString(), out _);
        }

        #endregion

        #region Labels

        public IReadOnlyList<ElementLabel> Labels => labels;

        public void RegisterLabel(ElementLabel elementLabel)
        {
            // Null and duplicates are ignored; there is no way to remove a label.
            if (elementLabel != null && !labels.Contains(elementLabel))
                labels.Add(elementLabel);
        }

        #endregion

        #region Grips

        /// <summary>The grip at a location: a resize grip at the corners and sides of a selected element's bounds, else the move grip inside it.</summary>
        public virtual ItemGrip GetGripTypeAt(PointF location)
        {
            // Rounds to whole pixels and uses the Point overload.
            return GetGripTypeAt(Point.Round(location));
        }

        public virtual ItemGrip GetGripTypeAt(Point location)
        {
            // The test runs in the element's unrotated space, so the grips follow its rotated
            // sides. For example, on (0,0,100,60) the point (103,58) is within 6 of the right and
            // bottom edges and gives RightBottomSize.
            PointF point = InverseTransformPoint(location);
            RectangleF r = Bounds;
            bool left = Math.Abs(point.X - r.Left) <= GripSize, right = Math.Abs(point.X - r.Right) <= GripSize;
            bool top = Math.Abs(point.Y - r.Top) <= GripSize, bottom = Math.Abs(point.Y - r.Bottom) <= GripSize;
            bool inX = point.X >= r.Left - GripSize && point.X <= r.Right + GripSize;
            bool inY = point.Y >= r.Top - GripSize && point.Y <= r.Bottom + GripSize;
            // A locked element offers no resize grips, but a point on it still gives the move
            // grip.
            if (inX && inY && !IsPositionLocked)
            {
                // Corners are tested before sides, so a corner takes priority.
                if (left && top) return new ItemGrip(GripType.LeftTopSize);
                if (right && top) return new ItemGrip(GripType.RightTopSize);
                if (left && bottom) return new ItemGrip(GripType.LeftBottomSize);
                if (right && bottom) return new ItemGrip(GripType.RightBottomSize);
                if (left) return new ItemGrip(GripType.LeftSize);
                if (right) return new ItemGrip(GripType.RightSize);
                if (top) return new ItemGrip(GripType.TopSize);
                if (bottom) return new ItemGrip(GripType.BottomSize);
            }
            // Outside the grip zones the grip depends on whether the element is hit, labels
            // included.
            return ContainsPoint(location, false) ? ItemGrip.MoveGrip : ItemGrip.NoneGrip;
        }

        public virtual List<PlacedItemGrip> GetCustomGrips()
        {
            return new List<PlacedItemGrip>();
        }

        public virtual PlacedItemGrip GetHotArea(Point location)
        {
            // The first custom grip that contains the location wins.
            return GetCustomGrips().FirstOrDefault(x => x.Bounds.Contains(location));
        }

        public virtual IConcreteDiagramElement GetSubstitute(ItemGrip itemGrip, out ItemGrip substitutedGrip)
        {
            // The base element handles its own grips.
            substitutedGrip = itemGrip;
            return this;
        }

        /// <summary>
        /// The base element has no grip commands.
        /// </summary>
        public virtual Command GetGripCommand(CanvasProcessor canvasProcessor, ItemGrip grip, ItemGripAction action = ItemGripAction.Primary)
        {
            return null;
        }

        /// <summary>Applies a grip drag, measured in the element's unrotated space, and keeps the bounds to the element's rules.</summary>
        public virtual ItemGrip DoGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            return DoGripAction(grip, Point.Round(startLocation), Point.Round(endLocation), savedLSState, gridSettings, settings);
        }

        public virtual ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // Resize points are converted into unrotated space so that sides move along the
            // element's own axes; a move stays in diagram coordinates.
            using (Matrix matrix = GetInvertedTransformMatrix())
            {
                PointF[] points = { (PointF)startLocation, (PointF)endLocation };
                if (grip.Type != GripType.Move)
                    matrix.TransformPoints(points);
                ItemGrip result = DoInternalGripAction(grip, points[0], points[1], savedLSState, gridSettings, settings);
                // The minimal size is applied after every step of a drag, not only at its end.
                ApplyBoundsConstraints();
                return result;
            }
        }

        /// <summary>
        /// Moves the element by the drag, or moves the side(s) that the resize grip names, starting
        /// from the bounds saved when the drag began; with settings, symmetrically (the opposite
        /// side moves the other way) or proportionally (the width and height keep their ratio).
        /// </summary>
        protected virtual ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // Every step starts from the bounds saved when the drag began, so steps do not add up.
            // Without a memento the current bounds are used.
            RectangleF saved = savedLSState?.Bounds ?? Bounds;
            float dx = endLocation.X - startLocation.X;
            float dy = endLocation.Y - startLocation.Y;
            if (grip.Type == GripType.Move)
            {
                // The core bounds of the memento are passed on when present; otherwise the saved
                // bounds are used twice.
                UserMove(startLocation, endLocation, saved, savedLSState?.CoreBounds ?? saved, gridSettings, settings);
                return grip;
            }
            float left = saved.Left, top = saved.Top, right = saved.Right, bottom = saved.Bottom;
            // With symmetric resizing the opposite side moves the same distance the other way.
            bool symmetric = settings != null && settings.ResizeSymmetrically;
            switch (grip.Type)
            {
                // For example, RightSize with dx 30 on (0,0,100,60) gives right 130; symmetrically
                // left becomes -30 as well, so the width is 160.
                case GripType.LeftSize: left += dx; if (symmetric) right -= dx; break;
                case GripType.RightSize: right += dx; if (symmetric) left -= dx; break;
                case GripType.TopSize: top += dy; if (symmetric) bottom -= dy; break;
                case GripType.BottomSize: bottom += dy; if (symmetric) top -= dy; break;
                case GripType.LeftTopSize: left += dx; top += dy; if (symmetric) { right -= dx; bottom -= dy; } break;
                case GripType.RightTopSize: right += dx; top += dy; if (symmetric) { left -= dx; bottom -= dy; } break;
                case GripType.LeftBottomSize: left += dx; bottom += dy; if (symmetric) { right -= dx; top -= dy; } break;
                case GripType.RightBottomSize: right += dx; bottom += dy; if (symmetric) { left -= dx; top -= dy; } break;
                default: return grip;
            }
            // Checked after the sides are computed; when resizing is refused, the bounds stay
            // unchanged.
            if (!IsAllowedToResize(grip.Type))
                return grip;
            // Sides dragged past each other leave the minimal size instead of a negative one.
            float width = Math.Max(MinimalSize, right - left);
            float height = Math.Max(MinimalSize, bottom - top);
            if (settings != null && settings.ResizePropotionally && saved.Width > 0 && saved.Height > 0)
            {
                // The larger factor wins. For example, saved 100 by 50 dragged to 150 by 60 gives
                // max(1.5, 1.2) = 1.5, so 150 by 75.
                float scale = Math.Max(width / saved.Width, height / saved.Height);
                width = saved.Width * scale;
                height = saved.Height * scale;
            }
            // the side that was not dragged stays where it was
            float x = right != saved.Right && left == saved.Left ? saved.Left : right - width;
            // The size is measured from the side that stayed put. For example, LeftTopSize with
            // (10,10) on (0,0,100,60) gives 90 by 50, with x = 100 - 90 = 10 and y = 60 - 50 = 10.
            float y = bottom != saved.Bottom && top == saved.Top ? saved.Top : bottom - height;
            // When neither horizontal side moved (a vertical grip with proportional growth), the
            // left side keeps its place.
            if (left == saved.Left && right == saved.Right)
                x = saved.Left;
            if (top == saved.Top && bottom == saved.Bottom)
                y = saved.Top;
            // Goes through Bounds, so nested elements, relationships and the container all follow.
            Bounds = new RectangleF(x, y, width, height);
            return grip;
        }

        /// <summary>Moves the element by the drag from the location saved when the drag began.</summary>
        protected virtual void UserMove(PointF startLocation, PointF endLocation, RectangleF savedBounds, RectangleF savedCoreBounds, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            // Calculated from the saved start and the whole drag, so repeated steps do not build
            // up rounding.
            Location = new PointF(savedBounds.X + endLocation.X - startLocation.X, savedBounds.Y + endLocation.Y - startLocation.Y);
        }

        #endregion

        #region Mementos

        public virtual LocationSizeMemento GetLayoutMemento(ItemGrip grip)
        {
            // Holds the bounds and the effective preferred bounds.
            return new LocationSizeMemento(Bounds) { PreferredBounds = PreferredBounds };
        }

        /// <summary>The layout of the element and of everything nested in it (the state that moving, resizing and layout commands change).</summary>
        public virtual LocationSizeMemento GetFullLayoutMemento(ItemGrip grip)
        {
            LocationSizeMemento memento = GetLayoutMemento(grip);
            // Nested layouts are stored per element, recursively, so one memento covers the whole
            // subtree.
            if (HasNestedElements)
                memento.Data = nestedElements.ToDictionary(x => x, x => x.GetFullLayoutMemento(grip));
            return memento;
        }

        public virtual Memento GetMementoFor(Command command)
        {
            // Every command gets the full layout memento, whatever it does.
            return GetFullLayoutMemento(null);
        }

        /// <summary>Puts back the bounds (and nested elements' layouts) that a layout memento holds.</summary>
        public virtual void SetMemento(Memento memento)
        {
            // Any other kind of memento is rejected with an exception.
            if (!(memento is LocationSizeMemento layout))
                throw new ArgumentException("Cannot set this memento object.");
            // The setter first moves nested elements by their offsets; their own mementos then
            // restore their exact bounds.
            Bounds = layout.Bounds;
            // An empty preferred rectangle in the memento keeps the current preferred bounds.
            if (!layout.PreferredBounds.IsEmpty)
                preferredBounds = layout.PreferredBounds;
            if (layout.Data is Dictionary<IConcreteDiagramElement, LocationSizeMemento> nested)
            {
                foreach (KeyValuePair<IConcreteDiagramElement, LocationSizeMemento> pair in nested)
                    pair.Key.SetMemento(pair.Value);
            }
            InvalidateLayout();
        }

        public void SetMemento(IGroupMemento memento)
        {
            // Each element in the group gets its own memento.
            foreach (var pair in memento.UntypedMementos)
                pair.Key.SetMemento(pair.Value);
        }

        public void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento
        {
            SetMemento((IGroupMemento)memento);
        }

        public virtual void CopyPropertiesTo(IConcreteDiagramElement target)
        {
            // Copies layout and display settings only, not the container, the model element or the
            // ids. The bounds go through the target's setter, so its notifications run.
            target.Bounds = Bounds;
            target.RotationAngle = RotationAngle;
            target.RelativeRotationCenter = RelativeRotationCenter;
            // The native style, so the target inherits a style only when this element does too.
            target.Style = NativeStyle;
            target.StyleClass = StyleClass;
            target.ShowName = ShowName;
            target.ShowStereotypes = ShowStereotypes;
            target.ShowFields = ShowFields;
            target.ShowTaggedValues = ShowTaggedValues;
            target.NameStyle = NameStyle;
            target.PresentationStyle = PresentationStyle;
        }

        #endregion

        #region Drag and drop

        public virtual bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            // Only a drop inside the container area onto an element that may contain the dropped
            // one is accepted.
            return insideContainerArea && CanBeUsedAsContainerFor(element);
        }

        public virtual bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            // The same rule for model elements dropped from outside the diagram.
            return insideContainerArea && CanBeUsedAsContainerFor(element);
        }

        public virtual bool CanBeDiagramDroppedToThisElement(Diagram diagram, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            // Diagrams and other objects cannot be dropped onto the base element.
            return false;
        }

        public virtual bool CanBeObjectDroppedToThisElement(object obj, ItemGrip overArea = null, string name = null)
        {
            return false;
        }

        /// <summary>The command that a drop onto the element runs; the base element runs none (null).</summary>
        public virtual DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            return null;
        }

        public virtual DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            return null;
        }

        public virtual DropElementResult DropDiagramToThisElement(Diagram diagram, string name = null, bool insideContainerArea = false, PointF position = default)
        {
            return null;
        }

        public virtual DropElementResult DropObjectToThisElement(object obj, ItemGrip overArea = null, string name = null)
        {
            return null;
        }

        public virtual string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element)
        {
            return null;
        }

        public virtual string GetActionNameForRepresentingElementSetting(IModelElement element)
        {
            return null;
        }

        public virtual Command GetDiagramSpecificDropActionCommand(Diagram diagram, PointF location)
        {
            return null;
        }

        public virtual Command GetDefaultInsertUpAction(ICommonToolSettings toolSettings)
        {
            return null;
        }

        public virtual Command GetDefaultInsertDownAction(ICommonToolSettings toolSettings)
        {
            return null;
        }

        public virtual bool HasCustomDefaultInsertUpAction()
        {
            return false;
        }

        public virtual bool HasCustomDefaultInsertDownAction()
        {
            return false;
        }

        #endregion

        #region Searching

        public virtual SearchInfo Search(SearchRequest request)
        {
            // The model element does the search, given this element as the instance; without one
            // the result is null.
            return ModelElement?.Search(request, this);
        }

        #endregion

        #region Saving and loading

        /// <summary>Writes what the element kind keeps beside its layout; the base keeps nothing.</summary>
        public virtual void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// Hook for reading what SaveDetails wrote; the base reads nothing.
        /// </summary>
        public virtual void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public virtual void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // Loading details goes through the same hook.
            SetDetailsFromXElement(reader, elem);
        }

        /// <summary>Writes the element's id, bounds, rotation, order, docking, anchors and display settings as attributes.</summary>
        public virtual bool SaveLayoutAttributes(XmlTextWriter xw)
        {
            // Numbers use the invariant culture, so bounds read like "10.5,20,100,60" whatever the
            // system's decimal separator.
            xw.WriteAttributeString("iid", Iid);
            xw.WriteAttributeString("bounds", string.Join(",", new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }.Select(ToText)));
            // A zero angle is left out, and LoadLayout reads a missing angle as 0.
            if (RotationAngle != 0)
                xw.WriteAttributeString("rotation", ToText(RotationAngle));
            xw.WriteAttributeString("order", OrderIndex.ToString(CultureInfo.InvariantCulture));
            // The container is written by its Iid, so the reader must find it among the elements
            // read with it.
            if (Container != null)
                xw.WriteAttributeString("container", Container.Iid);
            if (IsPositionLocked)
                xw.WriteAttributeString("locked", "true");
            // Default values are left out; LoadLayout restores the same defaults when an attribute
            // is absent.
            if (DockStyle != ElementDockStyle.None)
                xw.WriteAttributeString("dock", DockStyle.ToString());
            if (AnchorStyle != (ElementAnchorStyles.Top | ElementAnchorStyles.Left))
                xw.WriteAttributeString("anchor", AnchorStyle.ToString());
            if (NameStyle != NameStyle.Default)
                xw.WriteAttributeString("name-style", NameStyle.ToString());
            // A null flag is not written at all, so inheriting the default survives a round trip.
            WriteFlag(xw, "show-name", ShowName);
            WriteFlag(xw, "show-stereotypes", ShowStereotypes);
            WriteFlag(xw, "show-fields", ShowFields);
            WriteFlag(xw, "show-tagged-values", ShowTaggedValues);
            if (!string.IsNullOrEmpty(StyleClass))
                xw.WriteAttributeString("style-class", StyleClass);
            // Always reports success.
            return true;
        }

        /// <summary>Writes the layout data: the labels' places and what the element kind adds (some kinds add attributes), then the element's own style on this diagram and its container layout.</summary>
        public virtual bool SaveLayout(XmlTextWriter xw)
        {
            // The kind's own data comes first, then the element's style, then the container
            // layout.
            SaveLayoutData(xw);
            if (!HasDefaultStyle)
            {
                xw.WriteStartElement("element-style");
                // The style is nested in its own element-style tag, which LoadLayout looks for.
                Style.Save(xw, false);
                xw.WriteEndElement();
            }
            // Written only when the element has a container layout.
            ContainerLayout?.Save(xw);
            return true;
        }

        protected virtual void SaveLayoutData(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Forwards to the protected virtual method, so subclasses can extend loading.
        /// </summary>
        void IConcreteDiagramElement.LoadLayout(XElement elem)
        {
            LoadLayout(elem);
        }

        /// <summary>Reads what SaveLayoutAttributes and SaveLayout wrote.</summary>
        protected virtual void LoadLayout(XElement elem)
        {
            // A null element leaves everything as it is.
            if (elem == null)
                return;
            string iid = (string)elem.Attribute("iid");
            // A missing or empty iid keeps the id generated at construction.
            if (!string.IsNullOrEmpty(iid))
                Iid = iid;
            // Each number must parse in the invariant culture, or float.Parse throws
            // FormatException; a count other than four is ignored.
            float[] values = ((string)elem.Attribute("bounds"))?.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            if (values != null && values.Length == 4)
                SetBoundsWithoutRecalculation(new RectangleF(values[0], values[1], values[2], values[3]), true);
            string rotation = (string)elem.Attribute("rotation");
            // A missing rotation resets the angle to 0.
            RotationAngle = rotation != null ? float.Parse(rotation, CultureInfo.InvariantCulture) : 0;
            string order = (string)elem.Attribute("order");
            if (order != null)
                OrderIndex = int.Parse(order, CultureInfo.InvariantCulture);
            // Only the exact text "true" locks the element.
            IsPositionLocked = (string)elem.Attribute("locked") == "true";
            // Enum.TryParse fails on a missing attribute, so the default is used; flag values
            // written as "Top, Left" parse back.
            DockStyle = Enum.TryParse((string)elem.Attribute("dock"), out ElementDockStyle dock) ? dock : ElementDockStyle.None;
            AnchorStyle = Enum.TryParse((string)elem.Attribute("anchor"), out ElementAnchorStyles anchor) ? anchor : ElementAnchorStyles.Top | ElementAnchorStyles.Left;
            NameStyle = Enum.TryParse((string)elem.Attribute("name-style"), out NameStyle nameStyle) ? nameStyle : NameStyle.Default;
            // The empty property pattern only checks that the child element exists.
            if (elem.Element("element-style") is { } ownStyle)
                Style = ItemStyle.FromXElement(ownStyle, "Custom");
            if (elem.Element("container-layout") is { } layout)
                ContainerLayout = ContainerLayout.FromXElement(layout, BaseElement);
            // A missing flag reads as null, so the default applies again.
            ShowName = ReadFlag(elem, "show-name");
            ShowStereotypes = ReadFlag(elem, "show-stereotypes");
            ShowFields = ReadFlag(elem, "show-fields");
            ShowTaggedValues = ReadFlag(elem, "show-tagged-values");
            StyleClass = (string)elem.Attribute("style-class");
            // The subclass reads its own data before the layout is invalidated.
            LoadLayoutData(elem);
            InvalidateLayout();
        }

        protected virtual void LoadLayoutData(XElement elem)
        {
        }

        /// <summary>
        /// Binds the element to the model and the container that it names after a whole diagram was
        /// read (or pasted): the container is looked up among the elements read with it.
        /// </summary>
        public virtual void UpdateAfterDeserialization(IReadOnlyList<IConcreteDiagramElement> elements, Project project, bool reuseExistingModel, IReadOnlyDictionary<IModelElement, string> originalIds)
        {
            // A new base is made only when deserialization left none.
            BaseElement ??= new ConcreteDiagramElementBase(this);
            // The container is found by scanning the loaded elements for one whose nested list
            // already holds this element; suppression skips the hooks and layout changes.
            foreach (IConcreteDiagramElement item in elements)
            {
                if (item != this && item.NestedElements.Contains(this) && Container != item)
                    SetContainer(item, true);
            }
            // Marked invalid so the next Draw lays out with the restored links.
            InvalidateLayout();
        }

        private static void WriteFlag(XmlTextWriter xw, string name, bool? value)
        {
            // A null value writes nothing.
            if (value.HasValue)
                xw.WriteAttributeString(name, value.Value ? "true" : "false");
        }

        private static bool? ReadFlag(XElement elem, string name)
        {
            string value = (string)elem.Attribute(name);
            // A missing attribute gives null; any text other than "true" gives false.
            return value == null ? (bool?)null : value == "true";
        }

        private static string ToText(float value)
        {
            // Invariant culture keeps the decimal point the same on every system.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
