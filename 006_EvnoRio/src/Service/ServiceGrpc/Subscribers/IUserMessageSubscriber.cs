using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;
using System;
using System.Threading.Tasks;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// This interface describes a subscriber to the user message service
    /// </summary>
    public interface IUserMessageSubscriber : ISubscriber
    {
        /// <summary>
        /// This delegate holds an update call
        /// </summary>
        Func<object, UserMessageArgs, Task> Update { get; set; }
        /// <summary>
        /// This stream receives the updates
        /// </summary>
        IServerStreamWriter<MessageSentUpdate> ResponseStream { get; set; }
    }
}
