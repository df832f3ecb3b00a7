namespace Veldetro.Core.Api;
/// <summary>
/// Machine-readable reasons on a <see cref="ZException"/> in the 429 family. A 429 with no
/// reason is the per-IP rate limiter and must keep rendering exactly as it always has.
/// </summary>
public enum TuneErrorReason
{
    /// <summary>The daily usage cap is spent. Must render like rate-limited: as a waiting
    /// state, never as a failure.</summary>
    DailyUsageCap,
    /// <summary>
    /// Implicitly 1, after DailyUsageCap at 0. Inserting a member above shifts both values.
    /// </summary>
    ConfirmEmail,
    /// <summary>The download allowance is spent; a web client is offered the subscribe page.</summary>
    DownloadLimit,
}
/// <summary>
/// Typed format names for App object fields whose dynamic runtime type can otherwise
/// define both protobuf Any and JSON discriminator spelling.
/// </summary>
public static class TuneFormats
{
    /// <summary>App Any/discriminator name for lessons and gradebooks.</summary>
    public const string Score = "Score";
    /// <summary>Legacy named-coin ledger format.</summary>
    public const string CoinLedger = "CoinLedger";
}
