/*
 * Describes a subscription to object changes, holding an optional async callback and the gRPC
 * stream for ObjectsChangedUpdate messages, with DataRequests as its argument.
 */
using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public class ObjectsChangedSubscriber : Subscriber, IObjectsChangedSubscriber
    {
        public Func<object?, ObjectsChangedArgs, Task>? Update { get; set; }
        public IServerStreamWriter<ObjectsChangedUpdate> ResponseStream { get; set; }
    }

    public class ObjectsChangedArgs
    {
        public DataRequests DataRequests { get; set; }
    }
}
