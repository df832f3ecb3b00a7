/*
 * Sends one web request and turns its outcome into a TransferFailure for the caller's retry
 * policy, or null on success. Every failure is logged at debug level with the operation name and
 * attempt number.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using UnityEngine.Networking;

namespace Lib.Networking
{
    /// <summary>
    /// Sends one UnityWebRequest and judges the outcome for a TransferPolicy: null on success,
    /// else the failure (a lost connection or a stall is transient, a status as the policy
    /// classes it).
    /// </summary>
    public static class UnityTransfer
    {
        public static async ZTask<TransferFailure> SendAsync(UnityWebRequest request, TransferPolicy policy, IZLogger log,
            string operation, int attempt)
        {
            // A request without its own timeout gets the policy's stall timeout, rounded up to
            // whole seconds: 2.5 s becomes 3.
            if (request.timeout <= 0)
            {
                request.timeout = (int)Math.Ceiling(policy.StallTimeout.TotalSeconds);
            }
            // Continuations run asynchronously, so the awaiting code does not run inside Unity's
            // completed callback.
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            request.SendWebRequest().completed += _ => done.TrySetResult(true);
            await done.Task;
            // A connection error whose message is exactly Request timeout becomes a stall lasting
            // the request's timeout. Other connection errors and HTTP statuses pass on to the
            // policy, and any other result is final.
            TransferFailure failure = request.result switch
            {
                UnityWebRequest.Result.Success => null,
                UnityWebRequest.Result.ConnectionError when request.error == "Request timeout" =>
                    TransferFailure.Stalled(TimeSpan.FromSeconds(request.timeout)),
                UnityWebRequest.Result.ConnectionError => TransferFailure.Connection(request.error),
                UnityWebRequest.Result.ProtocolError => TransferFailure.Status((int)request.responseCode, request.error),
                _ => TransferFailure.Final(request.error ?? request.result.ToString()),
            };
            if (failure != null)
            {
                ZContexts.Debug(log, "[HTTP] {op} attempt {n}: {reason} (transient: {transient})",
                    operation, attempt, failure.Reason, failure.Transient);
            }
            return failure;
        }
    }
}
