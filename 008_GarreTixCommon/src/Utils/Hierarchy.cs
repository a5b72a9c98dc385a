/*
 * A tree node holding an optional value and an ordered list of child nodes. The list is exposed
 * directly, so callers may change it without Add, Remove or Insert. Nodes have no parent link.
 */
using System.Collections.Generic;

namespace GarreTix.Common.Utils;

public class Hierarchy<T>
{
    public T? Value {
        get => value;
        set => this.value = value;
    }

    public List<Hierarchy<T>> NestedItems => nestedItems;

    private List<Hierarchy<T>> nestedItems = new List<Hierarchy<T>>();
    private T? value;

    public Hierarchy() { }

    public Hierarchy(T? value) { this.value = value; }

    public void Add(Hierarchy<T> item) { nestedItems.Add(item); }

    /// <summary>
    /// List.Remove uses default equality, which for this class is reference identity, so only that
    /// exact node is removed.
    /// </summary>
    public void Remove(Hierarchy<T> item) { nestedItems.Remove(item); }

    public void Insert(int index, Hierarchy<T> item) { nestedItems.Insert(index, item); }
}
