namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// OnlyLeft and OnlyRight mean the item exists on just one side; they swap when the sides are
    /// switched.
    /// </summary>
    public enum ComparisonResultType
    {
        Unknown,
        Identical,
        Different,
        OnlyLeft,
        OnlyRight
    }
}
