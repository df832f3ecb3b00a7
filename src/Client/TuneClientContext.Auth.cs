/*
 * Runs the client's sign-in flows (password login, signup, password change with reconciliation,
 * logout) and the emailed PDF-signup flow. Every sign-in goes through SignIn, which flags
 * _signingIn and reapplies the traffic type before and after, stores the minted session in
 * IdentityStore, then restores the session. Login and signup then send any permitted attribution,
 * record analytics and call OnLoginCompleteRedirect, which uses and clears
 * Preferences.AfterLoginReturnTo set by RequireLogin. The download methods share the Download*
 * properties and raise DownloadChanged, and DownloadBusy keeps a second call from starting while
 * one is in flight.
 */
using Cysharp.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using System;
using System.Net.Http;
using System.Threading;
using Veldetro.Core;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Notifications;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Client
{
	public abstract partial class TuneClientContext
	{
		/// <summary>
		/// Admits one renewal at a time: RenewStoredSession waits here before it samples the stored
		/// session, so concurrent renewals run one after another.
		/// </summary>
		readonly SemaphoreSlim _renewalGate = new SemaphoreSlim(1, 1);

		/// <summary>
		/// Creates the client context and hands it to <see cref="Building"/> while it is constructed.
		/// </summary>
		/// <param name="app">The <see cref="ZApp"/> that is used by this client and these services.</param>
		/// <param name="services">The services to be configured for this client.</param>
		/// <param name="logger">The optional <see cref="IZLogger">logger</see> that was provided.</param>
		protected TuneClientContext(ZApp app, IServiceProvider services, IZLogger logger = null) : base(app, services, logger)
		{
			// Runs after the base constructor but before any derived constructor body, so the
			// handover receives an instance that is not fully constructed yet.
			Building.Constructing(this);
		}

		/// <summary>True if this app intends to handle email confirmations.</summary>
		protected virtual bool DrawsEmailConfirmation => false;

		/// <summary>The toast shown when logging in.</summary>
		public static string LoginWelcome(string username) => "Welcome, " + username + "!";

		public static ConstructionHandover<TuneClientContext> Building { get; } = new ConstructionHandover<TuneClientContext>();

		void OnLoginCompleteRedirect()
		{
			var returnTo = Preferences.AfterLoginReturnTo;
			// An empty return path counts as no return target; when returnTo is already null, the
			// lifted comparison is false and nothing changes.
			if (returnTo?.Path.Length <= 0)
			{
				returnTo = null;
			}
			// A missing user, or one that is not a TuneUser, is treated as a Visitor.
			var role = (IdentityStore.CurrentZUser as TuneUser)?.Role ?? ZUserRole.Visitor;
			// The confirm-email page is shown only when a subclass overrides
			// DrawsEmailConfirmation to true and the new role is Unconfirmed.
			bool confirmEmail = this.DrawsEmailConfirmation && role == ZUserRole.Unconfirmed;
			ZContexts.Information(Log, "[LOGIN] complete; role {role:l}, {landing:l}; return to {ret}", role.ToString(), confirmEmail ? "confirm-email" : returnTo != null ? "return" : "account", returnTo);
			// Order of precedence: confirm email, then the saved deep link, then the account page.
			if (confirmEmail)
			{
				ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenPage<AuthPage, ConfirmEmailAuthPage>();
			}
			else if (returnTo != null)
			{
				ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenDeepLink(returnTo);
			}
			else
			{
				ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenPage<AccountPage, MyAccountPage>();
			}
			// Cleared after navigating, so a later login does not reuse the same target.
			Preferences.AfterLoginReturnTo = null;
		}

		public async ZTask Login(LoginArgs args)
		{
			ZContexts.Information(Log, "[LOGIN] begin");
			// Read once; the same object goes to the server and then to MarkAttributionSent, which
			// does nothing when it is null.
			var attribution = GetPermittedAttribution();
			await SignIn(async () =>
			{
				Context.Analytics?.LoginBegin("password").Forget();
				// The "SessionRenewal" execution name is used only when the renewal contract is 1;
				// otherwise Execute receives null.
				return await ZContexts.BeginRequest<AuthMutation>(Context)
					.Login(args, this.Install, attribution)
					.Execute(IdentityStore.GetSessionRenewalContract() == 1 ? "SessionRenewal" : null);
			});
			MarkAttributionSent(attribution);
			Events.Track("login", new ConvertParams { Method = "password" });
			RefreshUserProperties().Forget();
			// Runs after SignIn has stored the session, so the redirect reads the new user's role.
			OnLoginCompleteRedirect();
			// No toast is shown if no user is current after sign-in.
			var user = IdentityStore.CurrentZUser;
			if (user != null)
			{
				ShowToast(LoginWelcome(user.Username));
			}
		}

		public async ZTask Signup(SignUpArgs args, string termsVersion = null, bool? termsAccepted = null, bool? marketingOptIn = null, MarketingConsentRule? marketingDefault = null)
		{
			ZContexts.Information(Log, "[SIGNUP] begin as {email} {username}", args.Email, args.Username);
			var attribution = GetPermittedAttribution();
			// Only a TuneDeepLink target is forwarded; a path "x" is sent as SafeReturnPath("/x").
			var next = Preferences.AfterLoginReturnTo is TuneDeepLink onward
				? EmailLinks.SafeReturnPath("/" + onward.Path)
				: null;
			await SignIn(async () =>
			{
				var session = await ZContexts.BeginRequest<AuthMutation>(Context).SignUp(args, this.Install, attribution, termsVersion, termsAccepted, next, marketingOptIn, marketingDefault)
					.Execute(IdentityStore.GetSessionRenewalContract() == 1 ? "SessionRenewal" : null);
				// A signup from a call to action carries the marker over, so
				// the flow that brought this visitor is measured from signup on.
				Events.CtaAccountSubmitted("/auth/signup");
				// Returned to SignIn, which stores it in IdentityStore.
				return session;
			});
			MarkAttributionSent(attribution);
			Events.Track("sign_up", new ConvertParams { Method = "password" });
			Events.CtaAccountCompleted();
			RefreshUserProperties().Forget();
			OnLoginCompleteRedirect();
		}

		// Logins, signups and password recovery each keep their own method.
		async ZTask SignIn(Func<ZTask<TuneSession>> mint)
		{
			// While set, ApplyTrafficType treats the account as pending, and SyncTrackingControl
			// discards any receipt instead of acknowledging it.
			_signingIn = true;
			ApplyTrafficType();
			try
			{
				var users = IdentityStore;
				// If mint throws, no session is stored and the finally block still clears the
				// flag.
				users.UpdateUserSession(await mint());
				await RefreshAfterSignIn();
			}
			finally
			{
				// Both edges call Apply: a refused sign-in must restore the metered posture.
				_signingIn = false;
				ApplyTrafficType();
			}
		}

		ZTask RefreshAfterSignIn() => RestoreSession(false);

		/// <summary>
		/// Determines whether an unknown error occurred after the source action
		/// could already have committed.
		/// </summary>
		public static bool IsPasswordChangeUncertain(Exception error) =>
			error is GraphException graph
				? graph.Errors.Exists(e => e.Extensions.Exception == nameof(InternalZException) ||
					e.Extensions.Exception == nameof(RemoteZException))
				: error is System.IO.IOException or HttpRequestException or TimeoutException or
					OperationCanceledException or RemoteZException or InternalZException;

		/// <summary>
		/// Changes a password and signs in again with the new one. When the outcome of the
		/// change is uncertain, the change is reconciled with the new password; a failure
		/// after the change is reported as the change being unconfirmed.
		/// </summary>
		public async ZTask ChangePasswordAndReauthenticate(
			ChangePasswordArgs change, string currentPassword, string loginName,
			bool reconcile = false)
		{
			// A caller passing reconcile skips the change request and goes straight to signing in
			// with the new password.
			if (!reconcile)
			{
				try
				{
					await ZContexts.BeginRequest<AuthMutation>(Context)
						.UserChangePassword(change, currentPassword).Execute();
				}
				catch (Exception error) when (IsPasswordChangeUncertain(error))
				{
					// Only an uncertain failure continues to sign-in; any other error propagates
					// before a login is attempted.
					reconcile = true;
				}
			}

			try
			{
				try
				{
					// When the change is uncertain, a failed login puts the previous stored
					// session back.
					await PasswordRecoverySignIn(loginName, change.Password, reconcile);
				}
				catch
				{
					// This rethrow reaches the outer catch, so it too becomes the IOException
					// below.
					if (!reconcile) throw;
					// Reconciliation re-sends the change with the new password for the stored
					// session's user, still proving it with the current password, then signs in
					// again.
					await ZContexts.BeginRequest<AuthMutation>(Context)
						.UserChangePassword(new ChangePasswordArgs
						{
							Context = Context,
							UserId = IdentityStore.StoredSession.UserId,
							Password = change.Password
						}, currentPassword).Execute();
					// The second attempt does not preserve the old session on failure.
					await PasswordRecoverySignIn(loginName, change.Password, false);
				}
			}
			catch (Exception)
			{
				// Every failure in this block surfaces as this IOException without the original
				// error; IsPasswordChangeUncertain classifies it as uncertain.
				throw new System.IO.IOException(
					"The password change is not fully confirmed. Retry " +
					"reconciliation with the new password.");
			}
		}

		/// <summary>
		/// Signs in with the given credentials, optionally restoring the prior stored session if
		/// the login fails.
		/// </summary>
		async ZTask PasswordRecoverySignIn(string loginName, string password,
			bool preserveOnFailure)
		{
			// Captured before mint clears the current session.
			var previous = Preferences.Session;
			try
			{
				await SignIn(() =>
				{
					// Clears the current session before the login request is built.
					IdentityStore.UpdateUserSession(null);
					return ZContexts.BeginRequest<AuthMutation>(Context)
						.Login(new LoginArgs
						{
							Context = Context,
							Username = loginName,
							Password = password
						}, this.Install)
						.Execute(IdentityStore.GetSessionRenewalContract() == 1 ? "SessionRenewal" : null);
				});
			}
			catch
			{
				// Restores only when nothing new was stored meanwhile and there was a session to
				// restore.
				if (preserveOnFailure && Preferences.Session == null && previous != null)
				{
					IdentityStore.UpdateUserSession(TuneSession.ForStoredSession(previous,
						null, this.Install));
				}
				throw;
			}
		}

		void MarkAttributionSent(InstallAttribution attribution)
		{
			if (attribution == null) return;
			// Writes the sent marker, then pushes user properties so they reflect it.
			MarkAttributionSentSafely();
			RefreshUserProperties().Forget();
		}

		/// <summary>Updates the saved marker without letting product storage hide an accepted sign-in.</summary>
		protected void MarkAttributionSentSafely()
		{
			// A storage failure is only logged, so an accepted sign-in still completes.
			try
			{
				Preferences.AttributionSentAt = ZEnv.Now;
			}
			catch (Exception failure)
			{
				ZContexts.Warning(Log, "[LANDING] acquisition marker unavailable: {type}",
					failure.GetType().Name);
			}
		}

		public bool RequireLogin(string requiredMessage,
			TuneDeepLink returnTo = null, bool existingAccount = false)
		{
			// A null user counts as a visitor, so a signed-out client is always prompted.
			if (IdentityStore.CurrentZUser?.IsVisitor() ?? true)
			{
				// Without an explicit target, the user returns to the page they are on.
				returnTo ??= ClientNavigator.CurrentPage?.DeepLink;
				ZContexts.Information(Log, "[LOGIN] required because {msg}; will return to {deepLink}", requiredMessage, returnTo);
				ShowToast(requiredMessage, ZEventLevel.Warning);
				// OnLoginCompleteRedirect opens this link after the sign-in completes.
				Preferences.AfterLoginReturnTo = returnTo;
				if (existingAccount)
				{
					ClientNavigator.OpenPage<AuthPage, LoginAuthPage>();
				}
				else
				{
					ClientNavigator.OpenPage<AuthPage, SignupAuthPage>();
				}
				// False tells the caller the action must wait for a login.
				return false;
			}
			return true;
		}

		public async ZTask RefreshSession()
		{
			await RestoreSession(true);
			// Reapplied because the restored session may name a different user.
			ApplyTrafficType();
		}

		/// <summary>
		/// Remembers which user the latest session answer named; ApplyTrafficType records that user
		/// as the traffic account only when the current user's id matches. A null session or user
		/// keeps the previous value.
		/// </summary>
		protected void ReadMeView(IZSession session)
		{
			// The session can fail and be null.
			if (session?.IZUser != null) _meViewOf = session.IZUser.Id;
		}

		/// <summary>
		/// Requests (or resends) the download signup email for the open offer.
		/// </summary>
		public async ZTask SendDownloadSignup(string email, bool resend = false)
		{
			// Returns silently while busy, cooling down, or with no offer open; for a retry time
			// 12.3 s ahead, DownloadCooldownSeconds is 13.
			if (DownloadBusy || DownloadCooldownSeconds > 0 || DownloadOffer == null || DownloadPageId == null)
			{
				return;
			}
			var request = new DownloadSignupRequest
			{
				Email = email.Trim(),
				PageId = DownloadPageId,
				ActionId = DownloadOffer.ActionId
			};
			// The flow id is reused as the request id only in 32-hex-digit "N" form; otherwise the
			// server assigns one.
			request.RequestId = Guid.TryParseExact(_downloadFlowId, "N", out _) ? _downloadFlowId : null;
			try
			{
				// A validation failure also lands in the catch, which sets the error and a
				// 60-second cooldown.
				request.Validate();
				DownloadBusy = true;
				DownloadError = null;
				DownloadChanged?.Invoke();
				// Startup is awaited after the UI has already been told the request is busy.
				await AwaitStart();
				if (StartupException != null)
				{
					throw new InvalidOperationException("Client startup failed.");
				}
				DownloadEmail = request.Email;
				DownloadAttempted = true;
				// Incremented before the request so email_submitted carries it; the server's
				// Attempt replaces it afterwards.
				_downloadAttempt++;
				EmitDownloadStage("email_submitted", resend ? "resend" : "request");
				var mut = ZContexts.BeginRequest<AuthMutation>(Context);
				DownloadResult = resend ?
					await mut.ResendDownloadSignup(request).Execute() :
					await mut.RequestDownloadSignup(request).Execute();
				if (Guid.TryParseExact(DownloadResult.RequestId, "N", out _))
				{
					_downloadFlowId = DownloadResult.RequestId;
				}
				// Clamped to at least 1, so a server Attempt of 0 is reported as 1.
				_downloadAttempt = Math.Max(1, DownloadResult.Attempt);
				EmitDownloadResponse(DownloadResult);
				// A negative server cooldown is clamped to zero.
				_downloadRetryAt = DateTime.UtcNow.AddSeconds(Math.Max(0, DownloadResult.CooldownSeconds));
			}
			catch (Exception)
			{
				DownloadError =
					"The request could not be completed. Check your email address and " +
					"try again; if you already requested this PDF, use Resend.";
				// Any failure imposes a fixed 60-second local cooldown.
				_downloadRetryAt = DateTime.UtcNow.AddSeconds(60);
			}
			finally
			{
				DownloadBusy = false;
				DownloadChanged?.Invoke();
			}
		}

		// Inspecting does not redeem: a prefetcher or refresh must not consume the link.
		public async ZTask InspectDownloadSignup(string token)
		{
			if (DownloadBusy)
			{
				return;
			}
			try
			{
				DownloadBusy = true;
				DownloadError = null;
				// Earlier results and the capability are cleared first, so a failed inspection
				// leaves nothing to complete signup with.
				DownloadResult = null;
				_downloadCapability = null;
				DownloadChanged?.Invoke();
				await AwaitStart();
				if (StartupException != null)
				{
					throw new InvalidOperationException("Client startup failed.");
				}
				// An empty or over-256-character token gets the same invalid-link message as a
				// server rejection.
				if (string.IsNullOrWhiteSpace(token) || token.Length > 256)
				{
					throw new ArgumentException();
				}
				DownloadResult = await ZContexts.BeginRequest<AuthMutation>(Context)
					.InspectDownloadSignup(new DownloadSignupCapability { Token = token }).Execute();
				DownloadEmail = DownloadResult.Email ?? "";
				DownloadPageId = DownloadResult.PageId;
				DownloadOffer = DownloadResult.Offer;
				// The token becomes the completion capability only in the Verified state;
				// CompleteDownloadSignup refuses any other state.
				if (DownloadResult.State == DownloadSignupResultState.Verified)
				{
					_downloadCapability = token;
					// Absence of an identifier means no signup URL can identify this flow.
					if (Guid.TryParseExact(DownloadResult.RequestId, "N", out _))
					{
						// A different flow id resets the flag, so link_opened is emitted once per
						// flow, and reopening the same link does not repeat it.
						if (_downloadFlowId != DownloadResult.RequestId) _downloadLinkObserved = false;
						_downloadFlowId = DownloadResult.RequestId;
						_downloadAttempt = Math.Max(1, DownloadResult.Attempt);
						if (!_downloadLinkObserved)
						{
							_downloadLinkObserved = true;
							EmitDownloadStage("link_opened");
						}
					}
				}
			}
			catch (Exception)
			{
				DownloadError =
					"This signup link is invalid or expired. Return to the PDF page to " +
					"request another email.";
			}
			finally
			{
				DownloadBusy = false;
				DownloadChanged?.Invoke();
			}
		}

		public override async ZTask Logout()
		{
			var identity = Context.CurrentIdentity;
			// The user id is read before the base logout clears the identity.
			var userId = identity == null ? null : TuneEnv.GetTuneUser(identity)?.Id;
			if (!string.IsNullOrWhiteSpace(userId))
			{
				// Exercise attempts are cleared while the signed-out user's id is still known.
				ExerciseAttemptStore.Clear(userId);
			}
			await base.Logout();
			// The session is restored after logging out, and only then is the login page opened.
			await RestoreSession(false);
			ZContexts.Information(Log, "[AUTH] logout complete; opening login page");
			ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenPage<AuthPage, LoginAuthPage>();
		}
	}
}
