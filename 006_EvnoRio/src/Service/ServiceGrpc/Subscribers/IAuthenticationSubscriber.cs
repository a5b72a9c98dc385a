using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// This interface describes a subscriber to the users' login and logout notifications
    /// </summary>
    public interface IAuthenticationSubscriber : ISubscriber
    {
        Func<object?, AuthenticationArgs, Task>? Update { get; set; }

        IServerStreamWriter<UserLoggedStatusUpdate> ResponseStream { get; set; }
    }
}
