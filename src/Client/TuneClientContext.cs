using Cysharp.Threading.Tasks;
using IZ.Client;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Veldetro.Core;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Experiments;
using Veldetro.Core.Notifications;
using Veldetro.Core.Sitemap;
using Auths = Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.WebPages;

namespace Veldetro.Client
{
	/// <summary>
	/// Owns per-client behavior and client specific caching. This class should be
	/// extended for each specific client in its own Assembly along with any needed code.
	/// Client specific assemblies can also override various classes found in this framework
	/// to extend behavior as well. A client assembly allows configuration to be injected as well.
	/// </summary>
	public abstract partial class TuneClientContext : ClientContext, Core.Clients.INativeStoreClient
	{
		/// <summary>
		/// Only an advisory cooldown deadline; default means no cooldown.
		/// </summary>
		DateTime _downloadRetryAt;
		/// <summary>
		/// The verified token from the signup link; it is one-use and set to null after completion.
		/// </summary>
		string _downloadCapability;
		string _downloadFlowId;
		string _completedDownloadUserId;
		int _downloadAttempt;
		bool _downloadLinkObserved;
		MusicDisplayChoice _musicDisplay;
		TrackingControlInput _pendingTrackingControl;
		TrackingChoice _acknowledgedTrackingChoice;
		TrackingPreference _acknowledgedTrackingPreference;
		TrackingPolicy _acknowledgedTrackingPolicy;
		IZ.Core.Auth.Installation _acknowledgedTrackingInstall;
		string _acknowledgedTrackingAccountId;
		TuneClientAppSettings _currentTrackingSettings;
		bool _hostTrackingRefused;
		AnalyticsTrafficStatus? _loggedTrafficStatus;
		bool _signingIn;
		string _meViewOf;
		/// <summary>
		/// Serializes SyncTrackingControl and hands the gate to waiters in arrival order.
		/// </summary>
		readonly HandoffGate _trackingControlGate = new HandoffGate();
		/// <summary>
		/// Counts renewal requests in the current async flow, so a renewal that re-enters renewal
		/// is detected.
		/// </summary>
		readonly AsyncLocal<int> _renewalFlow = new AsyncLocal<int>();

		public abstract TunePrefs Preferences { get; }

		public abstract TuneClientNavigator ClientNavigator { get; }

		public abstract void ShowToast(string message, ZEventLevel level = ZEventLevel.Information);

		/// <summary>The host's marketing-default rule, as last read.</summary>
		public MarketingConsentRule MarketingDefault { get; private set; }

		/// <summary>Whether the host reports the visitor's country as country-free for marketing.</summary>
		public bool MarketingCountryFree { get; private set; } = false;

		/// <summary>Raised once the resolved host verdict has been applied to the global default.</summary>
		public event Action MarketingDefaultChanged;

		/// <summary>
		/// Applies the resolved tracking verdict: only an explicit opt-out permission makes
		/// the marketing default opted out; anything else requires opt-in.
		/// </summary>
		public void ApplyMarketingVerdict(TrackingVerdict verdict)
		{
			// A null verdict or any value other than OptOutPermitted gives OptInRequired.
			MarketingDefault = verdict?.MarketingDefault == MarketingConsentRule.OptOutPermitted
				? MarketingConsentRule.OptOutPermitted : MarketingConsentRule.ConsentRequired;
			MarketingCountryFree = verdict?.MarketingCountryFree == true;
			MarketingDefaultChanged?.Invoke();
		}

		public bool IsNativeStoreBuild => false;

		// Transient UI; never persisted.
		public PdfOffer DownloadOffer { get; private set; }
		public string DownloadEmail { get; private set; } = "";
		public string DownloadPageId { get; private set; }

		public DownloadSignupResult DownloadResult { get; private set; }
		public bool DownloadBusy { get; private set; }
		public bool DownloadAttempted { get; private set; }
		public string DownloadError { get; private set; }

		// The local clock is used only as an advisory cooldown.
		public int DownloadCooldownSeconds =>
			Math.Max(0, (int)Math.Ceiling((_downloadRetryAt - DateTime.UtcNow).TotalSeconds));

		public event Action DownloadChanged;

