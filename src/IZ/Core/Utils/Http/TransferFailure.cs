using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;

namespace IZ.Core.Utils.Http
{
    /// <summary>
    /// Why one transfer attempt failed, and whether trying again could help: lost connections,
    /// stalls, 408, 429 and 5xx answers are transient; everything else is final.
    /// </summary>
    public class TransferFailure
    {
        private const string DataKey = "transfer.failure";

        private TransferFailure(string reason, bool transient, int status, Exception exception)
        {
            Reason = reason;
            Transient = transient;
            StatusCode = status;
            _exception = exception;
        }

        private readonly Exception _exception;

        public string Reason { get; }

        public bool Transient { get; }

        /// <summary>The HTTP status of the answer; 0 when none arrived.</summary>
        public int StatusCode { get; }

        /// <summary>What the caller sees when the policy gives up on this failure.</summary>
        public Exception Exception => Attach(_exception ?? new IOException(Reason));

        public static TransferFailure Final(string reason, Exception exception = null) => new TransferFailure(reason, false, 0, exception);

        public static TransferFailure Connection(string reason, Exception exception = null) => new TransferFailure(reason, true, 0, exception);

        public static TransferFailure Stalled(TimeSpan after) =>
            new TransferFailure($"No answer for {after.TotalSeconds:0.#}s", true, 0, new TimeoutException($"No answer for {after.TotalSeconds:0.#}s"));

        public static TransferFailure Status(int status, string reason) =>
            new TransferFailure(reason, status == 0 || status == 408 || status == 429 || status >= 500, status, null);

        /// <summary>
        /// The failure an exception stands for: the one it was thrown for by a policy, else its
        /// kind judged as a lost connection (transient) or anything else (final).
        /// </summary>
        public static TransferFailure FromException(Exception exception)
        {
            if (exception?.Data[DataKey] is TransferFailure failure)
            {
                return failure;
            }
            bool transient = exception is IOException or HttpRequestException or SocketException or TimeoutException
                || exception?.InnerException is IOException or HttpRequestException or SocketException or TimeoutException;
            return new TransferFailure(exception?.Message, transient, 0, exception);
        }

        private Exception Attach(Exception exception)
        {
            exception.Data[DataKey] = this;
            return exception;
        }
    }
}
