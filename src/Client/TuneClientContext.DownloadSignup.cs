using Cysharp.Threading.Tasks;
using IZ.Client.GoogleAnalytics;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Veldetro.Client.Analytics;
using Veldetro.Core.Analytics;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using UnityEngine.Networking;

namespace Veldetro.Client
{
	public abstract partial class TuneClientContext
	{
		// Hosts whose settings carry the verdict read them directly; others fetch /appsettings.
		async ZTask<TuneClientAppSettings> ReadSettings()
		{
			// When the settings carry the verdict, nothing is fetched; the cast gives null for
			// other settings types.
			if (SettingsCarryTrafficVerdict)
			{
				return Context.App.Settings as TuneClientAppSettings;
			}
			var url = Context.App.Url.TrimEnd('/') + "/appsettings";
			// Retries follow TransferPolicy.Default; each attempt disposes its request even on
			// failure.
			var bytes = await TransferPolicy.Default.RunAsync(url, true, async attempt =>
			{
				var request = UnityWebRequest.Get(url);
				try
				{
					var failure = await Lib.Networking.UnityTransfer.SendAsync(
						request, TransferPolicy.Default, Log, url, attempt);
					return failure == null ? TransferAttempt<byte[]>.Ok(request.downloadHandler.data)
						: TransferAttempt<byte[]>.Failed(failure);
				}
				finally { request.Dispose(); }
			}, Log, wait => (ZTask)UniTask.Delay(wait));
			return ZJson.DeserializeObject<TuneClientAppSettings>(Context, Encoding.UTF8.GetString(bytes));
		}

		/// <summary>
		/// Applies the traffic type: an internal account or the host's internal verdict marks
		/// this install as internal; otherwise the device's own verdict holds, and the status
		/// stays unknown while the account's answer is pending.
		/// </summary>
		protected void ApplyTrafficType()
		{
			try
			{
				// Becoming internal is one-way: nothing here sets the traffic type back.
				if (TrackingDecision.IsInternalAccount(IdentityStore.CurrentZUser as TuneUser) &&
					Preferences.TrafficType != "internal")
				{
					Preferences.TrafficType = "internal";
					ZContexts.Information(Log, "[EVENT] admin or internal account signed in; this install's traffic is internal from now on");
				}
				// Only the requester's own answer records it as this device's traffic account.
				var me = IdentityStore.CurrentZUser as TuneUser;
				if (me != null && me.Id == _meViewOf && Preferences.TrafficAccount != me.Id)
					Preferences.TrafficAccount = me.Id;
				// While an account's answer is still pending, the status stays unknown.
				bool pending = _signingIn || TrackingDecision.AccountPending(me, Preferences.TrafficAccount);
				TuneClientAppSettings gear = null;
				try { gear = Context.App.Settings as TuneClientAppSettings; }
				catch (NullReferenceException) { }
				// The host's word holds only while its settings carry the verdict.
				if (SettingsCarryTrafficVerdict && gear?.TrafficType == "internal" && Preferences.TrafficType != "internal")
				{
					Preferences.TrafficType = "internal";
					ZContexts.Information(Log, "[EVENT] booted from the owner's network; this install's traffic is internal from now on");
				}
				// A fetched verdict wins; otherwise the settings' verdict if they carry one.
				var verdict = _fetchedTrafficVerdict ?? (SettingsCarryTrafficVerdict ? gear?.TrafficStatus : null);
				var status = TrackingDecision.TrafficStatus(Preferences.TrafficType == "internal", verdict, pending);
				// Pending is only reported while it is actually holding the status at Unknown.
				AccountPending = pending && status == AnalyticsTrafficStatus.Unknown;
				Install.AnalyticsTrafficStatus = status;
				Events.TrafficStatus = status;
				// Logged only on a change, though the status is pushed to analytics every time.
				if (status != _loggedTrafficStatus)
				{
					_loggedTrafficStatus = status;
					ZContexts.Information(Log, "[EVENT] analytics traffic {status} (verdict {verdict:l}{account:l})",
						status, verdict ?? "none yet", AccountPending ? ", account pending" : "");
				}
				Context.Analytics?.SetTrafficStatus(status).Forget();
				// Permission depends on the status just set, so it is applied last.
				ApplyTrackingPermission(gear);
			}
			catch (Exception ex)
			{
				// Any failure leaves the previous status in place; it is only logged.
				ZContexts.Warning(Log, ex, "[EVENT] could not resolve the traffic type");
			}
		}

