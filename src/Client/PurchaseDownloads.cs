/*
 * Sends a purchase download through the shared transport retry policy and classifies each HTTP
 * reply. Transient statuses are retried; every other reply, failures included, is returned for the
 * caller to check through Succeeded.
 */
using System;
using System.Text;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;

namespace Veldetro.Client {
    public sealed class PurchaseReply {
        public int Status { get; }
        public byte[] Bytes { get; }
        public string ContentType { get; }
        public string CacheControl { get; }
        public PurchaseReply(int status, byte[] bytes, string contentType = null, string cacheControl = null) {
            Status = status;
            // Missing bytes, content type and cache control become empty values, so readers need
            // no null checks.
            Bytes = bytes ?? Array.Empty<byte>();
            ContentType = contentType ?? "";
            CacheControl = cacheControl ?? "";
        }
        public bool Succeeded { get { return Status >= 200 && Status < 300; } }
        public string Text { get { return Encoding.UTF8.GetString(Bytes); } }
    }

    public static class PurchaseDownloads {
        public const string Operation = "DownloadPurchase";

        public static ZTask<PurchaseReply> SendAsync(Func<int, ZTask<TransferAttempt<PurchaseReply>>> attempt,
                IZLogger log, Func<TimeSpan, ZTask> delay = null) {
            var policy = TuneTransport.Policy;
            // The policy decides from this operation name whether retrying is allowed, not the
            // caller.
            return policy.RunAsync(Operation, policy.IsRetrySafe(Operation), attempt, log, delay);
        }

        public static TransferAttempt<PurchaseReply> Judge(PurchaseReply reply) {
            var failure = TransferFailure.Status(reply.Status, $"HTTP {reply.Status}");
            // Only transient failures are reported as failed attempts, so a permanent error status
            // such as a rejected request still comes back as a reply.
            return failure.Transient ? TransferAttempt<PurchaseReply>.Failed(failure) : TransferAttempt<PurchaseReply>.Ok(reply);
        }
    }
}
