/*
 * Persisted account record for the Users table, exposed through the API with per-field format and
 * authorization rules. When the account is not a real user and the viewer neither owns it nor is
 * an admin, its id and username are replaced by a hashed guest alias. Client-sent flags are split
 * so that bits in ServerOwnedFlags are echoed back but never written to Flags. Related collections
 * are loaded on demand through ResolveArray or the context resolver, and computed stats are cached
 * on the instance. Installs, instruments and webcams are registered through the install upsert
 * helpers.
 */
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Veldetro.Core.Coins;
using Veldetro.Core.Engagement;
using Veldetro.Core.Engraving;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Meta;
using Veldetro.Core.Notifications;
using Veldetro.Core.Payments;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users.Installs;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Users.Songs;
using Veldetro.Core.Users.Stats;
using Veldetro.Core.Users.WebCams;

namespace Veldetro.Core.Users;

[Table("Users")]
[Cache]
[ApiIndex(nameof(Email))]
[ApiIndex(nameof(UsernameLower), IsUnique = true)]
[ApiIndex(nameof(LastActiveAt))]
[ApiIndex(nameof(Role), nameof(LastActiveAt))]
[ApiIndex(nameof(LastAddressId))]
[ApiIndex(nameof(LastAddressId), nameof(Role), nameof(Id))]
public partial class TuneUser : ModelId, IZUser {
	/// <summary>
	/// Max length of the Id column, also used for MigratedToUserId and LastAddressId so they can
	/// hold a full account id.
	/// </summary>
	public const int UserIdLength = 255;
	/// <summary>
	/// Username and UsernameLower columns are sized by this internal limit, which is wider than the
	/// public bounds below.
	/// </summary>
	public const int UsernameMaxInternalLength = 128;
	public const int UsernameMaxPublicLength = 32;
	public const int UsernameMinPublicLength = 4;

	/// <summary>
	/// Bits in this mask can't be changed on Flags through the FlagVal setter.
	/// </summary>
	public const TuneUserFlag ServerOwnedFlags = TuneUserFlag.Author | TuneUserFlag.Internal;

	/// <summary>
	/// Server-owned bits from the last FlagVal assignment; the getter reports them, but they never
	/// reach Flags or storage.
	/// </summary>
	private TuneUserFlag _receivedServerFlags = TuneUserFlag.None;

	[Key]
	[MaxLength(UserIdLength)]
	[Observable]
	public override string Id { get; set; }

	/// <summary>
	/// The email appears only in the Me format and only to the account holder.
	/// </summary>
	[ApiAuthorize(ZPolicy.CurrentUser)]
    [ApiFormat(ApiFormat.Me)]
    [MaxLength(256)]
	public string Email { get; set; }

	[MaxLength(UsernameMaxInternalLength)]
	[Observable]
	public string Username { get; set; }

	[MaxLength(UsernameMaxInternalLength)]
	public string UsernameLower { get; set; }

	/// <summary>
	/// Public alias for an account whose identity is hidden from the viewer.
	/// </summary>
	public static string GuestAlias(string userId) => "guest-" + CryptographyUtils.ToSecureAlphanumericHash(userId, "GuestAlias", 16);

	/// <summary>
	/// True when this account's identity must be obscured from the viewer: accounts that are not
	/// real users, unless the viewer owns them or is an admin.
	/// </summary>
	internal bool HidesIdentityFrom(IZUser viewer) =>
		!ZRoles.IsRealUser(Role) && OwnershipExtensions.GetOwnershipException(Id, false, viewer, ZUserRole.Admin) != null;

	/// <summary>
	/// The viewer is the current request's user; with no context or identity, a null viewer is
	/// passed on.
	/// </summary>
	bool HidesIdentity => HidesIdentityFrom(Context?.CurrentIdentity?.IZUser);

