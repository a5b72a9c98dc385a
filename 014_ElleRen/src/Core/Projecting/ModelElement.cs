/*
 * Defines the project's model elements and the change-tracking state attached to each one.
 * ModelElement keeps the element's identity, owned items (each with a role and an exclusivity
 * flag), stereotypes, tagged values, fields, diagram elements, relations and diagrams. Its
 * mutating members go through MarkAsChanged, which counts a revision, moves the tracking state
 * from Unchanged to Changed and flags the project as changed. ModelElementBase holds that tracking
 * state and the previous snapshot, and forwards its other properties to the element it belongs to.
 * Save writes an element as an "item" XML element, and LoadItem reads it back with the owner held
 * as a placeholder id; ReplacePlaceholders binds that owner once every element of the project has
 * been read. ModelElement<T> ties an element to the diagram element type that draws it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Searching;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Cooperation;
using ElleRen.Core.Comparison.ChangeApplication;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// An owned element together with the role it has in its owner.
    /// </summary>
    [Serializable]
    public class ModelElementInRole
    {
        /// <summary>
        /// The owned element; ModelElementBase below reads its Base, giving null when the element
        /// is null.
        /// </summary>
        public IModelElement Element { get; }
        public ModelElementRole Role { get; }
        /// <summary>
        /// When true, adding the item set the element's Owner to the owning element, and removing
        /// it clears that Owner again if it still points there.
        /// </summary>
        public bool IsExclusivelyOwned { get; }

        public ModelElementInRole(IModelElement element, ModelElementRole role, bool isExclusivelyOwned)
        {
            this.Element = element;
            this.Role = role;
            this.IsExclusivelyOwned = isExclusivelyOwned;
        }

        /// <summary>
        /// Lets change tracking reach the tracking state of the owned element without a cast.
        /// </summary>
        public ModelElementBase ModelElementBase => Element?.Base;
    }

    /// <summary>
    /// The state of a model element that change tracking keeps and compares: the element it
    /// belongs to, its tracking state and the snapshot taken before the latest changes.
    /// </summary>
    [Serializable]
    public class ModelElementBase
    {
        /// <summary>
        /// A shared instance with no Model, so each forwarding getter of it gives null, false or
        /// the default value.
        /// </summary>
        public static readonly ModelElementBase Default = new ModelElementBase();

        /// <summary>
        /// The element whose data the forwarding members read and write; its constructor passes
        /// itself here.
        /// </summary>
        public ModelElement Model { get; set; }
        /// <summary>
        /// The snapshot taken before the latest changes; ModelElement.PreviousState and
        /// PreviousModelState read and write it as a model element.
        /// </summary>
        public ModelElementBase PreviousState { get; set; }
        public ChangeTrackingState ChangeTrackingState { get; set; }
        /// <summary>
        /// Set only by SetVersionedEntityId; ModelElement.VersionedEntityId reads it from here.
        /// </summary>
        public string VersionedEntityId { get; private set; }
        public bool IsLocked { get; set; }
        /// <summary>True when the element is shared by several projects (common data).</summary>
        public bool Common { get; set; }

        /// <summary>
        /// Used by Default and by serialization; Model stays null until it is set.
        /// </summary>
        public ModelElementBase() { }

        /// <summary>
        /// Called by ModelElement's constructor, so each element gets a state object bound to it.
        /// </summary>
        public ModelElementBase(ModelElement model)
        {
            this.Model = model;
        }

        // The element's own data stands on its model element; a change applied to the state is
        // applied there.
        public string Name
        {
            // The getters tolerate a missing Model and give null; the setters need Model to be
            // set.
            get { return Model?.Name; }
            set { Model.Name = value; }
        }

        public string CustomID
        {
            get { return Model?.CustomID; }
            set { Model.CustomID = value; }
        }

        public ElementProjectVisibility ProjectVisibility
        {
            // Without a model, the visibility reads as the enum's default value.
            get { return Model?.ProjectVisibility ?? default; }
            set { Model.ProjectVisibility = value; }
        }

        /// <summary>Whether the element is drawn on a diagram.</summary>
        public bool IsUsed
        {
            // An element counts as used once at least one diagram element is registered for it
            // (see RegisterConcreteItem).
            get { return Model?.IsUsedOnDiagram ?? false; }
        }

        /// <summary>The element's first tagged value of the tag; null when it has none.</summary>
        public TaggedValue GetTaggedValue(string tag)
        {
            // Compares names exactly and takes the first match, even when several tagged values
            // share the tag.
            return Model?.TaggedValues.FirstOrDefault(x => x.Name == tag);
        }

        public void RemoveTaggedValue(TaggedValue taggedValue)
        {
            // Goes to ModelElement.RemoveTaggedValue, which calls MarkAsChanged only when the
            // value was in the list.
            Model?.RemoveTaggedValue(taggedValue);
        }

        public string HyperLink
        {
            get { return Model?.HyperLink; }
            set { Model.HyperLink = value; }
        }

        public string Uid
        {
            get { return Model?.Uid; }
        }

        public string TypeName
        {
            get { return Model?.TypeName; }
        }

        public string GetDescribedName()
        {
            return Model?.GetDescribedName();
        }

        public void InitializeLists()
        {
            Model?.InitializeLists();
        }

        /// <summary>Writes the model element through the project writer's current writer.</summary>
        public void Save(ElleRen.Core.ProjectXml.SimXmlWriter writer, bool withDetails)
        {
            // Writes through the plain XmlTextWriter that the project writer wraps; withDetails
            // decides whether SaveDetail runs.
            Model.Save(writer.Writer, withDetails);
        }

        public string FullName
        {
            get { return Model?.FullName; }
        }

        public Project Project
        {
            get { return Model?.Project; }
        }

        public IElementRepository Repository
        {
            get { return Model?.Repository; }
            // Repository is where GetOwningFolder looks first for a folder.
            set { Model.Repository = value; }
        }

        public GarreTix.Common.TextRendering.ILinkableObjectOwner ObjectOwner
        {
            get { return Model?.ObjectOwner; }
        }

        public ItemStyle Style
        {
            get { return Model?.Style; }
            set { Model.Style = value; }
        }

        public void MarkAsChanged()
        {
            // Does nothing when there is no model; otherwise the element's MarkAsChanged bumps its
            // revision.
            Model?.MarkAsChanged();
        }

        public void AddReferenceOwner(IIdentifiableProjectItem referenceOwner)
        {
            // Duplicates are ignored by the element, so IsReferenced stays true until every owner
            // has been removed.
            Model.AddReferenceOwner(referenceOwner);
        }

        public void RemoveReferenceOwner(IIdentifiableProjectItem referenceOwner)
        {
            Model.RemoveReferenceOwner(referenceOwner);
        }

        public void AddNamedFields(List<INamedField> newFields)
        {
            // Only fields that are also IEditableField get added; the others are skipped.
            Model.AddNamedFields(newFields);
        }

        public void RemoveNamedFieldById(string id)
        {
            Model.RemoveNamedFieldById(id);
        }

        /// <summary>Names the version of the element that a snapshot stands for.</summary>
        public void SetVersionedEntityId()
        {
            // For example, Uid "x" gives "x@" followed by the current tick count. Without a model
            // the id starts with "@". Two calls give different ids as long as the tick count has
            // moved on.
            VersionedEntityId = (Model != null ? Model.Uid : string.Empty) + "@" + DateTime.Now.Ticks;
        }

        /// <summary>The Uid of the project reference (ProjectReferenceLink) that the element comes from; null for an element of this project.</summary>
        public string ExternalReferenceProjectId { get; set; }

        /// <summary>The element's owned items, each with its role and whether it is owned exclusively.</summary>
        public ReadOnlyCollection<ModelElementInRole> OwnedItems
        {
            // Without a model, an empty read-only list is returned rather than null.
            get { return Model?.OwnedItemsInRoles ?? new List<ModelElementInRole>().AsReadOnly(); }
        }
    }

    /// <summary>
    /// The base of the project's model elements: identity, name, owner and owned elements,
    /// stereotypes, tagged values, documentation, the diagram elements that show it, its
    /// relationships and its nested diagrams, and how it is written to the project file.
    /// </summary>
    [Serializable]
    public abstract class ModelElement : IModelElement
    {
        /// <summary>
        /// Each entry pairs an element with a role. The same element can be held once per role, so
        /// OwnedItems can list it more than once.
        /// </summary>
        private readonly List<ModelElementInRole> ownedItems = new List<ModelElementInRole>();
        /// <summary>
        /// The applied stereotypes, in order; the Stereotypes property projects them to their
        /// definitions.
        /// </summary>
        private readonly List<StereotypeInstance> stereotypeInstances = new List<StereotypeInstance>();
        /// <summary>
        /// Fields that show stereotypes; AppliedStereotypeFields and AdditionalStereotypeFields
        /// split them by whether they have a stereotype.
        /// </summary>
        private readonly List<StereotypeField> stereotypeFields = new List<StereotypeField>();
        private readonly List<TaggedValue> taggedValues = new List<TaggedValue>();
        private readonly List<TaggedValueField> taggedValueFields = new List<TaggedValueField>();
        /// <summary>
        /// The diagram elements that draw this model element; IsUsedOnDiagram and HasMultipleUsage
        /// count them.
        /// </summary>
        private readonly List<IConcreteDiagramElement> concreteElements = new List<IConcreteDiagramElement>();
        private readonly List<IAbstractRelation> relations = new List<IAbstractRelation>();
        private readonly List<Diagram> associatedDiagrams = new List<Diagram>();
        /// <summary>
        /// Project items that refer to this element, kept without duplicates.
        /// </summary>
        private readonly List<IIdentifiableProjectItem> referenceOwners = new List<IIdentifiableProjectItem>();
        private readonly List<IEditableField> fields = new List<IEditableField>();
        /// <summary>
        /// Not readonly, because the NestedDiagrams setter can replace the whole list; it is never
        /// left null.
        /// </summary>
        private IList<Diagram> nestedDiagrams = new List<Diagram>();
        private string name;
        private Project project;
        /// <summary>
        /// Bumped on every MarkAsChanged call, so a changed revision shows that some change
        /// happened since a reading was taken.
        /// </summary>
        private int changeRevision;

        protected ModelElement()
        {
            // Base must exist first, because ChangeTrackingState and MarkAsChanged read and write
            // through it.
            this.Base = new ModelElementBase(this);
            this.CreationDate = DateTime.Now;
            this.Documentations = new NotifyingList<ItemDocumentation>(this, nameof(Documentations));
            // InitializeLists is virtual, so an override runs here, before the body of the
            // subclass's constructor.
            InitializeLists();
        }

        /// <summary>A new element: it takes the project's next default custom id, as a new diagram item does.</summary>
        protected ModelElement(Project project, string name) : this(project, name, Guid.NewGuid().ToString())
        {
            // Only this constructor assigns a default custom id; the one taking an id, used by
            // CreateModelElementInstance and loading, leaves CustomID as it is.
            if (project != null) CustomID = project.GetDefaultCustomID(this);
        }

        protected ModelElement(Project project, string name, string id) : this()
        {
            // an element made with an empty id (a note by its tool) takes a new one
            this.Uid = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            // Every instance gets a fresh instance id. LoadItem can replace it with the saved one.
            this.UniqueInstanceId = Guid.NewGuid().ToString();
            this.name = name;
            // Project is set last because its setter registers the element, which then already has
            // its Uid and name.
            this.Project = project;
        }

        #region Identity and naming

        public string Uid { get; protected set; }
        public string UniqueInstanceId { get; set; }
        public string VersionedEntityId { get { return Base.VersionedEntityId; } }
        /// <summary>
        /// The setter writes Uid directly, without the unregister and register steps that
        /// RegenerateUid uses.
        /// </summary>
        public string ObjectUniqueID { get { return Uid; } set { Uid = value; } }
        public string OriginalUid { get; set; }
        public ModelVersion Version { get; set; }
        public DateTime CreationDate { get; protected set; }
        public abstract string TypeName { get; }
        public ModelElementBase Base { get; set; }
        public string CustomID { get; set; }
        public string HyperLink { get; set; }
        public string DefaultTypeSetName { get; set; }
        public string DefaultAliasName { get; set; }
        public Person Creator { get; set; }
        public CooperationData CooperationData { get; set; }
        public bool AutoProjectVisibility { get; set; } = true;
        public ElementProjectVisibility ProjectVisibility { get; set; }
        public Graphic? CustomShape { get; set; }
        public int ChangeRevision { get { return changeRevision; } }

        [Comparison.Comparable]
        public virtual string Name
        {
            get { return name; }
            set
            {
                // Setting the same name does nothing, so no revision and no change notification
                // follow.
                if (name == value) return;
                name = value;
                // OnPropertyChanged takes "Name" as the property name from the caller and marks
                // the element as changed.
                OnPropertyChanged(value);
            }
        }

        public virtual string FullName
        {
            get { return GetFullName(); }
            // Assigning a full name sets only the plain Name; no owner path is parsed out of it.
            set { Name = value; }
        }

        public string FullCustomID
        {
            // For example, an owner whose FullCustomID is "1.2" and a CustomID "3" give "1.2.3".
            // With no owner, or an owner with an empty FullCustomID, only "3" is returned.
            get { return Owner != null && !string.IsNullOrEmpty(Owner.FullCustomID) ? Owner.FullCustomID + "." + CustomID : CustomID; }
        }

        public virtual Project Project
        {
            get { return project; }
            set
            {
                project = value;
                // Setting null clears the project and registers nothing.
                project?.RegisterModelElement(this);
            }
        }

        public void AssignToProject(Project project)
        {
            this.Project = project;
            // Goes down through owned items in every role, exclusive or not, so the whole subtree
            // moves to the project.
            foreach (IModelElement item in OwnedItems) item.AssignToProject(project);
        }

        public void RegenerateUid()
        {
            // The element is unregistered while it still has its old Uid and registered again once
            // it has the new one.
            Project?.UnregisterModelElement(this);
            Uid = Guid.NewGuid().ToString();
            Project?.RegisterModelElement(this);
        }

        public void RegenerateUniqueInstanceId()
        {
            UniqueInstanceId = Guid.NewGuid().ToString();
        }

        /// <summary>Keeps the element's id unless it is taken in the project (or a new one is asked for).</summary>
        public void UpdateItemId(Project project, bool newIfExists)
        {
            // The project is consulted only when newIfExists is true; otherwise only an empty Uid
            // is replaced. The new id is not registered here.
            if (string.IsNullOrEmpty(Uid) || (newIfExists && project.GetModelElementById(Uid, false) != null))
                Uid = Guid.NewGuid().ToString();
        }

        /// <summary>The name with the names of its owners before it, e.g. "Package.Class".</summary>
        public string GetFullName()
        {
            // For example, a class "Order" owned by a package "Sales" that has no owner gives
            // "Sales.Order".
            return Owner != null ? Owner.GetFullName() + "." + Name : Name;
        }

        public virtual string GetDescribedName()
        {
            // For example, name "Order" and TypeName "t" give "Order (t)"; an empty name gives
            // just "t".
            return string.IsNullOrEmpty(Name) ? TypeName : Name + " (" + TypeName + ")";
        }

        public string GetParentPath()
        {
            List<string> path = new List<string>();
            // Owner names are inserted at the front while walking up the chain, so the outermost
            // owner comes first. The element's own name is not part of the path.
            for (IModelElement owner = Owner; owner != null; owner = owner.Owner) path.Insert(0, owner.Name);
            Folder folder = GetOwningFolder();
            // The owning folder's namespace, joined with "/", goes before the owner names. For
            // example, folder "Models/Sales" and owner "Pkg" give "Models/Sales/Pkg".
            if (folder != null) path.Insert(0, folder.GetNamespace(true, "/"));
            return string.Join("/", path);
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Owner and owned elements

        public IModelElement Owner { get; set; }
        public IElementRepository Repository { get; set; }

        public ReadOnlyCollection<IModelElement> OwnedItems
        {
            // Builds a new list on each call; an element held in two roles appears twice.
            get { return ownedItems.Select(x => x.Element).ToList().AsReadOnly(); }
        }

        public ReadOnlyCollection<ModelElementInRole> OwnedItemsInRoles => ownedItems.AsReadOnly();

        public void AddOwnedItem(IModelElement item, ModelElementRole role = ModelElementRole.None, bool isExclusivelyOwned = true)
        {
            // Duplicates are checked per element and role, so the same element can still be added
            // under another role. A null item is ignored.
            if (item == null || ownedItems.Any(x => x.Element == item && x.Role == role)) return;
            ownedItems.Add(new ModelElementInRole(item, role, isExclusivelyOwned));
            // Only an exclusive ownership sets the item's Owner. The item is not taken out of the
            // owned list of its previous owner.
            if (isExclusivelyOwned) item.Owner = this;
            MarkAsChanged();
        }

        public void AddOwnedItems(IEnumerable<IModelElement> items, ModelElementRole role = ModelElementRole.None, bool isExclusivelyOwned = true)
        {
            foreach (IModelElement item in items) AddOwnedItem(item, role, isExclusivelyOwned);
        }

        public void RemoveOwnedItem(IModelElement item, ModelElementRole role = ModelElementRole.None)
        {
            ModelElementInRole owned = ownedItems.FirstOrDefault(x => x.Element == item && x.Role == role);
            if (owned != null) RemoveOwnedItem(owned);
        }

        public void RemoveOwnedItem(ModelElementInRole item)
        {
            if (!ownedItems.Remove(item)) return;
            // Owner is cleared only if it still points here, so an element that has since moved to
            // another owner keeps that owner.
            if (item.IsExclusivelyOwned && item.Element.Owner == this) item.Element.Owner = null;
            MarkAsChanged();
        }

        public void ClearOwnedItems()
        {
            // A copy is iterated because RemoveOwnedItem changes ownedItems.
            foreach (ModelElementInRole item in ownedItems.ToList()) RemoveOwnedItem(item);
        }

        public IEnumerable<IModelElement> GetAllOwnedItemsRecursively(bool onlyFullyDependantItems)
        {
            foreach (ModelElementInRole item in ownedItems)
            {
                // With onlyFullyDependantItems, a shared item is skipped together with everything
                // beneath it.
                if (onlyFullyDependantItems && !item.IsExclusivelyOwned) continue;
                yield return item.Element;
                // Depth first: each item comes before its own descendants. For example, A owning
                // B, which owns C, yields B and then C.
                foreach (IModelElement nested in item.Element.GetAllOwnedItemsRecursively(onlyFullyDependantItems)) yield return nested;
            }
        }

        public IEnumerable<IModelElement> GetAllNestedElements()
        {
            return GetAllOwnedItemsRecursively(false);
        }

        public bool OwnsInAnyLevel(IModelElement item, List<IModelElement>? path = null)
        {
            foreach (IModelElement owned in OwnedItems)
            {
                // Owned items in every role are searched, recursively through each owned item.
                if (owned == item || owned.OwnsInAnyLevel(item, path))
                {
                    // The path is filled as the recursion returns. For A owning B owning C,
                    // A.OwnsInAnyLevel(C, path) leaves [B, C]; the element that starts the search
                    // is not part of it.
                    path?.Insert(0, owned);
                    return true;
                }
            }
            return false;
        }

        public bool IsDescendantOf(Func<object, bool> func)
        {
            // Starts at the owner, so the element itself is never tested.
            for (IModelElement owner = Owner; owner != null; owner = owner.Owner)
                if (func(owner)) return true;
            return false;
        }

        public Folder GetOwningFolder()
        {
            // The repository counts only when it is a Folder; otherwise the owner chain is walked
            // until one is found.
            if (Repository is Folder folder) return folder;
            return Owner?.GetOwningFolder();
        }

        public string GetNamespace(bool allowAutoNamespaces, string namespaceSeparator = ".")
        {
            // For example, an owner "Pkg" whose folder namespace is "Root" gives "Root.Pkg". With
            // no owner, the folder's namespace is used, and with neither an empty string.
            string parent = Owner != null ? Owner.GetNamespace(allowAutoNamespaces, namespaceSeparator) + namespaceSeparator + Owner.Name
                : GetOwningFolder()?.GetNamespace(allowAutoNamespaces, namespaceSeparator);
            return parent ?? string.Empty;
        }

        public virtual bool CanExistWithoutOwner()
        {
            return true;
        }

        public virtual bool IsContainer { get { return false; } }
        public virtual bool AllowContainerChange { get { return true; } }
        public virtual Type[] AllowedContainers { get { return null; } }
        public virtual ReadOnlyCollection<Type> AllowedNestedItems { get { return new List<Type>().AsReadOnly(); } }
        public virtual bool IsNestableToNonContainers { get { return false; } }
        public virtual bool IsDynamicGroup { get { return false; } }
        public virtual bool IsNullObject { get { return false; } }
        public virtual bool IsSubElement { get { return false; } }
        public virtual bool IsBoundary { get { return false; } }
        /// <summary>
        /// Derived from concreteElements, which RegisterConcreteItem and UnregisterConcreteItem
        /// maintain.
        /// </summary>
        public bool IsUsedOnDiagram { get { return concreteElements.Count > 0; } }
        public bool HasMultipleUsage { get { return concreteElements.Count > 1; } }
        public bool IsReferenced { get { return referenceOwners.Count > 0; } }

        public void AddReferenceOwner(IIdentifiableProjectItem referenceOwner)
        {
            // An owner is registered once, so a second add followed by a single remove leaves the
            // element unreferenced.
            if (!referenceOwners.Contains(referenceOwner)) referenceOwners.Add(referenceOwner);
        }

        public void RemoveReferenceOwner(IIdentifiableProjectItem referenceOwner)
        {
            referenceOwners.Remove(referenceOwner);
        }

        public virtual void AddReferences() { }
        public virtual void RemoveReferences() { }
        public virtual void RegisterReferences() { }
        public virtual void UnregisterReferences() { }
        /// <summary>Binds what was read by id once the project's elements are all read: here, the element's owner.</summary>
        public virtual void ReplacePlaceholders()
        {
            // Only a Placeholder that LoadItem set as Owner is handled. Other owners are left
            // alone.
            if (!(Owner is DiagramItems.Placeholders.Placeholder owner)) return;
            // Owner is cleared first, so if the id is not found in the project the element ends up
            // with no owner rather than the placeholder.
            Owner = null;
            // AddOwnedItem with its default exclusive ownership sets Owner to the element that was
            // found, and adds this element to its owned items.
            Project?.GetModelElementById(owner.Uid, false)?.AddOwnedItem(this);
        }
        public virtual void BindStereotypeInstances() { }

        public bool IsIdentifyingReference(IIdentifiableProjectItem item)
        {
            return false;
        }

        public virtual List<IModelElement> GetAllReferencedElements()
        {
            return new List<IModelElement>();
        }

        #endregion

        #region Diagram elements, relationships and diagrams

        public IEnumerable<IConcreteDiagramElement> ConcreteElements { get { return concreteElements; } }

        public void RegisterConcreteItem(IConcreteDiagramElement item)
        {
            if (!concreteElements.Contains(item)) concreteElements.Add(item);
        }

        public void UnregisterConcreteItem(IConcreteDiagramElement item)
        {
            concreteElements.Remove(item);
        }

        public void InvalidateLayoutOfAllInstances()
        {
            foreach (IConcreteDiagramElement element in concreteElements) element.InvalidateLayout();
        }

        /// <summary>
        /// A new element of the model element class, made by its constructor that takes the
        /// project, the name and the id (a new id when none is given); a class without that
        /// constructor is made empty and given them after.
        /// </summary>
        public static ModelElement CreateModelElementInstance(Type type, Project project = null, string name = null, string id = null)
        {
            // A missing id becomes a new Guid before either way of creating the element is taken.
            id = id ?? Guid.NewGuid().ToString();
            // Looks for a constructor taking (Project, string, string), which a ModelElement
            // subclass gets by passing to the base constructor that sets id, name and project.
            var constructor = type.GetConstructor(new[] { typeof(Project), typeof(string), typeof(string) });
            if (constructor != null)
                return (ModelElement)constructor.Invoke(new object[] { project, name ?? "", id });
            // Passing true lets the parameterless constructor be non-public. The fields are then
            // set here, and Project goes last so the element registers with its id already set.
            var element = (ModelElement)Activator.CreateInstance(type, true);
            element.Uid = id;
            element.UniqueInstanceId = Guid.NewGuid().ToString();
            element.name = name ?? "";
            element.Project = project;
            return element;
        }

        public IConcreteDiagramElement CreateDiagramElement()
        {
            // An empty rectangle serves as the bounds; placement is left to the caller.
            return CreateDiagramElement(RectangleF.Empty);
        }

        public abstract IConcreteDiagramElement CreateDiagramElement(RectangleF bounds);

        public virtual IConcreteDiagramElement CreateDiagramElement(string type, RectangleF bounds)
        {
            return CreateDiagramElement(bounds);
        }

        public virtual Type GetConcreteDiagramElementType(IModelElement forModelElement)
        {
            // Ignores the argument and takes the first type from GetConcreteDiagramElementTypes;
            // null when the list is empty.
            return GetConcreteDiagramElementTypes().FirstOrDefault();
        }

        public virtual List<Type> GetConcreteDiagramElementTypes()
        {
            return new List<Type>();
        }

        public void RemoveChildrenFromDiagram(Diagram diagram)
        {
            // Only the direct owned items are removed, and each item's diagram elements are copied
            // first because removing them can change the collection.
            foreach (IModelElement item in OwnedItems)
                foreach (IConcreteDiagramElement element in item.ConcreteElements.ToList())
                    diagram.RemoveElement(element);
        }

        public IReadOnlyList<IAbstractRelation> Relations { get { return relations; } }
        public bool HasRelationships { get { return relations.Count > 0; } }

        public void AddRelationship(IAbstractRelation modelElement)
        {
            // A relation is stored once, whichever end this element is.
            if (!relations.Contains(modelElement)) relations.Add(modelElement);
        }

        public void RemoveRelationship(IAbstractRelation modelElement)
        {
            relations.Remove(modelElement);
        }

        public bool ContainsRelationship(IAbstractRelation relationship)
        {
            return relations.Contains(relationship);
        }

        public bool IsConnectedWith(IModelElement item)
        {
            return relations.Any(r => r.FromItem == item || r.ToItem == item);
        }

        public List<TE> GetRelatedElements<TE>()
        {
            // Collects both ends of each relation, drops this element and removes duplicates. A
            // relation from the element to itself adds nothing.
            return relations.SelectMany(r => new[] { r.FromItem, r.ToItem }).Where(e => e != this).OfType<TE>().Distinct().ToList();
        }

        public List<TE> GetRelatedElements<TE, TR>() where TR : IAbstractRelation
        {
            // Same as above, but only relations of type TR are looked at.
            return relations.OfType<TR>().SelectMany(r => new[] { r.FromItem, r.ToItem }).Where(e => e != this).OfType<TE>().Distinct().ToList();
        }

        public virtual List<T> GetSuperElements<T>()
        {
            return new List<T>();
        }

        public virtual List<IModelElement> CreateRelatedElements()
        {
            return new List<IModelElement>();
        }

        public IList<Diagram> NestedDiagrams
        {
            get { return nestedDiagrams; }
            // A null value becomes an empty list, so nestedDiagrams is never null.
            set { nestedDiagrams = value ?? new List<Diagram>(); }
        }

        public void AddNestedDiagram(Diagram diagram)
        {
            if (diagram == null || nestedDiagrams.Contains(diagram)) return;
            // The diagram's Owner is set before it is added; null diagrams and diagrams already
            // present are skipped.
            diagram.Owner = this;
            nestedDiagrams.Add(diagram);
        }

        public void AddNestedDiagrams(IEnumerable<Diagram> diagrams)
        {
            foreach (Diagram diagram in diagrams) AddNestedDiagram(diagram);
        }

        public void RemoveNestedDiagram(Diagram diagram)
        {
            nestedDiagrams.Remove(diagram);
        }

        public void ClearNestedDiagrams()
        {
            nestedDiagrams.Clear();
        }

        public void SetNestedDiagrams(IEnumerable<Diagram> diagrams)
        {
            // Clears and then adds, so the new list is de-duplicated and each diagram's Owner is
            // set again.
            ClearNestedDiagrams();
            AddNestedDiagrams(diagrams);
        }

        public bool ContainsDiagramName(string name)
        {
            return nestedDiagrams.Any(d => d.Name == name);
        }

        public string GenerateUniqueId()
        {
            return Guid.NewGuid().ToString();
        }

        public ReadOnlyCollection<Diagram> AssociatedDiagrams { get { return associatedDiagrams.AsReadOnly(); } }

        public void AddAssociatedDiagram(Diagram diagram)
        {
            // Unlike nested diagrams, associated diagrams get no Owner; this element only refers
            // to them.
            if (diagram != null && !associatedDiagrams.Contains(diagram)) associatedDiagrams.Add(diagram);
        }

        public void AddAssociatedDiagrams(IEnumerable<Diagram> diagrams)
        {
            foreach (Diagram diagram in diagrams) AddAssociatedDiagram(diagram);
        }

        public void RemoveAssociatedDiagram(Diagram diagram)
        {
            associatedDiagrams.Remove(diagram);
        }

        public void ClearAssociatedDiagrams()
        {
            associatedDiagrams.Clear();
        }

        public void SetAssociatedDiagrams(IEnumerable<Diagram> diagrams)
        {
            ClearAssociatedDiagrams();
            AddAssociatedDiagrams(diagrams);
        }

        public virtual bool IsBoxElement()
        {
            // Every element that is not a relation counts as a box element, unless a subclass
            // overrides this.
            return !IsRelationElement();
        }

        public virtual bool IsRelationElement()
        {
            return this is IAbstractRelation;
        }

        #endregion

        #region Stereotypes

        /// <summary>
        /// Projects the instances to their definitions, in the order they were applied, into a new
        /// list on each call.
        /// </summary>
        public IReadOnlyList<Stereotypes.Stereotype> Stereotypes { get { return stereotypeInstances.Select(x => x.Stereotype).ToList(); } }
        public IReadOnlyList<StereotypeInstance> StereotypeInstances { get { return stereotypeInstances; } }
        public IReadOnlyList<StereotypeField> StereotypeFields { get { return stereotypeFields; } }
        public IReadOnlyList<StereotypeField> AppliedStereotypeFields { get { return stereotypeFields.Where(x => x.Stereotype != null).ToList(); } }
        /// <summary>
        /// Stereotype fields without a stereotype are the additional ones. Subclasses can override
        /// this.
        /// </summary>
        public virtual IReadOnlyList<StereotypeField> AdditionalStereotypeFields { get { return stereotypeFields.Where(x => x.Stereotype == null).ToList(); } }
        public virtual bool HasStereotypes { get { return true; } }

        public bool AddStereotype(StereotypeInstance instance)
        {
            return InsertStereotype(stereotypeInstances.Count, instance);
        }

        public StereotypeInstance AddStereotype(Stereotypes.Stereotype stereotype)
        {
            return InsertStereotype(stereotypeInstances.Count, stereotype);
        }

        public List<StereotypeInstance> AddStereotypes(IEnumerable<Stereotypes.Stereotype> stereotypes)
        {
            // Stereotypes that are null or already applied give null, which is filtered out, so
            // only the new instances are returned.
            return stereotypes.Select(AddStereotype).Where(x => x != null).ToList();
        }

        /// <summary>Adds the instance at the index; false when it is null or already applied.</summary>
        public bool InsertStereotype(int index, StereotypeInstance instance)
        {
            if (instance == null || stereotypeInstances.Contains(instance)) return false;
            // The index is clamped into range. With two instances, index -3 inserts at 0 and index
            // 10 appends at 2.
            stereotypeInstances.Insert(Math.Min(Math.Max(index, 0), stereotypeInstances.Count), instance);
            MarkAsChanged();
            return true;
        }

        public StereotypeInstance InsertStereotype(int index, Stereotypes.Stereotype stereotype)
        {
            // A stereotype that is already applied, whatever its instance, gives null and adds
            // nothing.
            if (stereotype == null || ContainsStereotype(stereotype)) return null;
            StereotypeInstance instance = new StereotypeInstance(stereotype);
            InsertStereotype(index, instance);
            return instance;
        }

        public void RemoveStereotype(Stereotypes.Stereotype stereotype)
        {
            // Removes every instance of the stereotype and marks the element as changed only if at
            // least one went.
            if (stereotypeInstances.RemoveAll(x => x.Stereotype == stereotype) > 0) MarkAsChanged();
        }

        public void RemoveStereotypeInstance(StereotypeInstance stereotype)
        {
            if (stereotypeInstances.Remove(stereotype)) MarkAsChanged();
        }

        public List<StereotypeInstance> SetStereotypes(IEnumerable<Stereotypes.Stereotype> stereotypes)
        {
            // MarkAsChanged runs once for each stereotype added, through InsertStereotype.
            // Stereotype fields are left as they are.
            stereotypeInstances.Clear();
            return AddStereotypes(stereotypes);
        }

        public void SetStereotypeInstances(IEnumerable<StereotypeInstance> stereotypes)
        {
            stereotypeInstances.Clear();
            foreach (StereotypeInstance instance in stereotypes) AddStereotype(instance);
        }

        public void ClearStereotypes()
        {
            stereotypeInstances.Clear();
            // Also clears the fields that show stereotypes, unlike SetStereotypes.
            stereotypeFields.Clear();
            MarkAsChanged();
        }

        /// <summary>With withDefinedInstance, only an instance of a class of its own (not the plain one) counts.</summary>
        public bool ContainsStereotype(Stereotypes.Stereotype stereotype, bool withDefinedInstance = false)
        {
            // For example, an applied stereotype whose instance is a plain StereotypeInstance
            // counts normally but not when withDefinedInstance is true.
            return stereotypeInstances.Any(x => x.Stereotype == stereotype && (!withDefinedInstance || x.GetType() != typeof(StereotypeInstance)));
        }

        public bool ContainsStereotypeWithName(string name)
        {
            return stereotypeInstances.Any(x => x.Stereotype != null && x.Stereotype.Name == name);
        }

        public bool ContainsStereotypeInstance(StereotypeInstance stereotype)
        {
            return stereotypeInstances.Contains(stereotype);
        }

        public bool ContainsStereotypeInstance<T>() where T : StereotypeInstance
        {
            return stereotypeInstances.Any(x => x is T);
        }

        StereotypeField IStereotypableElement.AddStereotype(Stereotypes.Stereotype stereotype)
        {
            // The cast reaches the explicit interface member; a plain call would resolve to the
            // public overload that returns StereotypeInstance instead.
            return ((IStereotypableElement)this).InsertStereotype(stereotypeFields.Count, stereotype);
        }

        StereotypeField IStereotypableElement.AddStereotype(StereotypeInstance stereotype)
        {
            return ((IStereotypableElement)this).InsertStereotype(stereotypeFields.Count, stereotype);
        }

        public StereotypeField AddStereotype(StereotypeField stereotype)
        {
            // The field is added without a duplicate check. Its instance is applied through
            // InsertStereotype, which skips an instance that is already there.
            stereotypeFields.Add(stereotype);
            AddStereotype(stereotype.StereotypeInstance);
            return stereotype;
        }

        StereotypeField IStereotypableElement.InsertStereotype(int index, Stereotypes.Stereotype stereotype)
        {
            return ((IStereotypableElement)this).InsertStereotype(index, new StereotypeInstance(stereotype));
        }

        /// <summary>Applies the instance and shows it by a field of its own.</summary>
        StereotypeField IStereotypableElement.InsertStereotype(int index, StereotypeInstance stereotype)
        {
            // The instance always goes to the end of the instance list; the index places only the
            // field. A field is made even when the instance was already applied.
            InsertStereotype(stereotypeInstances.Count, stereotype);
            StereotypeField field = new StereotypeField(this.Base, stereotype);
            stereotypeFields.Insert(Math.Min(Math.Max(index, 0), stereotypeFields.Count), field);
            return field;
        }

        public void RemoveStereotype(StereotypeField stereotype)
        {
            // Only a field that was present also takes its instance away.
            if (!stereotypeFields.Remove(stereotype)) return;
            RemoveStereotypeInstance(stereotype.StereotypeInstance);
        }

        StereotypeField IStereotypableElement.RemoveStereotype(Stereotypes.Stereotype stereotype)
        {
            // Removes the field for the stereotype, if any, and then every remaining instance of
            // that stereotype. The removed field, or null, is returned.
            StereotypeField field = stereotypeFields.FirstOrDefault(x => x.Stereotype == stereotype);
            if (field != null) RemoveStereotype(field);
            RemoveStereotype(stereotype);
            return field;
        }

        public void SetStereotypeFields(IEnumerable<StereotypeField> stereotypes)
        {
            stereotypeFields.Clear();
            // Only the fields are cleared. Instances stay applied, and each field's instance is
            // applied too if it was missing.
            foreach (StereotypeField field in stereotypes) AddStereotype(field);
        }

        public StereotypedType GetItemType(bool withBasicType, bool withStereotype)
        {
            // Only the first applied stereotype names the type; with none, the stereotype part is
            // null.
            return new StereotypedType(withBasicType ? GetType() : null, withStereotype ? Stereotypes.FirstOrDefault()?.Name : null);
        }

        #endregion

        #region Tagged values

        public ReadOnlyCollection<TaggedValue> TaggedValues { get { return taggedValues.AsReadOnly(); } }
        public ReadOnlyCollection<TaggedValueField> TaggedValueFields { get { return taggedValueFields.AsReadOnly(); } }

        public void AddTaggedValue(TaggedValue taggedValue)
        {
            InsertTaggedValue(taggedValues.Count, taggedValue);
        }

        public void InsertTaggedValue(int index, TaggedValue taggedValue)
        {
            if (taggedValue == null) return;
            // The index is capped at the count, so a larger one appends; it must not be negative.
            // Duplicate tagged values are allowed.
            taggedValues.Insert(Math.Min(index, taggedValues.Count), taggedValue);
            MarkAsChanged();
        }

        public void AddTaggedValues(IEnumerable<TaggedValue> taggedValues)
        {
            foreach (TaggedValue taggedValue in taggedValues) AddTaggedValue(taggedValue);
        }

        public void SetTaggedValues(IEnumerable<TaggedValue> taggedValues)
        {
            // Tagged value fields are not touched, unlike ClearTaggedValues.
            this.taggedValues.Clear();
            AddTaggedValues(taggedValues);
        }

        public void RemoveTaggedValue(TaggedValue taggedValue)
        {
            if (taggedValues.Remove(taggedValue)) MarkAsChanged();
        }

        public void ClearTaggedValues()
        {
            taggedValues.Clear();
            taggedValueFields.Clear();
            MarkAsChanged();
        }

        public string GetTaggedValueText(string tag)
        {
            // The first tagged value with the tag gives the text; null when there is none.
            return taggedValues.FirstOrDefault(x => x.Name == tag)?.Text;
        }

        public bool HasTaggedValue(string tag)
        {
            return taggedValues.Any(x => x.Name == tag);
        }

        public bool ContainsTaggedValue(TaggedValue taggedValue)
        {
            // Compares by name and text rather than by reference, so an equal copy counts as
            // contained.
            return taggedValues.Any(x => x.Name == taggedValue.Name && x.Text == taggedValue.Text);
        }

        /// <summary>True when a tagged value of the tag has the value (or, not exact, contains it).</summary>
        public bool ContainsTaggedValue(string tag, string value, bool checkExactValue = true)
        {
            // A tagged value with null text never matches. When checkExactValue is false, "abc"
            // matches a value "xabcx".
            return taggedValues.Any(x => x.Name == tag && x.Text != null && (checkExactValue ? x.Text == value : x.Text.Contains(value)));
        }

        public List<object> GetTaggedValues(string tag)
        {
            // Returns the typed values, not the texts, for every tagged value with the tag.
            return taggedValues.Where(x => x.Name == tag).Select(x => x.Value).ToList();
        }

        public void AddTaggedValue(TaggedValueField taggedValue)
        {
            // Fields are compared by reference; null and repeated fields are ignored.
            if (taggedValue == null || taggedValueFields.Contains(taggedValue)) return;
            taggedValueFields.Add(taggedValue);
            MarkAsChanged();
        }

        public void AddTaggedValues(IEnumerable<TaggedValueField> taggedValues)
        {
            foreach (TaggedValueField taggedValue in taggedValues) AddTaggedValue(taggedValue);
        }

        public void SetTaggedValueFields(IEnumerable<TaggedValueField> taggedValues)
        {
            taggedValueFields.Clear();
            AddTaggedValues(taggedValues);
        }

        public void RemoveTaggedValue(TaggedValueField taggedValue)
        {
            if (taggedValueFields.Remove(taggedValue)) MarkAsChanged();
        }

        #endregion

        #region Documentation and style

        public NotifyingList<ItemDocumentation> Documentations { get; set; }

        public virtual IList<string> GetPredefinedDocumentationSections()
        {
            return new List<string>();
        }

        public virtual bool HasDocumentationSettings { get { return true; } }
        public virtual bool HasGeneralSettings { get { return true; } }
        public virtual bool HasModifiers { get { return false; } }
        public virtual bool HasStyleSettings { get { return true; } }

        private ItemStyle style;

        /// <summary>
        /// With no own style, the project's style set gives it, or the default set when there is no
        /// project or style set.
        /// </summary>
        public ItemStyle Style
        {
            // An own style wins. Otherwise the style set of the project, or the default set
            // without a project or style set, derives one for this element on each read.
            get { return style ?? (Project?.StyleSet ?? ElleRen.Core.Projecting.Styles.StyleSet.Default).GetStyleFor(this); }
            set { style = value; }
        }

        /// <summary>
        /// Only the element's own style, null when it has none, with no fallback to the style set.
        /// </summary>
        public virtual ItemStyle NativeStyle { get { return style; } }
        public string StyleClass { get; set; }
        public bool HasDefaultStyle { get { return style == null; } }

        public virtual FontStyle AdjustNameFontStyle(FontStyle fontStyle)
        {
            return fontStyle;
        }

        public virtual string GetIconKey()
        {
            return TypeName;
        }

        public virtual bool IsTextDefinitionSupported { get { return false; } }

        public virtual string GetTextDefinition()
        {
            return Name;
        }

        public virtual bool IsExternalElement()
        {
            // An element counts as external once LoadItem or other code has set the id of the
            // project reference it comes from.
            return !string.IsNullOrEmpty(Base?.ExternalReferenceProjectId);
        }

        public virtual string GetPropertyText(string fieldName)
        {
            switch (fieldName)
            {
                // Three names are fixed. Any other field name is looked up as a tagged value tag,
                // so "Author" gives the text of the first "Author" tagged value, or null.
                case "Name": return Name;
                case "CustomID": return CustomID;
                case "Type": return TypeName;
                default: return GetTaggedValueText(fieldName);
            }
        }

        #endregion

        #region Fields

        public virtual IEnumerable<IEditableField> GetFields(Type type)
        {
            // A null type returns all fields. Otherwise only fields that are instances of the type
            // are returned, as a new list.
            return fields.Where(f => type == null || type.IsInstanceOfType(f)).ToList();
        }

        public virtual void AddField(IEditableField field, IElementCompartment compartment)
        {
            // The compartment is not used here; subclasses can place the field by it.
            if (field != null && !fields.Contains(field)) fields.Add(field);
        }

        public virtual bool InsertField(int index, IEditableField field, IElementCompartment compartment)
        {
            if (field == null || fields.Contains(field)) return false;
            // The index is capped at the count. Null and repeated fields give false.
            fields.Insert(Math.Min(index, fields.Count), field);
            return true;
        }

        public virtual void RemoveField(IEditableField field)
        {
            fields.Remove(field);
        }

        public bool ContainsField(IEditableField field)
        {
            return fields.Contains(field);
        }

        public virtual bool CanBeFieldAdded(IEditableField field)
        {
            return true;
        }

        public virtual IElementField GetFieldById(string id)
        {
            // Only fields that are IElementField are searched, and the first one with the id is
            // returned.
            return fields.OfType<IElementField>().FirstOrDefault(f => f.Uid == id);
        }

        public virtual List<INamedField> GetAllNamedFields()
        {
            return fields.OfType<INamedField>().ToList();
        }

        public virtual void AddNamedFields(List<INamedField> newFields)
        {
            foreach (INamedField field in newFields)
                if (field is IEditableField editable) AddField(editable, null);
        }

        public virtual void SetNamedFields(List<INamedField> namedFields)
        {
            // Only named fields are replaced; the other fields keep their place.
            fields.RemoveAll(f => f is INamedField);
            AddNamedFields(namedFields);
        }

        public virtual void RemoveNamedFieldById(string id)
        {
            // Removes only fields that are both named and element fields and carry the id.
            fields.RemoveAll(f => f is INamedField && f is IElementField ef && ef.Uid == id);
        }

        public virtual List<FixedField> GetFixedFields()
        {
            return new List<FixedField>();
        }

        public virtual IList<IStyleableField> GetFieldsWithCustomStyles()
        {
            return fields.OfType<IStyleableField>().ToList();
        }

        public virtual List<ConvertiblePart> GetConvertibleParts()
        {
            return new List<ConvertiblePart>();
        }

        /// <summary>Sets the text of a field shown on a diagram; the name field renames the element.</summary>
        public virtual bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            dependantChangeMemento = null;
            // Only a name field is handled here: it renames the element, so the rename is tracked
            // and notified. Other fields give false and leave no memento.
            if (field != null && field.IsNameField())
            {
                Name = newValue;
                return true;
            }
            return false;
        }

        public virtual bool SetObjectField(DiagramNavigableField field, object newValue)
        {
            // The value is passed as its text, and null as a null text.
            return SetField(field, newValue?.ToString(), out _);
        }

        public virtual SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            // Each check's result is added to the one SearchInfo: name, custom id, every
            // stereotype, the name and value of each tagged value, and the documentation.
            SearchInfo info = new SearchInfo(false);
            info.Add(request.EvaluateName(parentDiagramElement, Name));
            info.Add(request.EvaluateCustomID(parentDiagramElement, CustomID));
            foreach (Stereotypes.Stereotype stereotype in Stereotypes) info.Add(request.EvaluateStereotype(parentDiagramElement, stereotype));
            foreach (TaggedValue taggedValue in taggedValues)
            {
                info.Add(request.EvaluateTaggedValueName(parentDiagramElement, taggedValue));
                info.Add(request.EvaluateTaggedValueValue(parentDiagramElement, taggedValue));
            }
            info.Add(request.EvaluateDocumentableDocumentation(parentDiagramElement, this));
            return info;
        }

        #endregion

        #region Change tracking, notification, mementos

        public ChangeTrackingState ChangeTrackingState
        {
            // Kept on Base, so the tracking state lives with the state object that
            // ModelElementBase.PreviousState snapshots refer to.
            get { return Base.ChangeTrackingState; }
            set { Base.ChangeTrackingState = value; }
        }

        public IChangeTrackingPrincipal PreviousState
        {
            // Snapshots are stored as ModelElementBase, so a value that is not a ModelElement
            // stores null.
            get { return Base.PreviousState?.Model; }
            set { Base.PreviousState = (value as ModelElement)?.Base; }
        }

        public bool IsPreviousState { get; set; }

        public void MarkAsChanged()
        {
            // The revision counts every call, even when the state is already Changed.
            changeRevision++;
            // Only Unchanged moves to Changed; any other tracking state stays as it is.
            if (ChangeTrackingState == ChangeTrackingState.Unchanged) ChangeTrackingState = ChangeTrackingState.Changed;
            if (project != null) project.IsChanged = true;
        }

        public bool IsChangeOf(IChangeTrackable item)
        {
            // Matches any model element with the same Uid, the element itself included.
            return item is IModelElement element && element.Uid == Uid;
        }

        public virtual void UpdateAfterDeserialization(List<IConcreteDiagramElement> elements) { }
        /// <summary>A removal is accepted, and an addition rejected, by deleting the element from the project.</summary>
        public virtual Command AcceptRemoving() { return new ElleRen.Core.Commands.DeleteFromProjectCommand(new List<IModelElement> { this }, Project); }
        public virtual Command RejectAdding() { return AcceptRemoving(); }
        public virtual ChangeApplicator GetChangeApplicator() { return null; }
        /// <summary>Compares the element (left) with the state change tracking took of it (right).</summary>
        public virtual ElleRen.Core.Comparison.IProjectItemComparer GetComparerWithPreviousState() { return new ElleRen.Core.Comparison.ModelElementComparer(this, PreviousModelState); }

        bool IModelElement.CanBeEndItem(IModelElement item)
        {
            // Elements that are not relations accept any end item; relations decide for
            // themselves.
            return !(this is ElleRen.Core.DiagramItems.IAbstractRelation relation) || relation.CanBeEndItem(item);
        }

        /// <summary>
        /// Null without a project, so changes then raise no notification.
        /// </summary>
        public ObjectChangeNotifier ChangeNotifier { get { return Project?.ChangeNotifier; } }

        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // The element is marked before the notifier is called, so listeners already see the
            // new revision and state.
            MarkAsChanged();
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public bool IsLocked()
        {
            return Base.IsLocked;
        }

        /// <summary>
        /// The element keeps no state of its own for a command; subclasses that take part in
        /// undoable commands give their mementos here.
        /// </summary>
        public virtual Memento GetMementoFor(Command command)
        {
            // The base element gives no memento; calling this or SetMemento on a class that does
            // not override them throws ArgumentException.
            throw new ArgumentException("Cannot create a memento object for this object type.");
        }

        public virtual void SetMemento(Memento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        /// <summary>Gives each originator of the group its own memento back.</summary>
        public void SetMemento(IGroupMemento memento)
        {
            // Each originator in the group is given back its own memento, whichever element it is.
            foreach (var pair in memento.UntypedMementos) pair.Key.SetMemento(pair.Value);
        }

        public void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento
        {
            SetMemento((IGroupMemento)memento);
        }

        public virtual void CopyPropertiesTo(IModelElement target, bool copyUid)
        {
            // Name is set through the target's setter, so an actual rename is tracked. The same
            // StereotypeInstance objects are passed to the target, while each tagged value is
            // passed as its Clone().
            target.Name = Name;
            target.CustomID = CustomID;
            target.HyperLink = HyperLink;
            target.SetStereotypeInstances(StereotypeInstances);
            target.SetTaggedValues(TaggedValues.Select(x => x.Clone()));
            // The Uid is copied only when asked and only into a ModelElement. The target is not
            // registered again under it.
            if (copyUid && target is ModelElement element) element.Uid = Uid;
        }

        public virtual bool IsEqual(ModelElement item)
        {
            // Equal means the same Uid, so an element and a loaded copy of it compare equal.
            return item != null && item.Uid == Uid;
        }

        public virtual void InitializeLists() { }

        #endregion

        #region Linking, aliases

        public string ObjectUid { get { return Uid; } }
        public ILinkableObjectOwner ObjectOwner { get { return Repository; } }

        public string GetName(LinkableObjectNameFormat format)
        {
            // The format is ignored; GetFormats offers only the default one.
            return Name;
        }

        public LinkableObjectNameFormat[] GetFormats()
        {
            return new[] { LinkableObjectNameFormat.Default };
        }

        public Aliases.AliasCollection NameAliases { get; } = new Aliases.AliasCollection();
        public Aliases.AliasGroup CurrentAliasGroup { get { return Project?.CurrentAliasGroup; } }

        #endregion


        #region Custom IDs, text definition, owners

        public IModelElement? PreviousModelState
        {
            // Shares its storage with PreviousState; the two differ only in their types.
            get { return Base.PreviousState?.Model; }
            set { Base.PreviousState = (value as ModelElement)?.Base; }
        }

        public IModelElement GetRootOwner()
        {
            // Follows Owner until an element without an owner is reached; an element with no owner
            // is its own root.
            IModelElement root = this;
            while (root.Owner != null) root = root.Owner;
            return root;
        }

        /// <summary>True when the custom ID is made from the owners' IDs (the ID format has a dot).</summary>
        public virtual bool HasHierarchicalCustomID()
        {
            // True only when the owner has a custom ID of its own.
            return Owner != null && !string.IsNullOrEmpty(Owner.CustomID);
        }

        /// <summary>The custom ID, with the number given in place of the element's own when it has none.</summary>
        public string GetFullCustomID(int counter)
        {
            // For example, with an empty CustomID, counter 4 and an owner whose CustomID and
            // FullCustomID are "A", the result is "A.4". Without such an owner it is just "4".
            string own = string.IsNullOrEmpty(CustomID) ? counter.ToString() : CustomID;
            return HasHierarchicalCustomID() ? Owner.FullCustomID + "." + own : own;
        }

        public virtual List<T> GetAllSuperElementsRecursively<T>(IEnumerable<T>? exceptElements)
        {
            List<T> result = new List<T>();
            List<T> except = exceptElements?.ToList() ?? new List<T>();
            // The except list stops any element already taken from being taken or followed again.
            // With A's supers B and C, and B's super C, A gives [B, C].
            foreach (T super in GetSuperElements<T>())
            {
                if (except.Contains(super) || result.Contains(super)) continue;
                result.Add(super);
                except.Add(super);
                if (super is IModelElement element)
                    result.AddRange(element.GetAllSuperElementsRecursively<T>(except).Where(x => !result.Contains(x)));
            }
            return result;
        }

        public virtual string GetElementTextDefinition()
        {
            return GetTextDefinition();
        }

        /// <summary>Elements that support text definitions (IsTextDefinitionSupported) override this; the others give no command.</summary>
        public virtual Command SetByTextDefinition(string definition)
        {
            return null;
        }

        #endregion

        #region Saving and loading

        /// <summary>
        /// Writes the element: its type, id and name, the details that the element's class writes
        /// (SaveDetail), documentation, nested and associated diagrams, stereotypes and tagged values.
        /// </summary>
        public void Save(XmlTextWriter xw, bool withDetails)
        {
            // The type attribute comes first, so it precedes every attribute that
            // SaveItemAttributes and SaveDetail add.
            xw.WriteStartElement("item");
            xw.WriteAttributeString("type", TypeName);
            SaveItemAttributes(xw);
            // the details write attributes of the item too, which must come before any child element
            if (withDetails) SaveDetail(xw);
            ItemDocumentation.SaveDocumentations(xw, Documentations);
            if (nestedDiagrams.Count > 0)
            {
                xw.WriteStartElement("diagrams");
                // Each nested diagram writes itself through a project writer wrapped around the
                // same XmlTextWriter.
                foreach (Diagram diagram in nestedDiagrams) diagram.Save(ElleRen.Core.ProjectXml.SimXmlWriter.GetWriter(xw));
                xw.WriteEndElement();
            }
            BaseField.SaveAssociatedDiagrams(xw, associatedDiagrams);
            // A null stereotype is written as an empty element, and LoadItem skips empty ones.
            foreach (Stereotypes.Stereotype stereotype in Stereotypes) xw.WriteElementString("stereotype", stereotype?.Name);
            foreach (TaggedValue taggedValue in taggedValues)
            {
                xw.WriteStartElement("tagged-value");
                xw.WriteAttributeString("name", taggedValue.Name ?? "");
                // The type is saved by its enum name and read back with Enum.TryParse.
                xw.WriteAttributeString("type", taggedValue.Type.ToString());
                xw.WriteString(taggedValue.Text ?? "");
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public virtual void SaveItemAttributes(XmlTextWriter xw)
        {
            // Subclasses can override this to add attributes; the base writes the id, name, owner
            // id and the optional attributes that are set.
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("name", Name ?? "");
            if (!string.IsNullOrEmpty(CustomID)) xw.WriteAttributeString("custom-id", CustomID);
            if (!string.IsNullOrEmpty(HyperLink)) xw.WriteAttributeString("hyperlink", HyperLink);
            // Instance ids are written only while this static switch of the project writer is on.
            if (ElleRen.Core.ProjectXml.SimXmlWriter.SavingUniqueInstanceIds) xw.WriteAttributeString("instance-id", UniqueInstanceId);
            if (Owner != null) xw.WriteAttributeString("owner", Owner.Uid);
            if (Version != null) xw.WriteAttributeString("version", Version.Name ?? "");
            if (!string.IsNullOrEmpty(OriginalUid)) xw.WriteAttributeString("original-id", OriginalUid);
            // Written only for external elements, which IsExternalElement tells from this same id.
            if (IsExternalElement()) xw.WriteAttributeString("external-project", Base.ExternalReferenceProjectId);
        }

        public abstract void SaveDetail(XmlTextWriter xw);

        public virtual void SaveDetailExternal(ElleRen.Core.ProjectXml.SimXmlWriter sxw) { }

        public abstract void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, XElement elem);

        /// <summary>Reads what Save wrote, besides the details (read by SetDetailsFromXElement).</summary>
        public void LoadItem(XElement elem)
        {
            // A missing id or instance-id attribute keeps the value the constructor gave.
            Uid = (string)elem.Attribute("id") ?? Uid;
            // The field is set directly, so reading the name neither marks the element as changed
            // nor notifies.
            name = (string)elem.Attribute("name");
            CustomID = (string)elem.Attribute("custom-id");
            HyperLink = (string)elem.Attribute("hyperlink");
            UniqueInstanceId = (string)elem.Attribute("instance-id") ?? UniqueInstanceId;
            Base.ExternalReferenceProjectId = (string)elem.Attribute("external-project");
            // the version by its name among the project's versions (read before the items)
            Version = Project?.Versions.FirstOrDefault(x => elem.Attribute("version") != null && x.Name == (string)elem.Attribute("version"));
            // A missing attribute leaves OriginalUid null.
            OriginalUid = (string)elem.Attribute("original-id");
            // the owner stands in by its id until ReplacePlaceholders finds it
            if (elem.Attribute("owner") != null) Owner = new DiagramItems.Placeholders.Placeholder((string)elem.Attribute("owner"));
            if (this is AbstractRelation relation)
            {
                // The relation's end ids are kept as strings from the from and to attributes.
                relation.FromItemId = (string)elem.Attribute("from");
                relation.ToItemId = (string)elem.Attribute("to");
            }
            Documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);
            foreach (XElement stereotype in elem.Elements("stereotype").Where(x => x.Value.Length > 0))
                AddStereotype(new Stereotypes.Stereotype(stereotype.Value));
                        foreach (XElement tv in elem.Elements("tagged-value"))
            {
                Enum.TryParse((string)tv.Attribute("type"), out TaggedValueType type);
                // Tagged values go into the list directly, without MarkAsChanged. A type that is
                // absent, unparsable or equal to the enum's zero value is read as Text.
                taggedValues.Add(new TaggedValue((string)tv.Attribute("name"), type == 0 ? TaggedValueType.Text : type, tv.Value));
            }
        }

        #endregion
    }

    /// <summary>
    /// A model element shown on diagrams by diagram elements of type T.
    /// </summary>
    [Serializable]
    public abstract class ModelElement<T> : ModelElement where T : IConcreteDiagramElement
    {
        protected ModelElement() { }

        protected ModelElement(Project project, string name) : base(project, name) { }

        protected ModelElement(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Subclasses make the diagram element of type T; the untyped CreateDiagramElement
        /// overloads lead here.
        /// </summary>
        public abstract T CreateTypedDiagramElement(RectangleF bounds);

        public T CreateTypedDiagramElement()
        {
            return CreateTypedDiagramElement(RectangleF.Empty);
        }

        public T GetConcreteItem(RectangleF bounds = default)
        {
            // With the default empty bounds, this is the same as CreateTypedDiagramElement().
            return CreateTypedDiagramElement(bounds);
        }

        /// <summary>
        /// Bridges the untyped factory of ModelElement to the typed one, so any caller gets a T.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return CreateTypedDiagramElement(bounds);
        }

        /// <summary>
        /// Makes T the single type, so GetConcreteDiagramElementType gives typeof(T) whatever
        /// element it is asked about.
        /// </summary>
        public override List<Type> GetConcreteDiagramElementTypes()
        {
            return new List<Type> { typeof(T) };
        }
    }
}
