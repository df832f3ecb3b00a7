/*
 * Holds one committed publish or rollback of a page as a row of the WebPagePublications table. The
 * unique index on PageId and Sequence allows at most one row per sequence of a page. The unique
 * index on PageId and OperationId allows at most one row per operation id of a page. A third index
 * covers DeliveryState with NextAttemptAt.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One committed publish or rollback of a page. Never a delete, never an overwrite:
    /// rolling back publishes the earlier revision as a NEW sequence.
    /// </summary>
    [Table("WebPagePublications")]
    [ApiIndex(new[] { "PageId", "Sequence" }, IsUnique = true)]
    [ApiIndex(new[] { "PageId", "OperationId" }, IsUnique = true)]
    [ApiIndex(new[] { nameof(DeliveryState), nameof(NextAttemptAt) })]
    public class WebPagePublication : ModelId, ICreatedAt
    {
        // This bounds ChangeReason through its MaxLength attribute, so a reason over 255
        // characters exceeds the column's declared length.
        public const int MaxReasonLength = 255;

        public const string BackfillReason = "backfill: existing published content, unchanged";

        [MaxLength(200)]
        public string PageId { get; set; }

        public WebPageContent Page { get; set; }

        public uint Sequence { get; set; }

        [MaxLength(128)]
        public string PreviousRevisionId { get; set; }

        [MaxLength(128)]
        public string CurrentRevisionId { get; set; }

        [MaxLength(128)]
        public string ActorId { get; set; }

        public DateTime CommittedAt { get; set; }

        [MaxLength(128)]
        public string SeoActionId { get; set; }

        [MaxLength(128)]
        public string ExperimentId { get; set; }

        [MaxLength(MaxReasonLength)]
        public string ChangeReason { get; set; }

        // The delivery state is stored in a varchar(32) column, so its stored form has to fit in
        // 32 characters.
        [Column(TypeName = "varchar(32)")]
        public WebPagePublicationDelivery DeliveryState { get; set; }

        public DateTime? LeaseUntil { get; set; }

        public DateTime? NextAttemptAt { get; set; }

        public uint AttemptCount { get; set; }

        [MaxLength(128)]
        public string OperationId { get; set; }

        public DateTime CreatedAt { get; set; }

        public override string ToString() => $"<{PageId} #{Sequence} {DeliveryState} />";
    }
}
