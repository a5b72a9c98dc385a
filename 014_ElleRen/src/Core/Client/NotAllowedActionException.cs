namespace ElleRen.Core.Client
{
    /// <summary>The server refused an action that the user's rights don't allow (its NotAllowedActionFault).</summary>
    public class NotAllowedActionException : Exception
    {
        public NotAllowedActionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
