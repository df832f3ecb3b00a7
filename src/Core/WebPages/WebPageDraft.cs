using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// A page has at most one draft per owner; the composite key also gives ItemId below.
    /// </summary>
    [ApiKey(nameof(PageId), nameof(OwnerId))]
    [ApiIndex(nameof(OwnerId), nameof(UpdatedAt), nameof(PageId))]
    [ApiIndex(nameof(State), nameof(SubmittedAt), nameof(PageId), nameof(OwnerId))]
    [Table("WebPageDrafts")]
    public class WebPageDraft : DataObject, IItemizable<string>, ICreatedAt, IUpdatedAt
    {
        [MaxLength(200)]
        public string PageId { get; set; }
        public WebPageContent Page { get; set; }
        [MaxLength(128)]
        public string OwnerId { get; set; }
        [MaxLength(128)]
        public string CurrentRevisionId { get; set; }
        [MaxLength(128)]
        public string BasePublishedRevisionId { get; set; }
        public uint EditSequence { get; set; }
        [Column(TypeName = "varchar(32)")]
        public WebPageDraftState State { get; set; }
        public uint? SubmittedSequence { get; set; }
        public DateTime? SubmittedAt { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// The newline separator keeps the two parts apart, since neither id is expected to hold
        /// one.
        /// </summary>
        public string ItemId => PageId + "\n" + OwnerId;

        /// <summary>
        /// Submitted alone is not enough; a sequence must also be recorded for the draft to await
        /// review.
        /// </summary>
        public bool IsAwaitingReview() =>
            State == WebPageDraftState.Submitted &&
            SubmittedSequence.HasValue;

        /// <summary>
        /// True when a draft in <paramref name="state"/> is waiting on a human
        /// reviewer: Submitted waits on review and ChangesRequested waits on a
        /// re-submit.
        /// </summary>
        public static bool IsReviewState(WebPageDraftState state) =>
            state == WebPageDraftState.Submitted ||
            state == WebPageDraftState.ChangesRequested;

        /// <summary>
        /// True when the page is off the live site but someone is still
        /// waiting on a human to look at it.
        /// </summary>
        public static bool IsPendingHuman(WebPageDraftState state, DateTime? publishedAt) =>
            publishedAt == null && IsReviewState(state);

        /// <summary>
        /// Advance to <paramref name="revisionId"/>, returning the draft to
        /// Draft and discarding any in-flight submission.
        /// </summary>
        public void ApplyEdit(string revisionId)
        {
            CurrentRevisionId = revisionId;
            // Every edit bumps the sequence, so a submission recorded at an older sequence no
            // longer matches.
            EditSequence++;
            State = WebPageDraftState.Draft;
            // Clearing the submission fields keeps a Draft from still looking awaiting review.
            SubmittedSequence = null;
            SubmittedAt = null;
        }

        public override string ToString()
        {
            return $"<{PageId} {OwnerId} {State} #{EditSequence} />";
        }
    }
}
