namespace GarreTix.Controls.FastGrid;

/// <summary>
/// The values are explicit. Disabled is -1, so default(EditStyle) is OnDoubleClick (0), not
/// Disabled.
/// </summary>
public enum EditStyle
{
    Disabled = -1,
    OnDoubleClick = 0,
    OnSingleClick = 1,
    OnDelayedSingleClick = 2,
    None = Disabled,
    Double = OnDoubleClick,
}