		/// <summary>
		/// Whether the host's app settings carry the traffic verdict and session-renewal contract.
		/// Hosts whose settings come from elsewhere override this, and the values are fetched
		/// from /appsettings instead.
		/// </summary>
		protected virtual bool SettingsCarryTrafficVerdict => true;

		/// <summary>
		/// A product-owned marketing/offer route imported into the call-to-action carry at startup.
		/// </summary>
		protected virtual string CtaStartupPath => null;

		/// <summary>True while analytics is metered and the account has answered nothing.</summary>
		public bool AccountPending { get; private set; }

		/// <summary>True for a local unreleased application or Editor identity.</summary>
		public bool IsTestInstall { get; private set; }

		/// <summary>Required User-Agent token for a native analytics test build.</summary>
		public string TestInstallUserAgent => IsTestInstall ? TrackingDecision.TestInstallUserAgent(Install?.Version) : null;

		/// <summary>Marks this install as a test install from its startup inputs.</summary>
		protected void MarkTestInstall(string applicationIdentifier,
			bool isEditor, bool isDevelopmentBuild, string[] launchArguments = null,
			string environment = null)
		{
			IsTestInstall = TrackingDecision.IsTestInstall(applicationIdentifier, isEditor, isDevelopmentBuild, launchArguments, environment);
			if (IsTestInstall) ZContexts.Information(Log, "[EVENT] analytics test-install {id:l} (editor {editor}, development {dev}): GA suppressed, UA token",
				applicationIdentifier ?? "none", isEditor, isDevelopmentBuild);
		}

		/// <summary>Selects native transport for desktop and mobile installs; others use HTTP only when testing.</summary>
		protected IAnalyticsSink StartupAnalyticsSink()
		{
			var install = Preferences.Install ?? Install;
			if (install?.DeviceType == DeviceType.Desktop || install?.DeviceType == DeviceType.Mobile)
			{
				return new NativeAnalyticsSink(this);
			}
			return IsTestInstall ? new GoogleAnalyticsHttpSink(this) { TestInstall = true } : null;
		}

		// The server's verdict for this requester, when the host fetched one.
		string _fetchedTrafficVerdict;

		/// <summary>
		/// Applies the server's verdict for the requester, so a host whose settings do not
		/// carry one still separates the owner's device from a visitor's.
		/// </summary>
		public void ApplyTrafficVerdict(string trafficType)
		{
			// A blank answer is stored as "unknown", which still counts as fetched, unlike null.
			_fetchedTrafficVerdict = string.IsNullOrWhiteSpace(trafficType) ? "unknown" : trafficType.Trim();
			if (Install != null) ApplyTrafficType();
		}

		/// <summary>Applies the tracking permission from the current host policy and stored preference.</summary>
		public void ApplyTrackingPermission(TuneClientAppSettings settings = null)
		{
			try { settings ??= Context.App.Settings as TuneClientAppSettings; }
			catch (NullReferenceException) { settings = null; }
			try
			{
				InvalidateTrackingControlForOwner();
				// Refusal clears attribution at once, even before a traffic verdict exists.
				if (_hostTrackingRefused || TrackingDecision.RefusesWithoutAVerdict(Preferences.TrackingPreference)) ClearPendingAttribution();
				// With no traffic verdict yet, delivery is held, or turned off if already refused,
				// and no policy is evaluated.
				if (Events.TrafficStatus == AnalyticsTrafficStatus.Unknown ||
					(!SettingsCarryTrafficVerdict && _fetchedTrafficVerdict == null))
				{
					if (_hostTrackingRefused ||
						TrackingDecision.RefusesWithoutAVerdict(Preferences.TrackingPreference))
						Events.ApplyOptionalCollection(false);
					else Events.HoldOptionalCollection();
					return;
				}
				var native = Install?.DeviceType is DeviceType.iOS or DeviceType.Android;
				// Retain the exact host policy that answered.
				_currentTrackingSettings = settings;
				var policy = (native ? settings?.NativeTracking : settings?.Tracking) ?? new TrackingPolicy();
				var preference = Preferences.TrackingPreference;
				Events.PermissionPreference = preference;
				bool allowed = !_hostTrackingRefused && TrackingDecision.AllowsOptionalAnalytics(policy, preference, Events.TrafficStatus != AnalyticsTrafficStatus.External, DateTime.UtcNow);
				var choice = allowed ? TrackingChoice.Granted : TrackingChoice.Denied;
				// Any difference from the acknowledged choice, preference or policy means the
				// server must acknowledge again before native delivery.
				if (_acknowledgedTrackingChoice != choice ||
					!SameTrackingPreference(_acknowledgedTrackingPreference, allowed ? preference : null) ||
					_acknowledgedTrackingPolicy == null || !SameTrackingPolicy(_acknowledgedTrackingPolicy, policy))
					Events.PermissionControlReady = false;
				// Native installs deliver only after a V2 acknowledgement; until then collection
				// is held, not denied.
				if (native && allowed && (!Events.V2Enabled || !Events.PermissionControlReady))
					Events.HoldOptionalCollection();
				else Events.ApplyOptionalCollection(allowed);
				if (Install != null) SyncTrackingControl().Forget();
			}
			catch (Exception ex)
			{
				// Any failure falls back to no optional collection.
				Events.ApplyOptionalCollection(false);
				ZContexts.Warning(Log, ex, "[EVENT] could not resolve tracking permission");
			}
		}

