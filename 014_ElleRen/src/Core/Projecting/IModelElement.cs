using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Cooperation;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Core.Searching;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Every implementation must satisfy all the listed base contracts. Because UniqueInstanceId is
/// redeclared below with new, an implementation can map the base member and this one separately.
/// They only agree if both resolve to the same value, for example through one public property.
/// </summary>
public interface IModelElement : IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem, IProjectOwned,
    INamedItem, DiagramItems.Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, IStyleable, ILinkableObject, IChangeNotifiable,
    ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks, IChangeTrackingPrincipal, INameAliasedItem
{
    #region IIdentifiableProjectItem implementation
    /// <summary>
    /// <see cref="IIdentifiableProjectItem"/> uid.
    /// </summary>
    /// <remarks>
    /// <c>IModelElement</c> instances identity.
    /// </remarks>
    new string UniqueInstanceId { get; set; }
    /// <summary>
    /// Read-only here, unlike UniqueInstanceId, so this identifier cannot be reassigned through
    /// this interface.
    /// </summary>
    string VersionedEntityId { get; }
    #endregion
    /// <summary>
    /// Model's element base type (<seealso cref="Class" />, <seealso cref="ElleRen.Core.Projecting.Package" /> etc.).
    /// </summary>
    ModelElementBase Base { get; set; }
    /// <summary>
    /// There are stereotype fields that are not in <seealso cref="ModelElement"/> or <see cref="DiagramElement"/> and can be added or edited only by 
    /// settings in <seealso cref="ElleRen.Core.Projecting.Linguistics.Stereotype"/>. Oterwise they should be exposed as regular properties of  <seealso cref="ModelElement"/>.
    /// </summary>
    IReadOnlyList<StereotypeField> AdditionalStereotypeFields { get; }

    /// <summary>
    /// RegenerateUid and RegenerateUniqueInstanceId are separate members, and nothing in this
    /// contract says that calling one also renews the other.
    /// </summary>
    void RegenerateUid();
    void RegenerateUniqueInstanceId();
    /// <summary>
    /// Appends to the named fields and takes a List, so a lazy sequence must be materialised first.
    /// SetNamedFields is the member that replaces the whole collection instead.
    /// </summary>
    void AddNamedFields(List<INamedField> newFields);
    /// <summary>
    /// Adds a model element depending on the owner with the default role - <see cref="ModelElementRole.None"/>, 
    /// assigning its <seealso cref="Owner" />, <seealso cref="Project" /> and <seealso cref="Repository" /> of the owner.
    /// </summary>
    /// <param name="item">Child model element.</param>
    void AddOwnedItem(IModelElement item, ModelElementRole role = ModelElementRole.None, bool isExclusivelyOwned = true);
    /// <summary>
    /// Adds the model elements depending on the owner.
    /// </summary>
    /// <param name="items">Child model elements.</param>
    void AddOwnedItems(IEnumerable<IModelElement> items, ModelElementRole role = ModelElementRole.None, bool isExclusivelyOwned = true);
    /// <summary>
    /// Obtains <seealso cref="IConcreteDiagramElement"/> type which should be created for <paramref name="forModelElement" />
    /// </summary>
    /// <param name="forModelElement">Model element for which concrete type should be determinted.</param>
    /// <returns><seealso cref="IConcreteDiagramElement"/> type suitable for <paramref name="forModelElement" />.</returns>
    Type GetConcreteDiagramElementType(IModelElement forModelElement);
    /// <summary>
    /// Get references created from string field direct instances of model elements. I.e. for field 'name='testpackage, id='efd12378h3d-7dcc1...1d1d' 
    /// such referenced instance of model element is set to this field.
    /// </summary>
    void AddReferences();
    /// <summary>
    /// Read-only, so whether the element may be moved to another container is decided by the
    /// implementation, not set by callers.
    /// </summary>
    bool AllowContainerChange { get; }
    /// <summary>
    /// Get actually allowed container using <seealso cref="AllowedContainers" /> excluded 
    /// containers in <seealso cref="ExcludedContainersBase" />.
    /// </summary>
    Type[] AllowedContainers { get; }
    /// <summary>
    /// Get definitive allowed nested items to this item. I.e. classes cannot host packages and all other elements.
    /// Get element types which can be created inside this element.
    /// </summary>
    ReadOnlyCollection<Type> AllowedNestedItems { get; }

    /// <summary>
    /// Assigns the project to all <see cref="IConcreteDiagramElement" /> instances of instance of this ModelElement, 
    /// including all owned items.
    /// </summary>
    /// <param name="project">Project's instance.</param>
    void AssignToProject(Project project);
    /// <summary>
    /// If set to <code>true</code>, user regular binding state of this element's 
    /// ProjectVisibility via <seealso cref="ProjectVisibility">ProjectVisibility</seealso> property
    /// will be obsolete and will be replaced by 
    /// appropriate ProjectVisibility state. When set to <code>false</code>, ModelElement owned parts
    /// become no more bound to the owner project visibility.
    /// User should then manually select their parts's settings.
    /// </summary>
    bool AutoProjectVisibility { get; set; }
    /// <summary>
    /// Clears all items owned by this item.
    /// </summary>
    void ClearOwnedItems();
    /// <summary>
    /// <seealso cref="List" /> of all owned concrete instances.
    /// </summary>
    IEnumerable<IConcreteDiagramElement> ConcreteElements { get; }
    /// <summary>
    /// Obtains a list of all owned items recursively.
    /// </summary>
    IEnumerable<IModelElement> GetAllOwnedItemsRecursively(bool onlyFullyDependantItems);
    /// <summary>
    /// Returns predefined <seealso cref="FixedField">FixedField</seealso> list.
    /// </summary>
    List<FixedField> GetFixedFields();
    /// <summary>
    /// Returns <code>true</code> if model element contains a tagged value with the <paramref name="tag" />.
    /// </summary>
    /// <param name="tag">Tag to search.</param>
    /// <param name="value">Value to search, if specified.</param>
    /// <param name="checkExactValue"><code>True</code> when exact value match is needed, <code>false</code> when nay value is ok.</param>
    bool ContainsTaggedValue(string tag, string value, bool checkExactValue = true);
    /// <summary>
    /// Gets/sets the <see cref="CooperationData" />.
    /// </summary>
    CooperationData CooperationData { get; set; }
    /// <summary>
    /// Copies some basic properties to supplied target.
    /// </summary>
    /// <param name="target">Target ModelElement</param>
    /// <param name="copyUid">If true, source UID is copied to the target.</param>
    void CopyPropertiesTo(IModelElement target, bool copyUid);
    /// <summary>
    /// Creates a new concrete diagram element for the item.
    /// </summary>
    IConcreteDiagramElement CreateDiagramElement();
    /// <summary>
    /// Overload that places the new concrete element at the given bounds. RectangleF holds float
    /// coordinates.
    /// </summary>
    IConcreteDiagramElement CreateDiagramElement(RectangleF bounds);
    /// <summary>
    /// The kind of element is chosen by a string, so the compiler cannot check that the value names
    /// a valid type.
    /// </summary>
    IConcreteDiagramElement CreateDiagramElement(string type, RectangleF bounds);
    /// <summary>
    /// <see cref="Person" /> instance who created the model element first time.
    /// </summary>
    Person Creator { get; set; }
    AliasGroup CurrentAliasGroup { get; }
    /// <summary>
    /// Gets/sets custom ID.
    ///
    /// Returns custom ID of <seealso cref="IModelElement" /> based on an owner's CustomID.
    /// </summary>
    /// <remarks>
    /// Getter <b>do not return simple <code>CustomID</code></b> as setter sets it.<br/>
    /// Is taken into account <seealso cref="SetByTextDefinition" />. To perform comparison code
    /// that rely on current CustomID values, call this getter within <code>try-catch</code> and use Property <code>CustomID</code> of the owner
    /// within <code>catch</code> section.
    /// </remarks>
    string CustomID { get; set; }
    /// <summary>
    /// Property form of the full custom ID. GetFullCustomID(int) is the overload that takes a
    /// counter.
    /// </summary>
    string FullCustomID { get; }
    /// <summary>
    /// Gets/sets Full name. This includes name with alias and optionally type.
    /// </summary>
    string FullName { get; set; }
    /// <summary>
    /// Obtains all NamedFields.
    /// </summary>
    List<INamedField> GetAllNamedFields();
    /// <summary>
    /// Takes no filter, unlike GetAllOwnedItemsRecursively, which can restrict the result to fully
    /// dependent items.
    /// </summary>
    IEnumerable<IModelElement> GetAllNestedElements();
    /// <summary>
    /// Returns name of the model element with customID, classifier/role when applies if <see cref="StoryMappingSettings.ShowItemDescription"/> is <code>true</code>.
    /// </summary>
    string GetDescribedName();
    /// <summary>
    /// Get <seealso cref="IElementField"/> by its <paramref name="id" />.
    /// </summary>
    IElementField GetFieldById(string id);
    /// <summary>
    /// Returns a string that describes element's full name in this form Parent.Child.ChildChild.name (type), where "type" is type name.
    /// Name includes CustomID (when specified).
    /// </summary>
    string GetFullName();
    /// <summary>
    /// Returns <seealso cref="DiagramItems.StereotypedType" /> instance for the current item.
    /// </summary>
    /// <param name="withBasicType">Use basic type(<seealso cref="IModelElement.Base" />).</param>
    /// <param name="withStereotype">Use stereotype.</param>
    StereotypedType GetItemType(bool withBasicType, bool withStereotype);
    /// <summary>
    /// Get list of all super elements in the hierarchy with generic parameter T.
    /// </summary>
    List<T> GetSuperElements<T>();
    /// <summary>
    /// Returns a list of tagged values for supplied tag.
    /// </summary>
    /// <param name="tag">Tag to get values for.</param>
    /// <returns>List of available tagged values.</returns>
    List<object> GetTaggedValues(string tag);
    /// <summary>
    /// Returns <code>true</code> if any documentation setting is editable for the item.
    /// </summary>
    bool HasDocumentationSettings { get; }
    /// <summary>
    /// Returns <code>true</code> if any general setting is editable for the item.
    /// </summary>
    bool HasGeneralSettings { get; }
    /// <summary>
    /// Returns <code>true</code> if any modifier is editable for the item.
    /// </summary>
    bool HasModifiers { get; }
    /// <summary>
    /// Returns <code>true</code> if the item can be used multiple times, <code>false</code> for an "one-time usage" item.
    /// </summary>
    bool HasMultipleUsage { get; }
    /// <summary>
    /// Returns <code>true</code> if any stereotype is available.
    /// </summary>
    bool HasStereotypes { get; }
    /// <summary>
    /// Returns <code>true</code> if any style setting is editable for the item.
    /// </summary>
    bool HasStyleSettings { get; }

    /// <summary>
    /// Hyperlink text. Can be address (i.e. http://www.contoso.com).
    /// </summary>
    string HyperLink { get; set; }

    /// <summary>
    /// Initializes internal lists.
    /// </summary>
    void InitializeLists();
    /// <summary>
    /// Tells whether object parameter item is connected with this model element, i.e. has relationship with this one.
    /// </summary>
    /// <param name="item">Item to check.</param>
    /// <returns><code>True</code> if a relationship exists, <code>false</code> otherwise.</returns>
    bool IsConnectedWith(IModelElement item);
    /// <summary>
    /// This is a container type of item or not
    /// </summary>
    bool IsContainer { get; }
    /// <summary>
    /// Determines whether element can be nested within elements that are not containers.
    /// </summary>
    bool IsNestableToNonContainers { get; }
    /// <summary>
    /// Is usable for a definition of a dynamically allocated group.
    /// </summary>
    bool IsDynamicGroup { get; }
    /// <summary>
    /// Determines whether this item is database equal to the parameter item.
    /// </summary>
    /// <param name="item">Item to compare with.</param>
    /// <returns>
    /// Returns <c>True</c> if the items are database equal, <c>False</c> otherwize.
    /// </returns>
    bool IsEqual(ModelElement item);
    /// <summary>
    /// Is this item null object pattern?
    /// </summary>
    bool IsNullObject { get; }
    /// <summary>
    /// Returns <code>true</code> if is not a container, otherwise returns false.
    /// </summary>
    bool IsSubElement { get; }
    /// <summary>
    /// Returns <code>true</code> is at least one instance of this element is used in some diagram.
    /// </summary>
    bool IsUsedOnDiagram { get; }

    /// <summary>
    /// Gets if the element has any relationship or it is nested within another element.
    /// </summary>
    bool IsReferenced { get; }

    /// <summary>
    /// Adds <paramref name="referenceOwner"/> as item which references this item.
    /// </summary>
    /// <param name="referenceOwner">Element referencing the instance for which is this method called.</param>
    void AddReferenceOwner(IIdentifiableProjectItem referenceOwner);

    /// <summary>
    /// Removes <paramref name="referenceOwner" /> from items which reference this item.
    /// </summary>
    /// <param name="referenceOwner">Element to remove.</param>
    void RemoveReferenceOwner(IIdentifiableProjectItem referenceOwner);

    /// <summary>
    /// Direct owned item. For another owned level use ElementOfType static method. By default any owned item 
    /// is considered to be <seealso cref="ModelElementRole.None" /> role. To get the owned items of the certain role, use <see cref="GetRelatedElements{TE}"/>.
    /// </summary>
    ReadOnlyCollection<IModelElement> OwnedItems { get; }
    /// <summary>
    /// Direct owner.
    /// </summary>
    IModelElement Owner { get; set; }
    /// <summary>
    /// When AutoProjectVisibility is true, its documented rule lets the owner's visibility replace
    /// a value set here.
    /// </summary>
    ElementProjectVisibility ProjectVisibility { get; set; }
    /// <summary>
    /// Counterpart of UnregisterConcreteItem, which is documented as cancelling the binding between
    /// a concrete element and this model element.
    /// </summary>
    void RegisterConcreteItem(IConcreteDiagramElement item);
    /// <summary>
    /// Returns all model element relationships.
    /// </summary>
    IReadOnlyList<IAbstractRelation> Relations { get; }
    /// <summary>
    /// Removes children from diagram.
    /// </summary>
    /// <param name="diagram">Diagram, from which the children will be removed from.</param>
    void RemoveChildrenFromDiagram(Diagram diagram);
    /// <summary>
    /// Identifies the field by a string id, the same kind of key that GetFieldById accepts.
    /// </summary>
    void RemoveNamedFieldById(string id);
    /// <summary>
    /// Removes the owned item from the direct owner.
    /// </summary>
    /// <param name="item">Item instance to be removed.</param>
    void RemoveOwnedItem(IModelElement item, ModelElementRole role = ModelElementRole.None);
    /// <summary>
    /// Removes the owned item with their role from the direct owner.
    /// </summary>
    /// <param name="item">Item instance to be removed.</param>
    void RemoveOwnedItem(ModelElementInRole item);
    /// <summary>
    /// Removes element references.
    /// </summary>
    void RemoveReferences();
    /// <summary>
    /// It is used after supplied UID replacement to the actual UID when obtaining item with GetElement(PlaceholderForElementUid).
    /// PlaceholderForElementUid and PlaceholderForRelationUid items.
    /// CanVisitPlaceholderForElementUid method in ModelElementBaseVisitor replaces those items when set
    /// to <code>True</code>, otherwise it uses in-built lists in ModelElementBase conforming to InBuiltModelLibrary enumerator.
    /// </summary>
    void ReplacePlaceholders();
    /// <summary>
    /// AddOwnedItem gives the child its owner's Repository. Setting this directly on an owned item
    /// can therefore leave it different from its owner's.
    /// </summary>
    IElementRepository Repository { get; set; }
    /// <summary>
    /// Returns True if this model element is boundary or not.
    /// </summary>
    bool IsBoundary { get; }
    /// <summary>
    /// Saves the details of the ModelElement.
    /// </summary>
    /// <param name="xw">XmlTextWriter where details are to be saved.</param>
    void SaveDetail(XmlTextWriter xw);
    /// <summary>
    /// Save the attributes of the ModelElement.
    /// </summary>
    /// <param name="xw">XmlTextWriter where attributes are to be saved.</param>
    void SaveItemAttributes(XmlTextWriter xw);
    /// <summary>
    /// Loading counterpart of SaveDetail. It receives both the reader and the element whose details
    /// are read.
    /// </summary>
    void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, XElement elem);
    /// <summary>
    /// Provides search of the <paramref name="request" />.
    /// </summary>
    /// <param name="request">Search request</param>
    /// <param name="parentDiagramElement">Parent diagram element for recurversive search</param>
    /// <returns>Search info.</returns>
    SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null);
    /// <summary>
    /// The out memento gives the caller a dependent change to record alongside the field edit.
    /// Being an out parameter, it must be assigned by the implementation on every normal return.
    /// </summary>
    bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento);
    /// <summary>
    /// Adds GroupMemento to the internal memento collection.
    /// </summary>
    /// <param name="memento">Group memento to remember.</param>
    void SetGroupMemento<T>(GroupMemento<T> memento) where T : Memento;
    /// <summary>
    /// Replaces a fields collection with a supplied one.
    /// </summary>
    /// <param name="fields">Fields collection to replace the old one.</param>
    void SetNamedFields(List<INamedField> fields);
    /// <summary>
    /// Sets the newValue as a new field value.
    /// </summary>
    /// <param name="field"><seealso cref="BasicField" /> type.</param>
    /// <param name="newValue">New value of the field.</param>
    bool SetObjectField(DiagramNavigableField field, object newValue);
    /// <summary>
    /// Returns item name.
    /// </summary>
    /// <returns>Item name.</returns>
    string ToString();
    /// <summary>
    /// Removes concrete diagram element.
    /// </summary>
    /// <param name="item">Concrete diagram element to unregister and to cancel the binding to its model element.</param>
    void UnregisterConcreteItem(IConcreteDiagramElement item);
    /// <summary>
    /// Uppdate Current Project and CreationProject for all concrete elements.
    /// </summary>
    /// <param name="project">Project set as new current project</param>
    void UpdateItemId(Project project, bool newIfExists);
    /// <summary>
    /// Returns list of the related elements with <typeparamref name="TE"/> being the element.
    /// </summary>
    List<TE> GetRelatedElements<TE>();
    /// <summary>
    /// Returns list of the related elements with <typeparamref name="TE"/> being the element and <typeparamref name="TR"/> being a specific relationship element.
    /// </summary>
    List<TE> GetRelatedElements<TE, TR>() where TR : IAbstractRelation;
    /// <summary>
    /// Returns fields determined by the specific type.
    /// </summary>
    /// <param name="type">Type of the field.</param>
    /// <returns>Fields with the specified type.</returns>
    IEnumerable<IEditableField> GetFields(Type type);
    /// <summary>
    /// Adds a field. If the field is a <seealso cref="AssociationEnd" /> an inverse field is created as well.
    /// </summary>
    /// <param name="field">Field to add.</param>
    /// <param name="compartment">Member wrapper compartment.</param>
    void AddField(IEditableField field, IElementCompartment compartment);
    /// <summary>
    /// Inserts a field to specific index based on the presence of the specific fields from standard structure.
    /// </summary>
    /// <param name="index">Index to insert at.</param>
    /// <param name="field">Field to insert.</param>
    /// <param name="compartment">Member wrapper compartment.</param>
    bool InsertField(int index, IEditableField field, IElementCompartment compartment);
    /// <summary>
    /// Removes supplied <paramref name="field"/>.
    /// </summary>
    /// <param name="field">Field to remove.</param>
    void RemoveField(IEditableField field);
    /// <summary>
    /// Tests membership only. Whether a field may be added at all is the separate question answered
    /// by CanBeFieldAdded.
    /// </summary>
    bool ContainsField(IEditableField field);
    /// <summary>
    /// Returns true if the field can be added to the element.
    /// </summary>
    /// <param name="field">Field to check.</param>
    /// <returns><code>true</code> if the field can be added to the element, <code>false</code> otherwise.</returns>
    bool CanBeFieldAdded(IEditableField field);
    /// <summary>
    /// Adds all diagrams to internal list of those diagrams whose members owner is this ModelElement instance.
    /// </summary>
    /// <param name="diagrams">Diagrams to add.<br/><title>Examples</title><example><code><![CDATA[
    /// List<Diagram> diagrams = CurrentProject.GetAllChildDiagramsRecursive(true);
    /// ParentDiagram.AddNestedDiagrams(diagrams);
    /// ]]></code></example></param>
    void AddNestedDiagrams(IEnumerable<Diagram> diagrams);
    /// <summary>
    /// List of diagrams which owner is this instance (i.e. package or class) so that they are child diagrams to this element's diagram.
    /// </summary>
    IList<Diagram> NestedDiagrams { get; set; }
    /// <summary>
    /// Clears <see cref="NestedDiagrams" /> collection.
    /// </summary>
    void ClearNestedDiagrams();
    /// <summary>
    /// Adds all diagrams to internal list of those diagrams whose members owner is this ModelElement instance.
    /// </summary>
    /// <param name="diagrams">Diagrams to add.<br/><title>Examples</title><example><code><![CDATA[
    /// List<Diagram> diagrams = CurrentProject.GetAllChildDiagramsRecursive(true);
    /// ParentDiagram.SetNestedDiagrams(diagrams);
    /// ]]></code></example></param>
    void SetNestedDiagrams(IEnumerable<Diagram> diagrams);
    /// <summary>
    /// Used for data-binding to detect changes.
    /// </summary>
    int ChangeRevision { get; }
    string GetParentPath();
    AliasCollection NameAliases { get; }
    /// <summary>
    /// Declared nullable, so callers must handle an element that has no custom shape.
    /// </summary>
    Graphic? CustomShape { get; set; }
    /// <summary>
    /// Tells whether the model element has any relationships.
    /// </summary>
    bool HasRelationships { get; }
    /// <summary>
    /// Tells if the instance is owned by the supplied item in any nesting level.
    /// </summary>
    bool OwnsInAnyLevel(IModelElement item, List<IModelElement>? path = null);
    /// <summary>
    /// Returns whether this instance is a subelement of a type matching the supplied function.
    /// </summary>
    /// <param name="func">Function to compare types.</param>
    bool IsDescendantOf(Func<object, bool> func);
    /// <summary>
    /// Binds the stereotype instances.
    /// </summary>
    void BindStereotypeInstances();
    bool IsBoxElement();
    bool IsRelationElement();
    /// <summary>
    /// Takes a base style and returns the adjusted one. FontStyle is a flags enum, so a result can
    /// combine values such as Bold | Italic.
    /// </summary>
    FontStyle AdjustNameFontStyle(FontStyle fontStyle);
    /// <summary>
    /// Relations is exposed as IReadOnlyList, so this member and RemoveRelationship are the way to
    /// change an element's relationships through this interface.
    /// </summary>
    void AddRelationship(IAbstractRelation modelElement);
    void RemoveRelationship(IAbstractRelation modelElement);
    /// <summary>
    /// List of <see cref="IConcreteDiagramElement" /> types which can visualize instance of this <see cref="IModelElement" />.
    /// </summary>
    List<Type> GetConcreteDiagramElementTypes();
    /// <summary>
    /// Retrieves list of intrinsic members which can be moved/exchanged with different <see cref="ModelElementRole"/> on the diagram.
    /// </summary>
    List<ConvertiblePart> GetConvertibleParts();
    /// <summary>
    /// Tells if the instance can be removed from project without taking care about perspective ownership to the parent diagram element.
    /// </summary>
    /// <remarks>
    /// i.e. System are un-ownable in perspective manner so it can be removed at all times.
    /// </remarks>
    bool CanExistWithoutOwner();
    /// <summary>
    /// Get the key for image icon.
    /// </summary>
    string GetIconKey();
    /// <summary>
    /// Takes a SimXmlWriter, unlike SaveDetail and SaveItemAttributes, which write through an
    /// XmlTextWriter.
    /// </summary>
    void SaveDetailExternal(ElleRen.Core.ProjectXml.SimXmlWriter sxw);
    /// <summary>
    /// Gets all model elements directly or indirectly referenced by this model element.
    /// </summary>
    List<IModelElement> GetAllReferencedElements();
    /// <summary>
    /// Obtains text representation of the model element so the model element can be set vie <see cref="SetByTextDefinition"/>
    /// and human or editor tools can read it.
    /// </summary>
    string GetTextDefinition();
    /// <summary>
    /// Determines whether this item belongs to no <see cref="ModelElementBase.Default"/> library item.
    /// </summary>
    bool IsExternalElement();
    /// <summary>
    /// Obtains fields with custom style overrides.
    /// </summary>
    IList<IStyleableField> GetFieldsWithCustomStyles();
    string GetPropertyText(string fieldName);
    bool ContainsRelationship(IAbstractRelation relationship);
    /// <summary>
    /// Creates related elements based on the element's content.
    /// </summary>
    List<IModelElement> CreateRelatedElements();
    /// <summary>
    /// Check this before calling SetByTextDefinition or relying on GetTextDefinition output for
    /// this element.
    /// </summary>
    bool IsTextDefinitionSupported { get; }
    /// <summary>
    /// Returns a Command for the change described by definition. According to the GetTextDefinition
    /// comment, the input is meant to have the form that member produces.
    /// </summary>
    Command SetByTextDefinition(string definition);
    /// <summary>
    /// A separate member from GetTextDefinition, and the contract does not require the two to
    /// return the same text.
    /// </summary>
    string GetElementTextDefinition();
    /// <summary>
    /// Declared nullable, so readers must handle the case where no previous state is held.
    /// </summary>
    IModelElement? PreviousModelState { get; set; }
    string TypeName { get; }
    /// <summary>
    /// exceptElements is declared nullable, so callers may pass null rather than an empty sequence.
    /// </summary>
    List<T> GetAllSuperElementsRecursively<T>(IEnumerable<T>? exceptElements);
    bool HasHierarchicalCustomID();
    /// <summary>
    /// Overload taking a counter, unlike the parameterless FullCustomID property.
    /// </summary>
    string GetFullCustomID(int counter);
    /// <summary>
    /// returns root element if this is nested, otherwise returns this.
    /// </summary>
    IModelElement GetRootOwner();
    /// <summary>
    /// Whether this element, a relationship, may end at the item (its IAbstractRelation rule);
    /// other elements set no rule.
    /// </summary>
    bool CanBeEndItem(IModelElement item);
}
