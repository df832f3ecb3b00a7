using System;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using static IZ.Core.Contexts.ZContexts;

namespace Veldetro.Client;

/// <summary>
/// Puts a deadline on the WebSocket <b>handshake</b>, each attempt with its own, and retries
/// while it stalls, following a <see cref="TransferPolicy"/>.
/// </summary>
public static class SocketHandshake
{
    /// <summary>
    /// Operation name for logs, metrics and failure propagation.
    /// </summary>
    public const string Operation = "WebSocketConnect";

    /// <summary>
    /// Establishes the connection by handing a <paramref name="cancellationToken"/> per attempt to
    /// <paramref name="connect"/>, that should pass it to the service performing the connection.
    /// </summary>
    /// <param name="connect">Function that establishes and awaits the connection token.</param>
    /// <param name="policy">The retry policy.</param>
    /// <param name="log">
    /// Initialization-phase log.
    /// </param>
    /// <param name="cancel">Overall cancellation of the process.</param>
    /// <param name="delay">Backoff between attempts.</param>
    public static ZTask<bool> OpenAsync(
        Func<CancellationToken, Task> connect,
        TransferPolicy policy,
        IZLogger log,
        CancellationToken cancel,
        Func<TimeSpan, ZTask> delay = null
    ) =>
        policy.RunAsync(Operation, true, n => Attempt(connect, policy.StallTimeout, log, n, cancel), log, delay);

    /// <summary>
    /// Runs one handshake attempt with its own linked token, so stalling cancels only this attempt
    /// while the caller's cancel still stops everything.
    /// </summary>
    private static async ZTask<TransferAttempt<bool>> Attempt(
        Func<CancellationToken, Task> connect,
        TimeSpan stall,
        IZLogger log,
        int n,
        CancellationToken cancel
    )
    {
        using CancellationTokenSource attempt = CancellationTokenSource.CreateLinkedTokenSource(cancel);
        Task pending = connect(attempt.Token);

        // WhenAny constitutes the wait: if the attempt completes (or fails) it returns the attempt
        // task itself; if the deadline comes first, the loser is the timer. On stall the attempt token
        // is cancelled. The task is observed afterwards: if it ended up failing by other means,
        // keeping it unobserved would become an UnobservedTaskException.
        Task winner = await Task.WhenAny(pending, Task.Delay(stall, cancel));
        // The delay shares the caller's token, so a cancelled caller ends the timer too and
        // reaches the throw below rather than a stall report.
        if (!ReferenceEquals(winner, pending))
        {
            // Cancelling tells the abandoned connect call to stop before the policy starts the
            // next attempt.
            attempt.Cancel();
            // Reading the exception in a faulted-only continuation marks it observed, since
            // nothing awaits this task again.
            pending.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
            // Caller cancellation takes priority over a stall, so it surfaces as
            // OperationCanceledException.
            cancel.ThrowIfCancellationRequested();
            Warning(log, "[WS] handshake attempt {n} stalled: no answer for {s}s", n, stall.TotalSeconds);
            return TransferAttempt<bool>.Failed(TransferFailure.Stalled(stall));
        }

        // Only failures while the caller is still active become a retryable connection failure;
        // once the caller cancels, the exception propagates instead.
        try
        {
            await pending;
            return TransferAttempt<bool>.Ok(true);
        }
        catch (Exception ex) when (!cancel.IsCancellationRequested)
        {
            Warning(log, "[WS] handshake attempt {n} failed: {failureType}", n, ex.GetType().Name);
            return TransferAttempt<bool>.Failed(TransferFailure.Connection(ex.GetType().Name, ex));
        }
    }
}
