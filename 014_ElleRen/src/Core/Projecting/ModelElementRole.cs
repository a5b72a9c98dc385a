using System;

using ElleRen;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Role of a model element; None is 0.
/// </summary>
public enum ModelElementRole
{
    None = 0,
    ClassifierBehavior,
    Signal,
    Type,
    Selection,
    Transformation,
    /// <summary>An item owned by the element with no role of its own (the role None).</summary>
    Owned = None
}