		static bool SameTrackingPreference(TrackingPreference left, TrackingPreference right)
		{
			if (ReferenceEquals(left, right)) return true;
			// Purpose lists are compared in order, so the same purposes in a different order count
			// as different.
			if (left == null || right == null || left.ChosenAt != right.ChosenAt ||
				left.ExpiresAt != right.ExpiresAt || left.PolicyKind != right.PolicyKind ||
				left.PolicyVersion != right.PolicyVersion || left.Granted == null || right.Granted == null ||
				left.Granted.Count != right.Granted.Count) return false;
			for (int index = 0; index < left.Granted.Count; index++)
			{
				if (left.Granted[index] != right.Granted[index]) return false;
			}
			return true;
		}

		/// <summary>Carries the native layer's Accept or Refuse through the same policy as native preferences.</summary>
		public void ApplyHostTrackingPermission(string permission)
		{
			// Any value but "granted", including null, counts as a refusal.
			_hostTrackingRefused = permission != "granted";
			ApplyTrackingPermission(_currentTrackingSettings);
		}

		TrackingPolicy CurrentTrackingPolicy()
		{
			TuneClientAppSettings settings = _currentTrackingSettings ?? Context.App.Settings as TuneClientAppSettings;
			return (Install?.DeviceType is DeviceType.iOS or DeviceType.Android ?
				settings?.NativeTracking : settings?.Tracking) ?? new TrackingPolicy();
		}

		/// <summary>The one capture permission used by attribution and offer-gated PDF signup.</summary>
		public TrackingPreference GetAttributionCapturePermission()
		{
			try
			{
				var policy = CurrentTrackingPolicy();
				var preference = Preferences.TrackingPreference;
				bool nativePreferenceReady = Install?.DeviceType is DeviceType.iOS or DeviceType.Android;
				var now = ZEnv.Now;
				if (_hostTrackingRefused || !TrackingDecision.AllowsOptionalAnalytics(policy, preference, Events.TrafficStatus != AnalyticsTrafficStatus.External, now) ||
					(nativePreferenceReady && (!Events.PermissionControlReady || !Events.OptionalCollectionAllowed)))
					return null;
				// With no stored preference, an acceptance is built from the policy at this
				// moment.
				var grant = preference ?? TrackingPreference.Accept(policy, now);
				// A copy is returned so callers cannot change the stored preference.
				return AnalyticsPermission.ValidGrant(grant, policy, now) ? CopyTrackingPreference(grant) : null;
			}
			catch (Exception failure)
			{
				ZContexts.Warning(Log, "[LANDING] capture permission unavailable: {type}", failure.GetType().Name);
				return null;
			}
		}

