// Stand-in for the program's server: the analytics intake and tracking permissions, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core;
using Veldetro.Core.Analytics;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Server
{
    /// <summary>
    /// Stores the events it is sent as UserEvent rows and forwards none of them. A loopback
    /// caller has no known country, so the program's policy for it asks for consent; the
    /// answer an install gives is kept here, one revision after another.
    /// </summary>
    public class AnalyticsIntake : IAnalyticsIntake, IAnalyticsPermissionIntake
    {
        private readonly Dictionary<string, TrackingControlReceipt> _controls = new Dictionary<string, TrackingControlReceipt>();

        public TrackEventsResult Admit(IZContext context, UserInstall install) => null;

        public async Task<TrackEventsResult> StoreAsync(IZContext context, List<UserEventInput> events, bool alreadyAdmitted = false)
        {
            TuneUser user = context.CurrentIdentity.GetTuneUser();
            UserInstall install = await UserEvent.RequestInstall(context, user);
            var result = new TrackEventsResult { Context = context };
            HashSet<string> stored = (await context.QueryFor<UserEvent>().LoadDataModelsAsync())
                .Where(e => e.InstallId == install.Id && e.ClientEventId != null)
                .Select(e => e.ClientEventId).ToHashSet();
            var saving = new List<UserEvent>();
            foreach (UserEventInput input in events)
            {
                var receipt = new TrackEventReceipt { Context = context, ClientEventId = input.ClientEventId, GaStatus = UserEventGaStatus.Suppressed };
                UserEvent record = UserEvent.FromInputs(context, new[] { input }, install.Id, user.Id, install.DeviceType, install.Version).FirstOrDefault();
                if (record == null)
                {
                    receipt.Disposition = TrackEventDisposition.Rejected;
                    receipt.Reason = "unknown event name";
                }
                else if (input.ClientEventId != null && !stored.Add(input.ClientEventId))
                {
                    receipt.Disposition = TrackEventDisposition.Duplicate;
                }
                else
                {
                    record.ClientEventId = input.ClientEventId;
                    record.Route = input.Route;
                    record.ReceivedAt = ZEnv.Now;
                    record.GaStatus = UserEventGaStatus.Suppressed;
                    saving.Add(record);
                    receipt.Disposition = TrackEventDisposition.Accepted;
                }
                result.Receipts.Add(receipt);
            }
            if (saving.Count > 0)
            {
                await context.Data.AddAsync(saving.ToArray());
                await context.Data.SaveAsync();
            }
            result.Stored = saving.Count;
            return result;
        }

        public Task<int> CleanupExpiredAsync(IZContext context, DateTime now) => Task.FromResult(0);

        public TrackingPolicy GetPolicy(IZContext context, bool native) =>
            TrackingPolicyEvaluator.Evaluate(null, null, native ? TrackingSurface.Native : TrackingSurface.Browser);

        /// <summary>
        /// Without a control, the install's current answer. A control made against another
        /// revision is a conflict; one already applied (same operation) is answered again.
        /// </summary>
        public Task<TrackingControlReceipt> ApplyControl(IZContext context, UserInstall install, TrackingControlInput control)
        {
            lock (_controls)
            {
                _controls.TryGetValue(install.Id, out TrackingControlReceipt current);
                if (control == null || control.OperationId != null && control.OperationId == current?.OperationId)
                {
                    return Task.FromResult(current);
                }
                if (control.ExpectedRevision != (current?.Revision ?? 0))
                {
                    return Task.FromResult(new TrackingControlReceipt
                    {
                        Context = context, OriginInstallId = current?.OriginInstallId, Revision = current?.Revision ?? 0,
                        Choice = current?.Choice ?? TrackingChoice.Unknown, ExpiresAt = current?.ExpiresAt,
                        PolicyVersion = current?.PolicyVersion ?? 0, PolicyKind = current?.PolicyKind ?? TrackingPolicyKind.Unspecified,
                        OperationId = control.OperationId, Conflict = true,
                    });
                }
                TrackingPolicy policy = GetPolicy(context, install.DeviceType == DeviceType.Desktop || install.DeviceType == DeviceType.Mobile);
                var receipt = new TrackingControlReceipt
                {
                    Context = context,
                    OriginInstallId = install.Id,
                    Revision = (current?.Revision ?? 0) + 1,
                    Choice = control.Choice,
                    ExpiresAt = ZEnv.Now + TrackingPreference.Ttl,
                    PolicyVersion = policy.Version,
                    PolicyKind = policy.Kind,
                    OperationId = control.OperationId,
                };
                _controls[install.Id] = receipt;
                return Task.FromResult(receipt);
            }
        }

        public bool Allows(UserInstall install, TrackingEvidence evidence, TrackingPolicy policy, DateTime now, bool native) =>
            TrackingDecision.AllowsOptionalAnalytics(policy, evidence?.Preference, false, now);

        public async Task<bool> AllowsServerRecord(IZContext context, UserInstall install)
        {
            TrackingControlReceipt grant = await GetServerRecordGrant(context, install);
            return grant is { Choice: TrackingChoice.Granted } && grant.ExpiresAt > ZEnv.Now;
        }

        public Task<TrackingControlReceipt> GetServerRecordGrant(IZContext context, UserInstall install)
        {
            lock (_controls)
            {
                return Task.FromResult(_controls.TryGetValue(install.Id, out TrackingControlReceipt receipt) ? receipt : null);
            }
        }
    }
}
