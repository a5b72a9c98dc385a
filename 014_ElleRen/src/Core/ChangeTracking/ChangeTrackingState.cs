namespace ElleRen.Core.ChangeTracking
{
    /// <summary>
    /// Each tracked item is in one of these states; Unchanged is zero and is the default.
    /// </summary>
    public enum ChangeTrackingState
    {
        Unchanged = 0,
        Changed = 1,
        Added = 2,
        Removed = 3,
    }
}
