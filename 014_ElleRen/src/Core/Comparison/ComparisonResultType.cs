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
        OnlyRight,

        // The names the comparison, import and deployment dialogs give to the results above
        Equal = Identical,
        Same = Identical,
        ResolvedEqual = Identical,
        Unchanged = Identical,
        Changed = Different,
        OnlyLeftAvailable = OnlyLeft,
        OnlyRightAvailable = OnlyRight,
        New = OnlyLeft,
        Deleted = OnlyRight
    }
}