		/// <summary>Reads pre-permission acquisition only while the current host policy permits optional analytics.</summary>
		public InstallAttribution GetPermittedAttribution()
		{
			try
			{
				var attribution = Preferences.Attribution;
				if (attribution == null) return null;
				// Remove only records known to be unable to authorize linking.
				if (_hostTrackingRefused || TrackingDecision.RefusesWithoutAVerdict(Preferences.TrackingPreference) ||
					_acknowledgedTrackingChoice == TrackingChoice.Denied || attribution.Permission == null ||
					attribution.Permission.ExpiresAt <= ZEnv.Now)
				{
					ClearPendingAttribution();
					return null;
				}
				return GetAttributionCapturePermission() != null &&
					AnalyticsPermission.ValidGrant(attribution.Permission, CurrentTrackingPolicy(), ZEnv.Now)
					? attribution : null;
			}
			catch (Exception failure)
			{
				// An unavailable environment value or product storage must not make the accepted identity action fail.
				ZContexts.Warning(Log, "[LANDING] acquisition unavailable: {type}", failure.GetType().Name);
				return null;
			}
		}

		/// <summary>Removes pending acquisition; storage errors are only logged.</summary>
		void ClearPendingAttribution()
		{
			try
			{
				Preferences.Attribution = null;
				Preferences.AttributionSentAt = null;
			}
			catch (Exception failure)
			{
				ZContexts.Warning(Log, "[LANDING] acquisition cleanup unavailable: {type}", failure.GetType().Name);
			}
		}

		static TrackingPreference CopyTrackingPreference(TrackingPreference value) => value == null ? null : new TrackingPreference
		{
			Granted = value.Granted == null ? new List<TrackingPurpose>() : new List<TrackingPurpose>(value.Granted),
			ChosenAt = value.ChosenAt, ExpiresAt = value.ExpiresAt,
			PolicyVersion = value.PolicyVersion, PolicyKind = value.PolicyKind,
		};

		static bool SameTrackingPolicy(TrackingPolicy left, TrackingPolicy right) =>
			left.Kind == right.Kind && left.Version == right.Version && left.HasOptionalPurpose == right.HasOptionalPurpose;

		/// <summary>The signed-in account that owns native tracking-control state.</summary>
		protected virtual string TrackingAccountId() => IdentityStore.CurrentZUser?.Id;

		/// <summary>Discards native-control state from a previous signed-in account or installation.</summary>
		void InvalidateTrackingControlForOwner()
		{
			// Nothing to discard when nothing is acknowledged, or when install and account are
			// unchanged.
			if (_acknowledgedTrackingChoice == TrackingChoice.Unknown || (ReferenceEquals(_acknowledgedTrackingInstall, Install) &&
				_acknowledgedTrackingAccountId == TrackingAccountId())) return;
			_acknowledgedTrackingChoice = TrackingChoice.Unknown;
			_acknowledgedTrackingPreference = null;
			_acknowledgedTrackingPolicy = null;
			_acknowledgedTrackingInstall = null;
			_acknowledgedTrackingAccountId = null;
			_pendingTrackingControl = null;
			Events.PermissionControlReady = false;
			Events.PermissionRevision = 0;
			// On native devices, delivery stops until the new owner is acknowledged.
			if (Install?.DeviceType is DeviceType.iOS or DeviceType.Android) Events.ApplyOptionalCollection(false);
		}

