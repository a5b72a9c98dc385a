namespace ElleRen.Core.Client.Exceptions
{
    /// <summary>The server refused to open a project that another user holds locked (its ProjectIsLockedFault).</summary>
    public class ProjectIsLockedException : Exception
    {
        public ProjectIsLockedException(string message, string userId, Exception innerException) : base(message, innerException)
        {
            UserId = userId;
        }

        /// <summary>The user who holds the lock.</summary>
        public string UserId { get; }
    }
}