		/// <summary>The accepted send/resend metadata plus the state loaded from a token.</summary>
		public string DownloadMessage
		{
			get
			{
				// Order sets priority: an error, then busy, then the result state, then the send
				// outcome.
				if (DownloadError != null) return DownloadError;
				if (DownloadBusy) return "Working…";
				if (DownloadResult?.State == DownloadSignupResultState.LoginRequired)
					return "An account already uses this address. Log in to continue.";
				if (DownloadResult?.State == DownloadSignupResultState.Verified)
					return "Your email is verified. Choose a username and password and " +
						"accept the terms to complete your account.";
				return DownloadResult?.SendOutcome switch
				{
					// Only acceptance is evidence that the provider queued the message.
					NotificationSendOutcome.Accepted => DownloadAcceptedMessage,
					NotificationSendOutcome.Unknown =>
						"We cannot confirm whether the email was sent. Check your inbox " +
						"before requesting another email.",
					NotificationSendOutcome.TransientRejected or
						NotificationSendOutcome.PermanentRejected =>
						"The email was not accepted for sending. Check the address and " +
						"try again after the cooldown.",
					_ => "Enter your email to request this PDF.",
				};
			}
		}

		string DownloadAcceptedMessage
		{
			get
			{
				var sender = "";
				if (!string.IsNullOrWhiteSpace(DownloadResult?.SenderAddress))
				{
					var label = string.IsNullOrWhiteSpace(DownloadResult.SenderLabel) ?
						"" : DownloadResult.SenderLabel + " ";
					// For example: " from Label <addr>"; without a label just " from <addr>".
					sender = " from " + label + "<" + DownloadResult.SenderAddress + ">";
				}
				var recipient = string.IsNullOrWhiteSpace(DownloadEmail) ? "" : " for " + DownloadEmail;
				return "The signup email" + recipient + " was accepted for sending" +
					sender + ". Check your inbox and spam folder; this does not confirm delivery.";
			}
		}

		/// <summary>The page address for resuming this exact offer flow after logging in.</summary>
		public string DownloadLoginReturnPath =>
			PdfOffer.ReturnPath(DownloadPageId, DownloadOffer?.SectionId);

		/// <summary>The login page address that returns to this offer.</summary>
		public string DownloadLoginPath => DownloadLoginReturnPath switch
		{
			null => "/auth/login",
			var value => "/auth/login?returnUrl=" + Uri.EscapeDataString(value),
		};

		/// <summary>Returns to the exact public page after authentication.</summary>
		public void OpenDownloadLogin()
		{
			var deepLink = TuneDeepLink.FromPath(Context, DownloadLoginReturnPath);
			if (deepLink != null)
			{
				RequireLogin("Log in to continue", deepLink, existingAccount: true);
			}
			else
			{
				Preferences.AfterLoginReturnTo = null;
				ClientNavigator.OpenPage<Auths.AuthPage, Auths.LoginAuthPage>();
			}
		}

		/// <summary>Whether a publication with these settings takes the public PDF-signup path.</summary>
		public static bool UsesDownloadSignup(TuneClientAppSettings settings, PdfOffer offer, bool realSession) =>
			settings?.DownloadSignupEnabled == true && PdfOffer.IsPdf(offer.ActionType) && !realSession;

		/// <summary>Reads the settings only for a PDF offer outside a real session; failures mean no signup path.</summary>
		public static async ZTask<bool> ReadDownloadSignupCapability(PdfOffer offer, bool realSession,
			Func<ZTask<TuneClientAppSettings>> read)
		{
			// Decided before reading settings, so a non-PDF offer or a real session never triggers
			// a fetch.
			if (!PdfOffer.IsPdf(offer.ActionType) || realSession) return false;
			try
			{
				return UsesDownloadSignup(await read(), offer, realSession);
			}
			catch (Exception) { return false; }
		}

		/// <summary>Reads this runtime's capability once startup has completed.</summary>
		public async ZTask<bool> UsesDownloadSignupAsync(PdfOffer offer)
		{
			await AwaitStart();
			if (StartupException != null) return false;
			// Only a user whose role is User or above counts as a real session.
			var realSession = IdentityStore.CurrentZUser is TuneUser { Role: >= ZUserRole.User };
			return await ReadDownloadSignupCapability(offer, realSession, () => ReadSettings());
		}

		public void OpenDownloadOffer(string pageId, PdfOffer offer, string flowId = null)
		{
			// The offer cannot change while a request is in flight, because that request would
			// write into the new offer's state.
			if (DownloadBusy)
			{
				return;
			}
			DownloadOffer = offer;
			_completedDownloadUserId = null;
			_downloadCapability = null;
			DownloadPageId = pageId;
			DownloadEmail = "";
			DownloadAttempted = false;
			DownloadResult = null;
			DownloadError = null;
			_downloadRetryAt = default;
			var previousFlow = _downloadFlowId;
			// Protect analytics from invalid or secret-bearing IDs.
			_downloadFlowId = !string.IsNullOrEmpty(flowId) &&
				flowId.Length <= 80 &&
				!PdfSignupParams.ContainsSecret(flowId) ? flowId : PdfSignupParams.NewFlowId();
			// Attempt and link state reset only when the flow actually changes.
			if (previousFlow != _downloadFlowId)
			{
				_downloadAttempt = 0;
				_downloadLinkObserved = false;
			}
			// offer_opened is sent only for a newly minted flow, not a supplied one being resumed.
			if (_downloadFlowId != flowId) EmitDownloadStage("offer_opened");
			DownloadChanged?.Invoke();
		}

