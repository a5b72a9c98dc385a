/*
 * Forms in which a progress bar's value can be shown. None is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ProgressBarValueType
    {
        None,
        Percentage,
        Ratio,
        ValueFromMaximum,
        Value,
    }
}
