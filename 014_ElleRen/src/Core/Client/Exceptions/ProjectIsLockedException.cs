namespace ElleRen.Core.Client.Exceptions
{
    /// <summary>
    /// The server refused to open a project that another user holds locked (its ProjectIsLockedFault), or to lock a project
    /// that another user holds locked or open (ProjectCannotBeLockedFault).
    /// </summary>
    public class ProjectIsLockedException : Exception
    {
        public ProjectIsLockedException(string message, string userId, Exception innerException) : base(message, innerException)
        {
            UserId = userId;
        }

        /// <summary>The user who holds the lock, or for a project open elsewhere a user of its other sessions.</summary>
        public string UserId { get; }
    }
}
