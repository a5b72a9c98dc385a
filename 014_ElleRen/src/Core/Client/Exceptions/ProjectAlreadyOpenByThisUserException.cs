namespace ElleRen.Core.Client.Exceptions
{
    /// <summary>The user already has a session open in the project (the server's ProjectAlreadyOpenByThisUserFault).</summary>
    public class ProjectAlreadyOpenByThisUserException : Exception
    {
        public ProjectAlreadyOpenByThisUserException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
