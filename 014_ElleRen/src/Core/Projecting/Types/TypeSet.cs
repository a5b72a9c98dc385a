using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.Projecting.Types;

/// <summary>
/// A named set of types, such as a language's built-in types or the project's own types.
/// </summary>
public class TypeSet
{
    private readonly List<UmlType> types = new List<UmlType>();

    public TypeSet(string name)
    {
        Name = name;
    }

    public string Name { get; set; }

    public ReadOnlyCollection<UmlType> Types => types.AsReadOnly();

    /// <summary>
    /// Adds the type and makes this set its parent.
    /// </summary>
    public void AddType(UmlType type)
    {
        type.ParentTypeSet = this;
        types.Add(type);
    }
}
