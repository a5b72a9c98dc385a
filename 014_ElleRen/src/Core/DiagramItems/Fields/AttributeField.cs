/*
 * UML attribute line of a class-like element. Most of its model data lives in the UmlProperty it
 * points to; only the abstract, virtual, type-size and redefinition data sit in its own fields.
 * Setters that change the property mark the field as changed and re-lay out every instance that
 * shows it. Text editing relies on one regex: ParseAttributeIn fills the field from a line, and
 * GetAttributeStructuredString writes it back with field-part tags. Save and GetFromXElement
 * handle the project-file form, and a redefined attribute that is read only by id is resolved
 * later by BindReferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Synchro.Synchronization;
using ElleRen.Types;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// An attribute of a class (or of another element with attributes), shown as one line
/// "+ «stereotype» name : Type[multiplicity] = default". Its model part is a UmlProperty: the
/// name, type, visibility, multiplicity and default value are the property's, and so are its
/// custom id, link and documentation. The line is parsed back from the same notation.
/// </summary>
[Serializable]
public class AttributeField : UmlField, IAttributeField, IEditableField, IMovableField, IRemovableField, ITypedNamedField, IFieldWithAssociatedModelElement, IBasicModifiable, ICompartmentField
{
    /// <summary>
    /// Used both as the element name written by Save and as TypeName.
    /// </summary>
    public const string XmlTagName = "attribute";

    /// <summary>
    /// Holds the name, type, visibility and the other property values; while it is null, most
    /// accessors return defaults and setters do nothing.
    /// </summary>
    private UmlProperty property;
    /// <summary>
    /// These flags and typeSize live on the field itself, so CopyFrom copies them explicitly and
    /// GetFromXElement sets them directly.
    /// </summary>
    private bool isAbstract;
    private bool isVirtual;
    private string typeSize;

    public AttributeField(UmlProperty property)
    {
        // Every new field gets a fresh uid from NewUid with "a", and the same value becomes the
        // versioned entity id.
        Uid = NewUid("a");
        VersionedEntityId = Uid;
        // The property is kept as given, not copied; the copy paths build a new UmlProperty before
        // they chain here.
        this.property = property;
    }

    /// <summary>An attribute on a property that the property parsers hand on as its interface.</summary>
    public AttributeField(Uml.Interfaces.IUmlProperty property) : this((UmlProperty)property)
    {
    }

    /// <summary>
    /// The property is created with a null project and the given name.
    /// </summary>
    public AttributeField(string name) : this(new UmlProperty(null, name))
    {
    }

    public AttributeField(string name, UmlType type, VisibilityType visibility) : this(name)
    {
        Type = type;
        Visibility = visibility;
    }

    /// <summary>A copy with the same identity and a property of its own.</summary>
    public AttributeField(AttributeField attribute) : this(new UmlProperty(attribute.Property))
    {
        // Runs after the chained constructor has already set a fresh uid; passing true lets
        // CopyFrom carry the source's identity over.
        CopyFrom(attribute, true);
    }

    public override string TypeName => XmlTagName;

    public override FieldPartType DefaultFieldPart => FieldPartType.Name;

    /// <summary>The model element of the attribute.</summary>
    public UmlProperty Property
    {
        get { return property; }
        set
        {
            // Swapping the property changes every model value at once, so all instances are laid
            // out again. This setter does not consult IsLocked.
            if (property != value)
            {
                MarkAsChanged();
                property = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>
    /// The property seen as an IModelElement; null when there is none.
    /// </summary>
    public IModelElement AssociatedElement => property;

    public new IElementWithAttributes Owner
    {
        // Reads as null when the owner is not an IElementWithAttributes; a value that is not an
        // IIdentifiableProjectItem is stored as null.
        get { return base.Owner as IElementWithAttributes; }
        set { base.Owner = value as IIdentifiableProjectItem; }
    }

    #region The property's values

    public override string Name
    {
        get { return property?.Name; }
        set
        {
            // With no property, setting the name does nothing. Among this class's setters, only
            // this one checks IsLocked.
            if (property != null && property.Name != value)
            {
                if (IsLocked()) return;
                MarkAsChanged();
                property.Name = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>The element (class, interface ...) that holds the attribute.</summary>
    public IIdentifiableProjectItem AttributeOwner => Owner;

    public UmlType Type
    {
        // Never null: a missing property or a null type reads as UmlType.Void.
        get { return property?.Type ?? UmlType.Void; }
        set
        {
            if (property != null && property.Type != value)
            {
                MarkAsChanged();
                // Null is stored as Void, so the getter and the stored value agree.
                property.Type = value ?? UmlType.Void;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public VisibilityType Visibility
    {
        // A missing visibility reads as Undefined, and a null value is stored as Undefined.
        get { return property?.Visibility ?? VisibilityTypes.Undefined; }
        set
        {
            if (property != null && property.Visibility != value)
            {
                MarkAsChanged();
                property.Visibility = value ?? VisibilityTypes.Undefined;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public string DefaultValue
    {
        get { return property?.DefaultValue; }
        set
        {
            if (property != null && property.DefaultValue != value)
            {
                MarkAsChanged();
                property.DefaultValue = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public string Multiplicity
    {
        get { return property?.Multiplicity; }
        set
        {
            if (property != null && property.Multiplicity != value)
            {
                MarkAsChanged();
                property.Multiplicity = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public Ordering Ordering
    {
        get { return property?.Ordering ?? Ordering.Default; }
        set
        {
            if (property != null && property.Ordering != value)
            {
                MarkAsChanged();
                // Changing the ordering does not call InvalidateLayoutOfAllInstances, although the
                // other property setters here do.
                property.Ordering = value;
            }
        }
    }

    public bool IsDerived
    {
        get { return property?.IsDerived ?? false; }
        set
        {
            if (property != null && property.IsDerived != value)
            {
                MarkAsChanged();
                property.IsDerived = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public bool IsStatic
    {
        get { return property?.IsStatic ?? false; }
        set
        {
            if (property != null && property.IsStatic != value)
            {
                MarkAsChanged();
                property.IsStatic = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public bool IsAbstract
    {
        get { return isAbstract; }
        set
        {
            if (isAbstract != value)
            {
                MarkAsChanged();
                isAbstract = value;
            }
        }
    }

    public bool IsVirtual
    {
        get { return isVirtual; }
        set
        {
            if (isVirtual != value)
            {
                MarkAsChanged();
                isVirtual = value;
            }
        }
    }

    public string TypeSize
    {
        get { return typeSize; }
        set
        {
            if (typeSize != value)
            {
                MarkAsChanged();
                typeSize = value;
            }
        }
    }

    public bool TypeSizeSupported => false;

    public override string CustomID
    {
        // With a property present, the values are read from and written to the property. The base
        // value is read only when the property is absent or holds null, but writes still go to the
        // property.
        get { return property?.CustomID ?? base.CustomID; }
        set { if (property == null) base.CustomID = value; else property.CustomID = value; }
    }

    public override string HyperLink
    {
        get { return property?.HyperLink ?? base.HyperLink; }
        set { if (property == null) base.HyperLink = value; else property.HyperLink = value; }
    }

    public override NotifyingList<ItemDocumentation> Documentations
    {
        get { return property?.Documentations ?? base.Documentations; }
        set { if (property == null) base.Documentations = value; else property.Documentations = value; }
    }

    #endregion

    #region Text notation

    /// <summary>
    /// Visibility, stereotypes, "_ " for static and "/" for derived, the name, an optional
    /// [multiplicity] after the name or the type, ": Type" and "= default"; every part may be left
    /// out, so any text matches.
    /// </summary>
    private static readonly Regex attributeRegex = new Regex(
        @"^\s*(?<Visibility>[+\-~#])?\s*(?:(?:<<|«)(?<Stereotypes>[^>»]*)(?:>>|»))?\s*(?<Static>_ +)?(?<Derived>/)?\s*" +
        @"(?<Name>[^:=\[]*?)\s*(?:\[(?<Multiplicity>[^\]]*)\])?\s*" +
        @"(?::\s*(?<Type>[^=\[]*?)\s*(?:\[(?<Multiplicity>[^\]]*)\])?)?\s*(?:=\s*(?<DefaultValue>.*?))?\s*$");

    /// <summary>
    /// Gives the shared regex, so that other code can match attribute notation the same way.
    /// </summary>
    public static Regex GetAttributeRegex()
    {
        return attributeRegex;
    }

    public static AttributeField ParseAttribute(Project project, string text)
    {
        // Parses into a new attribute whose property belongs to the given project and starts with
        // an empty name.
        return ParseAttributeIn(project, new AttributeField(new UmlProperty(project, "")), text);
    }

    /// <summary>
    /// Sets the attribute from its notation. Stereotypes and type are replaced by what the text
    /// names (no type: void); visibility, static and derived change only where the text gives
    /// them. A multiplicity may end with "ordered" or "unordered"; empty brackets mean "*".
    /// </summary>
    public static AttributeField ParseAttributeIn(Project project, AttributeField attribute, string text)
    {
        // Null text is matched as empty. Every part of the pattern is optional, so the match
        // always succeeds, and groups that were not matched give empty values.
        Match match = attributeRegex.Match(text ?? "");
        // For example, "+ count : int[0..1] = 0" gives the name "count", visibility "+", type
        // "int", multiplicity "0..1" and default "0".
        attribute.Name = match.Groups["Name"].Value.Trim();

        // Stereotypes are always replaced, so text without «...» clears them.
        attribute.SetStereotypes(FieldNotation.ParseStereotypes(match.Groups["Stereotypes"].Value));

        // These three can only be switched on here; for example, removing "/" from the text leaves
        // an attribute that is already derived still derived.
        if (match.Groups["Visibility"].Success)
            attribute.Visibility = VisibilityType.Parse(match.Groups["Visibility"].Value);
        if (match.Groups["Static"].Success)
            attribute.IsStatic = true;
        if (match.Groups["Derived"].Success)
            attribute.IsDerived = true;

        string typeName = match.Groups["Type"].Value.Trim();
        // Without a project, the type is Void even when the text names one. With a project, the
        // name is looked up with the flag true, whereas CheckParsing passes false.
        attribute.Type = typeName.Length == 0 || project == null ? UmlType.Void : project.TypeManager.GetTypeByName(typeName, true);

        // The group appears twice in the pattern, after the name and after the type. .NET gathers
        // both captures into one group, and Value is the last capture.
        Group multiplicity = match.Groups["Multiplicity"];
        if (multiplicity.Success)
        {
            // Examples: "0..* ordered" gives Ordered and "0..*"; "ordered" alone gives Ordered and
            // "*"; empty brackets give Default and "*".
            string value = multiplicity.Value.Trim();
            Ordering ordering = Ordering.Default;
            // "unordered" also ends with "ordered", so it is tested first.
            if (value.EndsWith("unordered"))
            {
                ordering = Ordering.Unordered;
                value = value.Substring(0, value.Length - "unordered".Length).Trim();
            }
            else if (value.EndsWith("ordered"))
            {
                ordering = Ordering.Ordered;
                value = value.Substring(0, value.Length - "ordered".Length).Trim();
            }
            attribute.Ordering = ordering;
            attribute.Multiplicity = value.Length == 0 ? "*" : value;
        }
        else
        {
            // Without brackets, the multiplicity and ordering are both cleared.
            attribute.Multiplicity = "";
            attribute.Ordering = Ordering.Default;
        }

        // Everything after "=" becomes the default, without trailing spaces; with no "=", the
        // default is set to empty.
        attribute.DefaultValue = match.Groups["DefaultValue"].Value.Trim();
        return attribute;
    }

    public StructuredString GetAttributeStructuredString(bool withVisibility)
    {
        var text = new StructuredString();
        if (withVisibility && Visibility != null && !string.IsNullOrEmpty(Visibility.Symbol))
        {
            text.Append(Visibility.Symbol, FieldPartType.Visibility);
            text.Append(" ");
        }
        FieldNotation.AppendStereotypes(text, Stereotypes);
        // The derived "/" goes directly before the name, where the regex looks for it.
        if (IsDerived) text.Append("/");
        text.Append(Name, FieldPartType.Name);
        // A Void type is left out, so an attribute without a type shows only its name.
        if (Type != null && Type != UmlType.Void)
        {
            text.Append(" : ", FieldPartType.TypeSeparator);
            text.Append(Type.Name, FieldPartType.Type);
        }
        // The multiplicity follows the type, not the name. For example, "items" of type List with
        // "*" and Ordered gives "items : List[* ordered]", which parses back to the same values.
        if (!string.IsNullOrEmpty(Multiplicity))
        {
            text.Append("[");
            string ordering = Ordering == Ordering.Ordered ? " ordered" : Ordering == Ordering.Unordered ? " unordered" : "";
            text.Append(Multiplicity + ordering, FieldPartType.Multiplicity);
            text.Append("]");
        }
        if (!string.IsNullOrEmpty(DefaultValue))
        {
            text.Append(" = ", FieldPartType.AssignmentSymbol);
            text.Append(DefaultValue, FieldPartType.DefaultValue);
        }
        return text;
    }

    public string GetAttributeString(bool withVisibility)
    {
        return GetAttributeStructuredString(withVisibility).ToString();
    }

    public override string ToString()
    {
        return GetAttributeString(true);
    }

    #endregion

    #region IEditableField

    /// <summary>
    /// Display and edit text are the same; the owner argument is not used.
    /// </summary>
    public StructuredString GetFieldText(IConcreteDiagramElement owner)
    {
        return GetAttributeStructuredString(true);
    }

    public StructuredString GetEditString()
    {
        return GetAttributeStructuredString(true);
    }

    public string GetMainText()
    {
        return Name;
    }

    public int GetFieldIndex()
    {
        // Returns -1 when the field has no owner.
        return Owner?.GetIndexOf(this) ?? -1;
    }

    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
    {
        dependantChangeMemento = null;
        ParseAttributeIn(project, this, definition);
    }

    /// <summary>The text can always be parsed; a type the project lacks is reported, so that the editor offers to create it.</summary>
    public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
    {
        // Starts as a pass. Only a non-empty type name that is not found adds an error, and with
        // no project every named type is reported as unknown.
        var result = new FieldParsingCheckResult(this, owner, true);
        // Uses the same regex as ParseAttributeIn, so the type checked is the one parsing would
        // pick.
        string typeName = attributeRegex.Match(definition ?? "").Groups["Type"].Value.Trim();
        if (typeName.Length > 0 && project?.TypeManager.GetTypeByName(typeName, false) == null)
            result.AddError(new FieldParsingError(FieldParsingErrorType.UnknownType, typeName, "Type"));
        return result;
    }

    public IEditableField GetCopy()
    {
        return GetCopy(false);
    }

    /// <summary>A copy with an identity and a property of its own.</summary>
    public IEditableField GetCopy(bool deepCopy)
    {
        // deepCopy is not used. Passing copyId as false keeps the new uid, unlike the copy
        // constructor.
        var copy = new AttributeField(new UmlProperty(property));
        copy.CopyFrom(this, false);
        return copy;
    }

    public void ClearOwner()
    {
        // Goes straight to base.Owner, bypassing the typed Owner setter.
        base.Owner = null;
    }

    public override void CopyFrom(BaseField other, bool copyId)
    {
        base.CopyFrom(other, copyId);
        if (other is AttributeField attribute)
        {
            // Copied straight into the fields, so these values do not mark the copy as changed.
            // The redefined attribute is shared, not copied.
            isAbstract = attribute.isAbstract;
            isVirtual = attribute.isVirtual;
            typeSize = attribute.typeSize;
            redefinedAttribute = attribute.redefinedAttribute;
            redefinedAttributeRef = attribute.redefinedAttributeRef;
        }
    }

    #endregion

    #region References

    /// <summary>
    /// The resolved redefinition target. While only the id read from the file is known,
    /// redefinedAttributeRef holds that id and this field may be null.
    /// </summary>
    private AttributeField redefinedAttribute;
    private string redefinedAttributeRef;

    /// <summary>The attribute of a super class that this one redefines, or null.</summary>
    public AttributeField Redefines
    {
        get { return redefinedAttribute; }
        set
        {
            if (redefinedAttribute != value)
            {
                MarkAsChanged();
                redefinedAttribute = value;
                // Setting a target directly drops any id still waiting to be bound.
                redefinedAttributeRef = null;
            }
        }
    }

    /// <summary>True while the redefined attribute is known only by the id read from the project file.</summary>
    public bool IsBindingNeeded()
    {
        return redefinedAttributeRef != null;
    }

    /// <summary>
    /// Finds the redefined attribute among the given ones (a super class's) and binds the tagged
    /// values; false when the redefined attribute is not among them, whose id is kept to try again.
    /// </summary>
    public bool BindReferences(IEnumerable<AttributeField> attributes)
    {
        // Tagged values are bound on every call, even when the redefinition is already resolved.
        TaggedValue.BindTaggedValues(Project, this);
        if (redefinedAttributeRef == null) return true;
        // Matches by Uid. A null list finds nothing, so the method returns false and keeps the id.
        AttributeField found = attributes?.FirstOrDefault(x => x.Uid == redefinedAttributeRef);
        if (found == null) return false;
        redefinedAttribute = found;
        redefinedAttributeRef = null;
        return true;
    }

    #endregion

    #region Commands

    public GarreTix.Common.Commands.Command GetMoveUpCommand()
    {
        // The first field stays at 0. With no owner, GetFieldIndex gives -1, and Max raises the
        // target to 0.
        return new MoveAttributeCommand(this, Owner, Math.Max(GetFieldIndex() - 1, 0));
    }

    public GarreTix.Common.Commands.Command GetMoveDownCommand()
    {
        // No upper bound is applied here; for example, the last field at index 4 asks for index 5.
        return new MoveAttributeCommand(this, Owner, GetFieldIndex() + 1);
    }

    public GarreTix.Common.Commands.Command GetRemoveCommand(bool allowDeleteFromProject)
    {
        // allowDeleteFromProject is not used.
        return new RemoveAttributeCommand(this);
    }

    /// <summary>Sets the type (and size) and gives what undoes it.</summary>
    public BasicMemento ChangeType(UmlType newType, string size = null)
    {
        // The memento is created before anything changes, so it is made while the old type and
        // size are still in place.
        var memento = new TypedFieldMemento(this);
        Type = newType;
        // A null size leaves the current type size unchanged.
        if (size != null) TypeSize = size;
        return memento;
    }

    #endregion

    #region Project file

    /// <summary>
    /// Writes an "attribute" element: id, name, type (name and id), visibility, the flags,
    /// default value, multiplicity and ordering, then stereotypes and documentation.
    /// </summary>
    public override void Save(XmlTextWriter xw)
    {
        xw.WriteStartElement(XmlTagName);
        xw.WriteAttributeString("id", Uid);
        // property-id is written only when there is a property; on loading, a missing property-id
        // falls back to the field id.
        if (property != null) xw.WriteAttributeString("property-id", property.Uid);
        xw.WriteAttributeString("name", Name ?? "");
        xw.WriteAttributeString("type", Type?.Name ?? "");
        xw.WriteAttributeString("type-id", Type?.Id ?? "");
        xw.WriteAttributeString("visibility", Visibility?.Name ?? "");
        // abstract, virtual and static are always written, and derived only when true; on reading,
        // any value other than BoolTrue counts as false.
        xw.WriteAttributeString("abstract", IsAbstract ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        xw.WriteAttributeString("virtual", IsVirtual ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        xw.WriteAttributeString("static", IsStatic ? XmlUtils.BoolTrue : XmlUtils.BoolFalse);
        if (IsDerived) xw.WriteAttributeString("derived", XmlUtils.BoolTrue);
        if (!string.IsNullOrEmpty(DefaultValue)) xw.WriteAttributeString("default-value", DefaultValue);
        if (!string.IsNullOrEmpty(Multiplicity)) xw.WriteAttributeString("multiplicity", Multiplicity);
        // Written as the lower-case enum name, for example "ordered"; Default is not written.
        if (Ordering != Ordering.Default) xw.WriteAttributeString("ordering", Ordering.ToString().ToLowerInvariant());
        if (!string.IsNullOrEmpty(TypeSize)) xw.WriteAttributeString("type-size", TypeSize);
        if (!string.IsNullOrEmpty(CustomID)) xw.WriteAttributeString("custom-id", CustomID);
        if (!string.IsNullOrEmpty(HyperLink)) xw.WriteAttributeString("hyperlink", HyperLink);
        // An id that is not yet bound is saved as it is, so a redefinition survives a save made
        // before BindReferences succeeds.
        string redefines = redefinedAttribute?.Uid ?? redefinedAttributeRef;
        if (!string.IsNullOrEmpty(redefines)) xw.WriteAttributeString("redefines", redefines);
        FieldNotation.SaveStereotypes(xw, Stereotypes);
        TaggedValue.SaveTaggedValues(xw, this);
        ItemDocumentation.SaveDocumentations(xw, Documentations);
        xw.WriteEndElement();
    }

    /// <summary>Reads what Save wrote.</summary>
    public static AttributeField GetFromXElement(Project project, XElement elem)
    {
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        // The property takes the saved property id, or the field id when the file has no
        // property-id.
        var property = new UmlProperty(project, XmlUtils.GetValue(elem.Attribute("name")) ?? "", XmlUtils.GetValue(elem.Attribute("property-id")) ?? id);
        var attribute = new AttributeField(property);
        // An empty or missing id keeps the fresh uid from the constructor.
        if (!string.IsNullOrEmpty(id)) attribute.Uid = attribute.VersionedEntityId = id;
        // Looks the type up by id and name, creating one when it is missing; with no project, the
        // type is Void.
        attribute.Type = project?.TypeManager.GetTypeOrCreateNew(XmlUtils.GetValue(elem.Attribute("type-id")), XmlUtils.GetValue(elem.Attribute("type"))) ?? UmlType.Void;
        attribute.Visibility = VisibilityType.ParseVisibilityByName(XmlUtils.GetValue(elem.Attribute("visibility")));
        // These go straight to the fields, while static, derived and the others go through
        // setters, which act only because the property was just created.
        attribute.isAbstract = XmlUtils.GetValue(elem.Attribute("abstract")) == XmlUtils.BoolTrue;
        attribute.isVirtual = XmlUtils.GetValue(elem.Attribute("virtual")) == XmlUtils.BoolTrue;
        attribute.IsStatic = XmlUtils.GetValue(elem.Attribute("static")) == XmlUtils.BoolTrue;
        attribute.IsDerived = XmlUtils.GetValue(elem.Attribute("derived")) == XmlUtils.BoolTrue;
        attribute.DefaultValue = XmlUtils.GetValue(elem.Attribute("default-value"));
        attribute.Multiplicity = XmlUtils.GetValue(elem.Attribute("multiplicity"));
        // A missing ordering is parsed from an empty string and falls back to Default.
        attribute.Ordering = Parsers.ParseEnum(XmlUtils.GetValue(elem.Attribute("ordering")) ?? "", Ordering.Default);
        attribute.typeSize = XmlUtils.GetValue(elem.Attribute("type-size"));
        attribute.CustomID = XmlUtils.GetValue(elem.Attribute("custom-id"));
        attribute.HyperLink = XmlUtils.GetValue(elem.Attribute("hyperlink"));
        FieldNotation.LoadStereotypes(attribute, elem);
        // Only the id is kept here; BindReferences resolves it against the super class's
        // attributes later.
        attribute.redefinedAttributeRef = XmlUtils.GetValue(elem.Attribute("redefines"));
        attribute.SetTaggedValues(TaggedValue.GetTaggedValuesFromXElement(project, attribute, elem.Element("tagged-values")));
        attribute.Documentations?.Set(ItemDocumentation.LoadDocumentations(elem), false);
        return attribute;
    }

    #endregion
}
