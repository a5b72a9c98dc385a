/*
 * Contracts for a typed enumeration that lists its items and names, each item carrying a name,
 * text and sort index and pointing back to its enumeration.
 */
using System.Collections.Generic;

namespace GarreTix.Common.Enumerations;

public interface ITypedEnumeration
{
    IReadOnlyList<ITypedEnumerationItem> GetItems();
    IReadOnlyList<string> GetNames();
}

public interface ITypedEnumerationItem
{
    string Name { get; }
    string Text { get; }
    int SortIndex { get; }
    ITypedEnumeration Enumeration { get; }
}