	/// <summary>
	/// When the identity is hidden, GetId, GetUsername and GetUsernameLower all return an alias
	/// built from Id rather than the stored values, so the username never leaks through any of
	/// them.
	/// </summary>
	[ApiFormat(ApiFormat.Default, ApiFormat.Me, ApiFormat.Full, ApiFormat.SessionRenewal)]
	public string GetId() => HidesIdentity ? GuestAlias(Id) : Id;
	[ApiFormat(ApiFormat.Default, ApiFormat.Me, ApiFormat.Full, ApiFormat.SessionRenewal)]
	public string GetUsername() => HidesIdentity ? GuestAlias(Id) : Username;
	/// <summary>
	/// The alias is lowercased here so this output stays consistent with the other two getters and
	/// the lowercase field.
	/// </summary>
	[ApiFormat(ApiFormat.Default, ApiFormat.Me, ApiFormat.Full, ApiFormat.SessionRenewal)]
	public string GetUsernameLower() => HidesIdentity ? GuestAlias(Id).ToLowerInvariant() : UsernameLower;

	/// <summary>
	/// Flags isn't read from or written to the API directly; clients go through FlagVal.
	/// </summary>
	[OutputIgnore, InputIgnore]
	public TuneUserFlag Flags { get; set; } = TuneUserFlag.None;

	/// <summary>
	/// Flag-as-a-number. Anybody can possibly set anything, but they can't set server owned stuff, which lives in the
	/// ServerOwnedFlags range.
	/// </summary>
    [NotMapped]
    [ApiFormat(ApiFormat.Me)]
    [ApiAuthorize(ZPolicy.CurrentUser)]
	public ulong FlagVal {
		// Example: Flags holds Author, and the client last sent Internal plus Onboarded. The
		// getter returns Author, Onboarded and Internal, although Internal was never stored.
		get => (ulong)Flags | (ulong)_receivedServerFlags;
		// Operator precedence makes this (value without server bits) OR (current server bits of
		// Flags). Client bits are replaced wholesale, and existing server bits are kept as they
		// were.
		set {
			_receivedServerFlags = (TuneUserFlag)(value & (ulong)ServerOwnedFlags);
			Flags = (TuneUserFlag)value & ~ServerOwnedFlags | (Flags & ServerOwnedFlags);
		}
	}

	/// <summary>
	/// Navigation for MigratedToUserId.
	/// </summary>
	public TuneUser MigratedToUser { get; set; }

    [MaxLength(UserIdLength)]
    [ApiFormat(ApiFormat.Me)]
    [ApiAuthorize(ZPolicy.CurrentUser)]
	public string MigratedToUserId { get; set; }

    /// <summary>
    /// Role decides whether HidesIdentityFrom can hide this account and which format ToString uses.
    /// </summary>
    [MaxLength(255)]
    [Observable]
    [ApiFormat(ApiFormat.Me)]
    [ApiAuthorize(ZPolicy.CurrentUser)]
	public ZUserRole Role { get; set; }

	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public uint Coins { get; set; }

    [ApiFormat(ApiFormat.Me)]
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public DateTime LastActiveAt { get; set; }

	public DateTime CreatedAt { get; set; }

	/// <summary>
	/// Only a played song counts as engaged; HasStarted also accepts the Onboarded flag.
	/// </summary>
	[NotMapped]
	public bool IsEngaged => Flags.HasFlag(TuneUserFlag.PlayedSong);

	[NotMapped]
	public bool HasStarted => IsEngaged || Flags.HasFlag(TuneUserFlag.Onboarded);

	/// <summary>
	/// Same value as Id. GetSkills and GetInstrumentTypes use it as their resolver key.
	/// </summary>
	[OutputIgnore]
	[NotMapped]
	public string UserId => Id;


	///////
	/// Sub-Models
	///////

	public List<UserInstrument> Instruments { get; set; } = new();

	public List<UserWebCam> WebCams { get; set; } = new();

	public List<UserInstall> Installs { get; set; } = new();

	public List<CoinTransaction> CoinTransactions { get; set; } = new();

	/// <summary>
	/// Scores uploaded by this account.
	/// </summary>
	[NotMapped]
	public List<Score> UploadedScores { get; set; } = new();

	/// <summary>
	/// Owned score histories: a learner's own ledger.
	/// </summary>
	public List<UserScoreHistory> ScoreHistories { get; set; } = new();

    public List<UserFavorite> Favorites { get; set; } = new();

    public List<UserSetList> SetLists { get; set; } = new();
    
    public List<UserPracticePlan> PracticePlans { get; set; } = new();
	/// <summary>
	/// Not mapped. GetActivePracticePlans fills it, and EnsureActivePracticePlanForInstrument
	/// appends new plans to it.
	/// </summary>
	[NotMapped]
	public List<UserPracticePlan> ActivePracticePlans { get; set; } = new();

