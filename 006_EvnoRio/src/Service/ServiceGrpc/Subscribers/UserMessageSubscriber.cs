/*
 * Describes a subscription to user messages, holding an optional async callback and the gRPC
 * stream for MessageSentUpdate messages, with the UserMessage as argument.
 */
using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public class UserMessageSubscriber : Subscriber, IUserMessageSubscriber
    {
        public Func<object?, UserMessageArgs, Task>? Update { get; set; }
        public IServerStreamWriter<MessageSentUpdate> ResponseStream { get; set; }
    }

    public class UserMessageArgs
    {
        public UserMessage Message { get; set; }
    }
}
