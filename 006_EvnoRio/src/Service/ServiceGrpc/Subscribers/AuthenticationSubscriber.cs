/*
 * Describes a session's subscription to login status changes: an optional async Update callback
 * and the gRPC stream for UserLoggedStatusUpdate messages, with arguments giving the user and the
 * LogIn flag.
 */
using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public class AuthenticationSubscriber : Subscriber, IAuthenticationSubscriber
    {       
        public Func<object?, AuthenticationArgs, Task>? Update { get; set; }
        public IServerStreamWriter<UserLoggedStatusUpdate> ResponseStream { get; set; }
    }

    public class AuthenticationArgs
    {
        public UserDefinition User { get; set; }
        public bool LogIn { get; set; }
    }
}
