/*
 * Describes a subscription to lock changes, holding an optional async callback and the gRPC stream
 * for ObjectLockedUpdate messages, with arguments listing locks and the SetLocked flag.
 */
using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public class LockChangedSubscriber : Subscriber, ILockChangedSubscriber
    {
        public Func<object?, LockChangedArgs, Task>? Update { get; set; }
        public IServerStreamWriter<ObjectLockedUpdate> ResponseStream { get; set; }
    }

    public class LockChangedArgs
    {
        public LockDefinition[] Locks { get; set; }
        public bool SetLocked { get; set; }
    }
}
