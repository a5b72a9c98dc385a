using Grpc.Core;
using EvnoRio.Service;
using System;
using System.Threading.Tasks;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// This interface describes a subscriber to the lock changes service
    /// </summary>
    public interface ILockChangedSubscriber : ISubscriber
    {
        /// <summary>
        /// This delegate holds an update call
        /// </summary>
        Func<object, LockChangedArgs, Task> Update { get; set; }
        /// <summary>
        /// This stream receives the updates
        /// </summary>
        IServerStreamWriter<ObjectLockedUpdate> ResponseStream { get; set; }
    }
}
