/*
 * Describes a subscription to project session cancellations, holding an optional async callback
 * and the gRPC stream for ProjectSessionCancelledUpdate messages, with arguments naming the
 * project, the session and an info string.
 */
using Grpc.Core;
using EvnoRio.Service.ServiceGRpc;

namespace EvnoRio.Service.ServiceGrpc.Subscribers
{
    public class ProjectSessionCancelledSubscriber : Subscriber, IProjectSessionCancelledSubscriber
    {
        public Func<object?, ProjectSessionCancelledArgs, Task>? Update { get; set; }
        public IServerStreamWriter<ProjectSessionCancelledUpdate> ResponseStream { get; set; }
    }

    public class ProjectSessionCancelledArgs
    {
        public string ProjectId { get; set; }
        public string SessionId { get; set; }
        public string Info { get; set; }
    }
}
