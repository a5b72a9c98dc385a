/*
 * Intercepts the client's unary gRPC calls and rethrows failures whose trailers name a known
 * server fault as the client's own exception types. Blocking calls translate the RpcException
 * where it is caught, and async calls wrap the response task so that awaiting it translates. Any
 * other RpcException is thrown as it came.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using ElleRen.Core.Client.Exceptions;

namespace ElleRen.Core.Client
{
    /// <summary>
    /// Turns the faults that the server sends as a call's "type" trailer (with its parameters) into the client's
    /// exceptions; other failures stay RpcExceptions.
    /// </summary>
    class FaultInterceptor : Interceptor
    {
        public override TResponse BlockingUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            try
            {
                return continuation(request, context);
            }
            catch (RpcException ex)
            {
                throw ToException(ex);
            }
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            var call = continuation(request, context);
            // Only the response task is wrapped. Headers, status, trailers and disposal pass
            // through unchanged, so only code that awaits the response sees the translated
            // exception.
            return new AsyncUnaryCall<TResponse>(Translate(call.ResponseAsync), call.ResponseHeadersAsync, call.GetStatus, call.GetTrailers, call.Dispose);
        }

        static async Task<TResponse> Translate<TResponse>(Task<TResponse> response)
        {
            try
            {
                return await response.ConfigureAwait(false);
            }
            catch (RpcException ex)
            {
                throw ToException(ex);
            }
        }

        static Exception ToException(RpcException ex)
        {
            // gRPC metadata keys are lowercase, so names are lowered before lookup: "lockUserId"
            // is read as "lockuserid".
            string Get(string key) => ex.Trailers.GetValue(key.ToLowerInvariant());
            switch (Get("type"))
            {
                case "NotAllowedActionFault": return new NotAllowedActionException(ex.Status.Detail, ex);
                // The two lock faults carry the user in different trailers, lockUserId here and
                // userId below, yet both become ProjectIsLockedException.
                case "ProjectIsLockedFault": return new ProjectIsLockedException(ex.Status.Detail, Get("lockUserId"), ex);
                // a project that another user holds locked, or has open, cannot be locked
                case "ProjectCannotBeLockedFault": return new ProjectIsLockedException(ex.Status.Detail, Get("userId"), ex);
                case "ProjectAlreadyOpenByThisUserFault": return new ProjectAlreadyOpenByThisUserException(ex.Status.Detail, ex);
                case "InsufficientRightsFault": return new InsufficientRightsException(ex.Status.Detail, Get("userId"), ex);
                // A fault type not listed here, or no type trailer, leaves the RpcException as it
                // is.
                default: return ex;
            }
        }
    }
}
