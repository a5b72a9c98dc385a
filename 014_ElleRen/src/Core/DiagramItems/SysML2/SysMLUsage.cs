/*
 * Keeps a usage's feature flags, direction, bounds, value and the elements that type it, that it
 * subsets or that it redefines. Property setters check the lock, mark the element changed and
 * raise a change notice. SaveDetail writes all of this into one "usage" element, using uids for
 * references, and SetDetailsFromXElement reads it back into plain fields and pending uid strings.
 * BindToEntities must run after the whole project is read, and it can be called again until it
 * returns true.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 usages: the feature flags, direction, multiplicity, typing definitions,
/// subsettings, redefinitions and value that ISysMLUsage names, and the SysML fields it shows,
/// saved with the usage and bound to the project's elements after a load.
/// </summary>
public abstract class SysMLUsage<T> : SysMLElement<T>, ISysMLUsage, IBindableFromProject where T : IConcreteDiagramElement
{
    /// <summary>
    /// Each flag is saved only when true, under the name that Flags pairs it with, and it reads
    /// back as false when that attribute is absent.
    /// </summary>
    private bool isReference, isVariation, isVariant, isAbstract, isNonUnique, isOrdered, isReadOnly, isDerived, isEnd;
    private bool isInitialValue, isDefaultValue;
    private SysMLFeatureDirection featureDirection;
    /// <summary>
    /// Bounds and value are kept as the text entered, not parsed, and empty text is left out of the
    /// file.
    /// </summary>
    private string lowerBound, upperBound, value;
    private List<UmlType> definitions = [];
    private List<ISysMLUsage> subsettings = [];
    private List<ISysMLUsage> redefinitions = [];
    /// <summary>
    /// Element references: SaveDetail writes only their uids, and BindToEntities fills them from
    /// the pending uids below.
    /// </summary>
    private ISysMLUsage lowerBoundUsage, upperBoundUsage;
    private IIdentifiableProjectItem valueReference;
    // uids read from the file, resolved in BindToEntities once the whole project is read
    private List<string> subsettingRefs, redefinitionRefs;
    /// <summary>
    /// Each is set to null once its element is found, so a later bind call does not look it up
    /// again.
    /// </summary>
    private string lowerBoundRef, upperBoundRef, valueRef;

    public override bool HasStereotypes => true;

    protected SysMLUsage()
    {
    }

    protected SysMLUsage(Project project, string name) : base(project, name)
    {
    }

    protected SysMLUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// An equal value or a locked element changes nothing. Otherwise the element is marked changed
    /// before the field is set, and the notice carries the calling property's name. List fields
    /// compare by reference, so a fresh list always counts as a change.
    /// </summary>
    private void Set<V>(ref V field, V newValue, [CallerMemberName] string propertyName = "")
    {
        if (!EqualityComparer<V>.Default.Equals(field, newValue) && !IsLocked())
        {
            MarkAsChanged();
            field = newValue;
            OnPropertyChanged(newValue, propertyName);
        }
    }

    [Comparable] [ModelPart] public bool IsReference { get => isReference; set => Set(ref isReference, value); }
    [Comparable] [ModelPart] public bool IsVariation { get => isVariation; set => Set(ref isVariation, value); }
    [Comparable] [ModelPart] public bool IsVariant { get => isVariant; set => Set(ref isVariant, value); }
    [Comparable] [ModelPart] public bool IsAbstract { get => isAbstract; set => Set(ref isAbstract, value); }
    [Comparable] [ModelPart] public bool IsNonUnique { get => isNonUnique; set => Set(ref isNonUnique, value); }
    [Comparable] [ModelPart] public bool IsOrdered { get => isOrdered; set => Set(ref isOrdered, value); }
    [Comparable] [ModelPart] public bool IsReadOnly { get => isReadOnly; set => Set(ref isReadOnly, value); }
    [Comparable] [ModelPart] public bool IsDerived { get => isDerived; set => Set(ref isDerived, value); }
    [Comparable] [ModelPart] public bool IsEnd { get => isEnd; set => Set(ref isEnd, value); }
    [Comparable] [ModelPart] public SysMLFeatureDirection FeatureDirection { get => featureDirection; set => Set(ref featureDirection, value); }
    [Comparable] [ModelPart] public string LowerBound { get => lowerBound; set => Set(ref lowerBound, value); }
    [Comparable] [ModelPart] public string UpperBound { get => upperBound; set => Set(ref upperBound, value); }
    public ISysMLUsage LowerBoundUsage { get => lowerBoundUsage; set => Set(ref lowerBoundUsage, value); }
    public ISysMLUsage UpperBoundUsage { get => upperBoundUsage; set => Set(ref upperBoundUsage, value); }
    [Comparable] [ModelPart] public string Value { get => value; set => Set(ref this.value, value); }
    [Comparable] [ModelPart] public bool IsInitialValue { get => isInitialValue; set => Set(ref isInitialValue, value); }
    [Comparable] [ModelPart] public bool IsDefaultValue { get => isDefaultValue; set => Set(ref isDefaultValue, value); }
    public IIdentifiableProjectItem ValueReference { get => valueReference; set => Set(ref valueReference, value); }

    public ReadOnlyCollection<UmlType> Definitions
    {
        get => definitions.AsReadOnly();
        set => SetTypes(value ?? Enumerable.Empty<UmlType>());
    }

    public ReadOnlyCollection<ISysMLUsage> Subsettings
    {
        get => subsettings.AsReadOnly();
        // The given collection is copied into a new list, and null stores an empty one.
        set => Set(ref subsettings, value?.ToList() ?? []);
    }

    public ReadOnlyCollection<ISysMLUsage> Redefinitions
    {
        get => redefinitions.AsReadOnly();
        set => Set(ref redefinitions, value?.ToList() ?? []);
    }

    /// <summary>
    /// The first typing definition's element: the definition that a usage of one type is typed by.
    /// </summary>
    protected IModelElement TypingElement
    {
        get => definitions.FirstOrDefault()?.ReferencedElement;
        // Setting replaces every definition with at most one, built from the element; null clears
        // them all.
        set => SetTypes(value is null ? [] : [new UmlType(value)]);
    }

    public void AddType(UmlType type)
    {
        // A null type or a locked element is ignored; otherwise a new list with the type at the
        // end goes to SetTypes.
        if (type is not null && !IsLocked())
            SetTypes(definitions.Append(type).ToList());
    }

    public void RemoveType(UmlType type)
    {
        // SetTypes runs only when the type is present, so removing an absent type marks nothing
        // changed.
        if (definitions.Contains(type))
            SetTypes(definitions.Where(x => x != type).ToList());
    }

    public void SetTypes(IEnumerable<UmlType> types)
    {
        if (IsLocked())
            return;
        // Unlike Set, this marks the element changed and notifies even when the new types equal
        // the old ones.
        MarkAsChanged();
        definitions = types.Where(x => x is not null).ToList();
        OnPropertyChanged(definitions, nameof(Definitions));
    }

    /// <summary>
    /// Name compartment text: the alias in angle marks, the name, then ": " and the definitions.
    /// </summary>
    public virtual string GetNameCompartmentDefinition(string alias)
    {
        var text = string.IsNullOrEmpty(alias) ? Name : "<" + alias + "> " + Name;
        // For alias a, name p and definitions A and B, the text is "<a> p : A, B"; with no alias
        // and no definitions it is just the name.
        return definitions.Count == 0 ? text : text + " : " + string.Join(", ", definitions.Select(x => x.Name));
    }

    /// <summary>
    /// The usages of the project, this one aside, that a value may refer to.
    /// </summary>
    public List<IIdentifiableProjectItem> GetPossibleDefaultValues()
    {
        // Without a project the list is empty; the cast to object makes the comparison with this
        // usage a reference check.
        return Project?.GetAllModelElementsInProject().Where(x => x is ISysMLUsage && x != (object)this)
            .Cast<IIdentifiableProjectItem>().ToList() ?? [];
    }

    public abstract string GetSysMLElementTextDefinitionName();

    /// <summary>
    /// The usage in SysML textual notation, indented by four spaces a level.
    /// </summary>
    public virtual string GetSysMLDefinitionText(int level = 0)
    {
        // For level 1, a reference usage with keyword part, name w, definition Wheel and value 4
        // marked default, the text is four spaces followed by "ref part w : Wheel default = 4;".
        var text = new string(' ', level * 4) + (isReference ? "ref " : "") + GetSysMLElementTextDefinitionName() + " " + Name;
        if (definitions.Count > 0)
            text += " : " + string.Join(", ", definitions.Select(x => x.Name));
        if (!string.IsNullOrEmpty(value))
            text += (isDefaultValue ? " default = " : isInitialValue ? " := " : " = ") + value;
        return text + ";" + Environment.NewLine;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        // All attributes of this element must be written before its first child, since the writer
        // accepts attributes only while the start tag is open.
        xw.WriteStartElement("usage");
        foreach (var (name, flag) in Flags())
            if (flag)
                xw.WriteAttributeString(name, "true");
        // The default direction is left out, and it is also what a failed parse gives back on
        // load.
        if (featureDirection != default)
            xw.WriteAttributeString("direction", featureDirection.ToString());
        WriteIfSet(xw, "lower", lowerBound);
        WriteIfSet(xw, "upper", upperBound);
        WriteIfSet(xw, "lower-ref", lowerBoundUsage?.Uid);
        WriteIfSet(xw, "upper-ref", upperBoundUsage?.Uid);
        WriteIfSet(xw, "value", value);
        WriteIfSet(xw, "value-ref", valueReference?.Uid);
        foreach (var type in definitions)
        {
            xw.WriteStartElement("definition");
            xw.WriteAttributeString("name", type.Name);
            WriteIfSet(xw, "ref", type.ReferencedElement?.Uid);
            xw.WriteEndElement();
        }
        foreach (var usage in subsettings)
            WriteReference(xw, "subsets", usage);
        foreach (var usage in redefinitions)
            WriteReference(xw, "redefines", usage);
        // The SysML fields are nested in the usage element, which the load side passes to
        // LoadSysMLFields.
        SaveSysMLFields(xw);
        xw.WriteEndElement();
    }

    /// <summary>
    /// These attribute names must match the ones read back in SetDetailsFromXElement.
    /// </summary>
    private (string, bool)[] Flags() =>
    [
        ("reference", isReference), ("variation", isVariation), ("variant", isVariant), ("abstract", isAbstract),
        ("nonunique", isNonUnique), ("ordered", isOrdered), ("readonly", isReadOnly), ("derived", isDerived),
        ("end", isEnd), ("initial", isInitialValue), ("default", isDefaultValue),
    ];

    private static void WriteIfSet(XmlTextWriter xw, string name, string text)
    {
        if (!string.IsNullOrEmpty(text))
            xw.WriteAttributeString(name, text);
    }

    private static void WriteReference(XmlTextWriter xw, string name, ISysMLUsage usage)
    {
        xw.WriteStartElement(name);
        xw.WriteAttributeString("ref", usage.Uid);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var u = elem?.Element("usage");
        // Without a usage element, every field keeps its current value.
        if (u is null)
            return;
        bool Flag(string name) => XmlUtils.GetValue(u.Attribute(name)) == "true";
        isReference = Flag("reference");
        isVariation = Flag("variation");
        isVariant = Flag("variant");
        isAbstract = Flag("abstract");
        isNonUnique = Flag("nonunique");
        isOrdered = Flag("ordered");
        isReadOnly = Flag("readonly");
        isDerived = Flag("derived");
        isEnd = Flag("end");
        isInitialValue = Flag("initial");
        isDefaultValue = Flag("default");
        Enum.TryParse(XmlUtils.GetValue(u.Attribute("direction")), out featureDirection);
        lowerBound = XmlUtils.GetValue(u.Attribute("lower"));
        upperBound = XmlUtils.GetValue(u.Attribute("upper"));
        value = XmlUtils.GetValue(u.Attribute("value"));
        lowerBoundRef = XmlUtils.GetValue(u.Attribute("lower-ref"));
        upperBoundRef = XmlUtils.GetValue(u.Attribute("upper-ref"));
        valueRef = XmlUtils.GetValue(u.Attribute("value-ref"));
        // Definitions come back with only a name and a target uid; BindToEntities looks up the
        // target.
        definitions = u.Elements("definition").Select(x => new UmlType(XmlUtils.GetValue(x.Attribute("name")))
            { ReferencedModelElementId = XmlUtils.GetValue(x.Attribute("ref")) }).ToList();
        // Only uids are held here, because the usages they name may not have been read yet.
        subsettingRefs = u.Elements("subsets").Select(x => XmlUtils.GetValue(x.Attribute("ref"))).ToList();
        redefinitionRefs = u.Elements("redefines").Select(x => XmlUtils.GetValue(x.Attribute("ref"))).ToList();
        LoadSysMLFields(reader.Project, u);
    }

    /// <summary>
    /// Resolves what the file names by uid; false while an element is not found yet.
    /// </summary>
    public virtual bool BindToEntities(Project project)
    {
        var bound = true;
        // Looks up one uid. An empty uid gives null and leaves bound as it is. A hit clears the
        // uid so no later call repeats the lookup. A miss sets bound to false and keeps the uid
        // for a retry.
        IModelElement Find(ref string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            var found = project.FindModelElementInAllRepositories(id);
            if (found is null)
                bound = false;
            else
                id = null;
            return found;
        }
        // ??= keeps an element that is already set, whether by an earlier call or by a setter.
        lowerBoundUsage ??= Find(ref lowerBoundRef) as ISysMLUsage;
        upperBoundUsage ??= Find(ref upperBoundRef) as ISysMLUsage;
        valueReference ??= Find(ref valueRef);
        foreach (var type in definitions.Where(x => x.ReferencedElement is null))
        {
            // A copy is passed, so Find clears only the copy and the definition keeps its target
            // uid, which also becomes its Id.
            var id = type.ReferencedModelElementId;
            if ((type.ReferencedElement = Find(ref id)) is not null)
                type.Id = type.ReferencedModelElementId;
        }
        // BindAll adds nothing until every uid resolves and clears the uids once they do, so
        // repeated calls never add a usage twice.
        subsettings.AddRange(BindAll(project, ref subsettingRefs, ref bound));
        redefinitions.AddRange(BindAll(project, ref redefinitionRefs, ref bound));
        return bound;
    }

    private static List<ISysMLUsage> BindAll(Project project, ref List<string> ids, ref bool bound)
    {
        if (ids is null)
            return [];
        var found = ids.Select(project.FindModelElementInAllRepositories).OfType<ISysMLUsage>().ToList();
        // A uid that is not found, or that names something other than a usage, leaves fewer
        // results. With three uids and two found, nothing is added, bound turns false and the uids
        // stay for the next call.
        if (found.Count < ids.Count)
        {
            bound = false;
            return [];
        }
        ids = null;
        return found;
    }
}
