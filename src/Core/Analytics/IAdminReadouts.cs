using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Api;
namespace Veldetro.Core.Analytics;
/// <summary>
/// Admin-only growth readouts over the bounded organic-source ledger: path counts across
/// discovery, search, and product-use sources. Mirror answers — no outbound call.
/// </summary>
public interface IAdminReadouts
{
    /// <summary>
    /// Bounded attempt-feedback rows since the cursor; no answers, scores, or raw choices.
    /// </summary>
    Task<AttemptFeedbackPage> AttemptFeedback(IZContext context, DateTime since, string? cursor, int limit);

    /// <summary>
    /// The growth insights table as text: per-entry SEO backlinks, per-page web-content
    /// views, grouped by channel.
    /// </summary>
    Task<string> RenderInsights(IZContext context);

    /// <summary>
    /// One growth report card on SEO rankings, per-page web-content views, and CTA-chain
    /// click-throughs vs completions for the named ISO week (blank = the latest week any
    /// source wrote). Render-and-cache, like <see cref="RenderInsights"/>.
    /// </summary>
    Task<string> RenderGrowthReport(IZContext context, string? week);

    /// <summary>
    /// The typed per-week growth dashboard: baseline + per-page SEO + per-CTA views vs
    /// completions over <paramref name="days"/> days, with WoW/prior_7d/prior_28d deltas and
    /// a minimum-base reliability cut.
    /// </summary>
    /// <param name="days">Current window length in days (bucket week for the deltas shifts).</param>
    /// <param name="flow">Optional CTA-flow name to filter on; null = every flow.</param>
    Task<AdminGrowthDashboard> RenderGrowthDashboard(IZContext context, int days, string? flow,
        string? medium, string? content);

    /// <summary>
    /// The ISO week buckets the growth-report writer has produced, newest first, across
    /// every week this app has a view row for. An empty result means no week qualifies as
    /// reliable (the baseline view is absent), not that the ledger is empty.
    /// </summary>
    Task<List<string>> GrowthReportWeeks(IZContext context, int count);

    /// <summary>
    /// Growth actions, open (awaiting the decision) first, then decided newest first —
    /// the accept/reject queue the v4 proposal loop asks an admin to choose from.
    /// </summary>
    /// <param name="decided">false = the open queue only; true = the decided history.</param>
    Task<List<AdminGrowthAction>> GrowthActions(IZContext context, bool decided, int limit);

    /// <summary>
    /// v9.1 growth cards, open ones first then newest. Cards are the product-surface
    /// improvement layer above raw action proposals.
    /// </summary>
    Task<List<AdminGrowthCard>> GrowthCards(IZContext context, int limit, bool open = true);

    /// <summary>
    /// Record an admin's accept/reject on an open growth action — the third growth-log
    /// label, decided-by-a-human, preserved for training and never graded on itself.
    /// Takes no state argument: the targeted server interface fixes the target state
    /// (accept -> "approved", reject -> "refused"); repeating the same decision is
    /// idempotent inside the window, an opposite one is a conflict.
    /// </summary>
    Task<AdminGrowthAction> DecideGrowthAction(IZContext context, string actionId,
        bool approve, string? reason);

    /// <summary>
    /// Submit one registered growth proposal from the listing/SEO detector. The server
    /// validates allowed classes and caps, stores a bounded request payload, and mints
    /// the decision token; the returned state is "shipping" or "open".
    /// </summary>
    Task<AdminGrowthAction> ProposeGrowthAction(IZContext context, string? listingId,
        string? campaign, string? pageId, string? actionClass,
        string? metric, string summary, string rationale);

    /// <summary>
    /// Acknowledge that an approved metadata/link action was committed, or record an
    /// automatic revert when server-side verification detected an introduced break.
    /// </summary>
    Task<AdminGrowthAction> ShipGrowthAction(IZContext context, string actionId,
        bool reverted, string? note);

    /// <summary>
    /// v9.2's draft-first social queue. <paramref name="decided"/> false reads only open
    /// drafts; true reads decided history, newest first. Reads never reserve or create a
    /// post attempt; platform credentials stay server-side.
    /// </summary>
    Task<List<AdminSocialPost>> SocialPosts(IZContext context, bool decided, int limit,
        string? platform, string? cursor, string? state, bool recent = false);

    /// <summary>
    /// The dedicated admin social dashboard's tile counts for the current
    /// <c>social-publish</c> key set: one indexed group-by read, searchable and intent
    /// counts over the same eligibility and the same five-minute per-IP rate budget, so
    /// the tiles describe the exact key set a board read of the same keys would return.
    /// </summary>
    Task<AdminQueueCounts> AdminQueueCounts(IZContext context);

