namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// The values start at 1, so a zero value is not a valid style.
    /// </summary>
    public enum MergeStyle
    {
        Mutual = 1,
        MineAsBaseAndTheirs = 2,
        // no merge chosen, and a comparison that only shows the differences
        None = 0,
        Compare = 3,

        // The names the comparison dialogs give to the styles above
        Resolve = Mutual,
        LeftPriority = MineAsBaseAndTheirs
    }
}
