namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// None is zero and means the difference is still unresolved.
    /// </summary>
    public enum ConflictResolution
    {
        None, //this can happen (when differences are not resolved)
        Mine,
        Theirs,
        Custom,

        // The names the comparison form gives to the resolutions above
        NoneResolution = None,
        CustomResolution = Custom
    }
}