	public List<LessonProgress> Lessons { get; set; } = new();

	[NotMapped]
	public List<UserSkillSet> Skills { get; set; } = new();

	[NotMapped] public List<InstrumentType> InstrumentTypes { get; set; } = new();
	/// <summary>
	/// Key skills last loaded by GetInstrumentTypes, from which InstrumentTypes is derived.
	/// </summary>
	private List<UserSkillKey> _instrumentKeySkills = new();

	/// <summary>
	/// Deleting the user cascades to these rows, and they are hidden from API input and output.
	/// </summary>
	[OutputIgnore, InputIgnore]
	[ApiParent("User", null, ApiDeleteBehavior.Cascade)]
	public List<UserSkillKey> UserSkillKeys { get; set; } = new();

	[OutputIgnore, InputIgnore]
	[ApiParent("User", null, ApiDeleteBehavior.Cascade)]
	public List<UserSkillChord> UserSkillChords { get; set; } = new();

	[NotMapped]
	public List<PaymentSubscription> ActiveSubscriptions { get; set; } = new();

	[ApiDocs("The user's time zone, if specified, for computing when the day cuts over on practice plans (defaults to UTC)"), MaxLength(128)]
	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public string TimeZone { get; set; }

	[ApiDocs("The music display the account holder chose for the player; null until they choose one")]
	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	[InputIgnore]
	public EngravingVisualization? PreferredVisualization { get; set; }

	/// <summary>
	/// Cache read by GetStats; the Stats property reads and writes it directly.
	/// </summary>
	private TuneUserStats _stats;

	[NotMapped]
	public TuneUserStats Stats {
		get => _stats;
		set => _stats = value;
	}

	[NotMapped]
	[InputIgnore]
	public List<UserNotificationSettings> NotificationSettings { get; set; } = new();

	[ApiDocs("Account holder notification preferences; empty until preferences exist")]
	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public Task<UserNotificationSettings[]> GetNotificationSettings() =>
		this.ResolveArray<UserNotificationSettings>(Id, nameof(NotificationSettings), "Id");

	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public async Task<TuneUserStats> GetStats() {
		// The stats are computed once per instance and then cached. Setting Stats replaces the
		// cache, and setting it to null forces the next call to compute them again; a call
		// already computing still returns the stats it computed.
		if (_stats is not null)
			return _stats;

		// _stats is assigned before Compute is awaited. A second call arriving while Compute is
		// still pending gets the same object before its computation has finished.
		TuneUserStats stats = _stats = new() { Context = Context, User = this };
		await stats.Compute();
		return stats;
	}

	/// <summary>
	/// Ensures the daily usage cap from this user's stats.
	/// </summary>
	public async Task EnsureUsageCaps(bool beginnerPath = false) =>
		await (await GetStats()).EnsureDailyCap(beginnerPath);

	public List<UserOnboarding> Onboardings { get; set; } = new();

	[ApiDocs("Onboarding answers and first-session progress; empty until the learner has started (at most one)")]
	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public Task<UserOnboarding[]> GetOnboardings() =>
		this.ResolveArray<UserOnboarding>(Id, nameof(Onboardings), "Id");

	public List<UserAchievement> Achievements { get; set; } = new();

	[ApiDocs("Milestones earned (traffic plan 2.3 item 3)")]
	[ApiFormat(ApiFormat.Me)]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public Task<UserAchievement[]> GetAchievements() =>
		this.ResolveArray<UserAchievement>(Id, nameof(Achievements), "UserId");

	/// <summary>
	/// Maximum number of rows returned by <see cref="GetCoinLedger"/>.
	/// </summary>
	public const int MaxCoinLedgerRows = 500;

	/// <summary>
	/// Queries the store directly rather than through the resolver, sorted by ascending Id. Once an
	/// account has more than MaxCoinLedgerRows transactions, only the 500 lowest ids are returned.
	/// </summary>
	[ApiDocs("The account holder's coin ledger, by id, at most MaxCoinLedgerRows")]
	[ApiFormat("CoinLedger")]
	[ApiAuthorize(ZPolicy.CurrentUser)]
	public async Task<CoinTransaction[]> GetCoinLedger() =>
		(await Context.QueryFor<CoinTransaction>(null, DataModelTracking.Full)
			.Filter(t => t.UserId == Id)
			.SortAsc(t => t.Id)
			.Limit(MaxCoinLedgerRows)
			.LoadDataModelsAsync()).ToArray();