    /// <summary>
    /// The admin decision. Approval atomically reserves one post attempt and returns job +
    /// counter-scoped platform body snapshot; rejection closes the draft without producing
    /// an executable body. <paramref name="postedUrl"/> is an operator receipt recorded after
    /// the platform accepts the same body, never task input.
    /// </summary>
    Task<AdminSocialPost> DecideSocialPost(IZContext context, string postId, bool approve,
        string? reason, string? postedUrl, int expectedDraftVersion);

    /// <summary>
    /// Saves the exact withheld body without changing queue state or creating an attempt.
    /// The expected version prevents stale browser tabs from overwriting reviewed body bytes.
    /// </summary>
    Task<AdminSocialPost> SaveSocialDraft(IZContext context, string postId,
        int expectedDraftVersion, string body);

    /// <summary>Closes a draft as an explicit non-executable queue outcome.</summary>
    Task<AdminSocialPost> SkipSocialPost(IZContext context, string postId,
        int expectedDraftVersion);

    /// <summary>
    /// Returns an attempted draft to review with the same first-attempt identity and
    /// explicit operator hint; it never reuses the failed platform body.
    /// </summary>
    Task<AdminSocialPost> RedraftSocialPost(IZContext context, string postId,
        int expectedDraftVersion, string hint);

    /// <summary>
    /// Approves or refuses every visible draft on one board in a single indexed update.
    /// This never enqueues platform work and never invents per-draft posted-URL receipts.
    /// </summary>
    Task<AdminSocialPostBatch> DecideSocialPostBoard(IZContext context, string board,
        bool approve, string? reason);

    /// <summary>
    /// v9.2 title-only split tests. A watch page's two sanitized public titles serve
    /// deterministically by visit id; the conversion join reports which one completed.
    /// </summary>
    Task<AdminTitleExperiment> UpsertTitleExperiment(IZContext context, string pageId,
        List<string>? variants, int sequentialDays);

    /// <summary>
    /// Promotes a pending growth card into measured title experiment state.
    /// </summary>
    Task<AdminGrowthCard> AcceptGrowthCard(IZContext context, string cardId,
        string? key, List<string>? variants);

    /// <summary>
    /// Counterpart to AcceptGrowthCard above: it takes the same card id but no key or variants, and
    /// the reason may be null.
    /// </summary>
    Task<AdminGrowthCard> WithdrawGrowthCard(IZContext context, string cardId, string? reason);

    /// <summary>
    /// Takes the same page id, variants and sequential-day count as UpsertTitleExperiment, plus an
    /// optional action summary. It returns an apply result rather than the experiment, and variants
    /// may be null.
    /// </summary>
    Task<AdminTitleApplyResult> ApplyTitleExperiment(IZContext context, string pageId, List<string>? variants,
        int sequentialDays, string? actionSummary);

    /// <summary>
    /// Side-by-side growth ledger evidence for a changed page due a review. Scoring can
    /// add judgement fields later; the decision record itself stays descriptive.
    /// </summary>
    Task<AdminRevisionComparison> GrowthRevisionComparison(IZContext context, string pageId,
        string revisionA, string revisionB, int windowDays);

    /// <summary>
    /// v9.3 is evidence on the workspace owner's existing proposal/card state machine. An
    /// explicit record action opens the reason-derived control in that same proposal and
    /// assigns the item to the human's workspace. The resolver may lease, append proposal
    /// messages or interaction evidence while resolving/cancelling, and journal a bounded
    /// no-page token when an automatic collector sees interest without a current owner row.
    /// </summary>
    Task<SeoSignalsResult> RecordSeoSignals(IZContext context,
        List<SeoIndexReasonInput>? reasons, List<SeoMessageInput>? messages,
        List<OutreachSiteInput>? outreach);

    /// <summary>
    /// The manual per-page recommendation weights; empty when none are configured.
    /// </summary>
    Task<string> PageWeights(IZContext context);

    /// <summary>Owner YouTube audit, index, and measured-point status as local JSON text.</summary>
    Task<string> YouTubeAuditStatus(IZContext context);

    /// <summary>
    /// The self-directed target ledger, optionally one state only. Every reader uses the
    /// same authoritative summary contract the prospecting owner receives with a leased
    /// decision packet.
    /// </summary>
    Task<List<AdminOutreachSite>> OutreachSites(IZContext context, string? state, int limit);

    /// <summary>
    /// A genuine human-only decision on one target. Final states also settle the current
    /// app-identified proposal/card; recording evidence is not enough. Resolver-only
    /// cohort approval remains rejected at the interface boundary.
    /// </summary>
    Task<AdminOutreachSite> SetOutreachState(IZContext context, string domain, string state,
        string? note);
}
