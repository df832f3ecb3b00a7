using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Api;
using Veldetro.Core.Users.Installs;
namespace Veldetro.Core.Analytics;
/// <summary>
/// Durable acquisition of product-use facts, independent of accepted GA4 delivery.
/// Data-API transport belongs to the proxy service, not the domain interface.
/// </summary>
public interface IAnalyticsIntake
{
    /// <summary>
    /// Validate the complete batch and its current consent/identity proof before any
    /// durable or visible-feed side effect. The caller must know whether a network effect
    /// follows, so token/rate limits cannot be consumed by a local-only PDF capture.
    /// </summary>
    TrackEventsResult Admit(IZContext context, UserInstall install);
    /// <summary>
    /// Store one admitted batch with a log/proxy-scoped identity. The account context is
    /// read for origin only; an account/public national stream is never written here.
    /// </summary>
    Task<TrackEventsResult> StoreAsync(IZContext context, List<UserEventInput> events,
        bool alreadyAdmitted = false);
    /// <summary>
    /// The current time is passed in rather than read from the clock, so the caller fixes the
    /// expiry cutoff and a test can repeat it exactly.
    /// </summary>
    Task<int> CleanupExpiredAsync(IZContext context, DateTime now);
}
