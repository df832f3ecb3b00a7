/*
 * Exposes the TrackEvents mutation, which takes client analytics events for the current identity.
 * It resolves the user's install, lets the analytics intake admit or refuse it, applies tracking
 * control to permissions and looks up a migrated visitor before any event is handled. Batches
 * carrying any versioned marker go whole to the intake's StoreAsync. Legacy batches are capped,
 * filtered by permission policy and saved here as UserEvent rows. Internal traffic, judged from
 * event params or the user's exclusion, first marks the install internal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Auth;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Analytics {
    public class AnalyticsMutation : IZ.Core.Api.ZMutationBase {
        public AnalyticsMutation(IZ.Core.Contexts.IZContext context) : base(context) {
        }

        /// <summary>
        /// Caps the legacy path and bounds the internal-traffic check, which only looks at the
        /// first MaxBatchSize events.
        /// </summary>
        public const int MaxBatchSize = 100;

        /// <summary>
        /// Mirror a batch of client events. Versioned batches go to the analytics intake whole;
        /// legacy batches are capped at MaxBatchSize and the rest is dropped.
        /// </summary>
        [IZ.Core.Data.Attributes.ApiDocs("Mirror a batch of client analytics events into UserEvent, the source of truth for funnels")]
        [IZ.Core.Data.Attributes.ApiAuthorize(IZ.Core.Auth.ZPolicy.VirtualUser)]
        public IZ.Core.Api.IZResult<TrackEventsResult> TrackEvents(List<UserEventInput> events, TrackingControlInput trackingControl = null) {
            return Result<TrackEventsResult>("TrackEvents", async (@set) => {
                var result = new TrackEventsResult() { Context = Context };
                var identity = Context.CurrentIdentity ?? throw new AuthenticationException("No identity");
                var user = identity.GetTuneUser();
                var userInstall = await UserEvent.RequestInstall(Context, user);
                // With no install, nothing is stored and permissions are not touched; the caller
                // gets a retryable refusal with a 30 second wait.
                if (userInstall == null) return new TrackEventsResult() { Context = Context, Retryable = true, Refusal = "installation unavailable", RetryAfterSeconds = 30 };
                var analytics = ZContexts.GetService<IAnalyticsIntake>(Context);
                if (analytics == null) return new TrackEventsResult() { Context = Context, Retryable = true, Refusal = "native proxy unavailable", RetryAfterSeconds = 30 };
                // A null from Admit means go on. Any other value is returned as the whole result.
                var intakeRefusal = analytics.Admit(Context, userInstall);
                if (intakeRefusal != null) return intakeRefusal;
                var permissions = ZContexts.GetRequiredService<IAnalyticsPermissionIntake>(Context);

                // These two steps run before the empty check, so an empty batch still applies
                // tracking control and reports the migrated visitor id.
                result.Permission = await permissions.ApplyControl(Context, userInstall, trackingControl);
                result.MigratedVisitorId = await VerifiedVisitorOwner(Context, user, userInstall);
                if (events.Count <= 0) return result;

                // One marked event switches the whole batch to v3. For example, 150 events with
                // one ClientEventId all go to StoreAsync uncapped, since the full events list is
                // passed rather than the 100-event batch.
                var intakeV3 = events.Any(e => e.ProtocolVersion.HasValue || e.ClientEventId != null || e.Route != UserEventRoute.Unspecified);
                var batch = events.Take(MaxBatchSize).ToList();
                // Saves only when MarkInternal returns true.
                if ((batch.Any(input => IsInternalTraffic(Context, input)) || AuthMutation.ExcludesInstall(Context, user)) && userInstall.MarkInternal()) {
                    await Context.Data.SaveAsync();
                }
                if (intakeV3) {
                    var storedResult = await analytics.StoreAsync(Context, events, true);
                    // The intake's result replaces this one, so the permission and migrated
                    // visitor id already computed are copied onto it.
                    storedResult.Permission = result.Permission;
                    storedResult.MigratedVisitorId = result.MigratedVisitorId;
                    return storedResult;
                }
                // Only Desktop and Mobile count as native, which selects the policy and the Allows
                // check below.
                var native = userInstall.DeviceType == DeviceType.Desktop || userInstall.DeviceType == DeviceType.Mobile;
                var policy = permissions.GetPolicy(Context, native);
                // An event is kept when either the legacy mirror rule or the permission check
                // passes, both judged at ZEnv.Now.
                batch = batch.Where(e => AnalyticsPermission.AllowsLegacyMirror(userInstall, e, policy, ZEnv.Now) || permissions.Allows(userInstall, e.Permission, policy, ZEnv.Now, native)).ToList();
                var saving = UserEvent.FromInputs(Context, batch, userInstall.Id, user.Id, userInstall.DeviceType, userInstall.Version);
                // When filtering leaves nothing, the result returns with Stored unset and no save
                // happens.
                if (saving.Count <= 0) return result;
                await Context.Data.AddAsync(saving.ToArray());
                await Context.Data.SaveAsync();
                ZContexts.Debug(Log, "[EVENT] stored {cnt} for {user}", saving.Count, user.Id);
                result.Stored = saving.Count;
                return result;
            }, events, trackingControl);
        }

        internal static async Task<string> VerifiedVisitorOwner(IZContext context, Veldetro.Core.Users.TuneUser user, Veldetro.Core.Users.Installs.UserInstall install) {
            // Returns null unless the user has a real role, owns the install, and the install's
            // ClientId is non-blank, at most 255 characters and not the user's own id.
            if (!ZRoles.IsRealUser(user.Role) || install.UserId != user.Id || string.IsNullOrWhiteSpace(install.ClientId) || install.ClientId.Length > 255 || install.ClientId == user.Id) return null;
            // The ClientId must name a user with a role at or below Virtual whose MigratedToUserId
            // is this user; otherwise the result is null.
            var visitor = await context.QueryForModelId<Veldetro.Core.Users.TuneUser, string>(install.ClientId).Filter(v => v.Role <= ZUserRole.Virtual && v.MigratedToUserId == user.Id).LoadDataModelAsync();
            return visitor?.Id;
        }

        /// <summary>
        /// True when the event's params mark it as internal traffic.
        /// </summary>
        public static bool IsInternalTraffic(IZContext context, UserEventInput input) {
            // Blank params, params that fail to parse and any traffic type other than exactly
            // "internal" all give false.
            if (string.IsNullOrWhiteSpace(input.Params)) return false;
            try { return IZ.Core.Json.ZJson.DeserializeObject<IZ.Core.Observability.Analytics.BaseParams>(context, input.Params)?.TrafficType == "internal"; }
            catch { return false; }
        }
    }

}
