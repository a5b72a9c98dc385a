using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Common.Utils;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Fields;

/// <summary>
/// The common part of the fields that diagram items hold (attributes, operations, enumeration
/// items, stereotype and tagged-value fields ...): identity, name, owner, project, links,
/// documentation and change tracking. A field reports its changes through its owner's notifier
/// and is locked while its owner is.
/// </summary>
[Serializable]
public abstract class BaseField : IChangeNotifiable, IChangeTrackable, IProjectItemWithLinks, INameAliasedItem, IDocumentable, IElementField, IStyleable, ITaggedValuable
{
    private string name;
    private IIdentifiableProjectItem owner;
    [NonSerialized]
    private Project project;
    private string customID;
    private string hyperLink;
    private string defaultAliasName;
    private AliasCollection nameAliases;
    private List<Diagram> associatedDiagrams = new List<Diagram>();
    private List<string> associatedDiagramRefs = new List<string>();
    private NotifyingList<ItemDocumentation> documentations;
    private NotifyingList<TaggedValue> taggedValues;

    protected BaseField()
    {
        CreationDate = DateTime.Now;
        InitializeLists();
    }

    public string Uid { get; set; }

    public string VersionedEntityId { get; set; }

    public string ObjectUniqueID
    {
        get { return Uid; }
        set { Uid = value; }
    }

    public DateTime CreationDate { get; protected set; }

    /// <summary>The name of the field kind as the project file writes it.</summary>
    public virtual string TypeName => "field";

