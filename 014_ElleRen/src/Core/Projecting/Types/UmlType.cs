using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// The type of an attribute, a parameter, an operation's result or a usage: a named type of a type
/// set (int, string ...), or a model element of the project (a class, an enumeration ...) that
/// it references.
/// </summary>
public class UmlType
{
    /// <summary>
    /// The empty type: an element with no type holds this one.
    /// </summary>
    public static readonly UmlType Void = new UmlType("");

    public UmlType(string name)
    {
        Name = name ?? "";
        Id = Name;
    }

    /// <summary>
    /// A type that references a model element; it takes the element's name and uid.
    /// </summary>
    public UmlType(IModelElement element) : this(element?.Name)
    {
        ReferencedElement = element;
        if (element != null)
            Id = element.Uid;
    }

    public string Name { get; set; }

    public string Id { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// The size that an attribute of the type gets when none is given (255 for a varchar, say).
    /// </summary>
    public string DefaultSize { get; set; }

    /// <summary>
    /// The name qualified by its type set ("SQL Server.varchar"), or the full name of the
    /// element the type stands for; the name alone for a type of no set.
    /// </summary>
    public string FullName =>
        ReferencedElement?.FullName ?? (ParentTypeSet != null ? ParentTypeSet.Name + "." + Name : Name);

    /// <summary>
    /// The model element that the type stands for, or null for a type of a type set.
    /// </summary>
    public IModelElement ReferencedElement { get; set; }

    /// <summary>
    /// The uid of the referenced element, kept until the element is found after a load or an import.
    /// </summary>
    public string ReferencedModelElementId { get; set; }

    /// <summary>
    /// The type set that holds the type, or null.
    /// </summary>
    public TypeSet ParentTypeSet { get; set; }

    /// <summary>
    /// The types bound to the type's template parameters (the T of List&lt;T&gt;).
    /// </summary>
    public List<UmlType> TemplateParameters { get; } = new List<UmlType>();

    /// <summary>
    /// The parameters (pointer, nullable, length ...) that the type has switched on.
    /// </summary>
    public List<ChosenTypeParameter> Parameters { get; } = new List<ChosenTypeParameter>();

    public bool HasParameterWithMeaning(TypeParameterMeaning meaning) => Parameters.Any(x => x.Parameter?.Meaning == meaning);

    public bool HasEnabledParameter(TypeParameter parameter) => Parameters.Any(x => x.Parameter == parameter);

    /// <summary>
    /// The type of the type set that this one adds parameters to ("varchar" for "varchar(50)"), or null.
    /// </summary>
    public UmlType BaseType { get; set; }

    private string commonTypeId;

    /// <summary>
    /// The language-neutral type (CommonType) that the type stands for: the one its type set names,
    /// else its base type's, else the common type of its own name; null for none.
    /// </summary>
    public string CommonTypeId
    {
        get { return commonTypeId ?? BaseType?.CommonTypeId ?? CommonType.All.FirstOrDefault(x => string.Equals(x, GetLocalName(), System.StringComparison.OrdinalIgnoreCase)); }
        set { commonTypeId = value; }
    }

    public bool IsGeneric => TemplateParameters.Count > 0 || Name.Contains("<");

    /// <summary>Whether the type adds parameters to another of its type set (a derived type).</summary>
    public bool HasBaseType => BaseType != null;

    /// <summary>Whether the type's name marks it as taking null ("int?", "Nullable&lt;int&gt;").</summary>
    public bool IsNullable => Name != null && (Name.TrimEnd().EndsWith("?") || Name.StartsWith("Nullable<", System.StringComparison.Ordinal) || (BaseType?.IsNullable ?? false));

    /// <summary>The .NET type that the type's common type stands for; null for a type of none (a class, say).</summary>
    public System.Type GetRuntimeTypeEquivalent()
    {
        switch (CommonTypeId)
        {
            case CommonType.String: return typeof(string);
            case CommonType.Char: return typeof(char);
            case CommonType.Boolean: return typeof(bool);
            case CommonType.Byte: return typeof(byte);
            case CommonType.Short: return typeof(short);
            case CommonType.Int: return typeof(int);
            case CommonType.Long: return typeof(long);
            case CommonType.Float: return typeof(float);
            case CommonType.Double: return typeof(double);
            case CommonType.Decimal: return typeof(decimal);
            case CommonType.Date:
            case CommonType.DateTime: return typeof(System.DateTime);
            case CommonType.Time: return typeof(System.TimeSpan);
            case CommonType.Binary: return typeof(byte[]);
            case CommonType.Guid: return typeof(System.Guid);
            case CommonType.Object: return typeof(object);
            default: return null;
        }
    }

    /// <summary>The name without its parameters' and template parameters' code: "List" for "List&lt;int&gt;".</summary>
    public string GetPlainName()
    {
        if (BaseType != null) return BaseType.GetPlainName();
        int end = Name.IndexOfAny(new[] { '<', '(', '[', '?', '*', '&' });
        return (end < 0 ? Name : Name.Substring(0, end)).Trim();
    }

    /// <summary>The plain name without its namespace: "String" for "System.String".</summary>
    public string GetLocalName()
    {
        string plain = GetPlainName();
        int dot = plain.LastIndexOf('.'), colons = plain.LastIndexOf("::");
        int start = System.Math.Max(dot < 0 ? 0 : dot + 1, colons < 0 ? 0 : colons + 2);
        return plain.Substring(start);
    }

    /// <summary>
    /// The type of the given type set that stands for the same common type; this type itself when
    /// the set is null, holds it already, or has none of its common type.
    /// </summary>
    public UmlType GetTypeByTypeSet(TypeSet typeSet)
    {
        if (typeSet == null || ParentTypeSet == typeSet || ReferencedElement != null || CommonTypeId == null) return this;
        return typeSet.Types.FirstOrDefault(x => x.CommonTypeId == CommonTypeId) ?? this;
    }

    public string GetTypeNameByTypeSet(TypeSet typeSet) => GetTypeByTypeSet(typeSet).Name;

    /// <summary>The older name of ReferencedElement: the class (or other classifier) the type stands for.</summary>
    public IModelElement ClassForType
    {
        get { return ReferencedElement; }
        set { ReferencedElement = value; }
    }

    /// <summary>The uid of the class the type stands for, kept until ClassForType is found.</summary>
    public string ClassForTypeId
    {
        get { return ReferencedModelElementId ?? ReferencedElement?.Uid; }
        set { ReferencedModelElementId = value; }
    }

    /// <summary>
    /// A type that TypeManager made for a name found nowhere: it leaves the custom types again when
    /// the last element that refers to it lets it go.
    /// </summary>
    public bool IsTemporary { get; set; }

    [System.NonSerialized]
    private HashSet<object> referencingItems;

    /// <summary>Notes that the item (an attribute, a parameter ...) now has this type.</summary>
    public void NotifyReference(object item)
    {
        if (item != null) (referencingItems ??= new HashSet<object>()).Add(item);
    }

    /// <summary>The item no longer has this type; a temporary type that nothing refers to any more leaves its type set.</summary>
    public void RemoveIfTemporary(object item)
    {
        referencingItems?.Remove(item);
        if (IsTemporary && (referencingItems == null || referencingItems.Count == 0))
            ParentTypeSet?.RemoveType(this);
    }

    /// <summary>
    /// True for no type: null, Void or a type with no name.
    /// </summary>
    public static bool IsEmpty(UmlType type) => type == null || type == Void || string.IsNullOrEmpty(type.Name);

    public override string ToString() =>
        TemplateParameters.Count == 0 ? Name : Name + "<" + string.Join(", ", TemplateParameters.Select(x => x.ToString())) + ">";
}
