namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// The values start at 1, so a zero value is not a valid style.
    /// </summary>
    public enum MergeStyle
    {
        Mutual = 1,
        MineAsBaseAndTheirs = 2
    }
}
