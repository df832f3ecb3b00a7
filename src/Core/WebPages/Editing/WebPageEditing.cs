using System;
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.WebPages.Editing
{
  /// <summary>
  /// What a rewriter opens: the canonical document of a revision, placed by a draft's current state.
  /// </summary>
  public class WebPageEditorDetail : TransientObject
  {
    /// <summary>
    /// Identifies the page both the draft and the published revision belong to; Document,
    /// RevisionId and Digest always describe one revision of it.
    /// </summary>
    public string PageId { get; set; }

    /// <summary>The revision Document came from</summary>
    [ApiDocs("The revision Document came from")]
    public string RevisionId { get; set; }

    /// <summary>SHA-256 of the revision's canonical payload, so a client can tell two revisions apart without comparing documents</summary>
    [ApiDocs("SHA-256 of the revision's canonical payload, so a client can tell two revisions apart without comparing documents")]
    public string Digest { get; set; }

    /// <summary>Who wrote this revision: Human, Author, Generator, Import or TitleExperiment</summary>
    [ApiDocs("Who wrote this revision: Human, Author, Generator, Import or TitleExperiment")]
    public WebPageRevisionSource SourceKind { get; set; }

    /// <summary>True when Document is an unpublished draft rather than the published page: the caller's own, or, for an admin with none, the draft waiting in review (EditSequence 0)</summary>
    [ApiDocs("True when Document is an unpublished draft rather than the published page: the caller's own, or, for an admin with none, the draft waiting in review (EditSequence 0)")]
    public bool IsDraft { get; set; }

    /// <summary>
    /// The draft workspace's state; it is shown together with EditSequence in ToString, so a logged
    /// detail records which save it reflects.
    /// </summary>
    public WebPageDraftState DraftState { get; set; }

    /// <summary>The draft's edit sequence — a save must state the sequence it expects, so a stale tab is told it is stale instead of winning</summary>
    [ApiDocs("The draft's edit sequence — a save must state the sequence it expects, so a stale tab is told it is stale instead of winning")]
    public uint EditSequence { get; set; }

    /// <summary>
    /// The edit sequence at which the draft was submitted for review; null while it has not been
    /// submitted. A later EditSequence means it changed after submission.
    /// </summary>
    public uint? SubmittedSequence { get; set; }

    /// <summary>
    /// When the draft was submitted; null together with SubmittedSequence while it is unsubmitted.
    /// </summary>
    public DateTime? SubmittedAt { get; set; }

    /// <summary>The page's published revision this draft was started from</summary>
    [ApiDocs("The page's published revision this draft was started from")]
    public string BasePublishedRevisionId { get; set; }

    /// <summary>The page's current published revision, which may have moved since the draft began</summary>
    [ApiDocs("The page's current published revision, which may have moved since the draft began")]
    public string CurrentRevisionId { get; set; }

    /// <summary>How many times this page has been published; a publisher states the sequence it expects</summary>
    [ApiDocs("How many times this page has been published; a publisher states the sequence it expects")]
    public uint PublicationSequence { get; set; }

    /// <summary>True once the page's editorial graph is database-owned; false while the content files are still its authority</summary>
    [ApiDocs("True once the page's editorial graph is database-owned; false while the content files are still its authority")]
    public bool IsManaged { get; set; }

    /// <summary>This page's row in the catalogue — the same ranking estimate, so the editor and the list cannot disagree about why a page is worth rewriting</summary>
    [ApiFormat]
    [ApiDocs("This page's row in the catalogue — the same ranking estimate, so the editor and the list cannot disagree about why a page is worth rewriting")]
    public WebPageCatalogueEntry Priority { get; set; }

    /// <summary>False when this page may not enter the rewrite workflow at all; Reason says which rule</summary>
    [ApiDocs("False when this page may not enter the rewrite workflow at all; Reason says which rule")]
    public bool IsEditable { get; set; }

    /// <summary>
    /// Which rule blocks the page when IsEditable is false; read it only in that case.
    /// </summary>
    public string Reason { get; set; }

    /// <summary>The published page's bounded summary for an author. Missing warehouse numbers stay null — they are not zero. Raw report and draft review remain Admin.</summary>
    [ApiFormat]
    [ApiDocs("The published page's bounded summary for an author. Missing warehouse numbers stay null — they are not zero. Raw report and draft review remain Admin.")]
    public WebPagePublishedSummary PublishedSummary { get; set; }

    /// <summary>REVIEW-QUEUE-CLARITY A2: when Document is an unpublished revision, what it changes against its recorded base, with each changed section's before and after text. Null otherwise.</summary>
    [ApiFormat]
    [ApiDocs("REVIEW-QUEUE-CLARITY A2: when Document is an unpublished revision, what it changes against its recorded base, with each changed section's before and after text. Null otherwise")]
    public WebPageChangeSummary Change { get; set; }

    /// <summary>
    /// Initialised to an empty document so a detail that carries no revision still serialises a
    /// document instead of null.
    /// </summary>
    [ApiFormat]
    public WebPageDocument Document { get; set; } = new WebPageDocument();

    /// <summary>The page's keyword targets, read-only: they are assigned by the SEO workflow and are not an editable field of the document</summary>
    [ApiDocs("The page's keyword targets, read-only: they are assigned by the SEO workflow and are not an editable field of the document")]
    public List<string> Keywords { get; set; } = new List<string>();

    /// <summary>LESSON-BOOKS A4: for an admin reading a revision that changes its lesson's book, every reason it cannot be published now (book-stale, book-ineligible, book-file); empty when it can. A non-admin never receives the book block</summary>
    [ApiDocs("LESSON-BOOKS A4: for an admin reading a revision that changes its lesson's book, every reason it cannot be published now (book-stale, book-ineligible, book-file); empty when it can. A non-admin never receives the book block")]
    public List<string> BookProblems { get; set; } = new List<string>();

    /// <summary>
    /// Short log form, for example "&lt;p1 Draft #3 /&gt;" for page p1 at edit sequence 3.
    /// </summary>
    public override string ToString() => $"<{PageId} {DraftState} #{EditSequence} />";
  }

  /// <summary>
  /// One piece of a page's history, shaped so the UI does not know it is a union of two tables.
  /// </summary>
  public class WebPageHistoryEntry : TransientObject
  {
    /// <summary>
    /// A history is a union of publication receipts and revision checkpoints; IsPublication decides
    /// how Id, Sequence and RevisionId are read.
    /// </summary>
    public string PageId { get; set; }

    /// <summary>True for a publication receipt, false for a revision checkpoint</summary>
    [ApiDocs("True for a publication receipt, false for a revision checkpoint")]
    public bool IsPublication { get; set; }

    /// <summary>The receipt's id, or the revision's</summary>
    [ApiDocs("The receipt's id, or the revision's")]
    public string Id { get; set; }

    /// <summary>The publication's sequence number for this page, from 1; 0 on a revision checkpoint</summary>
    [ApiDocs("The publication's sequence number for this page, from 1; 0 on a revision checkpoint")]
    public uint Sequence { get; set; }

    /// <summary>The revision this entry put live, or the revision this checkpoint is</summary>
    [ApiDocs("The revision this entry put live, or the revision this checkpoint is")]
    public string RevisionId { get; set; }

    /// <summary>What was published before this one — null for a page's first publication</summary>
    [ApiDocs("What was published before this one — null for a page's first publication")]
    public string PreviousRevisionId { get; set; }

    /// <summary>Who did it, as an opaque actor id; a system writer uses a `system:` id that is not an account and cannot be signed in as</summary>
    [ApiDocs("Who did it, as an opaque actor id; a system writer uses a `system:` id that is not an account and cannot be signed in as")]
    public string ActorId { get; set; }

    /// <summary>
    /// When the receipt or checkpoint was written; ToString prints only its date.
    /// </summary>
    public DateTime At { get; set; }

    /// <summary>
    /// Meaningful for both kinds of entry: who wrote the revision this entry names.
    /// </summary>
    public WebPageRevisionSource SourceKind { get; set; }

    /// <summary>
    /// Free text given with the change; it may be null.
    /// </summary>
    public string ChangeReason { get; set; }

    /// <summary>How far a publication actually travelled: Committed, Propagating, Verified or Failed. A committed database row is not a purged CDN or a re-crawled page</summary>
    [ApiDocs("How far a publication actually travelled: Committed, Propagating, Verified or Failed. A committed database row is not a purged CDN or a re-crawled page")]
    public WebPagePublicationDelivery DeliveryState { get; set; }

    /// <summary>
    /// Digest of the revision's canonical payload, matching WebPageEditorDetail.Digest for the same
    /// revision.
    /// </summary>
    public string Digest { get; set; }

    /// <summary>
    /// Operation id the entry was recorded under; book edits use the "book:{digest}:{role}" form
    /// parsed by WebPageMedia.TryBookUploadRole.
    /// </summary>
    public string OperationId { get; set; }

    /// <summary>
    /// The review outcome recorded with the entry, if there was one.
    /// </summary>
    public string ReviewDecision { get; set; }

    /// <summary>
    /// Log form, for example "&lt;p1 #4 system:x 2024-01-31 /&gt;"; a checkpoint prints #0.
    /// </summary>
    public override string ToString() => $"<{PageId} #{Sequence} {ActorId} {At:yyyy-MM-dd} />";
  }

  /// <summary>
  /// One page of history. Compare TotalPublications and TotalRevisions with Entries.Count to tell
  /// whether the list was capped.
  /// </summary>
  public class WebPageHistory : TransientObject
  {
    /// <summary>
    /// Page size used when a caller names none; a request is capped at MaxLimit.
    /// </summary>
    public const int DefaultLimit = 50;
    public const int MaxLimit = 100;

    /// <summary>Every publication of this page, counted in SQL</summary>
    [ApiDocs("Every publication of this page, counted in SQL")]
    public int TotalPublications { get; set; }

    /// <summary>Every revision checkpoint this caller may see, counted in SQL</summary>
    [ApiDocs("Every revision checkpoint this caller may see, counted in SQL")]
    public int TotalRevisions { get; set; }

    /// <summary>
    /// Publications and checkpoints together, holding at most MaxLimit rows.
    /// </summary>
    [ApiFormat]
    public List<WebPageHistoryEntry> Entries { get; set; } = new List<WebPageHistoryEntry>();
  }

  /// <summary>One row of the unified queue: who a draft is waiting with, where, and since when</summary>
  public class WebPageDraftSummary : TransientObject
  {
    /// <summary>
    /// Null PageId is not implied: a draft for a page that does not exist yet still has an id, and
    /// Title then comes from the draft itself.
    /// </summary>
    public string PageId { get; set; }

    /// <summary>The page's title; the draft's own title when the page does not exist yet</summary>
    [ApiDocs("The page's title; the draft's own title when the page does not exist yet")]
    public string Title { get; set; } = string.Empty;

    /// <summary>The author, as an opaque account id — never an email or a display name</summary>
    [ApiDocs("The author, as an opaque account id — never an email or a display name")]
    public string OwnerId { get; set; }

    /// <summary>
    /// The draft's workflow state; together with SubmittedAt it says whom the row waits with and
    /// since when.
    /// </summary>
    public WebPageDraftState State { get; set; }

    /// <summary>
    /// A save must state this value; a save that names an older sequence is refused as stale.
    /// </summary>
    public uint EditSequence { get; set; }

    /// <summary>
    /// Null until the draft is submitted.
    /// </summary>
    public uint? SubmittedSequence { get; set; }

    /// <summary>
    /// Null until the draft is submitted; this is what the queue ages a row by.
    /// </summary>
    public DateTime? SubmittedAt { get; set; }

    /// <summary>
    /// Last save time; null when the workspace has no recorded update.
    /// </summary>
    public DateTime? UpdatedAt { get; set; }

    /// <summary>The revision this workspace currently holds</summary>
    [ApiDocs("The revision this workspace currently holds")]
    public string CurrentRevisionId { get; set; }

    /// <summary>Who wrote the held revision: Human, Author, Generator, Import or TitleExperiment</summary>
    [ApiDocs("Who wrote the held revision: Human, Author, Generator, Import or TitleExperiment")]
    public WebPageRevisionSource SourceKind { get; set; }

    /// <summary>True when the page is already live, so this draft is a pending change rather than a new page waiting to exist</summary>
    [ApiDocs("True when the page is already live, so this draft is a pending change rather than a new page waiting to exist")]
    public bool PageIsPublished { get; set; }

    /// <summary>
    /// Log form; OwnerId is an opaque account id, so the line holds no email.
    /// </summary>
    public override string ToString() => $"<{PageId} {OwnerId} {State} />";
  }

  /// <summary>
  /// The rewrite workflow's queue: every owned workspace.
  /// </summary>
  public class WebPageDraftList : TransientObject
  {
    /// <summary>
    /// Page size when unspecified; requests above MaxLimit are clamped to 100 rows.
    /// </summary>
    public const int DefaultLimit = 50;
    public const int MaxLimit = 100;

    /// <summary>Every row this list could hold, counted in SQL. A total above the number of entries is how a caller knows the list is capped rather than complete</summary>
    [ApiDocs("Every row this list could hold, counted in SQL. A total above the number of entries is how a caller knows the list is capped rather than complete")]
    public int Total { get; set; }

    /// <summary>
    /// At most MaxLimit rows; Total may be larger.
    /// </summary>
    [ApiFormat]
    public List<WebPageDraftSummary> Entries { get; set; } = new List<WebPageDraftSummary>();
  }

  /// <summary>
  /// A portable document file. The revision and digest travel with it, so an offline author's copy stays
  /// traceable to the exact revision it was opened from after it is saved somewhere else.
  /// </summary>
  public class WebPageExport : TransientObject
  {
    /// <summary>
    /// Bump FormatVersion only when the file shape changes; Format defaults to it so a new export
    /// always states the current version.
    /// </summary>
    public const uint FormatVersion = 1;
    /// <summary>
    /// Name given to the exported file.
    /// </summary>
    public const string FileName = "document.json";

    /// <summary>
    /// Page, revision and digest travel together so a saved copy traces back to the exact revision
    /// it came from.
    /// </summary>
    public string PageId { get; set; }

    /// <summary>
    /// Revision the export was taken from.
    /// </summary>
    public string RevisionId { get; set; }

    /// <summary>
    /// SHA-256 of that revision's canonical payload; comparing it with the live digest shows
    /// whether the copy is still current.
    /// </summary>
    public string Digest { get; set; }

    /// <summary>
    /// The publication sequence at export time; a publish from this copy must state the sequence it
    /// expects.
    /// </summary>
    public uint PublicationSequence { get; set; }

    /// <summary>
    /// The published revision the exported draft was based on; null when there was none.
    /// </summary>
    public string BasePublishedRevisionId { get; set; }

    /// <summary>
    /// Read from the file on import; an older file keeps its own value rather than FormatVersion.
    /// </summary>
    public uint Format { get; set; } = FormatVersion;

    /// <summary>
    /// Document schema version, distinct from the file Format.
    /// </summary>
    public uint SchemaVersion { get; set; } = 1;

    /// <summary>
    /// Never null after construction, so a file that omits the document imports as empty.
    /// </summary>
    [ApiFormat]
    public WebPageDocument Document { get; set; } = new WebPageDocument();

    /// <summary>
    /// Log form: "&lt;page revision digest /&gt;".
    /// </summary>
    public override string ToString() => "<" + PageId + " " + RevisionId + " " + Digest + " />";
  }
}