    [MaxLength(TuneUser.UserIdLength)]
    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public string LastAddressId { get; set; }
    /// <summary>
    /// Navigation for LastAddressId. GetLastAddress resolves it and tolerates a missing address
    /// through Optional.
    /// </summary>
    public IpAddress LastAddress { get; set; }

	[ApiAuthorize(ZPolicy.CurrentUser)]
	public Task<IpAddress> GetLastAddress() => ResolveLocalId<IpAddress>(nameof(LastAddress)).Optional();

    /// <summary>
    /// Day number for a date (default now) in the user's time zone, relative to the account's
    /// creation day; 0 is day one.
    /// </summary>
    public uint GetDayNumber(DateTime? date = null) =>
        DateTimeUtils.GetDayNumber(date ?? ZEnv.Now, TimeZone) - DateTimeUtils.GetDayNumber(CreatedAt, TimeZone);

    [ApiDocs("instrument")]
    [ApiFormat(ApiFormat.Default, ApiFormat.Me)]
    public async Task<UserInstrument[]> GetInstruments() {
	    // When the request carries a known install, only instruments registered on that install
	    // are returned; otherwise every instrument of the user is returned.
	    var installId = CurrentRequestInstall?.Id;
	    return await this.ResolveArray<UserInstrument>(Id, nameof(Instruments), "UserId", loadAction: installId is null ? null : q => 
		    q.Filter(i => i.InstallId == installId));
    }

    [ApiDocs("webcams")]
    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserWebCam[]> GetWebCams() => this.ResolveArray<UserWebCam>(Id, nameof(WebCams), "UserId");
    
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserInstall[]> GetInstalls() => this.ResolveArray<UserInstall>(Id, nameof(Installs), "UserId");
    
    /// <summary>
    /// Request-scoped, so it is neither stored nor serialized; when it is null, GetInstruments
    /// doesn't filter.
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public UserInstall CurrentRequestInstall { get; set; }
    
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<CoinTransaction[]> GetCoinTransactions() => this.ResolveArray<CoinTransaction>(Id, nameof(CoinTransactions), "UserId");

    [ApiDocs("scores uploaded by user")]
    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<Score[]> GetUploadedScores() => this.ResolveArray<Score>(Id, nameof(UploadedScores), "UserId");
    
    [ApiDocs("song history")]
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserScoreHistory[]> GetScoreHistories() => this.ResolveArray<UserScoreHistory>(Id, nameof(ScoreHistories), "UserId");
    
    [ApiDocs("favorites")]
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserFavorite[]> GetFavorites() => this.ResolveArray<UserFavorite>(Id, nameof(Favorites), "UserId");
    
    [ApiDocs("set lists")]
    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserSetList[]> GetSetLists() => this.ResolveArray<UserSetList>(Id, nameof(SetLists), "UserId");

