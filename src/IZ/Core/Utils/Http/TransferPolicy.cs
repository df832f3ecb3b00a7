using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

namespace IZ.Core.Utils.Http
{
    /// <summary>
    /// How transfers are tried: attempts, waits growing between them, the stall deadline, and
    /// which operations may be sent again. A failure that is final, or of an operation that may
    /// not be repeated, ends at once; the last failure is logged once and thrown.
    /// </summary>
    public class TransferPolicy
    {
        private const string LoggedKey = "transfer.logged";

        private readonly HashSet<string> _retrySafe;

        public TransferPolicy(int maxAttempts = 3, TimeSpan? firstWait = null, TimeSpan? maxWait = null,
            TimeSpan? stallTimeout = null, IEnumerable<string> retrySafe = null)
        {
            MaxAttempts = Math.Max(1, maxAttempts);
            FirstWait = firstWait ?? TimeSpan.FromMilliseconds(500);
            MaxWait = maxWait ?? TimeSpan.FromSeconds(8);
            StallTimeout = stallTimeout ?? TimeSpan.FromSeconds(20);
            _retrySafe = new HashSet<string>(retrySafe ?? Array.Empty<string>(), StringComparer.Ordinal);
        }

        public static TransferPolicy Default { get; } = new TransferPolicy();

        public int MaxAttempts { get; }

        public TimeSpan FirstWait { get; }

        public TimeSpan MaxWait { get; }

        /// <summary>How long an attempt may go without an answer before it counts as stalled.</summary>
        public TimeSpan StallTimeout { get; }

        /// <summary>A read (poll) may always be repeated; anything else only when named safe.</summary>
        public bool IsRetrySafe(string operation, bool poll = false) => poll || (operation != null && _retrySafe.Contains(operation));

        /// <summary>The wait before the given attempt (from 2): doubling from FirstWait up to MaxWait.</summary>
        public TimeSpan WaitBefore(int attempt)
        {
            double ms = FirstWait.TotalMilliseconds * Math.Pow(2, Math.Max(0, attempt - 2));
            return TimeSpan.FromMilliseconds(Math.Min(ms, MaxWait.TotalMilliseconds));
        }

        /// <summary>Whether the failed attempt is sent again: a transient failure of a repeatable operation, attempts left.</summary>
        public bool ShouldRetry(TransferFailure failure, bool poll, int attempt) =>
            failure != null && failure.Transient && poll && attempt < MaxAttempts;

        /// <summary>The wait before the given attempt; see <see cref="WaitBefore"/>.</summary>
        public TimeSpan Backoff(int attempt) => WaitBefore(attempt);

        public async ZTask<T> RunAsync<T>(string operation, bool poll, Func<int, ZTask<TransferAttempt<T>>> attempt,
            IZLogger log, Func<TimeSpan, ZTask> wait = null)
        {
            try
            {
                for (int n = 1; ; n++)
                {
                    TransferAttempt<T> result = await attempt(n);
                    if (result.Succeeded)
                    {
                        return result.Value;
                    }
                    TransferFailure failure = result.Failure;
                    if (!ShouldRetry(failure, poll, n))
                    {
                        Exception e = failure.Exception;
                        ZContexts.Warning(log ?? ZEnv.Log, e, "[HTTP] {op} failed after {n} attempt(s): {reason}", operation, n, failure.Reason);
                        e.Data[LoggedKey] = true;
                        throw e;
                    }
                    TimeSpan delay = WaitBefore(n + 1);
                    ZContexts.Information(log ?? ZEnv.Log, "[HTTP] {op} attempt {n} failed ({reason}); retrying in {ms}ms",
                        operation, n, failure.Reason, delay.TotalMilliseconds);
                    TransferStatus.Retry(operation, n + 1);
                    await (wait ?? (d => ZTask.Delay((int)d.TotalMilliseconds)))(delay);
                }
            }
            finally
            {
                TransferStatus.Done(operation);
            }
        }

        /// <summary>True when a policy already logged this failure as it gave up.</summary>
        public static bool FailureWasLogged(Exception e) => e?.Data[LoggedKey] is true;
    }
}