		/// <summary>Sends the latest tracking-control operation and acknowledges it only if nothing changed meanwhile.</summary>
		public async ZTask SyncTrackingControl()
		{
			// Concurrent lifecycle/startup code must not mint two operations or acknowledge a stale one.
			await _trackingControlGate.WaitAsync();
			try
			{
				InvalidateTrackingControlForOwner();
				if (Install == null || Events.TrafficStatus == AnalyticsTrafficStatus.Unknown) return;
				TuneClientAppSettings settings = _currentTrackingSettings;
				try { settings ??= Context.App.Settings as TuneClientAppSettings; }
				catch (NullReferenceException) { }
				var native = Install.DeviceType is DeviceType.iOS or DeviceType.Android;
				var policy = (native ? settings?.NativeTracking : settings?.Tracking) ?? new TrackingPolicy();
				// Snapshots the policy so the check after the await can detect a change during the
				// request.
				var policyCopy = new TrackingPolicy { Kind = policy.Kind, Version = policy.Version,
					Purposes = policy.Purposes == null ? new List<TrackingPurpose>() : new List<TrackingPurpose>(policy.Purposes) };
				var install = Install;
				var account = TrackingAccountId();
				if (string.IsNullOrWhiteSpace(account) || string.IsNullOrWhiteSpace(install.ClientId)) return;
				// The install id is derived per account; receipts must name this id.
				var client = install.GetInstallIdForUserId(account);
				var preference = CopyTrackingPreference(Preferences.TrackingPreference);
				bool allowed = !_hostTrackingRefused && TrackingDecision.AllowsOptionalAnalytics(policy, preference, Events.TrafficStatus != AnalyticsTrafficStatus.External, DateTime.UtcNow);
				var choice = allowed ? TrackingChoice.Granted : TrackingChoice.Denied;
				var requestedPreference = allowed ? preference : null;
				if (native && !Events.V2Enabled)
				{
					// A V1-only host cannot propagate permission. Hold only optional native delivery.
					Events.PermissionControlReady = false;
					if (allowed) Events.HoldOptionalCollection();
					else Events.ApplyOptionalCollection(false);
					return;
				}
				// Already acknowledged with the same inputs: no request is sent.
				if (Events.PermissionControlReady && _acknowledgedTrackingChoice == choice &&
					SameTrackingPreference(_acknowledgedTrackingPreference, requestedPreference) && _acknowledgedTrackingPolicy != null &&
					SameTrackingPolicy(_acknowledgedTrackingPolicy, policy)) return;
				// At most two sends: the first may report a conflict, which updates the revision
				// for one retry.
				for (int attempt = 0; attempt < 2; attempt++)
				{
					// A pending operation is reused, with the same OperationId, while its inputs
					// and revision still match, so a resend is idempotent.
					if (_pendingTrackingControl == null || _pendingTrackingControl.Choice != choice ||
						!SameTrackingPreference(_pendingTrackingControl.Preference, requestedPreference) ||
						_pendingTrackingControl.ExpectedRevision != Events.PermissionRevision)
						_pendingTrackingControl = new TrackingControlInput
						{
							OperationId = Guid.NewGuid().ToString("N"), ExpectedRevision = Events.PermissionRevision,
							Choice = choice, Preference = CopyTrackingPreference(requestedPreference),
						};
					var sent = _pendingTrackingControl;
					TrackEventsResult result;
					try { result = await SendTrackingControl(sent); }
					catch (Exception failure)
					{
						if (!TransferPolicy.FailureWasLogged(failure))
							ZContexts.Warning(Log, failure, "[EVENT] tracking control unavailable; optional native delivery held");
						return;
					}
					var receipt = result.Permission;
					if (receipt == null) return;
					// Never acknowledge a response for an install or signed-in account that has superseded this operation.
					if (!ReferenceEquals(Install, install) || TrackingAccountId() != account || _signingIn)
					{
						_pendingTrackingControl = null;
						Events.PermissionControlReady = false;
						Events.PermissionRevision = 0;
						_acknowledgedTrackingChoice = TrackingChoice.Unknown;
						_acknowledgedTrackingPreference = null;
						_acknowledgedTrackingPolicy = null;
						_acknowledgedTrackingInstall = null;
						_acknowledgedTrackingAccountId = null;
						return;
					}
					if (receipt.Conflict)
					{
						// A conflict from another origin, or with a negative revision, is not
						// retried.
						if (receipt.OriginInstallId != client || receipt.Revision < 0) return;
						Events.PermissionRevision = receipt.Revision;
						_pendingTrackingControl = null;
						continue;
					}
					_pendingTrackingControl = null;
					// Expects exactly the sent operation, choice and origin, at revision
					// ExpectedRevision + 1.
					if (receipt.Choice != choice || receipt.OriginInstallId != client ||
						receipt.OperationId != sent.OperationId || receipt.Revision != sent.ExpectedRevision + 1)
					{
						Events.PermissionControlReady = false;
						return;
					}
					Events.PermissionRevision = receipt.Revision;
					var finalPolicy = (native ? _currentTrackingSettings?.NativeTracking : _currentTrackingSettings?.Tracking)
						?? new TrackingPolicy();
					var finalPreference = Preferences.TrackingPreference;
					// Inputs changed during the request: the result is not acknowledged, so a
					// later sync sends again.
					if (Events.TrafficStatus == AnalyticsTrafficStatus.Unknown || !SameTrackingPolicy(policyCopy, finalPolicy) ||
						!SameTrackingPreference(finalPreference, preference) ||
						((!_hostTrackingRefused && TrackingDecision.AllowsOptionalAnalytics(finalPolicy,
						finalPreference, Events.TrafficStatus != AnalyticsTrafficStatus.External, DateTime.UtcNow)) != allowed)) return;
					_acknowledgedTrackingChoice = receipt.Choice;
					if (receipt.Choice == TrackingChoice.Denied) ClearPendingAttribution();
					_acknowledgedTrackingPreference = CopyTrackingPreference(requestedPreference);
					_acknowledgedTrackingPolicy = policyCopy;
					_acknowledgedTrackingInstall = install;
					_acknowledgedTrackingAccountId = account;
					Events.AcknowledgePermission(receipt);
					// Reapplies so collection follows the now-ready acknowledgement.
					ApplyTrackingPermission(_currentTrackingSettings);
					return;
				}
			}
			finally
			{
				_trackingControlGate.Release();
			}
		}

