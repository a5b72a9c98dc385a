namespace GarreTix.Controls.FastTree;

/// <summary>
/// Density options for <see cref="ClassicNodeRenderer"/> or anything else that cares.
/// </summary>
public enum TreeDensity
{
    /// <summary>
    /// Compact is the first member, so a field left unset defaults to it, not Normal.
    /// </summary>
    Compact,
    Normal,
    Spacious
}
