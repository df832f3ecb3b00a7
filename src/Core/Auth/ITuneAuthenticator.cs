using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using Veldetro.Core.Engraving;
using Veldetro.Core.Notifications;
using Veldetro.Core.Users;
namespace Veldetro.Core.Auth;
/// <summary>
/// Veldetro's authenticator surface: the common methods plus account lifecycle
/// (SignUp, Verify, Logout) and SessionPolicy.
/// </summary>
public interface ITuneAuthenticator : IZAuthenticator
{
    /// <summary>
    /// The common Args-authenticated login. <paramref name="install"/> is the formal
    /// install-proof seam (T2 rung 1, resolution B): null for login and recovery — the
    /// branch users who bypass the gate call. The candidate-linking gesture passes the
    /// installation TuneBoy just confirmed, which this authenticator gates against the
    /// TuneUser session first and only then relays to the Store; a stored install switch
    /// carries the proof off-Args and passes null, so its failure stays observable (S4,
    /// revision 3 rung 2).
    /// </summary>
    Task<TuneSession?> Login(LoginArgs args, Installation? install = null);
    /// <summary>
    /// Renews the session silently in the background: a valid,
    /// unexpired access token returns the <i>same</i> session (never an
    /// unannounced logout), in-Lease; a rejected access token mints from the refresh
    /// token; and a <i>visibly</i> rejected refresh presents account credentials through
    /// the normal provider and still returns the same TuneSession on success.
    /// </summary>
    Task<TuneSession?> RenewSession(string? accessToken, string? refreshToken);
    /// <summary>
    /// The one lawful end of a session: revoke state is written before the returned
    /// anonymous session — and that state's live token — is presented; a vanished
    /// anonymous row is re-seeded, never reused.
    /// </summary>
    Task<TuneSession?> Logout(Installation? install = null);
    /// <summary>
    /// Creates a new account with email (or phone) as login name,
    /// creates the linked individual, sends an email confirmation message,
    /// and returns a fresh auth token. The ARC lifecycle also persists an accepted ToS
    /// version and an opt-in marketing flag (in durable user descriptions), routing
    /// the signup name delta through the named coin ledger. <paramref name="install"/>
    /// is the install gate's seam (S4, resolution B).
    /// </summary>
    /// <param name="termsVersion">The ToS version the Interface verified the visitor opened; the signup persists it as the accepted version. Null downgrades to the legacy headered value, keeping the accept handshake unauthenticated-only.</param>
    /// <param name="next">Named in-domain page the confirmation link resumes; null = the kind-default landing (recorded-lineage block 4).</param>
    Task<TuneSession?> SignUp(SignUpArgs args, Installation? install = null, string? termsVersion = null,
        bool? termsAccepted = null, string? next = null, bool? marketingOptIn = null,
        MarketingConsentRule? marketingDefault = null);
    /// <summary>
    /// Records pending gift intent without transmitting the download and without issuing an
    /// active account capability. The only externally visible outcome is the fixed public
    /// "check your email" receipt (recorded lineage, page identity).
    /// </summary>
    Task<DownloadSignupResult> RequestDownloadSignup(DownloadSignupRequest request, bool resend = false);
    /// <summary>
    /// Cookie-bound preflight for an existing browser, without an email submission. A valid
    /// login-less cookie sends the email; another stored account keeps its live session while
    /// presenting the sign-in path. Nothing here mutates the durable capability.
    /// </summary>
    Task<DownloadSignupResult> InspectDownloadSignup(DownloadSignupCapability request);
    /// <summary>
    /// The one confirmed legal text version, read with the four-success hysteresis that protects
    /// Interface rendering from a version that may disappear.
    /// </summary>
    Task<string> SignupTermsVersion();
    /// <summary>
    /// Redeems the private capability once as the bound consumer: verified email, password,
    /// supported visitor consent, marketing flag, and native-decline argument. Success disables
    /// that same capability and emits the single acquisition confirmation before task dispatch;
    /// it never mints a second task or a user-supplied download URL. Same-principal replay returns
    /// the stored task/download; a live, different principal is rejected by the durable row.
    /// </summary>
    Task<TuneSession?> CompleteDownloadSignup(DownloadSignupCompletion request);
    /// <summary>
    /// Presents an exact page/action's verified terminal receipt to its logged-in account and
    /// to no other principal. Absence here never proves the file failed to deliver; completion
    /// observation belongs to the separately metered external attempt.
    /// </summary>
    Task<DownloadFlowReceipt> CompletedDownloadReceipt(string pageId, string actionId);
    /// <summary>
    /// The optional next parameter mirrors SignUp's parameter of the same name.
    /// </summary>
    Task<TuneUser?> Verify(VerifyUserCodeArgs args, string? next = null);
    /// <summary>
    /// Takes its target and role from the args. The returned TuneUser is the account after the
    /// change.
    /// </summary>
    Task<TuneUser> SetUserRole(ChangeUserRoleArgs args);
    /// <summary>
    /// Returns the updated TuneUser, so callers should use the returned instance rather than a copy
    /// they already hold.
    /// </summary>
    Task<TuneUser> ChangeUsername(ChangeUsernameArgs args);
    /// <summary>
    /// Takes no current password, unlike ChangeOwnPassword below, which verifies the caller's
    /// current password before any write.
    /// </summary>
    Task<TuneUser> ChangePassword(ChangePasswordArgs args);
    /// <summary>
    /// Changes the caller's own password after verification. <paramref name="currentPassword"/>
    /// is probe-verified server-side before any write, so stealing a session cannot turn it
    /// into a permanent, password-proof account takeover.
    /// </summary>
    Task<TuneUser> ChangeOwnPassword(ChangePasswordArgs args, string currentPassword);
    /// <summary>
    /// Takes both the old and new user and returns a single TuneUser, so callers should continue
    /// with the returned value.
    /// </summary>
    Task<TuneUser> MigrateUser(TuneUser oldUser, TuneUser newUser);
    /// <summary>
    /// Conditionally sets the signed-in (or lease-bound) account's preferred score
    /// rendering (music plan M5). <paramref name="expected"/> is the caller's CAS precondition —
    /// the visualization it last fetched; null opts out of the stale check (backfill
    /// and operator writes). The outcome distinguishes a stale retry from an absent
    /// account; every outcome carries the authoritative model (M3.5). Writable
    /// through SubmitTask, like Theme and Autoplay.
    /// </summary>
    Task<MusicDisplayResult> SetPreferredVisualization(string userId,
        EngravingVisualization value, EngravingVisualization? expected);
    /// <summary>
    /// Polls billing for management-created subscriptions and folds qualifying effective rights
    /// into the account with account-wins precedence (v8 KERNEL-3d step 2, resolution C). The
    /// observed provider state never writes back to coins or another billing owner.
    /// </summary>
    Task<TuneUser> ResolveSubscriptions(TuneUser user);
}
/// <summary>
/// Veldetro's authenticator token scopes.
/// </summary>
public enum TuneAuthScope
{
    /// <summary>Higher than protected. Values never leave the server.</summary>
    Private = -2,
    /// <summary>Higher than public.</summary>
    Protected = -1,
    /// <summary>Lowest precedence. Anonymous access for anyone.</summary>
    Public = 0,
    /// <summary>Access for logged-in users.</summary>
    PublicUser = 1,
    /// <summary>Restricted access for logged-in users.</summary>
    ProtectedUser = 2,
}
