using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// The answer to a batch of analytics events: how many were stored, whether the batch was held
    /// back and when to retry, a receipt per event, and the tracking permission as recorded.
    /// </summary>
    public class TrackEventsResult : TransientObject
    {
        public int Stored { get; set; }
        public bool Throttled { get; set; }
        public bool Retryable { get; set; }
        public int RetryAfterSeconds { get; set; }
        public string Refusal { get; set; }
        [ApiFormat]
        public List<TrackEventReceipt> Receipts { get; set; }
        [ApiFormat]
        public TrackingControlReceipt Permission { get; set; }
        public string MigratedVisitorId { get; set; }
    }
}
