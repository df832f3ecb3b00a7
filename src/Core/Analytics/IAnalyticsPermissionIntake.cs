/*
 * Tracking-permission surface: reads the policy for a browser or native surface, applies a user's
 * control to an install, and checks whether evidence or a server-side record allows collection.
 */
using System;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Api;
namespace Veldetro.Core.Analytics;
using Veldetro.Core.Users.Installs;
public interface IAnalyticsPermissionIntake
{
    TrackingPolicy GetPolicy(IZContext context, bool native);
    Task<TrackingControlReceipt> ApplyControl(IZContext context, UserInstall install,
        TrackingControlInput control);
    /// <summary>
    /// The caller supplies the clock, so one check is judged against a single time.
    /// </summary>
    bool Allows(UserInstall install, TrackingEvidence evidence, TrackingPolicy policy,
        DateTime now, bool native);
    Task<bool> AllowsServerRecord(IZContext context, UserInstall install);
    Task<TrackingControlReceipt> GetServerRecordGrant(IZContext context, UserInstall install);
}