		/// <summary>Returns a completion capability only for one user and native PDF action on this page.</summary>
		public string CompletedDownloadFlowId(string pageId, string actionId) =>
			DownloadResult?.State == DownloadSignupResultState.Completed &&
			_completedDownloadUserId != null &&
			_completedDownloadUserId == IdentityStore.CurrentZUser?.Id &&
			DownloadPageId == pageId && DownloadOffer?.ActionId == actionId &&
			Guid.TryParseExact(_downloadFlowId, "N", out _) ? _downloadFlowId : null;

		/// <summary>
		/// Reads the optional committed receipt within a bounded wait.
		/// Unsupported, ineligible and failed reads deliberately return no receipt.
		/// </summary>
		public static async Task<DownloadFlowReceipt> ReadCompletedDownloadReceipt(bool allowed,
			bool realSession, Func<Task<DownloadFlowReceipt>> read,
			Func<Task> deadline = null, Func<bool> stillEligible = null)
		{
			// Not allowed or not a real session: no read is attempted.
			if (!allowed || !realSession) return null;
			try
			{
				var pending = Observe();
				// The read races the deadline, 500 ms by default; a late receipt counts as none.
				if (await Task.WhenAny(pending, deadline?.Invoke() ?? BoundedReceiptObservation()) != pending) return null;
				var receipt = await pending;
				// The check is repeated after the wait, because permission or user may have
				// changed meanwhile.
				return stillEligible?.Invoke() != false && receipt?.Attempt >= 1 &&
					Guid.TryParseExact(receipt.FlowId, "N", out _) ? receipt : null;
			}
			catch { return null; }
			// Folds read failures into null, so a failed read never loses the race with an
			// exception.
			async Task<DownloadFlowReceipt> Observe()
			{
				try { return await read(); }
				catch { return null; }
			}
		}

		/// <summary>Whether two permission snapshots name the same unexpired analytics grant.</summary>
		public static bool SameDownloadPermission(TrackingEvidence captured,
			TrackingEvidence current) =>
			captured?.Preference is { } earlier &&
			current?.Preference is { } now &&
			!string.IsNullOrWhiteSpace(captured.OriginInstallId) &&
			captured.Revision >= 0 &&
			captured.OriginInstallId == current.OriginInstallId &&
			captured.Revision == current.Revision &&
			earlier.Grants(TrackingPurpose.Analytics) && now.Grants(TrackingPurpose.Analytics) &&
			earlier.ExpiresAt > DateTime.UtcNow && earlier.ChosenAt == now.ChosenAt &&
			earlier.ExpiresAt == now.ExpiresAt && earlier.PolicyVersion == now.PolicyVersion &&
			earlier.PolicyKind == now.PolicyKind &&
			earlier.Granted.OrderBy(p => p).SequenceEqual(now.Granted.OrderBy(p => p));

		// A committed receipt may arrive after delivery; observation waits at most half a second.
		internal static async Task BoundedReceiptObservation() => await UniTask.Delay(500, ignoreTimeScale: true);

		/// <summary>Repeats the owner and analytics checks at observation time.</summary>
		public async ZTask<DownloadFlowReceipt> CompletedDownloadReceipt(string pageId, string actionId)
		{
			if (string.IsNullOrWhiteSpace(pageId) || string.IsNullOrWhiteSpace(actionId)) return null;
			var userId = IdentityStore.CurrentZUser?.Id;
			var realSession = IdentityStore.CurrentZUser is TuneUser { Role: >= ZUserRole.User };
			var permission = Events.PermissionSnapshot();
			// Compares the snapshot with itself, which checks that the current grant alone is
			// valid.
			var allowed = Events.OptionalCollectionAllowed && SameDownloadPermission(permission, permission);
			bool StillEligible() => Events.OptionalCollectionAllowed &&
				SameDownloadPermission(permission, Events.PermissionSnapshot()) &&
				userId == IdentityStore.CurrentZUser?.Id &&
				IdentityStore.CurrentZUser is TuneUser { Role: >= ZUserRole.User };
			async Task<DownloadFlowReceipt> Observe() => await ZContexts
				.BeginRequest<AuthQuery>(Context).CompletedDownloadReceipt(pageId, actionId).Execute();
			var flowId = CompletedDownloadFlowId(pageId, actionId);
			// A completion known locally is returned without a server read; the attempt count is
			// at least 1.
			if (flowId != null && allowed) return new DownloadFlowReceipt
			{
				FlowId = flowId, Attempt = Math.Max(1, _downloadAttempt),
			};
			return await ReadCompletedDownloadReceipt(allowed, realSession, Observe,
				null, StillEligible);
		}