    [ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserPracticePlan[]> GetPracticePlans() => this.ResolveArray<UserPracticePlan>(Id, nameof(PracticePlans), "UserId");
    
    /// <summary>
    /// A plan counts as active while DeactivatedAt still holds its default value.
    /// </summary>
    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<UserPracticePlan[]> GetActivePracticePlans() => this.ResolveArray<UserPracticePlan>(Id, nameof(ActivePracticePlans), "UserId", loadAction: q =>
        q.Filter(pp => pp.DeactivatedAt == default));

    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<LessonProgress[]> GetLessons() => this.ResolveArray<LessonProgress>(Id, nameof(Lessons), "UserId");

    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public async Task<List<UserSkillSet>> GetSkills() {
	    // Instrument types are loaded first because ForUserInstruments needs them. The resolver
	    // groups the sets by UserId and also caches the result in Skills.
	    var types = (await GetInstrumentTypes()).ToArray();
	    var sets = await Context.Resolver.LoadArray(nameof(GetSkills), async keys => (await UserSkillSet.ForUserInstruments(Context, Id, types)).ToLookup(s => s.UserId), UserId, Skills);
	    return Skills = sets.ToList();
    }

    public async Task<List<InstrumentType>> GetInstrumentTypes() {
	    // Key skills are batched through the resolver under the UserId key. Instrument types are
	    // their distinct InstrumentType values, so two key skills on one instrument give one type.
	    var arr = await Context.Resolver.LoadArray(nameof(GetInstrumentTypes), LoadInstrumentKeySkills,  UserId, _instrumentKeySkills);
	    return InstrumentTypes = (_instrumentKeySkills = arr.ToList()).Select(s => s.InstrumentType).Distinct().ToList();
    }

    /// <summary>
    /// Only subscriptions with status "active" or "trialing" are returned; every other status is
    /// filtered out.
    /// </summary>
    [ApiFormat(ApiFormat.Me), ApiAuthorize(ZPolicy.CurrentUser)]
    public Task<PaymentSubscription[]> GetActiveSubscriptions() =>
	    this.ResolveArray<PaymentSubscription>(Id, nameof(ActiveSubscriptions), "UserId", default, 
		    q => q.Filter(p => p.Status == "active" ||
		                       p.Status == "trialing"));


    /// <summary>
    /// Register a set of device names for the given install, atomically, associating the given input devices with
    /// the install and with this user.
    /// </summary>
    public Task<List<UserInstrument>> RegisterInstrumentDeviceNames(Installation install,
	    List<InstrumentRegistration> instruments) =>
	    Context.Data.ExecuteAtomic(this, user => user.UpsertInstrumentDeviceNames(install, instruments));

    /// <summary>
    /// Runs inside the atomic block of RegisterInstrumentDeviceNames and uses the Unlocked install
    /// upsert. RegisterWebCams, which has no such block, uses UpsertUserInstall.
    /// </summary>
    internal async Task<List<UserInstrument>> UpsertInstrumentDeviceNames(Installation install, List<InstrumentRegistration> instruments) {
	    var ret = new List<UserInstrument>();
	    
	    var installation = await UserInstall.UpsertUserInstallUnlocked(this, install);
	    
	    // Instruments are upserted one at a time in input order, so the result lines up with the
	    // input. An empty list still upserts the install and returns an empty list.
	    foreach (var instrument in instruments)
		    ret.Add(await UserInstrument.UpsertUserInstrument(this, installation, instrument));
	    
	    return ret;
    }
    
    /// <summary>
    /// Registers the given web cams for the given install, under the install's owner.
    /// </summary>
    public async Task<List<UserWebCam>> RegisterWebCams(Installation install,
	    List<WebCamRegistration> webCams) {
	    var ret = new List<UserWebCam>();
	    var installation = await UserInstall.UpsertUserInstall(this, install);
	    // Webcams are attached to the install's user, which can be a different account from this
	    // one.
	    var owner = installation.User;
	    
	    foreach (var webCam in webCams)
		    ret.Add(await UserWebCam.UpsertUserWebCam(owner, installation, webCam));
	    
	    return ret;
    }
    /// <summary>
    /// Reuses the first active plan for the instrument type; a new plan is created only when none
    /// exists.
    /// </summary>
    public async Task<UserPracticePlan> EnsureActivePracticePlanForInstrument(InstrumentType instrumentType) {
	    var plans = (await GetActivePracticePlans()).ToList();

	    var plan = plans.FirstOrDefault(p => p.InstrumentType == instrumentType);
	    if (plan is not null)
		    return plan;

	    ZContexts.Information(Log, "[PLAN] creating new for {type}", instrumentType);
	    plan = Context.CreateModelId<UserPracticePlan>(null);
	    plan.UserId = Id;
	    plan.User = this;
	    plan.InstrumentType = instrumentType;

	    // Adding the plan to the in-memory list keeps it in step with the row queued for insert
	    // below.
	    ActivePracticePlans.Add(plan);
	    await plan.Context.Data.AddAsync(plan);
	    return plan;
    }


    /// <summary>
    /// Log label and ToString are identical.
    /// </summary>
    public string LogLabel() => ToString();

    public override string ToString() {
	    // Non-virtual users get a tag with id, username and role; virtual users are labelled by
	    // Installation.LogLabel.
	    return !ZRoles.IsVirtualUser(Role) ? $"<User#{Id} ({Username}) [{Role}] />" : Installation.LogLabel(this);
    }
}
