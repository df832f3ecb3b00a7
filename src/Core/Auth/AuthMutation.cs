using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Observability.Logging;
using LORVOTIA.Logging.SerilogLogging;
using System.ComponentModel.DataAnnotations;
using Veldetro.Core.Users;
using Veldetro.Core.Payments;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.Notifications;
using Veldetro.Core.Engraving;

namespace Veldetro.Core.Auth {
	/// <summary>
	/// Operations on <see cref="TuneUser"/> used to authenticate (sign up, login, logout)
	/// </summary>
	public class AuthMutation:ZMutationBase {
		// The most powerful role a caller may hand out here.
		public const ZUserRole MaxAssignableRole = ZUserRole.Subscriber;
		public const int MaxLogFileLength=5000000;
		public const int LogChunkLength=65536;

		[ApiDocs("Renew an established session using its signed access token and reusable refresh grant")]
		public IZResult<TuneSession> RenewSession(
			[MaxLength(2000)] string accessToken,
			[MaxLength(100)] string refreshToken) =>
			Result(nameof(RenewSession),set => 
				ZContexts.GetRequiredService<ITuneAuthenticator>(Context)
					.RenewSession(accessToken,refreshToken));

		/// <summary>
		/// Login and sign-up pass the new session into AddInstall so the installation is attached
		/// to the freshly created session, not to whatever identity made the request.
		/// </summary>
		public IZResult<TuneSession> Login(LoginArgs args,Installation install=null,InstallAttribution attribution=null)=>
			Result(nameof(Login),async set => await AddInstall(Context,install,
				await ZContexts.GetRequiredService<ITuneAuthenticator>(Context).Login(args,install),attribution));


		[ApiAuthorize(ZPolicy.VirtualUser)]
		public IZResult<TuneSession> Logout(Installation install=null)=>
			Result(nameof(Logout),async set => await ZContexts.GetRequiredService<ITuneAuthenticator>(Context).Logout(install));
		
		public IZResult<TuneSession> SignUp(SignUpArgs args,Installation install=null,InstallAttribution attribution=null,
			string termsVersion=null,bool? termsAccepted=null,string next=null,
			bool? marketingOptIn=null,
			MarketingConsentRule? marketingDefault=null) =>
			Result(nameof(SignUp),async set => await AddInstall(Context,install,
				await ZContexts.GetRequiredService<ITuneAuthenticator>(Context).SignUp(args,install,termsVersion,
					termsAccepted,next,marketingOptIn,marketingDefault),attribution));

		[ApiAuthorize(ZPolicy.None)]
		public IZResult<DownloadSignupResult> RequestDownloadSignup(DownloadSignupRequest request) => Result(nameof(RequestDownloadSignup),
			set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).RequestDownloadSignup(request,false));

