using System;

using ElleRen;

namespace ElleRen.Core.Projecting.Comparison;

/// <summary>
/// Outcome of comparing two items.
/// </summary>
public enum ComparisonResultKind
{
    /// <summary>
    /// The two items are the same.
    /// </summary>
    Same = 0,
    /// <summary>
    /// The two items themselves are the same, but they have some differences.
    /// </summary>
    Different,
    /// <summary>
    /// The second item has only the first one.
    /// </summary>
    OnlyMe,
    /// <summary>
    /// The first item has only the second one.
    /// </summary>
    OnlyOther,
    /// <summary>
    /// Cannot compare it, because the two items are of different type, they cannot be compared.
    /// </summary>
    WrongTypeComparison
}
