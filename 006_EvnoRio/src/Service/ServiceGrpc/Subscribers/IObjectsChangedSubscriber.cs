using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;
using System;
using System.Threading.Tasks;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// This interface describes a subscriber to the objects changes service
    /// </summary>
    public interface IObjectsChangedSubscriber : ISubscriber
    {
        /// <summary>
        /// This delegate holds an update call
        /// </summary>
        Func<object, ObjectsChangedArgs, Task> Update { get; set; }
        /// <summary>
        /// This stream receives the updates
        /// </summary>
        IServerStreamWriter<ObjectsChangedUpdate> ResponseStream { get; set; }
    }
}