		[ApiAuthorize(ZPolicy.None)]
		public IZResult<DownloadSignupResult> ResendDownloadSignup(DownloadSignupRequest request) =>	Result(nameof(ResendDownloadSignup),
			set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).RequestDownloadSignup(request,true));

		[ApiAuthorize(ZPolicy.None)]
		public IZResult<string> SignupTermsVersion() =>
			Result(nameof(SignupTermsVersion),
				set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).SignupTermsVersion());

		[ApiAuthorize(ZPolicy.None)]
		public IZResult<DownloadSignupResult> InspectDownloadSignup(DownloadSignupCapability request) =>
			Result(nameof(InspectDownloadSignup),
				set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).InspectDownloadSignup(request));

		[ApiAuthorize(ZPolicy.None)]
		public IZResult<TuneSession> CompleteDownloadSignup(DownloadSignupCompletion request,Installation install=null,
			InstallAttribution attribution=null) =>
			Result(nameof(CompleteDownloadSignup),async set => await AddInstall(Context,install,
				await ZContexts.GetRequiredService<ITuneAuthenticator>(Context).CompleteDownloadSignup(request),attribution));
		
		[ApiAuthorize(ZPolicy.VirtualUser)]
		public IZResult<TuneUser> UserChangeName(ChangeUsernameArgs args) =>
			Result(nameof(UserChangeName),set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).ChangeUsername(args));

		[ApiDocs("Reset a forgotten password (no currentPassword: request the email, or complete it with its token), or, signed in, change your own password by also sending the current one")]
		public IZResult<TuneUser> UserChangePassword(ChangePasswordArgs args,string currentPassword=null) =>
			Result(nameof(UserChangePassword),set => currentPassword==null
				? ZContexts.GetRequiredService<ITuneAuthenticator>(Context).ChangePassword(args)
				: ZContexts.GetRequiredService<ITuneAuthenticator>(Context).ChangeOwnPassword(args,currentPassword));

		public IZResult<TuneUser> UserVerify(VerifyUserCodeArgs args, string next=null) =>
			Result(nameof(UserVerify),set => ZContexts.GetRequiredService<ITuneAuthenticator>(Context).Verify(args,next));

		/// <summary>
		/// CurrentUser also registers the install when one is sent, so it can write to the
		/// database.
		/// </summary>
		public IZResult<TuneUser> CurrentUser(Installation install=null) =>
			Result(nameof(CurrentUser),async set => (await AddInstall(Context,install,null,null)).User);

		[ApiAuthorize(ZPolicy.Admin)]
		public IZResult<TuneUser> MigrateUser(string oldUserId,string newUserId) =>
			Result(nameof(MigrateUser),async set => {
				var auth=ZContexts.GetRequiredService<ITuneAuthenticator>(Context);
				var fromUser=await DataModelLoader.LoadRequiredModelId<TuneUser>(Context,oldUserId);
				var toUser=await DataModelLoader.LoadRequiredModelId<TuneUser>(Context,newUserId);
				return await auth.MigrateUser(fromUser,toUser);
			});

		/// <summary>Loads the acting administrator and the account being changed, and refuses a change
		/// the caller has already seen the result of: `expectedFlagVal` carries the permissions as the screen read
		/// them, so two administrators acting at once cannot silently undo each other. `reason` is for the audit log.</summary>
		async Task<TuneUser> SetServerFlag(string userId,TuneUserFlag flag,bool on,ulong expectedFlagVal,string reason) {
			var access=await TuneEditorAccess.RequireAdmin(Context);
			var user=await DataModelLoader.LoadRequiredModelId<TuneUser>(Context,userId,false);
			// FlagVal is compared before any change, so a request built on an old read is refused
			// even when the requested flag is already in the wanted state.
			if(user.FlagVal!=expectedFlagVal)
				throw new ParameterZException(Context,$"{user.Username}'s permissions changed since you read them; re-read the account and try again.");
			var flags=on ? user.Flags | flag : user.Flags & ~flag;
			// Saves only when the flag actually moves; the audit line below is still written for a
			// no-op request.
			if(flags!=user.Flags) {
				user.Flags=flags;
				await Context.Data.SaveAsync();
			}
			Log.Information("[AUTH] {flag} {granted} for {user} by {admin}: {reason}",flag,on,user.Id,access.UserId,reason??"no reason given");
			return user;
		}

		/// <summary>Grants or revokes page-draft authorship for one account.</summary>
		[ApiAuthorize(ZPolicy.Admin)]
		[ApiDocs("Grant (author: true) or revoke page authorship for one account. `expectedFlagVal` is that account's current flagVal, as read a moment ago; a stale value is refused so two administrators cannot silently undo each other. A revoked author loses editor access on their next request")]
		public IZResult<TuneUser> SetUserAuthor(string userId,bool author,ulong expectedFlagVal,string reason=null) =>
			Result(nameof(SetUserAuthor),async set =>
				await SetServerFlag(userId,TuneUserFlag.Author,author,expectedFlagVal,reason));

		/// <summary>Sets or clears one server-owned flag, by slug: <c>Author</c> (page drafts) or
		/// <c>Internal</c> (traffic that is not a learner).</summary>
		[ApiAuthorize(ZPolicy.Admin)]
		[ApiDocs("Set (on: true) or clear one server-owned flag on one account: `Author` (may write page drafts) or `Internal` (the product's own traffic, kept out of GA, the warehouse and Datadog's learner series). `expectedFlagVal` is that account's current flagVal, as read a moment ago; a stale value is refused so two administrators cannot silently undo each other")]
		public IZResult<TuneUser> SetUserServerFlag(string userId,string flag,bool on,ulong expectedFlagVal,string reason=null) =>
			Result(nameof(SetUserServerFlag),async set =>
				await SetServerFlag(userId,ParseServerFlag(flag),on,expectedFlagVal,reason));

		/// <summary>The server-owned flag a slug names. Only those two may be set here.</summary>
		internal TuneUserFlag ParseServerFlag(string flag) {
			var parsed=Enum.TryParse<TuneUserFlag>(flag?.Trim(),true,out var value);
			// Rejects None, combined values such as "Author, Internal", numeric strings that name
			// no defined flag, and any flag outside Author and Internal; the mask test fails
			// whenever the value holds a bit outside that pair.
			if(!parsed || value==TuneUserFlag.None || !Enum.IsDefined(typeof(TuneUserFlag),value)
				|| ((TuneUserFlag.Author | TuneUserFlag.Internal) & value)!=value)
				throw new ParameterZException(Context,$"'{flag}' is not a server-owned flag (Author or Internal).");
			return value;
		}

		/// <summary>Sets one account's role. Deliberately narrow: only up to <see cref="ZUserRole.Subscriber"/>;
		/// accounts above that cannot be changed here. An administrator cannot change their own role.</summary>
		[ApiAuthorize(ZPolicy.Admin)]
		[ApiDocs("Set one account's role (Unconfirmed, User or Subscriber). Moderator and Admin cannot be granted or taken away here, and an administrator cannot change their own role. Moves an account to User without the emailed verification code")]
		public IZResult<TuneUser> SetUserRole(string userId,ZUserRole role,string reason=null) =>
			Result(nameof(SetUserRole),async set => {
				var access=await TuneEditorAccess.RequireAdmin(Context);
				// Bounds both ends of the role range, so a numeric value outside
				// Unconfirmed..Subscriber is refused before any account is loaded.
				if(role>MaxAssignableRole || role<ZUserRole.Unconfirmed)
					throw new ParameterZException(Context,$"The role {role} cannot be assigned here.");
				// Checked before the load so an administrator gets this message even if their own
				// account would also fail the role test below.
				if(userId==access.UserId)
					throw new ParameterZException(Context,"You cannot change your own role.");
				var target=await DataModelLoader.LoadRequiredModelId<TuneUser>(Context,userId);
				// Accounts already above Subscriber are protected, so this call can neither demote
				// a Moderator or Admin nor promote anyone to those roles.
				if(target.Role>ZUserRole.Subscriber)
					throw new ParameterZException(Context,$"{target.Username}'s role cannot be changed here.");
				var args=new ChangeUserRoleArgs { UserId=userId,Role=role };
				var changed=await ZContexts.GetRequiredService<ITuneAuthenticator>(Context).SetUserRole(args);
				Log.Information("[AUTH] role {role} for {user} by {admin}: {reason}",role,changed.Id,access.UserId,reason??"no reason given");
				return changed;
			});

		/// <summary>
		/// Throws without a current identity even on login and sign-up paths, where the identity is
		/// expected to be set by the authenticator first.
		/// </summary>
		public static async Task<TuneSession> AddInstall(IZContext context,Installation install,TuneSession session=null,InstallAttribution attribution=null) {
			if(context.CurrentIdentity==null)
				throw new InvalidOperationException("CurrentIdentity is null");
			// An install supplied without a client id is refused as an authentication failure
			// rather than stored with a blank key.
			if(install!=null && string.IsNullOrWhiteSpace(install.ClientId))
				throw new System.Security.Authentication.AuthenticationException($"{nameof(Installation)}.{nameof(Installation.ClientId)} must be nonempty");
			// Without a fresh session from login or sign-up, the caller's existing session is
			// used, which requires an authenticated identity carrying a TuneSession.
			if(session==null) {
				session=context.CurrentIdentity.UserSession as TuneSession
					?? throw new System.Security.Authentication.AuthenticationException($"Missing user session {context.CurrentIdentity.SessionId} from {context.CurrentIdentity.GetType().Name}");
			}
			if(install!=null) {
				session.Install=await UserInstall.UpsertUserInstall(session.User,install);
				// The upsert may return an install owned by a different user record, so the
				// session's user and ids are taken from the install afterwards to keep them
				// consistent.
				session.User=session.Install.User;
				session.UserId=session.User.Id;
				session.InstallId=session.Install.Id;
				// The stored session row is loaded and updated separately because the session
				// object here may not be the tracked copy; it may also not exist yet.
				var currentSession=await DataModelLoader.LoadModelId<TuneSession>(context,session.Id);
				var installChanged=currentSession != null && currentSession.InstallId!=session.InstallId;
				if(currentSession!=null)
					currentSession.InstallId=session.InstallId;
				var attributionChanged=attribution!=null && session.Install.ApplyAttribution(attribution);
				var excluded=ExcludesInstall(context,session.User);
				// Internal marking only adds to the change set when MarkInternal reports a change,
				// so repeated calls from internal traffic do not save every time.
				if(excluded && session.Install.MarkInternal())
					attributionChanged=true;
				// One save covers both the session's install id and the attribution or internal
				// marking.
				if(attributionChanged || installChanged)
					await context.Data.SaveAsync();
			}
			return session;
		}

		/// <summary>The traffic classification (<c>internal</c>/<c>external</c>/<c>unknown</c>).
		/// An administrator or an account flagged <see cref="TuneUserFlag.Internal"/> is <c>internal</c>;
		/// otherwise the identity's own classification claim decides, if it carries one.</summary>
		public static string TrafficType(IZContext context,TuneUser user) {
			// Role and the Internal flag outrank any claim, so an administrator's traffic is
			// internal whatever the identity says.
			if((user != null && user.Role>=ZUserRole.Admin) || user?.Flags.HasFlag(TuneUserFlag.Internal)==true)
				return "internal";
			var serverClassification=context.CurrentIdentity?.Principal.FindFirst("chordzy:traffic_type")?.Value;
			// Only the three known classification values pass through; any other claim value falls
			// back to the identity test below.
			if(serverClassification=="internal" || serverClassification=="external" || serverClassification=="unknown")
				return serverClassification;
			// No identity at all is unknown; an identity without a usable claim counts as
			// external.
			return context.CurrentIdentity==null ? "unknown" : "external";
		}

		/// <summary>Whether this request's account is internal traffic: classified <c>internal</c>, or
		/// carrying the <c>chordzy:test_traffic</c> claim.</summary>
		public static bool ExcludesInstall(IZContext context,TuneUser user) =>
			TrafficType(context,user)=="internal"
			|| (context.CurrentIdentity?.Principal.HasClaim(c => c.Type=="chordzy:test_traffic") ?? false);

		/// <summary>Session-derived traffic type for metrics without persisting a client-supplied GA value.</summary>
		public static string MetricTrafficType(IZContext context,TuneUser user) =>
			ExcludesInstall(context,user)
			|| user?.CurrentRequestInstall?.InternalSince.HasValue==true
			|| LoadedInstallIsInternal(context)
				? "internal"
				: "external";

		/// <summary>Whether the installation pinned on this request's own session is marked internal.</summary>
		static bool LoadedInstallIsInternal(IZContext context) =>
			context.CurrentIdentity?.UserSession is
				TuneSession {Install: {InternalSince: not null}};

		/// <summary>Adds the server-determined <c>traffic_type</c> tag to a copy of a caller's own telemetry tags,
		/// unless the caller already tagged one.</summary>
		public static Dictionary<string,object> TrafficTags(IZContext context,TuneUser user,
			Dictionary<string,object> tags=null) {
			// Copies the caller's dictionary so adding the tag never changes the caller's own
			// instance.
			var result=tags==null ? new Dictionary<string,object>()
				: new Dictionary<string,object>(tags);
			// A tag the caller already set is kept, so the server value is only a default.
			if(!result.ContainsKey("traffic_type"))
				result["traffic_type"]=MetricTrafficType(context,user);
			return result;
		}

		/// <summary>Choose the music display the player draws for the caller's own account.
		/// <c>expectedValue</c> is what the caller read last: a choice another device has since made comes back
		/// as a conflict (with the account's value) instead of being overwritten.</summary>
		[ApiAuthorize(ZPolicy.VirtualUser)]
		[ApiDocs("Choose the music display the player draws for the caller's own account (InfiniteScroll, SheetMusic or FallingKeys). `expectedValue` is the value last read (omit it for none); a choice another device made since is reported as a conflict and kept")]
		public IZResult<MusicDisplayResult> SetMusicVisualization(EngravingVisualization value,EngravingVisualization? expectedValue=null) =>
			Result(nameof(SetMusicVisualization),async set => {
				// The value is checked before anything is loaded, so an unsupported enum value
				// never reaches the authenticator.
				if(!MusicDisplay.IsSupported(value))
					throw new ParameterZException(Context,$"'{value}' is not a music display (InfiniteScroll, SheetMusic or FallingKeys).");
				var userId=ZContexts.CheckCurrentUserId(Context);
				var result=await ZContexts.GetRequiredService<ITuneAuthenticator>(Context)
					.SetPreferredVisualization(userId,value,expectedValue);
				Log.Information("[ACCOUNT] music display {value} (expected {expected}) for {user}: {outcome}",
					MusicDisplay.Slug(value),expectedValue==null ? "none" : MusicDisplay.Slug(expectedValue),
					Context.CurrentIdentity?.IZUser,result.Outcome);
				return result;
			});

		[ApiAuthorize(ZPolicy.VirtualUser)]
		public IZResult<List<LogEntry>> SubmitLogFile(string fileName,string clientId,string txt,int firstLine=0) =>
			Result(nameof(SubmitLogFile),set => ReplaceLogFile(Context,
				ZContexts.CheckCurrentUserId(Context),fileName,clientId,txt,firstLine));

		/// <summary>Replaces a client installation's log file lines with those of <paramref name="txt"/>,
		/// numbered from <paramref name="firstLine"/>. This user's previous lines of the same file at or after
		/// <paramref name="firstLine"/> are discarded; lines whose number another account already holds for
		/// the same installation id are skipped.</summary>
		/// <returns>The newly stored entries.</returns>
		public static async Task<List<LogEntry>> ReplaceLogFile(IZContext context,string userId,string fileName,
			string clientId,string txt,int firstLine=0) {
			if(string.IsNullOrWhiteSpace(fileName) || fileName.Length>255)
				throw new ParameterZException(context,"A log file needs a name of at most 255 characters.");
			// The length limit applies to the posted text before line endings are normalised.
			if(txt.Length>MaxLogFileLength)
				throw new ParameterZException(context,$"A log file may be at most {MaxLogFileLength} characters; this one is {txt.Length}.");
			if(firstLine<0)
				throw new ParameterZException(context,"A log chunk's first line cannot be negative.");
			// The installation must belong to this user with this client id; tracking is full
			// because it anchors the atomic write below.
			var install=await DataModelLoader.LoadDataModelAsync(ZContexts.QueryFor<UserInstall>(context,tracking: DataModelTracking.Full)
				.Filter(i => i.UserId==userId && i.ClientId==clientId));
			if(install==null)
				throw new UnauthorizedAccessException($"Installation {clientId} is not registered to user {userId}");
			// Parsed before the transaction so a malformed file fails without opening one.
			var fileEntries=LogFileEntry.LoadFromFileContents(context,txt.Replace("\r\n","\n"));
			return await context.Data.ExecuteAtomic(install,async e => {
				// One transaction for the whole swap, so a file is never seen half replaced.
				var existing=await DataModelLoader.LoadDataModelsAsync(ZContexts.QueryFor<LogEntry>(context,tracking: DataModelTracking.Full)
					.Filter(e2 => e2.ClientId==clientId && e2.FileName==fileName));
				// Only this user's lines at or after firstLine are removed, so earlier chunks of
				// the same file survive when later chunks are posted in order.
				var stale=existing.Where(e2 => e2.UserId==userId && e2.LineNumber>=firstLine).ToArray();
				if(stale.Any())
					await context.Data.RemoveAsync(stale);
				// Line numbers another account holds for this installation id are not written again.
				var taken=new HashSet<int>(existing.Where(e2 => e2.UserId!=userId).Select(e2 => e2.LineNumber));
				var ranges=fileEntries.ToLogEntries(fileName,clientId,userId);
				// Parsed entries are numbered from zero within the chunk and shifted by firstLine;
				// with firstLine 120, the chunk's third line is stored as line 122.
				var entries=ranges.Select(e2 => { e2.LineNumber+=firstLine; return e2; })
					.Where(e2 => !taken.Contains(e2.LineNumber)).ToList();
				await context.Data.AddAsync(entries.ToArray());
				return entries;
			});
		}

		/// <summary>Split a file into chunks the client can post one at a time, each with the index of its first
		/// non-blank line. Blank lines are dropped, and lines are kept whole.</summary>
		public static List<(int firstLine,string text)> LogChunks(string txt,int maxLength=LogChunkLength) {
			var chunks=new List<(int firstLine,string text)>();
			var lines=txt.Replace("\r\n","\n").Split('\n').Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
			for(int start=0;start<lines.Count;) {
				int end=start;
				int length=0;
				// The first line of a chunk is always taken even when it alone exceeds maxLength,
				// so an overlong line becomes its own oversized chunk instead of looping forever;
				// each line counts its length plus one for the newline that joins it.
				while(end<lines.Count && (end==start || length+lines[end].Length+1<=maxLength)) {
					length+=lines[end].Length+1;
					end++;
				}
				// Every chunk ends with a newline, and firstLine is the index among non-blank
				// lines, so blank lines in the source do not shift the numbering the server
				// stores.
				chunks.Add((start,string.Join("\n",lines.Skip(start).Take(end-start))+"\n"));
				start=end;
			}
			return chunks;
		}

		/// <summary>Open a checkout for a paid plan and hand back the URL to send the learner to.</summary>
		/// <param name="plan">The plan's slug ("student", "artist", ...).</param>
		/// <param name="returnPath">Where to send the learner on return.</param>
		/// <param name="userId">The account being upgraded. Omit it to upgrade the caller's own account.</param>
		[ApiAuthorize(ZPolicy.VirtualUser)]
		[ApiDocs("Open a checkout for a subscription plan (e.g. student) on the caller's account and return the URL of the payment page")]
		public IZResult<string> SubscriptionCheckout(string plan,string returnPath=null,
			string userId=null) =>
			Result(nameof(SubscriptionCheckout), set => {
				// When userId is given, CheckCurrentUserId decides whether the caller may act for
				// that account; omitted, the caller's own id is used.
				var currentUserId = ZContexts.CheckCurrentUserId(Context, userId);
				return ZContexts.GetRequiredService<IPaymentManager>(Context)
					.CheckoutUrl(currentUserId,plan,returnPath);
			});

		public AuthMutation(IZContext context):base(context) { }
	}
}
