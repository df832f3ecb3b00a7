/*
 * Defines a serializable journal form of client analytics events. AnalyticsJournalState holds a
 * versioned list of entries. AnalyticsJournalEvent converts to and from UserEventInput, flattening
 * the permission evidence into three plain fields and storing the preference as a JSON string.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics {
	public sealed class AnalyticsJournalState {
		public AnalyticsJournalState() { }
		/// <summary>
		/// New journals start at version 1.
		/// </summary>
		public int Version { get; set; } = 1;
		public List<AnalyticsJournalEvent> Events { get; set; } = new List<AnalyticsJournalEvent>();
	}
	public sealed class AnalyticsJournalEvent {
		public AnalyticsJournalEvent() { }
		public string Name { get; set; } = string.Empty;
		public string Params { get; set; }
		public long SessionId { get; set; }
		public DateTime? At { get; set; }
		public string ClientEventId { get; set; }
		public int? ProtocolVersion { get; set; }
		public UserEventRoute Route { get; set; }
		public AnalyticsTrafficStatus CaptureTrafficStatus { get; set; }
		public long? PermissionRevision { get; set; }
		public string PermissionOriginInstallId { get; set; }
		public string PermissionPreference { get; set; }
		/// <summary>
		/// When the input has no Permission, all three permission fields stay null. The preference
		/// is serialized with ZJson only when present.
		/// </summary>
		public static AnalyticsJournalEvent From(UserEventInput e) => new AnalyticsJournalEvent { Name = e.Name, Params = e.Params, SessionId = e.SessionId, At = e.At, ClientEventId = e.ClientEventId, ProtocolVersion = e.ProtocolVersion, Route = e.Route, CaptureTrafficStatus = e.CaptureTrafficStatus, PermissionRevision = e.Permission?.Revision, PermissionOriginInstallId = e.Permission?.OriginInstallId, PermissionPreference = e.Permission?.Preference is { } p ? IZ.Core.Json.ZJson.SerializeObject(p) : null };
		/// <summary>
		/// Evidence is rebuilt only when PermissionRevision has a value. Otherwise Permission comes
		/// back null and the stored origin and preference are ignored. A null preference string
		/// gives a null preference, not a default one.
		/// </summary>
		public UserEventInput ToInput() => new UserEventInput { Name = Name, Params = Params, SessionId = SessionId, At = At, ClientEventId = ClientEventId, ProtocolVersion = ProtocolVersion, Route = Route, CaptureTrafficStatus = CaptureTrafficStatus, Permission = PermissionRevision is { } r ? new TrackingEvidence { Revision = r, OriginInstallId = PermissionOriginInstallId, Preference = PermissionPreference is null ? default(TrackingPreference?) : IZ.Core.Json.ZJson.DeserializeObject<TrackingPreference>(PermissionPreference) } : null };
	}
}
