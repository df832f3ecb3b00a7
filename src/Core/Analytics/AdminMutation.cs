/*
 * Exposes admin-only write operations. Each method carries ApiAuthorize(ZPolicy.Admin), resolves
 * IAdminReadouts from Context when called, and forwards Context plus its own arguments to the
 * service method of the same name. That call is wrapped in the base Result helper under an
 * operation name equal to the method name, followed by the same arguments in order, and the lambda
 * never uses its plan parameter. The class holds no fields and checks no arguments; parameter
 * defaults are the only values it supplies.
 */
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// The admin writes, served through IAdminReadouts.
    /// </summary>
    public class AdminMutation : ZMutationBase
    {
        /// <summary>
        /// One call serves both approval and rejection, chosen by approve; reason is optional and
        /// forwarded as null when omitted.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        public IZResult<AdminGrowthAction> DecideGrowthAction(string actionId, bool approve, string reason = null) =>
            Result("DecideGrowthAction", plan => Context.GetRequiredService<IAdminReadouts>()
                .DecideGrowthAction(Context, actionId, approve, reason), actionId, approve, reason);

        /// <summary>
        /// reverted defaults to false, so a caller that sends only actionId records a carried-out
        /// action rather than a rollback.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Record that an approved action was carried out (reverted=false), or that a measured-worse one was rolled back (reverted=true). Starts or ends the outcome clock in 2.1 F")]
        public IZResult<AdminGrowthAction> ShipGrowthAction(string actionId, bool reverted = false,
            string note = null) =>
            Result("ShipGrowthAction", plan => Context.GetRequiredService<IAdminReadouts>()
                .ShipGrowthAction(Context, actionId, reverted, note), actionId, reverted, note);

        /// <summary>
        /// Only rationale is optional; this method builds no id itself, and listingId and campaign
        /// are forwarded as separate arguments.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Insert one Proposed EarnLink. The id is listing plus campaign, the SeoAction primary key, so a repeat returns that row. Does not approve it.")]
        public IZResult<AdminGrowthAction> ProposeGrowthAction(string listingId, string campaign, string pageId,
            string actionClass, string metric, string summary, string rationale = null) =>
            Result("ProposeGrowthAction", plan => Context.GetRequiredService<IAdminReadouts>()
                .ProposeGrowthAction(Context, listingId, campaign, pageId, actionClass, metric, summary, rationale),
                listingId, campaign, pageId, actionClass, metric, summary, rationale);

        /// <summary>
        /// sequentialDays defaults to 14 and variants is forwarded as received, with no count,
        /// order or null check here; ApplyTitleExperiment uses the same default.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Record the sequential title test for a page — its variants (control first) and the days each is live. Idempotent per page; never sets StartedAt, which the crawl decides")]
        public IZResult<AdminTitleExperiment> UpsertTitleExperiment(string pageId,
            System.Collections.Generic.List<string> variants, int sequentialDays = 14) =>
            Result("UpsertTitleExperiment", plan => Context.GetRequiredService<IAdminReadouts>()
                .UpsertTitleExperiment(Context, pageId, variants, sequentialDays), pageId, variants, sequentialDays);

        /// <summary>
        /// No argument has a default, and variants is forwarded in the order received, so the
        /// caller decides which entry comes first.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Accept a hypothesis card as a Draft experiment. The first variant is the control. An identical replay returns the existing row; a different replay conflicts. Clients never receive a Draft.")]
        public IZResult<AdminGrowthCard> AcceptGrowthCard(string cardId, string key,
            System.Collections.Generic.List<string> variants) =>
            Result("AcceptGrowthCard", plan => Context.GetRequiredService<IAdminReadouts>()
                .AcceptGrowthCard(Context, cardId, key, variants), cardId, key, variants);

        /// <summary>
        /// reason has no default here, unlike the optional reasons on DecideGrowthAction and
        /// DecideSocialPost, so a caller must always pass it.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Withdraw a hypothesis with a reason, killing its Draft experiment. Running experiments must end through their owner.")]
        public IZResult<AdminGrowthCard> WithdrawGrowthCard(string cardId, string reason) =>
            Result("WithdrawGrowthCard", plan => Context.GetRequiredService<IAdminReadouts>()
                .WithdrawGrowthCard(Context, cardId, reason), cardId, reason);

        /// <summary>
        /// Takes the same pageId, variants and sequentialDays as UpsertTitleExperiment plus an
        /// optional actionSummary, and returns AdminTitleApplyResult rather than the experiment
        /// row.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Apply the due title variant: record the sequential test, and on a managed page submit only that title against the current revision. Unmanaged pages still need a file write.")]
        public IZResult<AdminTitleApplyResult> ApplyTitleExperiment(string pageId,
            System.Collections.Generic.List<string> variants, int sequentialDays = 14, string actionSummary = null) =>
            Result("ApplyTitleExperiment", plan => Context.GetRequiredService<IAdminReadouts>()
                .ApplyTitleExperiment(Context, pageId, variants, sequentialDays, actionSummary),
                pageId, variants, sequentialDays, actionSummary);

        /// <summary>
        /// Each list defaults to null, so a caller can post reasons, messages or outreach alone;
        /// nulls are forwarded as they are, not replaced with empty lists.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Record Search Console signals that have no API (page/video indexing reasons, messages) and outreach prospects the operator may contact. Idempotent: re-posting the same day's read updates the same rows; a new domain inserts Proposed and a non-Proposed row is left alone")]
        public IZResult<SeoSignalsResult> RecordSeoSignals(
            System.Collections.Generic.List<SeoIndexReasonInput> reasons = null,
            System.Collections.Generic.List<SeoMessageInput> messages = null,
            System.Collections.Generic.List<OutreachSiteInput> outreach = null) =>
            Result("RecordSeoSignals", plan => Context.GetRequiredService<IAdminReadouts>()
                .RecordSeoSignals(Context, reasons, messages, outreach), reasons, messages, outreach);

        /// <summary>
        /// state is a plain string, so this method accepts any text and does not check it.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Record what happened with an outreach prospect (Contacted, Linked, Declined, or back to Proposed). Nothing is sent.")]
        public IZResult<AdminOutreachSite> SetOutreachState(string domain, string state, string note = null) =>
            Result("SetOutreachState", plan => Context.GetRequiredService<IAdminReadouts>()
                .SetOutreachState(Context, domain, state, note), domain, state, note);

        /// <summary>
        /// expectedDraftVersion defaults to 0, so a caller that omits it sends 0 rather than the
        /// version it loaded.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Approve or reject one proposed pin, or record a Reddit/press reply URL. Nothing is posted here. expectedDraftVersion is the DraftVersion last loaded; Save, Reject and Posted all CAS on it. postedUrl is the reply permalink and does not overwrite the source thread in ExternalId.")]
        public IZResult<AdminSocialPost> DecideSocialPost(string postId, bool approve, string reason = null,
            string postedUrl = null, int expectedDraftVersion = 0) =>
            Result("DecideSocialPost", plan => Context.GetRequiredService<IAdminReadouts>()
                .DecideSocialPost(Context, postId, approve, reason, postedUrl, expectedDraftVersion),
                postId, approve, reason, postedUrl, expectedDraftVersion);

        /// <summary>
        /// Unlike DecideSocialPost, expectedDraftVersion has no default here, so every save must
        /// send a version.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("CAS-save the Markdown of a Proposed Reddit or press draft. expectedDraftVersion is the DraftVersion last loaded. Empty or oversize text is refused, not truncated.")]
        public IZResult<AdminSocialPost> SaveSocialDraft(string postId, int expectedDraftVersion, string body) =>
            Result("SaveSocialDraft", plan => Context.GetRequiredService<IAdminReadouts>()
                .SaveSocialDraft(Context, postId, expectedDraftVersion, body),
                postId, expectedDraftVersion, body);

        /// <summary>
        /// There is no approve flag or reason parameter; only the post id and expected version are
        /// passed.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Skip a Proposed Reddit or press draft: no verdict and no reason, so it is not a rejection. expectedDraftVersion is the DraftVersion last loaded.")]
        public IZResult<AdminSocialPost> SkipSocialPost(string postId, int expectedDraftVersion) =>
            Result("SkipSocialPost", plan => Context.GetRequiredService<IAdminReadouts>()
                .SkipSocialPost(Context, postId, expectedDraftVersion),
                postId, expectedDraftVersion);

        /// <summary>
        /// hint is optional and forwarded as null when omitted; expectedDraftVersion is required,
        /// as in SaveSocialDraft.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Re-draft a Proposed Reddit or press reply using the same drafting gates. No-draft outcomes leave the saved row unchanged.")]
        public IZResult<AdminSocialPost> RedraftSocialPost(string postId, int expectedDraftVersion,
            string hint = null) =>
            Result("RedraftSocialPost", plan => Context.GetRequiredService<IAdminReadouts>()
                .RedraftSocialPost(Context, postId, expectedDraftVersion, hint),
                postId, expectedDraftVersion, hint);

        /// <summary>
        /// Addresses posts by board name rather than id and returns AdminSocialPostBatch instead of
        /// a single post.
        /// </summary>
        [ApiAuthorize(ZPolicy.Admin)]
        [ApiDocs("Decide every still-proposed pin on one board — the batch approval and the reject-family shortcut. Returns how many rows moved")]
        public IZResult<AdminSocialPostBatch> DecideSocialPostBoard(string board, bool approve,
            string reason = null) =>
            Result("DecideSocialPostBoard", plan => Context.GetRequiredService<IAdminReadouts>()
                .DecideSocialPostBoard(Context, board, approve, reason), board, approve, reason);

        /// <summary>
        /// Only forwards context to ZMutationBase; no state of its own is set.
        /// </summary>
        public AdminMutation(IZContext context) : base(context)
        {
        }
    }
}
