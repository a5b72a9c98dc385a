namespace ElleRen.Core.Client.Exceptions
{
    /// <summary>The user's rights on a repository item don't allow what was asked (the server's InsufficientRightsFault).</summary>
    public class InsufficientRightsException : Exception
    {
        public InsufficientRightsException(string message, string userId, Exception innerException) : base(message, innerException)
        {
            UserId = userId;
        }

        public string UserId { get; }
    }
}
