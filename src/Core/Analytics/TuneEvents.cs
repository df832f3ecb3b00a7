using IZ.Core.Utils;
using Veldetro.Core.Api;
namespace Veldetro.Core.Analytics;
/// <summary>
/// The event vocabulary: Veldetro names the events, TuneBoy only transports them.
/// GA4's recommended and automatic web events carry their own exact meanings, so
/// custom events never reinterpret them: `select_content` is not the Note Highway play CTA,
/// `share` is not a discount/referral/contest action, high-value form names are not
/// `generate_lead`, and PDF delivery is not `file_download`. A future export that needs one of
/// those semantics maps this journal deliberately instead of reinterpreting the name.
/// </summary>
public static class TuneEvents
{
    // ---- Recommended events, used only for their published meaning ----
    public const string PageView = "page_view";
    /// <summary>
    /// The recommended names in this block keep their published meanings. Add a custom name below
    /// rather than reusing one of these.
    /// </summary>
    public const string SessionStart = "session_start";
    public const string UserEngagement = "user_engagement";
    /// <summary>GA native-app navigation; used by the compiled shell, not the browser page view.</summary>
    public const string ScreenView = "screen_view";
    /// <summary>Timing parameters for a measured operation without invented GA metrics.</summary>
    public const string OperationTiming = "operation_timing";
    public const string Search = "search";
    public const string LoginBegin = "login_begin";
    /// <summary>GA name for a score/high-score submission, not a contest entry.</summary>
    public const string PostScore = "post_score";
    /// <summary>
    /// Kept for its published meaning only. Gifted-PDF delivery is reported through PdfSignup
    /// stages instead, as the class summary requires.
    /// </summary>
    public const string FileDownload = "file_download";
    /// <summary>GA recommended item-content action, not the Note Highway play CTA.</summary>
    public const string SelectContent = "select_content";

    // ---- TuneGame and TuneBoy lifecycle ----
    public const string GameLoadStart = "game_load_start";
    public const string GameLoadComplete = "game_load_complete";
    public const string GameLoadFailed = "game_load_failed";
    /// <summary>The first qualifying note of this browser's first graded song.</summary>
    public const string FirstNote = "first_note";
    public const string DeviceConnected = "device_connected";
    public const string DeviceDisconnected = "device_disconnected";

    /// <summary>Every `content_source` value, each a route that leads to play.</summary>
    public static class ContentSource
    {
        public const string Recommendation = "recommendation";
        public const string Browse = "browse";
        /// <summary>
        /// Source values are hyphenated parameter values, not event names. Renaming one splits
        /// reporting between the old and new spellings.
        /// </summary>
        public const string DeepLink = "deep-link";
        public const string WebPage = "web-page";
        public const string Lesson = "lesson";
        public const string Search = "search";
        public const string Lifecycle = "lifecycle";
    }

    // ---- Lifecycle, learning, and marketing-site events ----
    public const string ContentOpen = "content_open";
    /// <summary>
    /// GA comparison-shopping outbound shape; the resolver owns reporting underneath it.
    /// Expected: affiliate_id plus merchant, product, location, provenance, and context.
    /// </summary>
    public const string AffiliateClick = "affiliate_click";
    public const string AttemptStart = "attempt_start";
    public const string AttemptComplete = "attempt_complete";
    public const string AttemptAbandon = "attempt_abandon";
    public const string ReviewStart = "review_start";
    public const string ReviewComplete = "review_complete";
    public const string LessonStart = "lesson_start";
    public const string LessonStepComplete = "lesson_step_complete";
    public const string LessonComplete = "lesson_complete";
    public const string QuizAnswer = "quiz_answer";

    /// <summary>The measured site-to-app tutorial shortcut; never an already-learned claim.</summary>
    public const string TutorialBegin = "tutorial_begin";
    /// <summary>The narrow acceptable engagement that may settle a bounded onboarding path.</summary>
    public const string TutorialComplete = "tutorial_complete";
    /// <summary>Candidate set/rank/rule evidence, emitted before selection and acceptance.</summary>
    public const string OnboardingRecommendation = "onboarding_recommendation";
    /// <summary>The first-session consent CTA, emitted only when the offer is available.</summary>
    public const string OnboardingPrompt = "onboarding_prompt";
    public const string SessionSummary = "session_summary";
    public const string UnlockAchievement = "unlock_achievement";
    public const string PracticeTargets = "practice_targets";
    public const string VideoStart = "video_start";
    public const string VideoComplete = "video_complete";
    public const string JamCreate = "jam_create";
    public const string JamJoin = "jam_join";
    public const string JamEnd = "jam_end";

    /// <summary>GA recommended social-interaction event; not a contest entry.</summary>
    public const string Share = "share";