		protected virtual async ZTask<TrackEventsResult> SendTrackingControl(TrackingControlInput control) =>
			await ZContexts.BeginRequest<AnalyticsMutation>(Context)
				.TrackEvents(new List<UserEventInput>(), control).Execute();

		protected async ZTask ConfigureSessionRenewal()
		{
			var contract = await FetchSessionRenewalContractBounded();
			IdentityStore.ConfigureSessionRenewal(contract,
				contract == 1 ? new Func<string, CancellationToken, Task>(RenewStoredSession) : null);
			// Thrown after configuring, so startup logs a warning and restores without renewal.
			if (contract != 1 && !string.IsNullOrEmpty(Preferences.Session?.RefreshToken))
			{
				// A stored refresh token cannot be renewed without the contract.
				throw new System.IO.IOException(
					"Session renewal is unavailable. Retry when the session service is available.");
			}
		}

		async ZTask PrepareSessionRenewalAndRestore()
		{
			// The stored session is set before the contract fetch so the identity is available
			// during the bounded wait.
			var session = IdentityStore.LoadStoredSession();
			if (session != null)
			{
				IdentityStore.UpdateUserSession(session);
			}
			try
			{
				await ConfigureSessionRenewal();
			}
			catch (Exception failure)
			{
				ZContexts.Warning(Log, "[SESSION] restoring without renewal: {why}", failure.Message);
			}
			await ZTask.WhenAll(base.GetStartupTasks().ToArray());
		}

		protected virtual async ZTask<int> FetchSessionRenewalContract()
		{
			if (SettingsCarryTrafficVerdict)
			{
				return (Context.App.Settings as TuneClientAppSettings)?.SessionRenewalContract ?? 0;
			}
			var bytes = await SharedHttp.GetBytesAsync(Context.App.ApiUrl + "/appsettings", Log);
			return ParseSessionRenewalContract(Encoding.UTF8.GetString(bytes));
		}

		protected int ParseSessionRenewalContract(string json) =>
			ZJson.DeserializeObject<TuneClientAppSettings>(Context, json)?.SessionRenewalContract ?? 0;

		/// <summary>
		/// Startup asks for renewal capability but must not remain hidden behind it.
		/// A capability that arrives after the bound still enables renewal.
		/// </summary>
		async ZTask<int> FetchSessionRenewalContractBounded()
		{
			var fetched = 0;
			var settled = false;
			var late = false;
			async ZTask Fetch()
			{
				try
				{
					try
					{
						fetched = await FetchSessionRenewalContract();
					}
					catch (Exception)
					{
						ZContexts.Warning(Log, "[SESSION] renewal capability unavailable; stored credentials retained");
					}
				}
				finally
				{
					settled = true;
				}
				// The ids of a late contract arrival are applied once startup has stopped waiting.
				if (late && fetched == 1 && IdentityStore.GetSessionRenewalContract() != 1)
				{
					IdentityStore.ConfigureSessionRenewal(1, new Func<string, CancellationToken, Task>(RenewStoredSession));
					ZContexts.Information(Log, "[SESSION] renewal capability arrived after startup; renewal enabled");
				}
			}
			Fetch().Forget();
			var stopwatch = Stopwatch.StartNew();
			// Polls every 50 ms up to the bound, 8 s by default.
			while (!settled && stopwatch.Elapsed < SessionRenewalContractBound)
				await ZTask.Delay(50);
			if (settled) return fetched;
			late = true;
			// Checked again after setting late, so a fetch that finished in between is not lost or
			// applied twice.
			if (settled) return fetched;
			ZContexts.Warning(Log, "[SESSION] renewal capability not known after {s}s; restoring the session without renewal",
				SessionRenewalContractBound.TotalSeconds);
			return 0;
		}

