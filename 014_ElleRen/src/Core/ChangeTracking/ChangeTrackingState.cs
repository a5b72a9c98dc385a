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

        // The names the database import and deployment give to the states above
        New = Added,
        Inserted = Added,
        Deleted = Removed,
        NotTracked = Unchanged,
    }
}
