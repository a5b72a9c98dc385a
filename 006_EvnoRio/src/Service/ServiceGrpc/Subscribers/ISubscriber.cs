namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// A common basis for all service subscribers
    /// </summary>
    public interface ISubscriber
    {
        /// <summary>
        /// The id of the session
        /// </summary>
        string SessionId { get; set; }
        /// <summary>
        /// The id of the user
        /// </summary>
        string UserId { get; set; }
    }
}