		void EmitDownloadStage(string stage, string outcome = null)
		{
			var flowId = _downloadFlowId;
			if (flowId == null) return;
			var parms = new PdfSignupParams
			{
				Stage = stage,
				FlowId = flowId,
				Attempt = Math.Max(1, _downloadAttempt),
				PageId = DownloadPageId,
				ActionId = DownloadOffer?.ActionId,
				DesignId = DownloadOffer?.DesignId,
				ContentVersion = DownloadOffer?.FileVersionId,
				Entitlement = PdfSignupParams.EntitlementFor(DownloadOffer?.CoinCost ?? 0),
				Surface = "app",
				Outcome = outcome,
			};
			// Events with any secret-bearing field are dropped, not sent.
			if (parms.Secret() == null)
			{
				Events.Track("pdf_signup", parms);
			}
		}

		void EmitDownloadResponse(DownloadSignupResult result)
		{
			if (result.State == DownloadSignupResultState.LoginRequired)
			{
				EmitDownloadStage("login_required");
			}
			else
			{
				switch (result.SendOutcome)
				{
					case NotificationSendOutcome.Accepted:
						EmitDownloadStage("mail_accepted", "accepted"); break;
					case NotificationSendOutcome.Unknown:
						EmitDownloadStage("mail_unknown", "unknown"); break;
					case NotificationSendOutcome.TransientRejected:
					case NotificationSendOutcome.PermanentRejected:
						EmitDownloadStage("mail_failed", "rejected"); break;
				}
			}
		}

		public void EditDownloadEmail()
		{
			if (DownloadBusy)
			{
				return;
			}
			DownloadResult = null;
			DownloadError = null;
			DownloadChanged?.Invoke();
		}

		public async ZTask CompleteDownloadSignup(string username, string password, string passwordAgain, bool termsAccepted,
			bool? marketingOptIn = null, MarketingConsentRule? marketingDefault = null)
		{
			if (DownloadBusy)
			{
				return;
			}
			var request = new DownloadSignupCompletion
			{
				Token = _downloadCapability ?? "",
				Username = username,
				Password = password,
				PasswordAgain = passwordAgain,
				TermsAccepted = termsAccepted,
				MarketingOptIn = marketingOptIn,
				MarketingDefault = marketingDefault,
				// The version shown was read during download signup; never re-read after verification.
				TermsVersion = DownloadResult?.TermsVersion ?? "",
			};
			// Validation and the verified-state check throw before Busy is set; no state has
			// changed by then.
			request.Validate();
			if (DownloadResult?.State != DownloadSignupResultState.Verified ||
				string.IsNullOrEmpty(request.Token))
			{
				throw new ArgumentException("Open your verification link before completing signup.");
			}
			DownloadBusy = true;
			DownloadChanged?.Invoke();
			try
			{
				EmitDownloadStage("signup_started");
				string receipt = null;
				await SignIn(async () =>
				{
					var session = await ZContexts.BeginRequest<AuthMutation>(Context)
						.CompleteDownloadSignup(request, Install)
						.Execute(IdentityStore.GetSessionRenewalContract() == 1 ? "SessionRenewal" : null);
					receipt = session.DownloadSignupReceiptId;
					return session;
				});
				// The capability is one-use; the same Continue press must not replay it.
				_downloadCapability = null;
				var returnPath = DownloadLoginReturnPath;
				if (returnPath != null)
				{
					// Set before the redirect, so OnLoginCompleteRedirect returns to the offer
					// page.
					Preferences.AfterLoginReturnTo = TuneDeepLink.FromPath(Context, returnPath);
				}
				DownloadResult.State = DownloadSignupResultState.Completed;
				// Mint a completion capability only from the server's committed receipt.
				if (Guid.TryParseExact(receipt, "N", out _))
				{
					_downloadFlowId = receipt;
					_completedDownloadUserId = IdentityStore.CurrentZUser?.Id;
					EmitDownloadStage("signup_completed");
					Events.Track("sign_up", new ConvertParams { Method = "password" });
				}
				OnLoginCompleteRedirect();
			}
			finally
			{
				DownloadBusy = false;
				DownloadChanged?.Invoke();
			}
		}

