/*
 * Models one SysML v2 entry in a diagram element's compartment. The field keeps its own name,
 * documentation, tagged values and stereotypes, but when a model element is attached and supports
 * the matching interface, custom ID, hyperlink, aliases, documentation, tagged values and
 * stereotype instances are read from that element instead. Loading takes two steps: FromXElement
 * picks a subclass from the saved "t" attribute, reads the shared data and keeps only the
 * element's Uid in modelElementRef; BindReferences later resolves that Uid through the project
 * into modelElement. Save writes the same attributes and children back, and subclasses add their
 * own data through LoadFromXElement and SaveSysMLFieldData. Display and SysML text are built from
 * a keyword prefix chosen by Kind, followed by the name.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CompositeEditorCommands;
using ElleRen.Core.Commands.DynamicEditorCommands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Diagrams;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Types;
using ElleRen.Core.EAImport.Reader.ModelStructure;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;
using ElleRen.Synchro.ModelSynchronizer;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2.Fields;

/// <summary>
/// Every SysML field subclass serializes through this class, so the XML layout and the subclass
/// lookup below must stay in step with each other.
/// </summary>
public class SysMLField : BaseField, ITaggedValuable, IStereotypableField, IElementField, IEditableField, INamedField
{
    /// <summary>
    /// Every subclass is saved under this one element name and is told apart only by the "t"
    /// attribute.
    /// </summary>
    public const string XmlTagName = "sysml-field";

    /// <summary>
    /// Save writes "t" only when a subclass reports a different TypeName. On load, any "t" value
    /// not listed in CreateField falls back to a plain SysMLField.
    /// </summary>
    public const string FieldTypeName = "sysml2-field";

    public override string TypeName => FieldTypeName;

    private string attributeName;
    /// <summary>
    /// Unspecified is the default, and Save leaves out the "kind" attribute for it, so a missing
    /// attribute loads back as Unspecified.
    /// </summary>
    private SysMLCompartmentKind kind = SysMLCompartmentKind.Unspecified;
    private SysMLVisibilityType visibility = SysMLVisibilityType.Undefined;
    /// <summary>
    /// Holds the referenced element's Uid between FromXElement and BindReferences. It is cleared
    /// once the element is found and kept while it cannot be resolved.
    /// </summary>
    private string modelElementRef;
    private IModelElement modelElement;
    /// <summary>
    /// These local lists are used only when there is no model element, or when the element does not
    /// implement the matching interface. InitializeLists creates them.
    /// </summary>
    private NotifyingList<StereotypeInstance> stereotypeInstances;
    private NotifyingList<ItemDocumentation> documentations;
    private NotifyingList<TaggedValue> taggedValues;

    public override string DefaultAliasName
    {
        // Reads the alias from the model element when it has one, and otherwise falls back to the
        // field's own value.
        get => (modelElement as INameAliasedItem)?.DefaultAliasName ?? base.DefaultAliasName;
        set
        {
            // Without a model element the value is stored on the field itself. Otherwise it is
            // written through to the element, and the field's own value is left as it was.
            if (modelElement == null)
            {
                base.DefaultAliasName = value;
                return;
            }
            (modelElement as INameAliasedItem).DefaultAliasName = value;
        }
    }


    #region Public Properties

    /// <summary>
    /// This is a hard cast, so an Owner of any other type throws InvalidCastException, while a null
    /// Owner gives null.
    /// </summary>
    public IElementWithSysMLFields SysMLOwner => (IElementWithSysMLFields)Owner;

    #region Aliasing

    /// <summary>
    /// Aliases belong to the model element when one is attached, so editing them through a bound
    /// field changes the element.
    /// </summary>
    public override ElleRen.Core.Projecting.Aliases.AliasCollection NameAliases => modelElement?.NameAliases ?? base.NameAliases;

    #endregion

    /// <summary>
    /// All setters in this class follow one pattern: do nothing when the value is unchanged, return
    /// silently when locked, mark the field changed, assign, then notify. A locked field therefore
    /// drops the assignment and raises no notification.
    /// </summary>
    [Comparable]
    [ModelPart]
    public virtual SysMLCompartmentKind Kind
    {
        get => kind;
        set
        {
            if (kind != value)
            {
                if (IsLocked())
                {
                    return;
                }
                MarkAsChanged();
                kind = value;
                OnPropertyChanged(value, "Kind");
            }
        }
    }

    [Comparable]
    public SysMLVisibilityType Visibility
    {
        // The visibility is compared with null because it is a reference type, and a null stored
        // value reads as Undefined.
        get => visibility == null ? SysMLVisibilityType.Undefined : visibility;
        set
        {
            // Null is turned into Undefined before the comparison, so assigning null to a field
            // that is already Undefined raises no change.
            if (value == null)
            {
                value = SysMLVisibilityType.Undefined;
            }
            if (visibility != value)
            {
                if (IsLocked())
                {
                    return;
                }
                MarkAsChanged();
                visibility = value;
                OnPropertyChanged(value, "Visibility");
            }
        }
    }
    /// <summary>
    /// Changing the element here does not touch Owner or modelElementRef. Only the constructor
    /// taking an element also derives Owner from it.
    /// </summary>
    [Comparable]
    [ModelPart]
    public IModelElement ModelElement
    {
        get => modelElement;
        set
        {
            if (modelElement != value)
            {
                if (IsLocked())
                {
                    return;
                }
                MarkAsChanged();
                modelElement = value;
                OnPropertyChanged(value, "ModelElement");
            }
        }
    }

    #endregion

    #region IProjectItemWithLinks Members
    /// <summary>
    /// When an element is attached, both reading and writing go to the element, and the field's own
    /// CustomID stays hidden.
    /// </summary>
    public override string CustomID
    {
        get => modelElement?.CustomID ?? base.CustomID;
        set
        {
            if (modelElement is null)
                base.CustomID = value;
            else
                modelElement.CustomID = value;
        }
    }

    /// <summary>
    /// The hyperlink works like CustomID: the element's value wins whenever an element is attached.
    /// </summary>
    public override string HyperLink
    {
        get => modelElement?.HyperLink ?? base.HyperLink;
        set
        {
            if (modelElement is null)
                base.HyperLink = value;
            else
                modelElement.HyperLink = value;
        }
    }

    /// <summary>
    /// Gets/sets a list of diagrams associated with this item.
    /// </summary>
    public override ReadOnlyCollection<Diagram> AssociatedDiagrams => (modelElement as IProjectItemWithLinks)?.AssociatedDiagrams ?? base.AssociatedDiagrams;
    #endregion

    #region Stereotype Methods
    /// <summary>
    /// Gets the stereotypes assigned to this instance.
    /// </summary>
    public virtual IReadOnlyList<Stereotype> Stereotypes => StereotypeInstances.Select(x => x.Stereotype).Where(x => x is not null).ToList().AsReadOnly();

    /// <summary>
    /// Gets or sets the stereotype instances of this instance.
    /// </summary>
    [Comparable(SetMethod = "SetStereotypeInstances")]
    public virtual IReadOnlyList<StereotypeInstance> StereotypeInstances => (modelElement as Stereotyping.IStereotypable)?.StereotypeInstances ?? stereotypeInstances.AsReadOnly();
    #endregion

    #region IDocumentable
    /// <summary>
    /// The getter returns the element's list when the element is documentable, and the local list
    /// otherwise.
    /// </summary>
    [Comparable]
    [ModelPart]
    public override NotifyingList<ItemDocumentation> Documentations
    {
        get => (modelElement as IDocumentable)?.Documentations ?? documentations;
        set
        {
            // Only the unbound case runs the lock check, change marking and notification here.
            // With an element, the assignment is passed straight to that element.
            if (modelElement is null)
            {
                if (documentations != value)
                {
                    if (IsLocked())
                    {
                        return;
                    }
                    MarkAsChanged();
                    documentations = value;
                    OnPropertyChanged(value, "Documentations");
                }
            }
            else
            {
                (modelElement as IDocumentable).Documentations = value;
                return;
            }
        }
    }

    #endregion

    #region ITaggedValuable

    /// <summary>
    /// Gets a list of tagged values attached to this instance.
    /// </summary>
    [Comparable(SetMethod = "SetTaggedValues")]
    [ModelPart]
    public ReadOnlyCollection<TaggedValue> TaggedValues => (modelElement as ITaggedValuable)?.TaggedValues ?? taggedValues.AsReadOnly();

    #endregion


    #region Constructor
    /// <summary>
    /// The Uid is 'a', then the GUID's 32 hex digits (format "N"), then the current millisecond of
    /// 0 to 999. For example, at millisecond 7 it is 'a' followed by 32 hex digits and "7", which
    /// is 34 characters. VersionedEntityId starts out equal to it.
    /// </summary>
    protected SysMLField()
    {
        Uid = 'a' + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString();
        VersionedEntityId = Uid;
    }

    /// <summary>
    /// The element is assigned through the ModelElement property, so the change is marked and
    /// notified. Owner becomes the element's owner when that owner is an IElementWithSysMLFields,
    /// and null otherwise.
    /// </summary>
    public SysMLField(IModelElement modelElement)
        : this()
    {
        ModelElement = modelElement;
        Owner = (modelElement?.Owner) as IElementWithSysMLFields;
    }

    /// <summary>
    /// This constructor does not chain to the parameterless one, so it creates no fresh Uid. Its
    /// identity comes from base CopyFrom with copyId set to true.
    /// </summary>
    public SysMLField(SysMLField field, bool deepCopyUsage)
    {
        CopyFrom(field, true, deepCopyUsage);
    }
    #endregion

    #region Copy Handling
    /// <summary>
    /// Copies the contents of another edit field into this instance.
    /// </summary>
    /// <param name="other">Field with values to copy</param>
    /// <param name="copyId">True if ID information should be copied.</param>
    public override void CopyFrom(BaseField other, bool copyId)
    {
        // Base data is copied first. After that, the SysML-specific backing fields are written
        // directly, so copying skips lock checks and notifications.
        base.CopyFrom(other, copyId);

        if (other is SysMLField otherField)
        {
            // CustomID is assigned before modelElement is copied. It therefore goes to the element
            // this field held beforehand, or to the field's own value if it had no element.
            CustomID = other.CustomID;
            kind = otherField.kind;
            visibility = otherField.visibility;
            modelElementRef = otherField.modelElementRef;
            // The element reference is shared, not cloned, so both fields then point at the same
            // model element.
            modelElement = otherField.modelElement;
        }
    }

    /// <summary>
    /// Delegates to the two-argument overload; the copy constructor depends on this path.
    /// </summary>
    public void CopyFrom(SysMLField other, bool copyId, bool deepCopyUsage)
    {
        CopyFrom(other, copyId);
    }

    /// <summary>
    /// Only lists that are still missing are created, so calling this again keeps the existing
    /// contents. FromXElement and the tagged-value and stereotype methods use these lists directly.
    /// </summary>
    protected override void InitializeLists()
    {
        base.InitializeLists();
        if (taggedValues == null)
        {
            taggedValues = new NotifyingList<TaggedValue>(this, "taggedValues");
        }
        if (documentations == null)
        {
            documentations = new NotifyingList<ItemDocumentation>(this, "documentations");
        }
        if (stereotypeInstances == null)
        {
            stereotypeInstances = new NotifyingList<StereotypeInstance>(this, "stereotypeInstances");
        }
    }
    #endregion


    /// <summary>
    /// The steps run in a fixed order: create the subclass, load the common data, read the SysML
    /// attributes, documentations, stereotypes and tagged values, and finally call the subclass
    /// hook. The model element is not resolved here.
    /// </summary>
    public static SysMLField FromXElement(Project project, XElement elem)
    {
        SysMLField field = CreateField(elem.Attribute("t").GetValue());
        LoadCommonFromXElement(project, field, elem);

        // Unspecified is passed as the fallback for a kind attribute that is missing or cannot be
        // parsed.
        SysMLCompartmentKind compartmentKind = GarreTix.Common.Utils.Parsers.ParseEnum(elem.Attribute("kind").GetValue(), SysMLCompartmentKind.Unspecified);
        // Backing fields are assigned directly, so loading neither marks the field changed nor
        // raises notifications.
        field.kind = compartmentKind;

        field.visibility = SysMLVisibilityType.ParseVisibilityByName(elem.Attribute("visibility").GetValue());

        // Only the Uid is kept here; BindReferences turns it into modelElement later.
        field.modelElementRef = XmlUtils.GetValue(elem.Attribute("element"));

        field.documentations.Set(ItemDocumentation.LoadDocumentations(elem), false);

        // Stereotypes are saved by name and rebuilt through AddStereotype. That skips empty names
        // and duplicates, and builds each instance's Uid from the field's Uid as it stands at this
        // point.
        if (elem.Element("stereotypes") is not null)
        {
            foreach (var stereotypeElement in elem.Element("stereotypes").Elements("stereotype"))
            {
                string stereotypeName = XmlUtils.GetValue(stereotypeElement);

                field.AddStereotype((Stereotype)stereotypeName);
            }
        }

        field.taggedValues.Set(TaggedValue.GetTaggedValuesFromXElement(project, field, elem.Element("tagged-values")), false);

        // The subclass hook runs last, so it can rely on all the shared data already being loaded.
        field.LoadFromXElement(project, elem);

        return field;
    }

    /// <summary>
    /// Subclasses override this to read their own child elements or attributes. The base version
    /// reads nothing.
    /// </summary>
    protected virtual void LoadFromXElement(Project project, XElement elem)
    {
        return;
    }

    /// <summary>
    /// Maps the saved type name to a subclass instance. Any name not listed produces a plain
    /// SysMLField.
    /// </summary>
    private static SysMLField CreateField(string type)
    {
        return type switch
        {
            "sysml2-body-field" => new SysMLBodyField(),
            "sysml2-metadata-item" => new SysMLMetadataItemField(),
            "sysml2-condition-field" => new SysMLConditionField(),
            "sysml2-documentation-field" => new SysMLDocumentationField(),
            "sysml2-enumeration-item" => new SysMLEnumerationItemField(),
            "sysml2-flow-field" => new SysMLFlowField(),
            "sysml2-objective-field" => new SysMLObjectiveField(),
            "sysml2-package-field" => new SysMLPackageField(),
            "sysml2-satisfy-req-field" => new SysMLSatisfyRequirementField(),
            "sysml2-state-action-field" => new SysMLStateActionField(),
            "sysml2-text-field" => new SysMLTextField(),
            "sysml2-usage-field" => new SysMLUsageField(),
            "sysml2-while-condition-field" => new SysMLWhileConditionField(),
            "sysml2-until-condition-field" => new SysMLUntilConditionField(),
            "sysml2-for-iterator-field" => new SysMLForIteratorField(),
            "sysml2-if-condition-field" => new SysMLIfConditionField(),
            "sysml2-expression-field" => new SysMLExpressionField(),
            "sysml2-variant-field" => new SysMLVariantField(),
            _ => new SysMLField(),
        };
    }

    #region Save

    /// <summary>
    /// Writes the contents of this field into XML for saving.
    /// </summary>
    /// <param name="xw">XmlWriter to receive the content</param>
    public sealed override void Save(XmlTextWriter xw)
    {
        // This method is sealed, so every subclass uses this layout and adds its own data only
        // through SaveSysMLFieldData.
        xw.WriteStartElement(XmlTagName);

        SaveCommonAttributes(xw);
        // The "t" attribute is written only for subclasses, which matches the default branch in
        // CreateField.
        if (TypeName != FieldTypeName)
        {
            xw.WriteAttributeString("t", TypeName);
        }

        if (Kind != SysMLCompartmentKind.Unspecified)
        {
            xw.WriteAttributeString("kind", Kind.ToString());
        }
        // The element's Uid is written here and resolved again by BindReferences after loading.
        if (modelElement != null)
        {
            xw.WriteAttributeString("element", modelElement.Uid);
        }
        // Visibility is always written, even when it is Undefined, unlike kind.
        xw.WriteAttributeString("visibility", Visibility.Name);
        SaveCommonElements(xw);

        // Save member elements.
        if (Stereotypes.Count > 0)
        {
            xw.WriteStartElement("stereotypes");
            // Uses the Stereotypes property, which lists the model element's stereotypes when one
            // is attached. Only names are saved.
            foreach (Stereotype stereotype in Stereotypes)
            {
                xw.WriteElementString("stereotype", stereotype.Name);
            }
            xw.WriteEndElement();
        }
        // Tagged values are read through this object, while documentations come from the local
        // list rather than from the Documentations property.
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, documentations);

        // The subclass hook writes inside the still-open sysml-field element, just before it is
        // closed.
        SaveSysMLFieldData(xw, this);

        xw.WriteEndElement();
    }

    protected virtual void SaveSysMLFieldData(XmlTextWriter xw, SysMLField sysMLField) { }
    #endregion

    #region Tagged Values
    /// <summary>
    /// Removes all tagged values from this element.
    /// </summary>
    public void ClearTaggedValues()
    {
        // Only the local list is touched. When the list is already empty, the field is not marked
        // changed.
        if (taggedValues == null || taggedValues.Count == 0)
        {
            return;
        }
        MarkAsChanged();
        taggedValues.Clear();
    }

    /// <summary>
    /// Adds a tagged value this instance.
    /// </summary>
    /// <param name="taggedValue">TaggedValue instance to be added.</param>
    public void AddTaggedValue(TaggedValue taggedValue)
    {
        // The owner is set before the value is added.
        MarkAsChanged();
        taggedValue.Owner = this;
        taggedValues.Add(taggedValue);
    }

    public void InsertTaggedValue(int index, TaggedValue taggedValue)
    {
        MarkAsChanged();
        taggedValue.Owner = this;
        taggedValues.Insert(index, taggedValue);
    }

    /// <summary>
    /// The parameter hides the field of the same name, so the field is reached through this.
    /// </summary>
    public void AddTaggedValues(IEnumerable<TaggedValue> taggedValues)
    {
        if (taggedValues == null)
            return;

        MarkAsChanged();
        // Each value gets this field as its owner before the whole range is appended.
        foreach (TaggedValue taggedValue in taggedValues)
        {
            taggedValue.Owner = this;
        }
        this.taggedValues.AddRange(taggedValues);
    }

    /// <summary>
    /// Removes a TaggedValue from the tagged values collection for this instance.
    /// </summary>
    /// <param name="taggedValue">TaggedValue to remove from the collection.</param>
    public void RemoveTaggedValue(TaggedValue taggedValue)
    {
        if (taggedValues == null)
            return;

        // A value that is not in the list leaves the field unmarked.
        if (taggedValues.Contains(taggedValue))
        {
            MarkAsChanged();
            taggedValues.Remove(taggedValue);
        }
    }

    /// <summary>
    /// Replaces the Tagged Values with the supplied collection.
    /// </summary>
    /// <param name="newTaggedValues">Collection to set the TaggedValues to.</param>
    public void SetTaggedValues(IEnumerable<TaggedValue> newTaggedValues)
    {
        // A null collection just empties the local list.
        if (newTaggedValues == null)
        {
            taggedValues.Clear();
            return;
        }

        MarkAsChanged();
        // The list contents are replaced first, and then every entry is given this field as its
        // owner.
        taggedValues.Set(newTaggedValues, false);

        foreach (TaggedValue taggedValue in taggedValues)
        {
            taggedValue.Owner = this;
        }
    }

    /// <summary>
    /// Both lookups go through TaggedValue helpers that receive this field, so they follow its
    /// tagged-value view.
    /// </summary>
    public string GetTaggedValueText(string tag)
    {
        return TaggedValue.GetTaggedValueText(this, tag);
    }

    public bool HasTaggedValue(string tag)
    {
        return TaggedValue.HasTaggedValue(this, tag);
    }
    #endregion

    public string GetMainText()
    {
        return Name;
    }
    public int GetFieldIndex()
    {
        // Returns this field's position in the owner's SysMLFields list. It gives 0 when there is
        // no owner or the owner has no list.
        return SysMLOwner?.SysMLFields?.IndexOf(this) ?? 0;
    }

    /// <summary>
    /// This always builds a plain SysMLField with copyId false, so the copy carries the base
    /// TypeName and a new Uid even when it is called on a subclass.
    /// </summary>
    public IEditableField GetCopy()
    {
        SysMLField field = new SysMLField();
        field.CopyFrom(this, false);
        return field;
    }

    /// <summary>
    /// Delegates to the parameterless GetCopy.
    /// </summary>
    public IEditableField GetCopy(bool deepCopy)
    {
        return GetCopy();
    }

    /// <summary>
    /// Clears the owner reference on the base class only.
    /// </summary>
    public void ClearOwner()
    {
        base.Owner = null;
    }

    #region IStereotypable Operations

    #region Stereotype Instances

    /// <summary>
    /// Sets the StereotypeInstances of this instance to the specified collection.
    /// Removes previous instances.
    /// </summary>
    /// <param name="newStereotypes">Collection of items to add to the StereotypeInstances collection</param>
    public virtual List<StereotypeInstance> SetStereotypes(IEnumerable<Stereotype> newStereotypes)
    {
        // Existing instances are removed first. Each new stereotype then goes through
        // AddStereotype, so skipped entries show up as null in the returned list.
        List<StereotypeInstance> newInstances = new List<StereotypeInstance>();

        ClearStereotypes();

        if (newStereotypes != null)
        {
            foreach (Stereotype stereotype in newStereotypes)
            {
                newInstances.Add(AddStereotype(stereotype));
            }
        }
        return newInstances;
    }

    /// <summary>
    /// Removes stereotype instances from StereotypeInstances collection of this instance,
    /// </summary>
    public virtual void ClearStereotypes()
    {
        // Clearing an already empty list neither marks the field changed nor invalidates the
        // layout.
        if (stereotypeInstances == null)
        {
            return;
        }
        if (stereotypeInstances.Count > 0)
        {
            MarkAsChanged();
            stereotypeInstances.Clear();
            // Invalidating the layout lets every displayed instance redraw without the stereotype
            // labels.
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>
    /// Checks if there is a stereotype instance of the specified stereotype in the collection.
    /// </summary>
    /// <param name="stereotype">The stereotype to look for.</param>
    /// <returns>True if any of the StereotypeInstance objects has the specified stereotype.</returns>
    public virtual bool ContainsStereotype(Stereotype stereotype, bool withDefinedInstance = false)
    {
        // Checks only the local list with == and does not look at a model element's instances.
        return stereotypeInstances.Any(x => x.Stereotype == stereotype);
    }

    public bool ContainsStereotypeWithName(string name)
    {
        // string.Equals is ordinal and case-sensitive here, so "Block" does not match "block".
        // Instances without a stereotype are skipped.
        return stereotypeInstances.Any(x => x.Stereotype != null && x.Stereotype.Name.Equals(name));
    }

    /// <summary>
    /// Adds a stereotype instance to the collection for this instance.
    /// </summary>
    /// <param name="stereotype">The stereotype to add.</param>
    public virtual StereotypeInstance AddStereotype(Stereotype stereotype)
    {
        // A null stereotype or one with an empty name gives null and changes nothing.
        if (stereotype == null || string.IsNullOrEmpty(stereotype.Name))
        {
            return null;
        }
        // A stereotype that is already present also gives null.
        if (!ContainsStereotype(stereotype))
        {
            MarkAsChanged();
            var newStereotypeInstance = new CustomStereotypeInstance(stereotype);
            // For example, a field Uid "aX" and a stereotype named "block" give the instance Uid
            // "aX_block_c". The versioned id is built the same way from VersionedEntityId.
            newStereotypeInstance.Uid = Uid + '_' + stereotype.Name + "_c";
            newStereotypeInstance.VersionedEntityId = this.VersionedEntityId + '_' + stereotype.Name + "_c";
            stereotypeInstances.Add(newStereotypeInstance);
            InvalidateLayoutOfAllInstances();
            return newStereotypeInstance;
        }
        return null;
    }

    /// <summary>
    /// Adds a collection to stereotype instances to the collection for this instance.
    /// </summary>
    /// <param name="newStereotypes">Collection of items to add to the StereotypeInstances collection</param>
    public virtual List<StereotypeInstance> AddStereotypes(IEnumerable<Stereotype> newStereotypes)
    {
        // Each result comes from AddStereotype, so duplicates and invalid stereotypes appear as
        // null entries.
        List<StereotypeInstance> output = new List<StereotypeInstance>();
        foreach (Stereotype stereotype in newStereotypes)
        {
            output.Add(AddStereotype(stereotype));
        }
        return output;
    }

    /// <summary>
    /// Inserts the specified Stereotype into the collection at the given position.
    /// </summary>
    /// <param name="index">Point to add the new Stereotype.</param>
    /// <param name="stereotype">The Stereotype to add.</param>
    public virtual StereotypeInstance InsertStereotype(int index, Stereotype stereotype)
    {
        // Uses the same duplicate check and id scheme as AddStereotype, but inserts at index,
        // which must lie between 0 and Count.
        if (!ContainsStereotype(stereotype))
        {
            MarkAsChanged();
            var newStereotypeInstance = new CustomStereotypeInstance(stereotype);
            newStereotypeInstance.Uid = Uid + '_' + stereotype.Name + "_c";
            newStereotypeInstance.VersionedEntityId = this.VersionedEntityId + '_' + stereotype.Name + "_c";
            stereotypeInstances.Insert(index, newStereotypeInstance);
            InvalidateLayoutOfAllInstances();
            return newStereotypeInstance;
        }
        return null;
    }

    /// <summary>
    /// Inserts the specified Stereotype into the collection at the given position.
    /// </summary>
    /// <param name="index">Point to add the new Stereotype.</param>
    /// <param name="stereotype">The Stereotype to add.</param>
    public virtual bool InsertStereotype(int index, StereotypeInstance stereotype)
    {
        // An instance counts as present when any instance has the same Name.
        if (!ContainsStereotypeInstance(stereotype))
        {
            MarkAsChanged();
            stereotypeInstances.Insert(index, stereotype);
            InvalidateLayoutOfAllInstances();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes a Stereotype from this instance.
    /// </summary>
    /// <param name="stereotype">The stereotype to remove.</param>
    public virtual void RemoveStereotype(Stereotype stereotype)
    {
        if (stereotypeInstances == null)
        {
            return;
        }

        // Only the first instance whose stereotype matches is removed.
        if (ContainsStereotype(stereotype))
        {
            MarkAsChanged();
            var item = stereotypeInstances.FirstOrDefault(x => x.Stereotype == stereotype);
            stereotypeInstances.Remove(item);
            InvalidateLayoutOfAllInstances();
        }
    }

    #endregion

    #region Stereotype Objects

    #region IStereotypable Members

    /// <summary>
    /// Clears all Stereotype Instances and sets them to the specified collection.
    /// </summary>
    /// <param name="stereotypeInstances">Collection to set the StereotypeInstances collection to.
    /// If this parameter is null, all stereotype instances will be removed.</param>
    public virtual void SetStereotypeInstances(IEnumerable<StereotypeInstance> stereotypeInstances)
    {
        // A locked field ignores the whole replacement, including the clearing step.
        if (IsLocked())
        {
            return;
        }

        // The parameter hides the field, so the loop below adds to this.stereotypeInstances.
        ClearStereotypeInstances();

        if (stereotypeInstances != null)
            foreach (StereotypeInstance stereotype in stereotypeInstances)
            {
                // Entries whose Name is already present are skipped, so the first one wins. Each
                // instance that is kept gets this field as its OwnerField.
                if (!ContainsStereotypeInstance(stereotype))
                {
                    stereotype.OwnerField = this;
                    this.stereotypeInstances.Add(stereotype);
                }
            }
    }
    #endregion

    /// <summary>
    /// Clears all StereotypeInstances.
    /// </summary>
    private void ClearStereotypeInstances()
    {
        if (IsLocked())
        {
            return;
        }

        if (stereotypeInstances.Count > 0)
        {
            MarkAsChanged();
            // A new list object is created instead of clearing the old one.
            stereotypeInstances = new NotifyingList<StereotypeInstance>(this, "stereotypeInstances");
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>
    /// Adds a StereotypeInstance to the collection.
    /// </summary>
    /// <param name="stereotype">Stereotype instance to add to collection.</param>
    /// <returns>True if item was added. False if it was not.</returns>
    public virtual bool AddStereotype(StereotypeInstance stereotype)
    {
        // Duplicates are found by Name. An instance that is added gets this field as its
        // OwnerField.
        if (!ContainsStereotypeInstance(stereotype))
        {
            MarkAsChanged();
            stereotype.OwnerField = this;
            stereotypeInstances.Add(stereotype);
            InvalidateLayoutOfAllInstances();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds stereotype instances from the specified collection to this class's collection.
    /// </summary>
    /// <param name="newStereotypes">Collection with stereotype instances.</param>
    public virtual void AddStereotypes(IEnumerable<StereotypeInstance> newStereotypes)
    {
        // Each item goes through AddStereotype(StereotypeInstance), so duplicates by name are
        // skipped.
        if (IsLocked())
        {
            return;
        }

        MarkAsChanged();
        foreach (StereotypeInstance stereotype in newStereotypes)
        {
            AddStereotype(stereotype);
        }
        InvalidateLayoutOfAllInstances();
    }

    /// <summary>
    /// Removes the specified StereotypeInstance from the StereotypeInstances collection.
    /// </summary>
    /// <param name="stereotype">Specific stereotype instance to remove</param>
    public virtual void RemoveStereotypeInstance(StereotypeInstance stereotype)
    {
        if (stereotype == null)
        {
            return;
        }

        if (IsLocked())
        {
            return;
        }

        // Removal uses list membership, not the Name comparison used by the Contains methods.
        if (stereotypeInstances.Contains(stereotype))
        {
            MarkAsChanged();
            stereotypeInstances.Remove(stereotype);
            InvalidateLayoutOfAllInstances();
        }
    }

    /// <summary>
    /// Checks if the supplied instance exists in the collection.
    /// </summary>
    /// <param name="stereotypeInstance">StereotypeInstance to search for.</param>
    /// <returns>True if the instance was found in the collection.</returns>
    public virtual bool ContainsStereotypeInstance(StereotypeInstance stereotypeInstance)
    {
        // Compares by Name, so two different instance objects with the same name count as equal.
        return stereotypeInstances.Any(x => x.Name == stereotypeInstance.Name);
    }

    /// <summary>
    /// Checks if the specified StereotypeInstance subclass exists in the collection.
    /// </summary>
    /// <typeparam name="T">Type of StereotypeInstance to search for.</typeparam>
    public bool ContainsStereotypeInstance<T>() where T : StereotypeInstance
    {
        // Matches on the runtime type, so subclasses of T count as well.
        return stereotypeInstances.Any(x => x is T);
    }

    #endregion

    #endregion

    /// <summary>
    /// Runs after loading. It binds tagged values and associated diagrams, then looks up
    /// modelElementRef in all repositories of the project. It returns false only when a stored
    /// reference cannot be found, and keeps the Uid for another attempt.
    /// </summary>
    internal virtual bool BindReferences(IEnumerable<SysMLField> fields)
    {
        bool result = true;

        TaggedValue.BindTaggedValues(Project, this);
        this.BindAssociatedDiagrams(Project);

        if (!string.IsNullOrWhiteSpace(modelElementRef))
        {
            // Assigns the backing field directly, so binding neither marks the field changed nor
            // notifies.
            modelElement = (IModelElement)Project.FindModelElementInAllRepositories(modelElementRef);
            if (modelElement != null)
            {
                modelElementRef = null;
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    #region IEditableField Implementation
    //---IEditableField---
    /// <summary>
    /// Gets a list of predefined documentation headers to use for override.
    /// </summary>
    /// <returns>List of predefined documentation headers</returns>
    public IList<string> GetPredefinedDocumentationSections()
    {
        return ItemDocumentation.GetDefaultDocumentationSections();
    }

    /// <summary>
    /// Gets the descriptive text of the field.
    /// </summary>
    /// <returns>StructuredString with field contents</returns>
    public virtual StructuredString GetFieldText(IConcreteDiagramElement owner)
    {
        // The base version shows only the name as a Name part. Subclasses can override this for
        // richer text.
        StructuredString structuredString = new StructuredString();
        structuredString.Append(Name, FieldPartType.Name);
        return structuredString;
    }

    /// <summary>
    /// Parses the specified string and sets the name of this field.
    /// </summary>
    /// <param name="definition"></param>
    public virtual void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        // No dependent change is produced, so the memento is always null.
        dependantChangeMemento = null;
        ParseField(project, this, definition);
        return;
    }

    /// <summary>
    /// Parses the specified string as a field for this instance.
    /// </summary>
    /// <param name="definition">Field definition in SysML syntax.</param>
    private SysMLField ParseField(Project project, SysMLField field, string definition)
    {
        // Extract values via RegEx match.
        var regex = new Regex("^(?<Name>[^:{]*)(?:\\s*:\\s*(?<Types>[^:>={]+))?(?:\\s*:>\\s*(?<Subsettings>[^:>={]+))?(?:\\s*:>>\\s*(?<Redefinitions>[^:>={]+))?(?:\\s*(?<IsDefault>default))?(?:\\s*(?<ValueOperator>=|:=)\\s*(?<Value>.*))?(?:\\s*\\{(?<Expression>[^}]+)\\}\\s*)?$", RegexOptions.Compiled);
        // The Name group takes everything before the first ':' or '{'. For example, "mass : Real =
        // 5" gives the name "mass". If the whole pattern fails, as with "a:b:c", the group value
        // is empty and the name becomes empty.
        Match match = regex.Match(definition);

        string attName = match.Groups["Name"].Value.Trim();

        // Only the name is applied. The other captured groups are not used by this base class.
        field.Name = attName;

        return field;
    }

    public virtual FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // The base field accepts every definition.
        return new FieldParsingCheckResult(this, owner, true);
    }

    /// <summary>
    /// Builds the keyword prefix and the name. For example, Kind EntryAction with Name "init" gives
    /// "entry init".
    /// </summary>
    public virtual string GetFieldDisplayString()
    {
        StringBuilder output = new StringBuilder();

        // Kind type
        output.Append(GetFieldPrefix());

        // Name
        output.Append(Name);

        return output.ToString();
    }

    /// <summary>
    /// Each editing action comes back as a command object, not as a direct change, so it goes
    /// through the command framework.
    /// </summary>
    public GarreTix.Common.Commands.Command GetRemoveCommand(bool allowDeleteFromProject)
    {
        return new RemoveSysMLFieldCommand(this);
    }

    public GarreTix.Common.Commands.Command GetMoveUpCommand()
    {
        return new MoveSysMLFieldUpCommand(this);
    }

    public GarreTix.Common.Commands.Command GetMoveDownCommand()
    {
        return new MoveSysMLFieldDownCommand(this);
    }
    #endregion

    /// <summary>
    /// Every keyword ends with a space so the name can follow directly. In the default case, a
    /// field bound to a SysMLDocumentation element gets "doc ", and any other field gets an empty
    /// prefix.
    /// </summary>
    protected virtual string GetFieldPrefix()
    {
        switch (Kind)
        {
            case SysMLCompartmentKind.DoAction:
                return "do ";
            case SysMLCompartmentKind.EntryAction:
                return "entry ";
            case SysMLCompartmentKind.ExitAction:
                return "exit ";
            case SysMLCompartmentKind.AllocatedFrom:
                return "from ";
            case SysMLCompartmentKind.AllocatedTo:
                return "to ";
            case SysMLCompartmentKind.AssumeConstraints:
                return "assume ";
            case SysMLCompartmentKind.Verifies:
                return "verify ";
            case SysMLCompartmentKind.RequireConstraints:
                return "require ";
            case SysMLCompartmentKind.Subject:
                return "subject ";

            default:
                if (modelElement is SysMLDocumentation)
                    return "doc ";
                return "";
        }
    }

    /// <summary>
    /// Indents four spaces per level and adds the lowercased visibility unless it is Undefined. For
    /// example, level 1, a visibility named Public, Kind Subject and Name "vehicle" give "
    /// public subject vehicle;".
    /// </summary>
    public virtual string GetSysMLDefinitionText(int level = 0)
    {
        StringBuilder output = new StringBuilder();
        string spaces = new string(' ', level * 4);
        output.Append(spaces);
        if (Visibility != SysMLVisibilityType.Undefined)
        {
            output.Append(Visibility.Name.ToLower());
            output.Append(" ");
        }
        string kind = GetFieldPrefix();
        // With a prefix, the field writes its own "keyword name;" line. Otherwise it uses the
        // bound SysML element's own definition, and if there is no such element only the
        // indentation and visibility are returned.
        if (!string.IsNullOrWhiteSpace(kind))
        {
            output.Append(kind);
            output.Append(Name);
            output.Append(";");
        }
        else if (modelElement is ISysMLElement sysMLElement)
        {
            output.Append(sysMLElement.GetSysMLDefinitionText());
        }

        return output.ToString();
    }
}