		protected virtual TimeSpan SessionRenewalContractBound => TimeSpan.FromSeconds(8);

		protected virtual ZTask<TuneSession> RequestSessionRenewal(StoredSession session) =>
			ZContexts.BeginRequest<AuthMutation>(Context)
				.RenewSession(session.AccessToken, session.RefreshToken).Execute("SessionRenewal");

		Task RenewStoredSession(string operation, CancellationToken cancellation) =>
			RenewStoredSession(operation, cancellation, false);

		async Task<bool> RenewStoredSession(string operation, CancellationToken cancellation,
			bool reissue)
		{
			// The renewal request itself is never renewed.
			if (operation == "RenewSession") return false;
			if (_renewalFlow.Value > 0)
			{
				// A re-entrant call with no operation name is declined, not refused with an error.
				if (operation == null) return false;
				throw new InvalidOperationException("Session renewal recursion was refused");
			}
			await _renewalGate.WaitAsync(cancellation);
			try
			{
				// The stored proof is sampled after acquiring the exchange gate. A
				// concurrent rotation wins, and a logout cannot be revived by an
				// attempt that was already in flight.
				var stored = Preferences.Session;
				if (stored?.RefreshToken == null || !stored.AccessTokenExpiresAt.HasValue ||
					(!reissue && stored.AccessTokenExpiresAt.Value > ZEnv.Now.AddMinutes(1)))
				{
					return false;
				}
				// Break recursion among requests in this flow without suppressing unrelated callers.
				_renewalFlow.Value++;
				TuneSession result;
				try
				{
					result = await RequestSessionRenewal(stored);
				}
				catch (Exception error)
				{
					// A rejected proof must not keep presenting the session as signed in.
					if (IZ.Client.Queries.GraphErrors.IsIdentityRejection(error))
						IdentityStore.UpdateUserSession(null);
					throw;
				}
				finally
				{
					_renewalFlow.Value--;
				}
				var latest = Preferences.Session;
				// The session changed during the exchange, through rotation or logout; this result
				// is discarded.
				if (latest == null || latest.UserId != stored.UserId ||
					latest.AccessToken != stored.AccessToken)
				{
					return false;
				}
				// The stored role is kept, not the one in the renewal result.
				result.User.Role = latest.UserRole;
				IdentityStore.UpdateUserSession(result);
				return true;
			}
			finally
			{
				_renewalGate.Release();
			}
		}

		/// <summary>
		/// Rotates the current access token when renewal is available, then refreshes the session.
		/// </summary>
		public async ZTask<bool> ReissueSession()
		{
			bool reissued = false;
			if (IdentityStore.GetSessionRenewalContract() == 1)
			{
				try
				{
					reissued = await RenewStoredSession(null, CancellationToken.None, true);
				}
				catch (Exception failure)
				{
					// A failed reissue still refreshes the session below.
					ZContexts.Warning(Log, "[SESSION] reissue failed; keeping the stored session: {type}", failure.GetType().Name);
				}
			}
			ZContexts.Information(Log, "[SESSION] bearer {result}", reissued ? "reissued" : "not reissued");
			await RefreshSession();
			return reissued;
		}

		public async ZTask ResendConfirmation(string next)
		{
			var userId = Preferences.Session?.UserId ??
				throw new InvalidOperationException("Sign in to send a confirmation email.");
			await ZContexts.BeginRequest<AuthMutation>(Context)
				.UserVerify(new VerifyUserCodeArgs { Context = Context, UserId = userId },
					Veldetro.Core.Auth.EmailLinks.SafeReturnPath(next)).Execute();
		}

		/// <summary>Sends the confirmation code, and refreshes a confirmed session.</summary>
		public async ZTask<bool> ConfirmEmail(string userId, string code)
		{
			await ZContexts.BeginRequest<AuthMutation>(Context)
				.UserVerify(new VerifyUserCodeArgs
				{
					Context = Context,
					UserId = userId,
					Code = code
				}).Execute();

			// Only the signed-in account's own session is reissued to pick up the confirmed role.
			if (Preferences.Session?.UserId != userId)
				return false;
			await ReissueSession();
			return true;
		}
	}
}
