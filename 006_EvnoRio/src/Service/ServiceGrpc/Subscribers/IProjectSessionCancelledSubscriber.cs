using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;
using System;
using System.Threading.Tasks;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    /// <summary>
    /// This interface describes a subscriber of the project session cancelled service
    /// </summary>
    public interface IProjectSessionCancelledSubscriber : ISubscriber
    {
        /// <summary>
        /// This delegate holds an update call
        /// </summary>
        Func<object, ProjectSessionCancelledArgs, Task> Update { get; set; }
        /// <summary>
        /// This stream receives the updates
        /// </summary>
        IServerStreamWriter<ProjectSessionCancelledUpdate> ResponseStream { get; set; }
    }
}
