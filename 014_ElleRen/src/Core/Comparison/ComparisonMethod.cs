namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// ByCustomId also involves the alias and the GUID, as noted on the value.
    /// </summary>
    public enum ComparisonMethod
    {
        Exact = 0,
        ByName = 1, // name (local name for element)
        ByCustomId = 2, // plus alias and GUID are involved
        /// <summary>Fields are matched by name, as in an import whose elements carry no ids.</summary>
        ExcludingOtherElementProperties = 3,
        ByCustomID = ByCustomId
    }
}