    /// <summary>
    /// A gifted-song account arrived by sign-in; not the authoritative acquisition
    /// confirmation, which remains globally unique and quarantined.
    /// </summary>
    public const string SignUp = "sign_up";
    /// <summary>Safe gifted-PDF email milestones; no address or capability is a param.</summary>
    public const string PdfSignup = "pdf_signup";
    /// <summary>Named, finite composition creation/edit/grading lifecycle.</summary>
    public const string CompositionCapture = "composition_capture";
    public const string CompositionDraftSaved = "composition_draft_saved";
    public const string CompositionSignupPrompted = "composition_signup_prompted";
    public const string CompositionFinalized = "composition_finalized";
    public const string CompositionExport = "composition_export";
    /// <summary>The owner uploaded reviewed private score bytes; never an identifier.</summary>
    public const string ScoreUpload = "score_upload";
    public const string Login = "login";
    public const string BeginCheckout = "begin_checkout";
    public const string Purchase = "purchase";
    public const string SubscriptionStart = "subscription_start";
    public const string SubscriptionCancel = "subscription_cancel";
    public const string Exception = "exception";
    /// <summary>
    /// A custom event, separate from the Exception event above.
    /// </summary>
    public const string CapHit = "cap_hit";
    public const string PlaybackFailed = "playback_failed";
    public const string MetronomeChange = "metronome_change";
    public const string BackingChange = "backing_change";
    public const string SynthEngine = "synth_engine";

    // ---- Web evidence: DB-backed, never inferred from the confirmed download ----
    /// <summary>
    /// One server-confirmed impression for this visit's assignment. Expected parameters:
    /// experiment_key, variant, visit_id, plus source/medium/campaign when 2c exists.
    /// </summary>
    public const string ExperimentExposure = "experiment_exposure";
    /// <summary>The primary step toward a free or monetizable tune; not `generate_lead`.</summary>
    public const string CtaBegin = "cta_begin";
    /// <summary>The bounded next step completing from a begun flow; not a purchase or an ad credit.</summary>
    public const string CtaComplete = "cta_complete";

    /// <summary>GA Programmatic names must already be lowercase and are capped at 40 characters.</summary>
    public const int MaxNameLength = 40;

    /// <summary>
    /// Device values for event parameters. "mic" is shortened here, while OnboardingDevice spells
    /// Microphone in full.
    /// </summary>
    public static class NoteDevice
    {
        public const string Midi = "midi";
        public const string Virtual = "virtual";
        public const string Microphone = "mic";
    }
    /// <summary>
    /// The task status remains the approval state;
    /// these stages are the public email-to-download lifecycle that Admin renders.
    /// </summary>
    public static class PdfSignupStages
    {
        public const string OfferOpened = "offer_opened";
        public const string EmailSubmitted = "email_submitted";
        public const string LoginRequired = "login_required";
        public const string MailAccepted = "mail_accepted";
        /// <summary>
        /// A definite failure. It is kept apart from MailUnknown below, which covers a send the
        /// provider may already have accepted.
        /// </summary>
        public const string MailFailed = "mail_failed";
        /// <summary>Timeout/transport failure after a possible provider acceptance; not safe to resend.</summary>
        public const string MailUnknown = "mail_unknown";
        public const string LinkOpened = "link_opened";
        public const string SignupStarted = "signup_started";
        public const string SignupCompleted = "signup_completed";
        public const string DownloadStarted = "download_started";
        public const string DownloadCompleted = "download_completed";
        public const string DownloadFailed = "download_failed";
    }
}
/// <summary>
/// The server-owned Google Analytics delivery state. Accepted means GA accepted/dropped the
/// bounded Measurement Protocol request; it is not Data API delivery proof.
/// Suppressed is the server's no-qualifying-opt-in value; client pending/suppressed
/// preview values never enter the stored row.
/// </summary>
public enum UserEventGaStatus
{
    /// <summary>
    /// Zero is the default, so a row with no status set reads as None, not Pending.
    /// </summary>
    None = 0,
    Pending = 1,
    Suppressed = 2,
    Sending = 3,
    RetryWait = 4,
    /// <summary>
    /// Accepted covers only the Measurement Protocol request, as the enum summary states. Do not
    /// treat it as proof of reporting.
    /// </summary>
    Accepted = 5,
    /// <summary>
    /// Unknown is a distinct stored state, not the zero default. None is that default.
    /// </summary>
    Unknown = 6,
    Failed = 7,
    Expired = 8,
}
/// <summary>
/// The fallback names MirrorOnly, which is also the zero value.
/// </summary>
[ZEnumFallback("MirrorOnly")]
public enum UserEventRoute
{
    MirrorOnly = 0,
    NativeProxy = 1,
    Unspecified = MirrorOnly,
    Native = NativeProxy,
    Web = 2,
}