		public MusicDisplayChoice MusicDisplay => _musicDisplay ??= new MusicDisplayChoice(this);

		/// <summary>
		/// The first access also publishes this instance as TuneAnalytics.Current.
		/// </summary>
		public TuneAnalytics Events => _events ??= TuneAnalytics.Current = new TuneAnalytics(Context) { Install = Install };
		TuneAnalytics _events;

		protected override List<ZTask> GetStartupTasks()
		{
			// Install is set again at each phase because it may be assigned after Events is first
			// created.
			Events.Install = Install;
			Events.BindCtaCarry(() => Preferences.CtaCarry, value => Preferences.CtaCarry = value);
			Events.BeforeFlush = SyncTrackingControl;
			Events.CtaImportCarry(CtaStartupPath);
			return new List<ZTask> { PrepareSessionRenewalAndRestore() };
		}

		protected override List<ZTask> GetReadyTasks()
		{
			Events.Install = Install;
			ApplyTrafficType();
			EmitExposures();
			PageViews.OnPageView = (path, title) =>
			{
				// Attribution is read per view, so a withdrawn permission removes UTM fields from
				// later views.
				var attribution = GetPermittedAttribution();
				var content = ClientNavigator.CurrentPage?.Content as WebPageContent;
				Events.Track("page_view", new PageViewParams
				{
					Path = path,
					Location = ClientNavigator.CurrentPage?.GaPage.Item1,
					Title = ClientNavigator.CurrentPage?.GaPage.Item2 ?? title,
					Landing = attribution?.LandingPath,
					Referrer = attribution?.Referrer,
					UtmSource = attribution?.UtmSource,
					UtmMedium = attribution?.UtmMedium,
					UtmCampaign = attribution?.UtmCampaign,
					RevisionId = content?.CurrentRevisionId,
				});
			};
			return base.GetReadyTasks();
		}

		/// <summary>Emits each configured experiment's exposure once for this install.</summary>
		protected void EmitExposures()
		{
			try
			{
				ExperimentExposures.EmitOnce(
					(ZContexts.GetService<IZAppSettings>(Context) as TuneClientAppSettings)?.Experiments,
					Install?.ClientId);
			}
			catch (NullReferenceException) { }
		}

		/// <summary>
		/// Called wherever a view is rendered: records the exposure of the route's experiment
		/// and returns its assignment.
		/// </summary>
		public string EmitRouteExposure(string key, string rendered)
		{
			TuneClientAppSettings settings = null;
			try { settings = Context.App.Settings as TuneClientAppSettings; }
			catch (NullReferenceException) { }
			return ExperimentExposures.EmitRendered(
				settings?.Experiments?.FirstOrDefault(e => e.Key == key),
				Install?.ClientId, rendered);
		}

		protected override Dictionary<string, object> GetUserAnalyticsProperties()
		{
			ApplyTrafficType();
			EmitExposures();
			return TuneUserProperties.Build(
				IdentityStore.CurrentZUser as TuneUser,
				LandingClusters.Classify(GetPermittedAttribution()?.LandingPath));
		}

		/// <summary>Refreshes user properties now, instead of at the next reconnect.</summary>
		public ZTask RefreshUserProperties()
		{
			// No analytics has nothing to set.
			return Context.Analytics?.SetUserProperties(Context.CurrentIdentity, GetUserAnalyticsProperties())
				?? ZTask.CompletedTask;
		}

		/// <summary>A first-come gate that hands ownership directly to the next waiter.</summary>
		sealed class HandoffGate
		{
			readonly Queue<TaskCompletionSource<bool>> _waiters = new Queue<TaskCompletionSource<bool>>();
			bool _held;

			public Task WaitAsync()
			{
				lock (_waiters)
				{
					if (!_held)
					{
						_held = true;
						return Task.CompletedTask;
					}
					var waiter = new TaskCompletionSource<bool>();
					_waiters.Enqueue(waiter);
					return waiter.Task;
				}
			}

			public void Release()
			{
				TaskCompletionSource<bool> next;
				lock (_waiters)
				{
					if (_waiters.Count == 0)
					{
						_held = false;
						return;
					}
					next = _waiters.Dequeue();
				}
				next.SetResult(true);
			}
		}
	}
}
