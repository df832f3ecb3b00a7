using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Json;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Analytics
{
	/// <summary>
	/// A single analytic event as recorded by a client.
	/// </summary>
	[Table("UserEvents")]
	[ApiIndex(nameof(Name), nameof(CreatedAt))]
	[ApiIndex(nameof(UserId), nameof(CreatedAt))]
	[ApiIndex(nameof(InstallId), nameof(CreatedAt))]
	[ApiIndex(nameof(ClientId), nameof(ClientEventId), IsUnique = true)]
	[ApiIndex(nameof(GaStatus), nameof(GaNextAttemptAt), "Id")]
	[ApiIndex(nameof(GaStatus), nameof(GaLeaseUntil), "Id")]
	[ApiIndex(nameof(GaStatus), nameof(GaExpiresAt), "Id")]
	[ApiIndex(nameof(InstallId), nameof(GaStatus), nameof(CreatedAt), "Id")]
	public class UserEvent : ModelId, ICreatedAt
	{
		/// <summary>
		/// Applies both to the column length and to the drop-or-truncate rules for params.
		/// </summary>
		public const int MaxParamsLength = 4000;

		[MaxLength(40)]
		[Observable]
		public string Name { get; set; }

		[MaxLength(48)] public string InstallId { get; set; }
		[MaxLength(255)] public string UserId { get; set; }

		[ApiDocs("The event's GA4 param object, serialized; the shape is the event's DraneNo params class")]
		[MaxLength(MaxParamsLength)]
		public string Params { get; set; }

		[ApiDocs("Client session id, matching GA4's ga_session_id so the two stores can be reconciled")]
		public long SessionId { get; set; }

		[Column(TypeName = "varchar(32)")]
		public DeviceType Platform { get; set; }

		[MaxLength(64)] public string Version { get; set; }

		[ApiDocs("When the event happened on the client (not when the row was written)")]
		public DateTime CreatedAt { get; set; }

		/// <summary>
		/// Client-generated hash of a buffered batch, enforced server-side. Internal only.
		/// </summary>
		[InputIgnore]
		[OutputIgnore]
		[MaxLength(128)]
		public string ClientId { get; set; }

		/// <summary>
		/// Event ordinal within a batch, enforced server-side with ClientId. Internal only.
		/// </summary>
		[InputIgnore]
		[OutputIgnore]
		[MaxLength(32)]
		public string ClientEventId { get; set; }

		/// <summary>
		/// Optional SHA-256 body digest used to distinguish legitimate retries from case
		/// differences. Internal only.
		/// </summary>
		[InputIgnore]
		[OutputIgnore]
		[MaxLength(64)]
		public string PayloadDigest { get; set; }

		[InputIgnore] [OutputIgnore] public DateTime? ReceivedAt { get; set; }
		[InputIgnore] [OutputIgnore] [Column(TypeName = "varchar(16)")] public UserEventRoute Route { get; set; }
		[InputIgnore] [OutputIgnore] [Column(TypeName = "varchar(16)")] public UserEventGaStatus GaStatus { get; set; }
		[InputIgnore] [OutputIgnore] public DateTime? GaNextAttemptAt { get; set; }
		[InputIgnore] [OutputIgnore] [MaxLength(32)] public string GaLeaseToken { get; set; }
		[InputIgnore] [OutputIgnore] public DateTime? GaLeaseUntil { get; set; }
		/// <summary>
		/// Unsigned, so the count cannot go below zero.
		/// </summary>
		[InputIgnore] [OutputIgnore] public uint GaAttemptCount { get; set; }
		[InputIgnore] [OutputIgnore] public DateTime? GaExpiresAt { get; set; }
		[InputIgnore] [OutputIgnore] [MaxLength(8192)] public string GaContext { get; set; }

		/// <summary>
		/// Falls back to the install id for anonymous rows. Both may be null.
		/// </summary>
		public override string ToString()
			=> string.Format("<{0} {1} @{2:s} />", this.Name, this.UserId ?? this.InstallId, this.CreatedAt);

		public static readonly TimeSpan MaxEventAge = TimeSpan.FromDays(7);
		/// <summary>
		/// Built once when the type initializes, so the vocabulary is fixed for the process
		/// lifetime.
		/// </summary>
		private static readonly HashSet<string> KnownNames = BuildKnownNames();

		/// <summary>The vocabulary, from the TuneEvents constants rather than a maintained list</summary>
		public static bool IsKnownName(string name) => KnownNames.Contains(name);

		private static HashSet<string> BuildKnownNames()
		{
			var results = new HashSet<string>();
			// Only const string fields count, since IsLiteral is true just for constants. A static
			// readonly string on TuneEvents would not enter the vocabulary.
			foreach (var field in typeof(TuneEvents).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (field.IsLiteral && field.FieldType == typeof(string) && field.GetValue(null) is string name)
					results.Add(name);
			return results;
		}

		/// <summary>Validates client inputs into records; unknown names are dropped and counted in a warning</summary>
		public static List<UserEvent> FromInputs(IZContext context, IEnumerable<UserEventInput> inputs, string installId, string userId, DeviceType platform, string version)
		{
			var results = new List<UserEvent>();
			var rejected = 0;
			var now = ZEnv.Now;
			var oldest = now - MaxEventAge;
			foreach (var input in inputs)
			{
				// Blank names are skipped silently and are not counted in the rejected warning
				// below.
				if (string.IsNullOrWhiteSpace(input.Name))
					continue;
				// Comparison is ordinal and case-sensitive, because the set uses the default
				// string comparer.
				if (!KnownNames.Contains(input.Name))
				{
					rejected++;
					continue;
				}

				var record = context.CreateModelId<UserEvent>();
				record.Name = input.Name;
				record.InstallId = installId;
				record.UserId = userId;
				// Params that are too long are dropped whole rather than cut. A client row
				// therefore keeps either its full JSON or nothing, while the server paths below
				// truncate instead.
				record.Params = string.IsNullOrWhiteSpace(input.Params) || input.Params.Length > MaxParamsLength ? null : input.Params;
				record.SessionId = input.SessionId;
				record.Platform = platform;
				record.Version = Truncate(version, 64);
				var at = input.At ?? now;
				// Clamps the client time into the window [now - MaxEventAge, now]. A future time
				// becomes now, and an older one is pulled up to the window edge. For example, with
				// now at day 10, an event dated day 1 is stored as day 3.
				record.CreatedAt = at > now ? now : at < oldest ? oldest : at;
				results.Add(record);
			}

			if (rejected > 0)
				context.Log.Warning("[EVENT] rejected {cnt} events with names outside the TuneEvents vocabulary", rejected);
			return results;
		}

		/// <summary>
		/// The user's install, as upstream's services see it: the session's install once it has
		/// handshaked (the per-request install may be the tokenless fallback), else the request's.
		/// </summary>
		public static async System.Threading.Tasks.Task<UserInstall> RequestInstall(IZContext context, TuneUser user)
		{
			// The session install is used only when the session belongs to this same user.
			// Otherwise, or when the session has no install yet, the request install is returned,
			// which may be null.
			if (context.CurrentIdentity?.UserSession is TuneSession session && session.UserId == user.Id)
			{
				var install = await session.GetInstall();
				if (install != null)
					return install;
			}

			return user.CurrentRequestInstall;
		}

		/// <summary>
		/// Records one event. Never throws: analytics has to stay off the critical path, and
		/// the caller may well be a hub broadcast nobody is awaiting.
		/// </summary>
		public static async IZ.Core.Utils.ZTask RecordAsync<T>(IZContext context, TuneUser user, string name, T pars, long sessionId = 0) where T : IEventParams
		{
			try
			{
				var install = await RequestInstall(context, user);
				var permissions = context.GetService<IAnalyticsPermissionIntake>();
				// A missing install, a missing permission service or a denial all mean no row is
				// written. The save still runs, so pending tracked changes are committed either
				// way.
				if (install == null || permissions == null || !await permissions.AllowsServerRecord(context, install))
				{
					// An install can persist Full state without playback data. Flush that
					// state before returning: config GETs do not pass through the response
					// commit middleware that otherwise handles deferred Full model saves.
					await context.Data.SaveAsync();
					return;
				}

				var record = context.CreateModelId<UserEvent>();
				record.Name = Truncate(name, 40);
				record.InstallId = install?.Id;
				record.UserId = user.Id;
				record.SessionId = sessionId;
				// Serialized params longer than MaxParamsLength are cut at that length rather than
				// dropped.
				record.Params = Truncate(ZJson.SerializeObject(pars), MaxParamsLength);
				record.Platform = install?.DeviceType ?? DeviceType.Unknown;
				record.Version = Truncate(install?.Version, 64);
				// Server-side events take the server clock with no clamping, unlike client input.
				record.CreatedAt = ZEnv.Now;
				await context.Data.AddAsync(record);
				await context.Data.SaveAsync();
			}
			catch (Exception ex)
				{ context.Log.Warning(ex, "[EVENT] failed to record {name} for {user}", name, user.Id); }
		}

		/// <summary>Records a batch of events in one go</summary>
		public static async IZ.Core.Utils.ZTask RecordAllAsync(IZContext context, TuneUser user, IEnumerable<KeyValuePair<string, IEventParams>> events)
		{
			try
			{
				var install = await RequestInstall(context, user);
				var permissions = context.GetService<IAnalyticsPermissionIntake>();
				if (install == null || permissions == null || !await permissions.AllowsServerRecord(context, install))
				{
					// Preserve deferred Full user state even when the playback payload
					// is filtered out. Batch config GETs never hit the response commit.
					await context.Data.SaveAsync();
					return;
				}

				var results = new List<UserEvent>();
				// Every pair gets the same install, user and timestamp. Session id stays 0 here,
				// because batch entries carry none.
				foreach (var pair in events)
				{
					var record = context.CreateModelId<UserEvent>();
					record.Name = Truncate(pair.Key, 40);
					record.InstallId = install?.Id;
					record.UserId = user.Id;
					record.Params = Truncate(ZJson.SerializeObject(pair.Value), MaxParamsLength);
					record.Platform = install?.DeviceType ?? DeviceType.Unknown;
					record.Version = Truncate(install?.Version, 64);
					record.CreatedAt = ZEnv.Now;
					results.Add(record);
				}
			// An empty batch causes no add and no save.
			if (results.Count > 0) { await context.Data.AddAsync(results.ToArray()); await context.Data.SaveAsync(); }
			} catch (Exception ex)
				{ context.Log.Warning(ex, "[EVENT] failed to record a batch for {user}", user.Id); }
		}

		private static string Truncate(string value, int max)
			=> string.IsNullOrWhiteSpace(value) ? null : value.Length > max ? value.Substring(0, max) : value;

		/// <summary>Old events roll off</summary>
		public static readonly TimeSpan Retention = TimeSpan.FromDays(400);

		public static async System.Threading.Tasks.Task CleanupData(IZContext context, DateTime? minAge = null, int limit = 5000)
		{
			// Expired forwarding state in the analytics intake is cleaned before local rows, and
			// this is skipped when no intake service is registered.
			if (context.GetService<IAnalyticsIntake>() is IAnalyticsIntake intake)
				await intake.CleanupExpiredAsync(context, ZEnv.Now);

			// By default the cutoff is Retention, so rows older than 400 days are removed.
			minAge ??= ZEnv.Now - Retention;
			var metadata = context.QueryFor<UserEvent>(null, DataModelTracking.Full);
			// At most limit rows go per call, 5000 by default. A larger backlog needs repeated
			// calls to drain.
			var old = await DataModelLoader.LoadDataModelsAsync(DataModelLoader.Limit(DataModelLoader.Filter(metadata, e => e.CreatedAt < minAge), limit));
			if (old.Any())
			{
				context.Log.Information("[EVENT] cleaning up {cnt} events older than {age}", old.Count, minAge);
				// Removal and save happen only when something matched, so an empty result touches
				// nothing.
				await context.Data.RemoveAsync(old.ToArray());
				await context.Data.SaveAsync();
			}
		}
	}
}
