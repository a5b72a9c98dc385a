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
    /// The meanings (pointer, nullable, length ...) of the parameters that the type has switched on.
    /// </summary>
    public List<TypeParameterMeaning> ParameterMeanings { get; } = new List<TypeParameterMeaning>();

    public bool HasParameterWithMeaning(TypeParameterMeaning meaning) => ParameterMeanings.Contains(meaning);

    /// <summary>
    /// True for no type: null, Void or a type with no name.
    /// </summary>
    public static bool IsEmpty(UmlType type) => type == null || type == Void || string.IsNullOrEmpty(type.Name);

    public override string ToString() =>
        TemplateParameters.Count == 0 ? Name : Name + "<" + string.Join(", ", TemplateParameters.Select(x => x.ToString())) + ">";
}
