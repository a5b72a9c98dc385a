/*
 * Base for the subscriber classes, tying each to a session id and a user id.
 */
namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public abstract class Subscriber : ISubscriber
    {
        public string SessionId { get; set; }

        public string UserId { get; set; }
    }
}
