/*
 * Shapes for answering an event-tracking batch: a receipt per client event, an exception that
 * carries how long to wait before retrying, and a batch result with stored count, throttle and
 * retry flags, receipts and the tracking permission.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics
{
    public class TrackEventReceipt : TransientObject
    {
        [MaxLength(32)]
        public string ClientEventId { get; set; }
        public TrackEventDisposition Disposition { get; set; }
        public UserEventGaStatus GaStatus { get; set; }
        [MaxLength(128)]
        public string Reason { get; set; }
    }

    public class TrackEventsDeferredException : System.Exception
    {
        public int RetryAfterSeconds { get; }

        /// <summary>
        /// The message is fixed; the caller reads the delay from RetryAfterSeconds rather than from
        /// the text.
        /// </summary>
        public TrackEventsDeferredException(int retryAfterSeconds) : base("trackEvents deferred")
        {
            RetryAfterSeconds = retryAfterSeconds;
        }
    }

    public class TrackEventsResult : TransientObject
    {
        [ApiDocs("Rows written; fewer than the batch when names were blank or the cap was hit")]
        public int Stored { get; set; }
        public bool Throttled { get; set; }

        public bool Retryable { get; set; }

        public int RetryAfterSeconds { get; set; }

        [ApiFormat(new string[] { })]
        public System.Collections.Generic.List<TrackEventReceipt> Receipts { get; set; } = new System.Collections.Generic.List<TrackEventReceipt>();

        public string Refusal { get; set; }

        [ApiFormat(new string[] { })]
        public TrackingControlReceipt Permission { get; set; }

        [InputIgnore]
        [MaxLength(255)]
        public string MigratedVisitorId { get; set; }

        public override string ToString()
        {
            // Shows only Stored, leaving throttle, retry and receipt detail out.
            return $"<TrackEvents {Stored} />";
        }
    }
}
