namespace Veldetro.Core.Analytics;
/// <summary>Canonical copy shared by the browser drawer and compiled-client panel.</summary>
public static class TrackingCopy
{
    /// <summary>
    /// Title and PrivacyChoices below carry the same text but stay separate constants, so the
    /// drawer heading and the choices link can diverge without touching each other.
    /// </summary>
    public const string Title = "Privacy Options";
    public const string Body =
        "Calrotec can measure how this site is used, including a device identifier. " +
        "This is optional and is not needed to read or play.";
    public const string Accept = "Accept analytics";
    public const string AggregateBody =
        "We also count page requests served by our server and completed grading " +
        "operations, without visitor identifiers. These totals continue when optional " +
        "analytics is off.";
    public const string Reject = "Reject analytics";
    public const string PrivacyChoices = "Privacy Options";
    /// <summary>
    /// A hyphenated topic key, not display text. Keep it apart from the label constants.
    /// </summary>
    public const string PrivacyOptionsTopic = "privacy-options";
    public const string NoticeLabel = "Privacy Policy";
    /// <summary>
    /// A site-relative path, so the same constant works on any host.
    /// </summary>
    public const string NoticePath = "/about/privacy-policy";
    public const string UnavailableBody =
        "Optional analytics is off because the tracking policy for this visit could not be determined.";
    public const string Retry = "Retry";
    public const string OptOut = "Turn off analytics";
    public const string OptIn = "Turn on analytics";
    public const string HostedWebGl = "hosted";
}
/// <summary>The lawful branch served by the initial policy read.</summary>
public enum TrackingPolicyKind
{
    Unspecified = -1,
    /// <summary>Policy could not be classified reliably; optional collection and prompt are off.</summary>
    Unavailable = 0,
    /// <summary>A post-load banner may record an explicit choice.</summary>
    ConsentRequired = 1,
    /// <summary>No substantive browser prompt/control is permitted.</summary>
    NoPromptPermitted = 2,
    /// <summary>The app-store build: the platform owns the prompt, and no purpose is granted here.</summary>
    AppStoreIos = 3,
}
/// <summary>A tracking purpose distinct from a particular vendor or technology.</summary>
public enum TrackingPurpose
{
    /// <summary>
    /// Zero is the default, so an unset purpose reads as Unknown rather than Analytics.
    /// </summary>
    Unknown = 0,
    Analytics = 1,
    Advertising = 2,
}
/// <summary>The collection surface whose policy is being evaluated.</summary>
public enum TrackingSurface
{
    Browser = 0,
    Native = 1,
    EmbeddedStatCounter = 2,
}
/// <summary>The user's recorded value for a single purpose.</summary>
public enum TrackingChoice
{
    /// <summary>
    /// Unknown means no recorded choice. It is distinct from Denied, so an unset value never reads
    /// as an explicit refusal.
    /// </summary>
    Unknown = 0,
    Granted = 1,
    Denied = 2,
}