    public virtual string Name
    {
        get { return name; }
        set
        {
            if (name != value)
            {
                if (IsLocked()) return;
                MarkAsChanged();
                name = value;
                OnPropertyChanged(value, nameof(Name));
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    /// <summary>The element (class, entity, package ...) that holds this field.</summary>
    public IIdentifiableProjectItem Owner
    {
        get { return owner; }
        set { owner = value; }
    }

    /// <summary>Detaches the field from its owner element; it keeps its project.</summary>
    public void ClearOwner()
    {
        project = owner?.Project ?? project;
        owner = null;
    }

    /// <summary>The project of the owner; a field without an owner keeps its own.</summary>
    public virtual Project Project
    {
        get { return owner?.Project ?? project; }
        set { project = value; }
    }

    public ModelElementBase OwnerElement
    {
        get { return (owner as ModelElement)?.Base; }
        set { owner = value?.Model ?? owner; }
    }

    public virtual IElementCompartment OwningCompartment { get; set; }

    public bool IsFilteredOut { get; set; }

    public virtual FieldPartType DefaultFieldPart => FieldPartType.Name;

    public virtual string CustomID
    {
        get { return customID; }
        set
        {
            if (customID != value)
            {
                MarkAsChanged();
                customID = value;
            }
        }
    }

    public virtual string HyperLink
    {
        get { return hyperLink; }
        set
        {
            if (hyperLink != value)
            {
                MarkAsChanged();
                hyperLink = value;
            }
        }
    }

    public virtual string DefaultAliasName
    {
        get { return defaultAliasName; }
        set
        {
            if (defaultAliasName != value)
            {
                MarkAsChanged();
                defaultAliasName = value;
            }
        }
    }

    public virtual AliasCollection NameAliases => nameAliases ??= new AliasCollection();

    public virtual NotifyingList<ItemDocumentation> Documentations
    {
        get { return documentations; }
        set
        {
            if (documentations != value)
            {
                if (IsLocked()) return;
                MarkAsChanged();
                documentations = value;
                OnPropertyChanged(value, nameof(Documentations));
            }
        }
    }

    public virtual IList<string> GetPredefinedDocumentationSections()
    {
        return ItemDocumentation.GetDefaultDocumentationSections();
    }

    #region Tagged values

    public ReadOnlyCollection<TaggedValue> TaggedValues => taggedValues.AsReadOnly();

    /// <summary>True when a tagged value of the tag has the value (or, not exact, contains it), as for model elements.</summary>
    public bool ContainsTaggedValue(string tag, string value, bool checkExactValue = true)
    {
        return taggedValues.Any(x => x.Name == tag && x.Text != null && (checkExactValue ? x.Text == value : x.Text.Contains(value)));
    }

    public void AddTaggedValue(TaggedValue taggedValue)
    {
        InsertTaggedValue(taggedValues.Count, taggedValue);
    }

    public void InsertTaggedValue(int index, TaggedValue taggedValue)
    {
        if (taggedValue == null) return;
        MarkAsChanged();
        taggedValue.Owner = this;
        taggedValues.Insert(index, taggedValue);
    }

    public void AddTaggedValues(IEnumerable<TaggedValue> newTaggedValues)
    {
        foreach (TaggedValue taggedValue in newTaggedValues) AddTaggedValue(taggedValue);
    }

    /// <summary>Replaces the tagged values; null leaves none.</summary>
    public void SetTaggedValues(IEnumerable<TaggedValue> newTaggedValues)
    {
        ClearTaggedValues();
        if (newTaggedValues != null) AddTaggedValues(newTaggedValues.ToList());
    }

    public void RemoveTaggedValue(TaggedValue taggedValue)
    {
        if (taggedValues.Remove(taggedValue)) MarkAsChanged();
    }

    public void ClearTaggedValues()
    {
        if (taggedValues.Count == 0) return;
        MarkAsChanged();
        taggedValues.Clear();
    }

    public string GetTaggedValueText(string tag)
    {
        return TaggedValue.GetTaggedValueText(this, tag);
    }

    public bool HasTaggedValue(string tag)
    {
        return TaggedValue.HasTaggedValue(this, tag);
    }

    #endregion

    #region Lists and copying

    /// <summary>Creates the lists that are still missing; subclasses add theirs.</summary>
    protected virtual void InitializeLists()
    {
        documentations ??= new NotifyingList<ItemDocumentation>(this, nameof(documentations));
        taggedValues ??= new NotifyingList<TaggedValue>(this, nameof(taggedValues));
        associatedDiagrams ??= new List<Diagram>();
        associatedDiagramRefs ??= new List<string>();
    }

    /// <summary>
    /// Copies the common values of another field; with copyId the copy takes the other's
    /// identity too, otherwise it keeps its own.
    /// </summary>
    public virtual void CopyFrom(BaseField other, bool copyId)
    {
        if (other == null) return;
        InitializeLists();
        if (copyId)
        {
            Uid = other.Uid;
            VersionedEntityId = other.VersionedEntityId;
        }
        name = other.name;
        owner = other.owner;
        project = other.project;
        customID = other.customID;
        hyperLink = other.hyperLink;
        defaultAliasName = other.defaultAliasName;
        IsFilteredOut = other.IsFilteredOut;
        style = other.style;
        StyleClass = other.StyleClass;
        associatedDiagrams = new List<Diagram>(other.associatedDiagrams);
        associatedDiagramRefs = new List<string>(other.associatedDiagramRefs);
        documentations.Set(other.documentations.Select(x => x.Clone()), false);
        taggedValues.Set(other.taggedValues.Select(x => x.Clone()), false);
        foreach (TaggedValue taggedValue in taggedValues) taggedValue.Owner = this;
    }

    /// <summary>A new id: a letter, the 32 digits of a new Guid and the current millisecond.</summary>
    protected static string NewUid(string prefix)
    {
        return prefix + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString(CultureInfo.InvariantCulture);
    }

    #endregion

    #region Change tracking and notification

    [NonSerialized]
    private ObjectChangeNotifier ownNotifier;

    /// <summary>The owner's notifier, so that a field's changes travel with its element's.</summary>
    public ObjectChangeNotifier ChangeNotifier => (owner as IChangeNotifiable)?.ChangeNotifier ?? (ownNotifier ??= new ObjectChangeNotifier());

    public ChangeTrackingState ChangeTrackingState { get; set; }

    public IChangeTrackingPrincipal PreviousState { get; set; }

    public virtual void MarkAsChanged()
    {
        if (ChangeTrackingState == ChangeTrackingState.Unchanged)
            ChangeTrackingState = ChangeTrackingState.Changed;
        (owner as IChangeTrackable)?.MarkAsChanged();
        if (owner == null && project != null)
            project.IsChanged = true;
    }

    public bool IsChangeOf(IChangeTrackable item)
    {
        return item is BaseField field && field.Uid == Uid;
    }

    public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
    {
        ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
    }

    /// <summary>A field is locked while its owner is, unless locks are suppressed.</summary>
    public bool IsLocked()
    {
        if (ChangeNotifier.LocksSuppressed) return false;
        return (owner as IChangeNotifiable)?.IsLocked() ?? false;
    }

    /// <summary>Lets every diagram element of the owner lay itself out again.</summary>
    public void InvalidateLayoutOfAllInstances()
    {
        owner?.InvalidateLayoutOfAllInstances();
    }

    public virtual void RegisterReferences() { }

    public virtual void UnregisterReferences() { }

    public bool IsIdentifyingReference(IIdentifiableProjectItem item)
    {
        return item != null && item.Uid == Uid;
    }

    #endregion

    #region Associated diagrams

    public virtual ReadOnlyCollection<Diagram> AssociatedDiagrams => associatedDiagrams.AsReadOnly();

    public void SetAssociatedDiagrams(IEnumerable<Diagram> diagrams)
    {
        MarkAsChanged();
        associatedDiagrams = diagrams == null ? new List<Diagram>() : diagrams.Distinct().ToList();
    }

    public void ClearAssociatedDiagrams()
    {
        if (associatedDiagrams.Count == 0) return;
        MarkAsChanged();
        associatedDiagrams.Clear();
    }

    public void AddAssociatedDiagram(Diagram diagram)
    {
        if (diagram == null || associatedDiagrams.Contains(diagram)) return;
        MarkAsChanged();
        associatedDiagrams.Add(diagram);
    }

    public void AddAssociatedDiagrams(IEnumerable<Diagram> diagrams)
    {
        foreach (Diagram diagram in diagrams) AddAssociatedDiagram(diagram);
    }

    public void RemoveAssociatedDiagram(Diagram diagram)
    {
        if (associatedDiagrams.Remove(diagram)) MarkAsChanged();
    }

    /// <summary>Finds the diagrams whose ids were read from the project file.</summary>
    public void BindAssociatedDiagrams(Project project)
    {
        if (project == null || associatedDiagramRefs.Count == 0) return;
        foreach (string id in associatedDiagramRefs)
        {
            Diagram diagram = project.GetDiagramById(id);
            if (diagram != null && !associatedDiagrams.Contains(diagram)) associatedDiagrams.Add(diagram);
        }
        associatedDiagramRefs.Clear();
    }

    #endregion

    #region IElementField

    /// <summary>Plain fields take the dropped value's text as their name.</summary>
    public virtual void SetValue(object newValue)
    {
        Name = newValue?.ToString();
    }

    public virtual string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element)
    {
        return GetActionNameForRepresentingElementSetting(element?.ModelElement);
    }

    public virtual string GetActionNameForRepresentingElementSetting(IModelElement element)
    {
        return "Set " + element?.Name + " as " + Name;
    }

    public virtual bool CanBeElementDroppedToThisField(IConcreteDiagramElement element)
    {
        return element != null && CanBeElementDroppedToThisField(element.ModelElement);
    }

    public virtual bool CanBeElementDroppedToThisField(IModelElement element) => false;

    public virtual bool CanBeFieldDroppedToThisField(IElementField element) => false;

    public virtual DropElementResult DropElementToThisField(IConcreteDiagramElement element)
    {
        return DropElementToThisField(element?.ModelElement);
    }

    public virtual DropElementResult DropElementToThisField(IModelElement element) => null;

    public virtual DropElementResult DropFieldToThisField(IElementField element) => null;

    public virtual List<IModelElement> GetAllReferencedElements() => new List<IModelElement>();

    /// <summary>
    /// A condition names the field ("Name" or "Name == value"): it holds when the field's name
    /// matches, ignoring case.
    /// </summary>
    public virtual bool IsConditionFulfilled(string condition)
    {
        if (string.IsNullOrWhiteSpace(condition)) return true;
        string expected = condition.Contains("==") ? condition.Substring(condition.IndexOf("==") + 2) : condition;
        return string.Equals(expected.Trim().Trim('"'), Name, StringComparison.OrdinalIgnoreCase);
    }

    #endregion

    #region Style

    private ItemStyle style;

    /// <summary>The field's own style; null while it takes the style of its element.</summary>
    public ItemStyle Style
    {
        get { return style; }
        set
        {
            if (style != value)
            {
                MarkAsChanged();
                style = value;
                InvalidateLayoutOfAllInstances();
            }
        }
    }

    public ItemStyle NativeStyle => style;

    public string StyleClass { get; set; }

    public bool HasDefaultStyle => style == null;

    /// <summary>A field with a style of its own fills its bounds with that style's background.</summary>
    public void DrawBackground(DiagramDrawer drawer, RectangleF bounds)
    {
        if (style != null) drawer.DrawRectangleBackground(style, bounds);
    }

    public void DrawBorder(DiagramDrawer drawer, RectangleF bounds)
    {
        if (style != null) drawer.DrawRectangleBorder(style, bounds);
    }

    /// <summary>The text style the field is written with: its own style's, else the element's.</summary>
    public TextStyle OverrideTextStyle(TextStyle textStyle)
    {
        return style?.TextStyle ?? textStyle;
    }

    public Padding GetPadding(Padding defaultPadding = default)
    {
        return style?.Padding ?? defaultPadding;
    }

    public Padding GetMargin()
    {
        return Padding.Empty;
    }

    #endregion

    #region Saving and loading

    /// <summary>Writes the field into the project file.</summary>
    public virtual void Save(XmlTextWriter xw) { }

    /// <summary>The attributes that every field writes: id, versioned id, name, custom id, link.</summary>
    protected void SaveCommonAttributes(XmlTextWriter xw)
    {
        xw.WriteAttributeString("id", Uid);
        if (!string.IsNullOrEmpty(VersionedEntityId) && VersionedEntityId != Uid)
            xw.WriteAttributeString("vid", VersionedEntityId);
        xw.WriteAttributeString("name", name ?? "");
        if (!string.IsNullOrEmpty(customID)) xw.WriteAttributeString("custom-id", customID);
        if (!string.IsNullOrEmpty(hyperLink)) xw.WriteAttributeString("hyperlink", hyperLink);
        if (!string.IsNullOrEmpty(defaultAliasName)) xw.WriteAttributeString("alias", defaultAliasName);
    }

    /// <summary>The child elements that every field writes: its associated diagrams.</summary>
    protected void SaveCommonElements(XmlTextWriter xw)
    {
        SaveAssociatedDiagrams(xw, associatedDiagrams);
    }

    /// <summary>The ids of the diagrams that a field or a model element is associated with; none writes nothing.</summary>
    internal static void SaveAssociatedDiagrams(XmlTextWriter xw, ICollection<Diagram> associatedDiagrams)
    {
        if (associatedDiagrams.Count == 0) return;
        xw.WriteStartElement("associated-diagrams");
        foreach (Diagram diagram in associatedDiagrams)
        {
            xw.WriteStartElement("diagram");
            xw.WriteAttributeString("id", diagram.Uid);
            xw.WriteEndElement();
        }
        xw.WriteEndElement();
    }

    /// <summary>Reads what SaveCommonAttributes and SaveCommonElements wrote.</summary>
    protected static void LoadCommonFromXElement(Project project, BaseField field, XElement elem)
    {
        field.project = project;
        string id = XmlUtils.GetValue(elem.Attribute("id"));
        if (!string.IsNullOrEmpty(id)) field.Uid = id;
        field.VersionedEntityId = XmlUtils.GetValue(elem.Attribute("vid")) ?? field.Uid;
        field.name = XmlUtils.GetValue(elem.Attribute("name"));
        field.customID = XmlUtils.GetValue(elem.Attribute("custom-id"));
        field.hyperLink = XmlUtils.GetValue(elem.Attribute("hyperlink"));
        field.defaultAliasName = XmlUtils.GetValue(elem.Attribute("alias"));
        XElement diagrams = elem.Element("associated-diagrams");
        if (diagrams != null)
            field.associatedDiagramRefs.AddRange(diagrams.Elements("diagram").Select(x => XmlUtils.GetValue(x.Attribute("id"))).Where(x => x != null));
    }

    #endregion

    public override string ToString()
    {
        return Name;
    }
}
