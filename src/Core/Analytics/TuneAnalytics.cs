/*
 * Collects app analytics events into one locked in-memory queue and holds them until the user's
 * optional-collection verdict is known. Delivery goes through a mirror mutation or, once a native
 * host owns the queue, through a v2 intake keyed by client event IDs. Before the verdict, Track
 * and TrackCaptured store replay closures in _held, which ApplyOptionalCollection either runs or
 * drops. CTA session events take a similar path through _ctaHeld and also wait for a known traffic
 * status. In native mode each buffer change is written to an IAnalyticsJournal, and an ownership
 * generation counter lets detach and purge invalidate journal reads still in progress. FlushAsync
 * allows one run at a time and does nothing until Install is set; EndSessionForUnload instead
 * hands queued events to a caller-supplied transport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Veldetro.Core.Analytics.Events;

namespace Veldetro.Core.Analytics
{
    /// <summary>
    /// Public analytics seam for Unity. Under the v2 protocol every event carries a
    /// client_event_id, so a resent batch can be recognised by the server.
    /// </summary>
    public class TuneAnalytics : LogicBase
    {
        /// <summary>Buffered events that trigger a flush; also the mirror batch size.</summary>
        public const int FlushAtCount = 100;

        /// <summary>
        /// Pending events, oldest at index 0; every cap trims from the front, so the newest events
        /// survive. Read and changed only under _lock.
        /// </summary>
        readonly List<UserEventInput> _buffer = new List<UserEventInput>();
        /// <summary>
        /// Guards the buffer, both held lists, the permission fields, the visitor quarantine fields
        /// and the ownership generation.
        /// </summary>
        readonly object _lock = new object();
        /// <summary>
        /// Store that the buffer is mirrored to in native mode. While it is null, PersistNative
        /// writes nothing.
        /// </summary>
        IAnalyticsJournal _journal;
        /// <summary>
        /// Host readiness probe from ConfigureNativeAsync; when it returns true, V2Enabled is true
        /// even if it was never set.
        /// </summary>
        Func<bool> _nativeReady;
        /// <summary>
        /// Earliest time the native path may send again. DateTime.MinValue means no wait.
        /// </summary>
        DateTime _retryAt;
        /// <summary>
        /// Consecutive native send failures, capped at 8 by ScheduleNativeRetry, so the exponential
        /// part of the backoff tops out at 2^8 seconds times jitter.
        /// </summary>
        int _failures;
        /// <summary>
        /// Periodic flush trigger created by ConfigureNativeAsync and disposed by StopNative or by
        /// the next configuration.
        /// </summary>
        System.Threading.Timer _pump;

        /// <summary>
        /// Clock used only for the native backoff; it is an internal settable property so the retry
        /// window can be driven without real time passing.
        /// </summary>
        internal Func<DateTime> NativeNow { get; set; } = () => ZEnv.Now;
        /// <summary>
        /// Latest journal write. Callers copy it under the lock and await it outside, to know the
        /// buffer state they changed has been written.
        /// </summary>
        Task _persist = Task.CompletedTask;

        /// <summary>
        /// Backing field for NativeProxy. Once true, Track routes every event through
        /// TrackCaptured.
        /// </summary>
        bool _nativeCapture;
        /// <summary>
        /// While true, TrackCaptured drops captures and FlushNativeBatchAsync sends nothing.
        /// </summary>
        bool _nativeOwnerChanging;
        /// <summary>
        /// Visitor ID whose journal records wait in _visitorRecords until
        /// CarryVerifiedOwnershipAsync receives the same ID.
        /// </summary>
        string _visitorOwner;
        IAnalyticsJournal _visitorJournal;
        List<UserEventInput> _visitorRecords;
        /// <summary>
        /// Incremented by DetachNativeOwnership and PurgeNative. An async journal read that started
        /// before the increment sees a different value afterwards and discards what it read.
        /// </summary>
        int _ownershipGeneration;

        /// <summary>
        /// Explicit v2 switch; V2Enabled also turns true through the host readiness probe.
        /// </summary>
        bool _v2Enabled;

        /// <summary>
        /// Install ID from the last permission receipt, kept only if BoundedOrigin accepts it.
        /// </summary>
        string _permissionOriginInstallId;

        public TuneAnalytics(IZContext context) : base(context)
        {
        }

        /// <summary>Protocol switch independent from native-queue ownership.</summary>
        public bool UsesV2Protocol { get; set; }

        public bool V2Enabled
        {
            // Example: with _v2Enabled false and no probe configured, the null-conditional yields
            // false; a probe returning true makes this true.
            get => _v2Enabled || (_nativeReady?.Invoke() ?? false);
            set => _v2Enabled = value;
        }

        /// <summary>True once the host is the event transport.</summary>
        public bool NativeProxy
        {
            get => _nativeCapture;
            set
            {
                _nativeCapture = value;
                // Enabling the proxy forces the v2 protocol on, but setting it back to false
                // leaves UsesV2Protocol as it was.
                if (value) UsesV2Protocol = true;
            }
        }

        /// <summary>Runs before each flush.</summary>
        public Func<ZTask> BeforeFlush { get; set; }

        /// <summary>The user's last-known optional-storage choice.</summary>
        public TrackingPreference PermissionPreference { get; set; }
        /// <summary>
        /// Set only by AcknowledgePermission; the native flush path and PermissionSnapshot both
        /// require it.
        /// </summary>
        public bool PermissionControlReady { get; set; }
        public long PermissionRevision { get; set; }

        /// <summary>
        /// Records a server permission receipt, then applies its choice. Denied resolves the
        /// verdict as deny and purges; Granted changes nothing more here; any other choice purges
        /// the native queue without resolving the verdict.
        /// </summary>
        public void AcknowledgePermission(TrackingControlReceipt receipt)
        {
            lock (_lock)
            {
                PermissionRevision = receipt.Revision;
                _permissionOriginInstallId = BoundedOrigin(receipt.OriginInstallId);
                // Ready only when the revision is non-negative and the choice is known. For
                // example, revision 3 with Unknown leaves control not ready, so native flushing
                // stays blocked.
                PermissionControlReady = receipt.Revision >= 0 &&
                    receipt.Choice != TrackingChoice.Unknown;
            }

            // Called after the lock is released; ApplyOptionalCollection and PurgeNative each take
            // the lock themselves.
            if (receipt.Choice == TrackingChoice.Denied) ApplyOptionalCollection(false);
            else if (receipt.Choice != TrackingChoice.Granted) PurgeNative();
        }

        /// <summary>
        /// Blank origins and origins longer than 48 characters become null. A 48-character value is
        /// kept; a 49-character value is not.
        /// </summary>
        static string BoundedOrigin(string origin) =>
            string.IsNullOrWhiteSpace(origin) || origin.Length > 48 ? null : origin;

        /// <summary>
        /// Returns null until permission control is ready. Otherwise it returns a copy whose
        /// Granted list is a new list, so evidence captured with an event does not follow later
        /// edits to PermissionPreference.
        /// </summary>
        public TrackingEvidence PermissionSnapshot()
        {
            lock (_lock)
            {
                if (!PermissionControlReady) return null;
                var value = PermissionPreference;
                return new TrackingEvidence
                {
                    OriginInstallId = _permissionOriginInstallId,
                    Revision = PermissionRevision,
                    Preference = value == null ? null : new TrackingPreference
                    {
                        Granted = value.Granted.ToList(),
                        ChosenAt = value.ChosenAt,
                        ExpiresAt = value.ExpiresAt,
                        PolicyVersion = value.PolicyVersion,
                        PolicyKind = value.PolicyKind,
                    },
                };
            }
        }

        public bool NativeProxyEnabled => _nativeCapture;

        public static TuneAnalytics Current { get; set; }
        /// <summary>
        /// Static entry point for callers without an instance; it does nothing while Current is
        /// null.
        /// </summary>
        public static void Emit<T>(string name, T pars)
            where T : IEventParams
        {
            Current?.Track(name, pars);
        }

        public void EnableNativeCapture() => NativeProxy = true;

        public void HoldNativeOwnership(bool changing)
        {
            lock (_lock) _nativeOwnerChanging = changing;
        }

        /// <summary>
        /// Releases native ownership without writing the main journal, so whatever it holds stays
        /// on disk. It clears all in-memory queues, bumps the generation so pending journal reads
        /// are ignored, and empties any quarantined visitor journal in the background.
        /// </summary>
        public void DetachNativeOwnership()
        {
            lock (_lock)
            {
                _buffer.Clear();
                _held.Clear();
                _ctaHeld.Clear();
                _journal = null;
                _ownershipGeneration++;
                if (_visitorJournal != null) DiscardVisitorAsync(_visitorJournal).Forget();
                _visitorJournal = null; _visitorOwner = null; _visitorRecords = null;
            }
            // Expired outside the lock, after the CTA hold list has already been cleared.
            _cta?.Expire();
        }

        /// <summary>
        /// Reads a visitor's journal and keeps its records aside until the visitor is verified. The
        /// generation is captured before the await; if a detach or purge happens during the read,
        /// the result is dropped. A resolved deny empties the visitor journal instead of keeping
        /// it.
        /// </summary>
        public async Task QuarantineNativeVisitorAsync(string visitorOwner, IAnalyticsJournal journal)
        {
            int generation;
            lock (_lock) generation = _ownershipGeneration;
            var records = await journal.ReadAsync();
            bool deny;
            lock (_lock)
            {
                if (generation != _ownershipGeneration) return;
                deny = PermissionResolved && !OptionalCollectionAllowed;
                if (!deny)
                {
                    _visitorOwner = visitorOwner;
                    _visitorJournal = journal;
                    _visitorRecords = records;
                }
            }
            // The wipe runs after the lock is released because it is awaited.
            if (deny) await journal.WriteAsync(new List<UserEventInput>());
        }

        /// <summary>
        /// Empties a visitor journal. A failure is logged rather than thrown, since callers start
        /// it fire-and-forget.
        /// </summary>
        async ZTask DiscardVisitorAsync(IAnalyticsJournal journal)
        {
            try { await journal.WriteAsync(new List<UserEventInput>()); }
            catch (Exception e) { ZContexts.Warning(Log, e, "[EVENT] visitor journal discard unavailable"); }
        }

        /// <summary>
        /// Moves quarantined visitor records into the owned buffer, but only for the exact visitor
        /// ID recorded by QuarantineNativeVisitorAsync, with a journal configured and collection
        /// allowed. Records are rebound to this context and skipped when a buffered event already
        /// has the same ClientEventId.
        /// </summary>
        public async Task CarryVerifiedOwnershipAsync(string verifiedVisitorId)
        {
            Task persist;
            IAnalyticsJournal oldJournal;
            lock (_lock)
            {
                if (string.IsNullOrEmpty(verifiedVisitorId) || verifiedVisitorId != _visitorOwner ||
                    _visitorRecords == null || _journal == null || !OptionalCollectionAllowed) return;
                foreach (var record in _visitorRecords)
                {
                    record.Context = Context;
                    if (_buffer.Any(e => e.ClientEventId == record.ClientEventId)) continue;
                    _buffer.Add(record);
                }
                // The merged buffer is trimmed to the count, age and size caps before it is
                // persisted.
                BoundNativeQueue();
                PersistNative();
                persist = _persist;
                oldJournal = _visitorJournal;
                _visitorOwner = null; _visitorRecords = null; _visitorJournal = null;
            }
            // The main journal write finishes before the visitor journal is emptied, so the
            // carried records are stored in the main journal before the visitor copy is removed.
            await persist;
            if (oldJournal != null) await oldJournal.WriteAsync(new List<UserEventInput>());
        }

        /// <summary>Owns duplicate and offline replay from an atomic local queue.</summary>
        public async Task ConfigureNativeAsync(
            IAnalyticsJournal journal,
            Func<bool> ready,
            bool startPump = true)
        {
            int generation;
            lock (_lock)
            {
                _journal = journal;
                // The generation is captured before the read so a detach or purge during ReadAsync
                // discards the stored events.
                generation = _ownershipGeneration;
            }

            EnableNativeCapture();
            _nativeReady = ready;
            var stored = await journal.ReadAsync();
            lock (_lock)
            {
                // Stored events are kept unless ownership changed or the verdict is a resolved
                // deny. An unresolved verdict keeps them, so they can still be sent after a later
                // grant.
                var visible = generation == _ownershipGeneration &&
                    (!PermissionResolved || OptionalCollectionAllowed) ? stored : new List<UserEventInput>();
                foreach (var input in visible)
                {
                    input.Context = Context;
                    // Events already buffered with the same ClientEventId are not added twice, so
                    // configuring again after a partial load does not duplicate them.
                    if (!_buffer.Any(e => e.ClientEventId == input.ClientEventId))
                        _buffer.Add(input);
                }
                BoundNativeQueue();
                PersistNative();
            }

            // The previous timer is disposed first, so configuring twice never leaves two pumps
            // running.
            _pump?.Dispose();
            if (startPump)
            {
                // Flushes every 2 seconds, starting 2 seconds after configuration; FlushAsync's
                // single-run flag absorbs ticks that overlap a running flush.
                _pump = new System.Threading.Timer(
                    _ =>
                    {
                        FlushAsync().Forget();
                    },
                    null,
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(2));
            }

            // One immediate attempt, so restored events need not wait for the first tick.
            FlushAsync().Forget();
        }

        /// <summary>
        /// Captures an event raised by the host's analytics object. Events without params are
        /// ignored. The consent flag is true only when the verdict is resolved and allowed.
        /// </summary>
        public void TrackNative(AnalyticsEvent e)
        {
            if (e.EventParams == null) return;
            TrackCaptured(new AnalyticsCapture(
                e.Name,
                ZJson.SerializeObject<object>(e.EventParams),
                e.EventParams.SessionId,
                ZEnv.Now,
                TrafficStatus,
                OptionalCollectionAllowed && PermissionResolved));
        }

        /// <summary>
        /// Carries a deserialized parameter dictionary. JsonExtensionData writes its entries as
        /// top-level JSON properties, and the session fields are ignored, so the ga_session keys in
        /// the dictionary are what gets serialized. LoadInstallation does nothing, so installation
        /// fields are not merged into captured events.
        /// </summary>
        sealed class CapturedParams : IEventParams
        {
            [JsonExtensionData]
            public Dictionary<string, object> Values { get; set; } = new Dictionary<string, object>();

            [JsonIgnore]
            public long SessionId { get; set; }

            [JsonIgnore]
            public long SessionNumber { get; set; }

            public void LoadInstallation(Installation installation) { }
        }

        public void TrackCaptured(AnalyticsCapture capture)
        {
            // Permission evidence is snapshotted when the event is captured, not when it is later
            // replayed from the hold list.
            TrackCaptured(capture, PermissionSnapshot());
        }

        void TrackCaptured(AnalyticsCapture capture, TrackingEvidence permission)
        {
            try
            {
                // A capture without a positive session ID falls back to this instance's SessionId;
                // the same rule fills ga_session_id below.
                var capturedSession = capture.SessionId > 0 ? capture.SessionId : SessionId;
                var capturedNumber = Install?.LaunchNumber ?? 0;
                var values = capture.Parameters == null
                    ? new Dictionary<string, object>()
                    : ZJson.DeserializeObject<Dictionary<string, object>>(
                        Context,
                        capture.Parameters,
                        new ZJsonSerializationOpts { ObjectsAsDictionaries = true }) ?? new Dictionary<string, object>();
                values["ga_session_id"] = capture.SessionId > 0 ? capture.SessionId : SessionId;
                values["ga_session_number"] = Install?.LaunchNumber ?? 0;
                // Marks the event internal unless all three hold: captured as External, captured
                // with consent, and the current status not Internal. For example, an External
                // capture made before consent gets traffic_type "internal".
                if (capture.Traffic != AnalyticsTrafficStatus.External ||
                    !capture.OptionalCollectionAllowed || TrafficStatus == AnalyticsTrafficStatus.Internal)
                    values["traffic_type"] = "internal";
                var pars = new CapturedParams { Values = values };
                lock (_lock)
                {
                    // Drops the capture while ownership is changing, or when it was captured
                    // without consent but collection is now allowed.
                    if (_nativeOwnerChanging || (!capture.OptionalCollectionAllowed && OptionalCollectionAllowed)) return;
                    if (!OptionalCollectionAllowed)
                    {
                        if (!PermissionResolved)
                        {
                            // The closure carries the capture's own time, traffic, session and
                            // evidence, so a replay after the verdict records the original values.
                            _held.Add(() => Record(
                                capture.Name, pars, capture.At, permission, capture.Traffic,
                                capturedSession, capturedNumber));
                            // Each call adds one closure, so removing the oldest one keeps the
                            // list at MaxBufferedEvents.
                            if (_held.Count > MaxBufferedEvents) _held.RemoveAt(0);
                        }
                        // Unresolved captures were held above; a resolved deny reaches this return
                        // and is dropped.
                        return;
                    }
                }
                // Record runs outside the lock; it takes the lock itself and may start a flush.
                Record(capture.Name, pars, capture.At, permission, capture.Traffic, capturedSession, capturedNumber);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[EVENT] native capture unavailable for {name}", capture.Name);
            }
        }

        /// <summary>
        /// Unlike DetachNativeOwnership, this also writes the now-empty buffer to the main journal,
        /// so the on-disk queue is emptied as well.
        /// </summary>
        public void PurgeNative()
        {
            lock (_lock)
            {
                _buffer.Clear();
                _held.Clear();
                _ctaHeld.Clear();
                PersistNative();
                _ownershipGeneration++;
                if (_visitorJournal != null) DiscardVisitorAsync(_visitorJournal).Forget();
                _visitorJournal = null; _visitorOwner = null; _visitorRecords = null;
            }
            _cta?.Expire();
        }

        /// <summary>
        /// Starts a journal write under the lock and awaits it outside, so callers resume only
        /// after the current buffer is stored.
        /// </summary>
        public async Task PersistNativeAsync()
        {
            Task persist;
            lock (_lock)
            {
                PersistNative();
                persist = _persist;
            }
            await persist;
        }

        /// <summary>
        /// Stops the pump and writes the buffer one last time without waiting.
        /// </summary>
        public void StopNative()
        {
            _pump?.Dispose();
            _pump = null;
            PersistNativeAsync().Forget();
        }

        /// <summary>
        /// Callers hold _lock. The buffer is copied, so later changes to it do not alter the write
        /// in progress, and each call replaces _persist with the newest write.
        /// </summary>
        void PersistNative()
        {
            if (_journal == null) return;
            _persist = _journal.WriteAsync(_buffer.ToList());
        }

        /// <summary>
        /// Enforces the native queue bounds: events older than seven days go first, then the oldest
        /// events until count and estimated size both fit. Events without a timestamp are never
        /// aged out.
        /// </summary>
        void BoundNativeQueue()
        {
            // A capture older than seven days is dropped, so it never spends one
            // of the bounded slots a current event needs.
            _buffer.RemoveAll(e => e.At is { } at && at < ZEnv.Now - TimeSpan.FromDays(7));
            // Estimated cost per event is 512 plus 6 per character of params and name, plus 4096
            // when a preference is attached, against a budget of 4194304. For example, 1000
            // characters of params and a 10-character name cost 512 + 6060 = 6572, or 10668 with a
            // preference.
            while (_buffer.Count > MaxBufferedEvents ||
                   _buffer.Count > 0 && _buffer.Sum(e =>
                       512L + 6L * ((e.Params?.Length ?? 0) + e.Name.Length) +
                       (e.Permission?.Preference == null ? 0L : 4096L)) > 4194304L)
                _buffer.RemoveAt(0);
        }

        /// <summary>True when every started flush run has finished.</summary>
        internal bool FlushIdle =>
            Volatile.Read(ref _flushRuns) == Volatile.Read(ref _flushRunsDecided);

        /// <summary>The session this app launch's events group under.</summary>
        public long SessionId { get; set; } = (long)DateTimeUtils.GetUnixTimestampSec(ZEnv.Now);

        /// <summary>The app installation, set once it has been resolved; merged into
        /// every event's params.</summary>
        public Installation Install { get; set; }

        /// <summary>"internal" while the traffic status is internal, otherwise null.</summary>
        public string TrafficType => TrafficStatus == AnalyticsTrafficStatus.Internal ? "internal" : null;
        /// <summary>
        /// Any known status releases held CTA events; ReleaseCta still checks consent, so an
        /// unresolved verdict keeps them held.
        /// </summary>
        public AnalyticsTrafficStatus TrafficStatus
        {
            get => _trafficStatus;
            set
            {
                _trafficStatus = value;
                if (value != AnalyticsTrafficStatus.Unknown) ReleaseCta();
            }
        }

        /// <summary>Whether optional visitor-metrics collection is ON.</summary>
        public bool OptionalCollectionAllowed { get; set; }

        /// <summary>True once the consent choice has been resolved -- until then
        /// <see cref="OptionalCollectionAllowed"/> is only the default, so events are
        /// held rather than dropped.</summary>
        public bool PermissionResolved { get; private set; }

        /// <summary>Applies the consumer's optional-collection choice. On ALLOW it releases
        /// whatever was held for the verdict and flushes once; on DENY it drops all of it
        /// and wipes any already-buffered event.</summary>
        public void ApplyOptionalCollection(bool allowed)
        {
            // The held closures are copied and cleared under the lock and run after it is
            // released, since each one calls Record, which locks again.
            List<Action> released;
            lock (_lock)
            {
                OptionalCollectionAllowed = allowed;
                PermissionResolved = true;
                released = new List<Action>(_held);
                _held.Clear();
                if (!allowed)
                {
                    _buffer.Clear();
                    // A deny writes the emptied buffer to the journal at once; PurgeNative below
                    // then bumps the generation and discards any quarantined visitor journal.
                    PersistNative();
                }
            }
            // The in-app analytics client is updated outside the lock; ApplyToGoogleAnalytics logs
            // its failures instead of throwing.
            ApplyToGoogleAnalytics(allowed);

            if (!allowed)
            {
                PurgeNative();
                DiscardCta();
                if (released.Count > 0)
                    ZContexts.Information(Log, "[EVENT] discarded {cnt} event(s) held for the verdict: optional collection denied", released.Count);
                return;
            }

            // CTA events are released before the held events are replayed, and neither path waits
            // on the other.
            ReleaseCta();
            if (released.Count <= 0) return;
            foreach (var write in released) write();   // buffer directly; no re-hold
            ZContexts.Information(Log, "[EVENT] released {cnt} event(s) held for the verdict", released.Count);
            FlushAsync().Forget();
        }

        /// <summary>Returns to the unresolved verdict state: new events are held
        /// until the next choice.</summary>
        public void HoldOptionalCollection()
        {
            // Resets the verdict to unresolved, so Track and TrackCaptured start holding events
            // again instead of dropping them.
            lock (_lock)
            {
                OptionalCollectionAllowed = false;
                PermissionResolved = false;
            }
            // The in-app analytics client is set to allowed (true) here, while local events are
            // held.
            ApplyToGoogleAnalytics(true);
        }

        /// <summary>
        /// Failures from the analytics client are logged and swallowed, so a consent change still
        /// completes its local work.
        /// </summary>
        void ApplyToGoogleAnalytics(bool allowed)
        {
            try
            {
                Context.Analytics?.SetOptionalCollection(allowed);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[EVENT] could not apply optional collection {allowed} to GA", allowed);
            }
        }

        /// <summary>Events captured but not yet flushed, for diagnostics.</summary>
        public int PendingCount
        {
            get { lock (_lock) return _buffer.Count; }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while tracking goes on.
        /// </summary>
        internal List<UserEventInput> Pending()
        {
            lock (_lock) return _buffer.ToList();
        }

        /// <summary>Event names that trigger an immediate flush.</summary>
        static readonly HashSet<string> ImmediateEvents = new HashSet<string>
        {
            "page_view", "game_load_complete", "game_load_failed", "first_note",
            "attempt_complete", "lesson_complete", "sign_up", "login", "purchase",
            "cap_hit", "session_summary",
            "cta_begin", "cta_complete", "composition_signup_prompted", "composition_finalized",
            "pdf_signup", "score_upload", "tutorial_begin", "onboarding_recommendation", "backing_change"

        };

        /// <summary>Tracks a finished event.</summary>
        public void Track<T>(string name, T pars) where T : IEventParams
        {
            // Time, permission evidence, session and launch number are captured now, so an event
            // held for the verdict replays with the values it was tracked with.
            try
            {
                var at = ZEnv.Now;
                var permission = PermissionSnapshot();
                var capturedSession = SessionId;
                var capturedNumber = Install?.LaunchNumber ?? 0;
                // In native mode the typed params are stamped and serialized here and then pass
                // the same gate as host captures. The return skips the web gate below.
                if (NativeProxyEnabled)
                {
                    if (Install != null) pars.LoadInstallation(Install);
                    if (pars is BaseParams baseParams)
                        baseParams.TrafficType = VerdictTrafficType(baseParams.TrafficType);
                    pars.SessionId = capturedSession;
                    pars.SessionNumber = capturedNumber;
                    TrackCaptured(new AnalyticsCapture(name, ZJson.SerializeObject<object>(pars), capturedSession, at,
                        TrafficStatus,
                        OptionalCollectionAllowed && PermissionResolved), permission);
                    return;
                }

                lock (_lock)
                {
                    if (NativeProxyEnabled && _nativeOwnerChanging) return;
                    if (!OptionalCollectionAllowed)
                    {
                        if (!PermissionResolved)
                        {
                            var capturedTraffic = TrafficStatus;
                            _held.Add(() => Record(name, pars, at, permission, capturedTraffic, capturedSession, capturedNumber));
                            // The hold list keeps only the newest MaxBufferedEvents closures.
                            if (_held.Count > MaxBufferedEvents) _held.RemoveRange(0, _held.Count - MaxBufferedEvents);
                        }
                        return;
                    }
                }

                Record(name, pars, at, permission, TrafficStatus, capturedSession, capturedNumber);
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[EVENT] failed to track {name}", name);
            }
        }

        /// <summary>
        /// Stamps an event, optionally sends it to the in-app analytics client, and appends it to
        /// the buffer; it may then start a flush. The optional captured values come from held or
        /// captured events; when they are null, the current status, session and launch number are
        /// used.
        /// </summary>
        void Record<T>(string name, T pars, DateTime at, TrackingEvidence permission,
            AnalyticsTrafficStatus? capturedTraffic = null, long? capturedSession = null, long? capturedNumber = null)
            where T : IEventParams
        {
            try
            {
                if (Install != null) pars.LoadInstallation(Install);
                // Stamp the opt-out state onto the event params so the flushes
                // carry the user's choice.
                if (pars is BaseParams baseParams)
                    baseParams.TrafficType = VerdictTrafficType(baseParams.TrafficType);
                // In native mode any capture that was not External is forced to "internal",
                // overriding the verdict mapping just applied.
                if (NativeProxyEnabled && (capturedTraffic ?? TrafficStatus) != AnalyticsTrafficStatus.External &&
                    pars is BaseParams internalParams) internalParams.TrafficType = "internal";
                pars.SessionId = capturedSession ?? SessionId;
                pars.SessionNumber = capturedNumber ?? (long)(Install?.LaunchNumber ?? 0);
                // A native owner must not also send the same event through the
                // in-app analytics client.
                if (!NativeProxyEnabled && TrafficStatus != AnalyticsTrafficStatus.Internal)
                {
                    var analytics = Context.Analytics;
                    if (analytics == null) { /* native iOS/Mac consumers emit via TrackNative */ }
                    else analytics.SendEvent(name, pars).Forget();
                }
                lock (_lock)
                {
                    _buffer.Add(new UserEventInput
                    {
                        Context = Context,
                        Name = name,
                        Params = ZJson.SerializeObject(pars),
                        SessionId = pars.SessionId,
                        At = at,
                        // The client's own identity is the idempotency
                        // key -- it never changes when the event is resent.
                        ClientEventId = UsesV2Protocol ? Guid.NewGuid().ToString("N") : null,
                        ProtocolVersion = UsesV2Protocol ? 2 : (int?)null,
                        Route = NativeProxyEnabled ? UserEventRoute.Native : UserEventRoute.Web,
                        TrafficStatus = capturedTraffic ?? TrafficStatus,
                        CaptureTrafficStatus = UsesV2Protocol ? (capturedTraffic ?? TrafficStatus) : AnalyticsTrafficStatus.Unknown,
                        Permission = UsesV2Protocol ? permission : null,
                    });
                    // Runs under the lock, so attempt timing and counts stay in step with the
                    // buffer.
                    AccumulateSessionTotals(name, at);
                    if (_buffer.Count > MaxBufferedEvents) _buffer.RemoveRange(0, _buffer.Count - MaxBufferedEvents);
                    // In native mode every append is bounded and journaled before any flush
                    // decision.
                    if (NativeProxyEnabled) { BoundNativeQueue(); PersistNative(); }
                    // Flushes when the buffer reaches 100, the event name is listed as immediate,
                    // or more than 30 seconds have passed since the last flush attempt. For
                    // example, 40 buffered events with the last attempt 31 seconds ago trigger a
                    // flush.
                    var immediate =
                        _buffer.Count >= FlushAtCount ||
                        ImmediateEvents.Contains(name) ||
                        ZEnv.Now - _lastFlush > FlushInterval;
                    // During EndSessionForUnload no flush starts, so the unload path can take the
                    // events itself.
                    if (!immediate || _deferFlush) return;
                }
                FlushAsync().Forget();
            }
            catch (Exception e)
            {
                ZContexts.Warning(Log, e, "[EVENT] failed to track {name}", name);
            }
        }

        /// <summary>
        /// Maps a params traffic type through the current verdict. With External, an install
        /// default of "internal" becomes "app" when the installation is known and not a browser, or
        /// null otherwise; other defaults are kept. Internal always yields "internal"; Unknown
        /// keeps the default.
        /// </summary>
        string VerdictTrafficType(string installDefault) => TrafficStatus switch
        {
            AnalyticsTrafficStatus.External => installDefault == "internal"
                ? (Install == null || Install.DeviceType == DeviceType.Browser ? null : "app")
                : installDefault,
            AnalyticsTrafficStatus.Internal => "internal",
            _ => installDefault,
        };

        /// <summary>Fallback for call sites without a typed params class.</summary>
        public void Track(string name) => Track(name, new BaseParams());

        /// <summary>Fires <c>first_note</c> once per app instance, carrying ms since
        /// app start -- process uptime is the boot reference.</summary>
        public void TrackFirstNote(string device, string pitch = null)
        {
            // Skipped only under a resolved deny; while the verdict is unresolved the event is
            // tracked and held.
            if (!OptionalCollectionAllowed && PermissionResolved) return;
            // Exchange makes the event fire at most once even when two threads race; the flag is
            // set even if the event is then held.
            if (Interlocked.Exchange(ref _firstNoteSent, 1) != 0) return;
            Track("first_note", new FirstNoteParams
            {
                Device = device,
                MsSinceLoad = (long)Context.App.Uptime.TotalMilliseconds,
                Pitch = pitch,
            });
            FlushAsync().Forget(); // first_note is immediate-flush: do not wait on the 30s gate
        }

        public static void EmitFirstNote(string device, string pitch = null) =>
            Current?.TrackFirstNote(device, pitch);

        /// <summary>Emits one consolidated <c>session_summary</c>: accumulated
        /// <c>attempts</c> and <c>minutes_played</c> since the last summary.</summary>
        public void TrackSessionSummary(string reason)
        {
            // The CTA session is expired before the summary is built.
            _cta?.Expire();
            double minutes;
            int attempts;
            lock (_lock)
            {
                // An attempt still open is closed at the current time and its minutes are counted.
                if (_attemptStartedAt is { } start)
                {
                    _playedMinutes += (ZEnv.Now - start).TotalMinutes;
                    _attemptStartedAt = null;
                }
                // Nothing is emitted when there are no attempts and no minutes, so repeated calls
                // do not send empty summaries.
                if (_attempts <= 0 && _playedMinutes <= 0) return;
                minutes = _playedMinutes;
                attempts = _attempts;
                _attempts = 0;
                _playedMinutes = 0;
            }
            // The counters were reset under the lock, so a concurrent summary cannot report the
            // same totals twice. For example, 12.3456 minutes is sent as 12.35.
            Track("session_summary", new SessionSummaryParams
            {
                MinutesPlayed = Math.Round(minutes, 2),
                Attempts = attempts,
                Reason = reason,
            });
            if (!_deferFlush) FlushAsync().Forget();
        }

        public static void EmitSessionSummary(string reason) =>
            Current?.TrackSessionSummary(reason);

        int _firstNoteSent;    // 0/1, never reset: the app runs one pitch session
        int _attempts;         // end-of-practice attempts since the last summary
        double _playedMinutes; // playback minutes since the last summary

        /// <summary>
        /// Largest batch passed to the unload transport in one call.
        /// </summary>
        public const int UnloadBatchSize = 20;
        /// <summary>Cap on buffered and held events.</summary>
        public const int MaxBufferedEvents = 1000;

        /// <summary>Emits the session summary, then hands every buffered event that is
        /// not in flight to the unload transport in batches; undelivered batches are
        /// put back at the front of the buffer.</summary>
        public int EndSessionForUnload(string reason, Func<List<UserEventInput>, bool> deliver)
        {
            // The flag keeps TrackSessionSummary and Record from starting a flush; finally clears
            // it even if tracking throws.
            _deferFlush = true;
            try { TrackSessionSummary(reason); }
            finally { _deferFlush = false; }
            // Returns 0 without delivering anything while Install is null.
            if (Install == null) return 0; // web surface: the WebView owns delivery

            List<UserEventInput> queued;
            lock (_lock)
            {
                // Returns 0 with the buffer untouched while collection is not allowed.
                if (!OptionalCollectionAllowed) return 0; // held-for-verdict: nothing to deliver
                // The first _inFlight entries belong to a running mirror send, which removes them
                // itself, so only the events after them are taken.
                queued = _buffer.Skip(_inFlight).ToList();
                _buffer.RemoveRange(_inFlight, queued.Count);
            }

            var delivered = 0;
            var undelivered = new List<UserEventInput>();
            // Drain from the END: batch k is the newest 20, then the 20 before
            // it, and so on down to the oldest batch's remainder.
            for (var end = queued.Count; end > 0; end -= UnloadBatchSize)
            {
                // With 45 queued events the batches are indexes 25 to 44, then 5 to 24, then 0 to
                // 4.
                var count = Math.Min(UnloadBatchSize, end);
                var batch = queued.GetRange(end - count, count);
                bool confirmed;
                try
                {
                    // A transport that throws counts as a failed delivery for that batch only; the
                    // remaining batches are still offered.
                    confirmed = deliver(batch);
                }
                catch (Exception e)
                {
                    ZContexts.Warning(Log, e, "[EVENT] unload transport failed for {cnt} event(s)", batch.Count);
                    confirmed = false;
                }
                if (confirmed) delivered += batch.Count;
                else undelivered.InsertRange(0, batch);
            }

            // Failed batches are inserted at index 0 of the list as they arrive, newest first, so
            // the list ends in oldest-first order. It is then appended to the buffer and capped
            // from the front.
            if (undelivered.Count > 0)
                lock (_lock)
                {
                    _buffer.AddRange(undelivered);
                    if (_buffer.Count > MaxBufferedEvents)
                        _buffer.RemoveRange(0, _buffer.Count - MaxBufferedEvents);
                }
            if (delivered > 0)
                ZContexts.Information(Log, "[EVENT] handed {cnt} event(s) to the unload transport ({reason})",
                    delivered, reason);
            return delivered;
        }

        /// <summary>
        /// Called under the lock from Record. attempt_start marks a start time; a later
        /// attempt_start before a completion replaces it. A completion or abandon adds the elapsed
        /// minutes, clamped at zero, and only attempt_complete increments the count.
        /// </summary>
        void AccumulateSessionTotals(string name, DateTime at)
        {
            if (name == "attempt_start")
            {
                _attemptStartedAt = at;
            }
            else if (name == "attempt_complete" || name == "attempt_abandon")
            {
                if (_attemptStartedAt is { } start)
                {
                    _playedMinutes += Math.Max(0, (at - start).TotalMinutes);
                    _attemptStartedAt = null;
                }
                if (name == "attempt_complete") _attempts++;
            }
        }

        /// <summary>
        /// Set only for the duration of TrackSessionSummary inside EndSessionForUnload.
        /// </summary>
        bool _deferFlush;     // the unload path owns delivery; see EndSessionForUnload
        /// <summary>
        /// 1 while a flush run is active; taken and released with Interlocked operations.
        /// </summary>
        int _flushing;
        /// <summary>
        /// A run increments _flushRuns on entry and _flushRunsDecided in its finally, so the two
        /// counts are equal only when no run is active.
        /// </summary>
        int _flushRuns, _flushRunsDecided;     // run-level trigger accounting (FlushIdle)
        /// <summary>
        /// Set by callers that found a run active; the active run clears it and starts one more
        /// run.
        /// </summary>
        int _flushRequested;
        /// <summary>Events at the buffer's head inside the in-flight batch. They stay
        /// in the buffer until the send succeeds, so the unload path skips them.</summary>
        int _inFlight;

        /// <summary>
        /// Upper bound on the time between flush attempts triggered by Record.
        /// </summary>
        static readonly TimeSpan FlushInterval = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Runs one flush at a time. A caller arriving during a run only sets the request flag. The
        /// running flush releases _flushing before deciding whether to run again, so the follow-up
        /// call can take the flag. Later runs start fire-and-forget.
        /// </summary>
        public async ZTask FlushAsync()
        {
            if (Install == null) return;
            if (Interlocked.CompareExchange(ref _flushing, 1, 0) != 0)
            {
                Interlocked.Exchange(ref _flushRequested, 1);
                return;
            }
            var more = false;
            Interlocked.Increment(ref _flushRuns);
            try
            {
                try
                {
                    if (BeforeFlush != null) await BeforeFlush();
                    more = await FlushBatchAsync();
                }
                finally
                {
                    Interlocked.Exchange(ref _flushing, 0);
                }
                // A request that arrived meanwhile, or a still-full queue, runs again.
                if (Interlocked.Exchange(ref _flushRequested, 0) != 0 || more)
                    FlushAsync().Forget();
            }
            finally
            {
                Interlocked.Increment(ref _flushRunsDecided);
            }
        }

        /// <summary>
        /// Mirror path: sends up to 100 of the oldest events and removes them only after SendAsync
        /// completes. Events appended during the send stay queued. Returns true when another run is
        /// wanted right away.
        /// </summary>
        async ZTask<bool> FlushBatchAsync()
        {
            if (UsesV2Protocol) return await FlushNativeBatchAsync();
            List<UserEventInput> batch;
            lock (_lock)
            {
                // Clears the buffer whenever collection is not allowed, including while the
                // verdict is still unresolved.
                if (!OptionalCollectionAllowed) { _buffer.Clear(); return false; }
                // A server deferral blocks the mirror path until _mirrorRetryAt.
                if (_buffer.Count == 0 || ZEnv.Now < _mirrorRetryAt) return false;
                batch = _buffer.Take(FlushAtCount).ToList();
                // The head of the buffer is marked in flight so EndSessionForUnload leaves these
                // events in place.
                _inFlight = batch.Count;
            }

            try
            {
                await SendAsync(batch);
                lock (_lock)
                {
                    _buffer.RemoveRange(0, batch.Count); // only what was actually sent
                    _inFlight = 0;
                    _lastFlush = ZEnv.Now;
                    // Another run is wanted when a full batch is still waiting or any immediate
                    // event remains.
                    return _buffer.Count >= FlushAtCount ||
                        _buffer.Any(e => ImmediateEvents.Contains(e.Name));
                }
            }
            catch (Exception e)
            {
                var deferred = e as TrackEventsDeferredException;
                if (deferred != null)
                    ZContexts.Information(Log, "[EVENT] trackEvents deferred {cnt} for {sec}s", batch.Count, deferred.RetryAfterSeconds);
                else if (!TransferPolicy.FailureWasLogged(e))
                    ZContexts.Warning(Log, e, "[EVENT] flush of {cnt} failed; retrying later", batch.Count);
                // not sent: keep the batch and try again on the next flush
                lock (_lock)
                {
                    _inFlight = 0;      // the batch stays queued
                    // The failure time counts as a flush attempt, so the 30-second trigger in
                    // Record does not fire again at once.
                    _lastFlush = ZEnv.Now;
                    if (deferred != null)
                        _mirrorRetryAt = ZEnv.Now.AddSeconds(deferred.RetryAfterSeconds);
                    if (_buffer.Count > MaxBufferedEvents)
                        _buffer.RemoveRange(0, _buffer.Count - MaxBufferedEvents);
                }
                // Only a server deferral schedules its own retry; other failures wait for the next
                // trigger.
                if (deferred != null) RetryMirrorAsync(deferred.RetryAfterSeconds).Forget();
                return false;
            }
        }

        /// <summary>
        /// Clears the deferral gate after the server's delay, then flushes.
        /// </summary>
        async ZTask RetryMirrorAsync(int seconds)
        {
            await ZTask.Delay(seconds * 1000);
            lock (_lock) _mirrorRetryAt = DateTime.MinValue;
            await FlushAsync();
        }

        protected virtual async ZTask SendAsync(List<UserEventInput> batch)
        {
            ThrowIfDeferred(await Context
                .BeginRequest<AnalyticsMutation>()
                .TrackEvents(batch)
                .Execute());
        }

        /// <summary>
        /// Throws only when the server stored nothing and reports throttling or a retryable state.
        /// The retry delay is at least 1 second, so a reported 0 becomes 1. A null result does not
        /// throw.
        /// </summary>
        internal static void ThrowIfDeferred(TrackEventsResult result)
        {
            if (result?.Stored == 0 && (result.Throttled || result.Retryable))
                throw new TrackEventsDeferredException(Math.Max(1, result.RetryAfterSeconds));
        }

        /// <summary>
        /// Unlike SendAsync, returns the result unchanged; per-event receipts decide what is
        /// removed.
        /// </summary>
        protected virtual async ZTask<TrackEventsResult> SendNativeAsync(
            List<UserEventInput> batch)
        {
            return await Context
                .BeginRequest<AnalyticsMutation>()
                .TrackEvents(batch)
                .Execute();
        }

        /// <summary>
        /// Native path: sends up to 25 of the oldest events whose JSON stays within 102400 UTF-8
        /// bytes in total, and removes only events the server acknowledged. Sends are skipped while
        /// ownership changes, v2 or permission control is not ready, the backoff window is open, or
        /// collection is not resolved and allowed.
        /// </summary>
        async ZTask<bool> FlushNativeBatchAsync()
        {
            if (_nativeOwnerChanging || !V2Enabled || !PermissionControlReady || NativeNow() < _retryAt) return false;
            Task beheld;
            List<UserEventInput> snapshot;
            lock (_lock)
            {
                if (!PermissionResolved || !OptionalCollectionAllowed)
                {
                    return false;
                }
                BoundNativeQueue();
                snapshot = new List<UserEventInput>();
                foreach (var item in _buffer)
                {
                    if (snapshot.Count == 25) break;
                    // An event over 102400 bytes on its own is skipped here and removed from the
                    // buffer below, so it never blocks the head of the queue.
                    if (Encoding.UTF8.GetByteCount(ZJson.SerializeObject(item)) > 102400)
                    {
                        ZContexts.Warning(Log, "[EVENT] dropping oversized native event {name}", item.Name);
                        continue;
                    }
                    var candidate = snapshot.Concat(new[] { item }).ToList();
                    // Stops at the first event that would push the batch past the limit, keeping
                    // the batch in queue order.
                    if (Encoding.UTF8.GetByteCount(ZJson.SerializeObject(candidate)) > 102400)
                    {
                        break;
                    }
                    snapshot.Add(item);
                }
                _buffer.RemoveAll(e => Encoding.UTF8.GetByteCount(ZJson.SerializeObject(e)) > 102400);
                PersistNative();
                beheld = _persist;
            }
            if (snapshot.Count == 0)
            {
                return false;
            }
            try
            {
                // The journal write with the oversized events removed finishes before the network
                // call.
                await beheld;
                var result = await SendNativeAsync(snapshot);
                var sent = new HashSet<string>(snapshot.Select(e => e.ClientEventId));
                // Only receipts for IDs in this batch with a known disposition count as
                // acknowledged.
                var acknowledged = new HashSet<string>(result.Receipts
                    .Where(r => sent.Contains(r.ClientEventId) &&
                        r.Disposition != TrackEventDisposition.Unknown)
                    .Select(r => r.ClientEventId));
                lock (_lock)
                {
                    _buffer.RemoveAll(e =>
                        e.ClientEventId != null && acknowledged.Contains(e.ClientEventId));
                    PersistNative();
                    // Any acknowledgment resets the backoff; a partial acknowledgment then starts
                    // a new retry window.
                    if (acknowledged.Count > 0)
                    {
                        _failures = 0;
                        _retryAt = DateTime.MinValue;
                    }
                    if (acknowledged.Count < snapshot.Count)
                        ScheduleNativeRetry(result.RetryAfterSeconds);
                }
                // Returns false even after success, so remaining events are sent on a later
                // trigger such as the pump.
                return false;
            }
            catch (Exception e)
            {
                if (!TransferPolicy.FailureWasLogged(e))
                    ZContexts.Warning(Log, e, "[EVENT] native intake unavailable; retaining {cnt} stable IDs", snapshot.Count);
                // A failure without a server hint backs off from the failure count alone.
                lock (_lock) ScheduleNativeRetry(0);
                return false;
            }
        }

        /// <summary>
        /// Callers hold _lock. The failure count runs from 1 to 8, and jitter lies between 0.8 and
        /// about 1.2. The delay is the larger of 2^failures times jitter and the server hint,
        /// capped at 300 seconds. For example, the first failure with jitter 1.0 waits 2 seconds, a
        /// hint of 60 waits 60, and eight failures reach the 300 cap.
        /// </summary>
        void ScheduleNativeRetry(int retryAfter)
        {
            _failures = Math.Min(_failures + 1, 8);
            var jitter = 0.8 + (Guid.NewGuid().GetHashCode() & 1023) / 2560.0;
            var delay = Math.Min(
                300,
                Math.Max(Math.Pow(2, _failures) * jitter, Math.Min(300, retryAfter)));
            _retryAt = NativeNow() + TimeSpan.FromSeconds(delay);       
        }

        #region native CTA sessions

        /// <summary>
        /// Created lazily by the CtaSession property; it reports its events through EmitCta.
        /// </summary>
        CtaSession _cta;
        /// <summary>
        /// CTA events waiting for a known traffic status and a resolved verdict; cleared on deny,
        /// purge and detach.
        /// </summary>
        readonly List<Action> _ctaHeld = new List<Action>();
        Func<string> _carryRead;

        /// <summary>
        /// The first access creates the session with EmitCta as its sink and ZEnv.Now as its clock.
        /// </summary>
        CtaSession CtaSession => _cta ?? (_cta = new CtaSession(
            (name, pars) => EmitCta(name, pars), () => ZEnv.Now));

        /// <summary>
        /// Muted only under a resolved deny; while the verdict is unresolved, CTA tracking
        /// continues and EmitCta holds its output.
        /// </summary>
        bool CtaMuted => PermissionResolved && !OptionalCollectionAllowed;

        /// <summary>
        /// Only content landings that have both a flow and a content ID begin a selection, with "/"
        /// plus the content ID as the entry path.
        /// </summary>
        public void CtaSelect(string path)
        {
            if (CtaMuted || string.IsNullOrWhiteSpace(path)) return;
            var landing = CtaRegistry.ResolveLanding(path);
            if (landing.Kind != CtaLandingKind.Content || landing.Flow == null || landing.ContentId == null) return;
            CtaSession.BeginSelection(landing.Flow, landing.ContentId, "/" + landing.ContentId, "select");
        }
        /// <summary>
        /// Each forwarder below is a no-op while muted and otherwise passes straight to the
        /// session.
        /// </summary>
        public void CtaArmPage(string path) { if (!CtaMuted) CtaSession.Arm(path); }
        public void CtaAttemptAccepted() { if (!CtaMuted) CtaSession.AttemptAccepted(); }
        public void CtaAttemptCompleted() { if (!CtaMuted) CtaSession.AttemptCompleted(); }
        // Muted -> counted as permission_blocked.
        public string CtaAttemptCompletionOutcome() =>
            CtaMuted ? "permission_blocked" : CtaSession.AttemptCompletionOutcome();
        public string CtaLessonStepCompletionOutcome(string lessonId) =>
            CtaMuted ? "permission_blocked" : CtaSession.LessonStepCompletionOutcome(lessonId);
        public void CtaLessonStarted(string lessonId) { if (!CtaMuted && lessonId != null) CtaSession.LessonStarted(lessonId); }
        public void CtaLessonStepCompleted(string lessonId) { if (!CtaMuted && lessonId != null) CtaSession.LessonStepCompleted(lessonId); }
        public void CtaMetronomeBeat(bool running) { if (!CtaMuted) CtaSession.MetronomeBeat(running); }
        public void CtaMetronomeStopped() { if (!CtaMuted) CtaSession.MetronomeStopped(); }
        public void CtaNoteOn() { if (!CtaMuted) CtaSession.NoteOn(); }
        public void CtaChord(int notes, bool valid, bool user) { if (!CtaMuted) CtaSession.Chord(notes, valid, user); }
        public void CtaCircleKey(string key, bool isDefault) { if (!CtaMuted) CtaSession.CircleKey(key, isDefault); }
        public void CtaSetForeground(bool foreground) { if (!CtaMuted) CtaSession.SetForeground(foreground); }
        public void CtaAdvance(DateTime now) { if (!CtaMuted) CtaSession.Advance(now); }

        public void CtaDownloadAccepted(string contentId, string entryPath)
        {
            if (!CtaMuted && contentId != null) CtaSession.DownloadAccepted(contentId, entryPath ?? "/" + contentId);
        }
        public bool CtaOpenDownload(out string contentId, out string entryPath)
        {
            // While muted, the outputs stay at "" and "/" and the result is false.
            contentId = ""; entryPath = "/"; return !CtaMuted && CtaSession.TryOpen("download", out contentId, out entryPath);
        }
        public void CtaDownloadHandoff(string contentId, bool success)
        {
            if (!CtaMuted && contentId != null) CtaSession.DownloadHandoff(contentId, success);
        }

        public void CtaVideoStarted(string contentId, string entryPath, bool primary)
        {
            if (!CtaMuted && contentId != null) CtaSession.VideoStarted(contentId, entryPath ?? "/" + contentId, primary);
        }
        public void CtaVideoFinished(string contentId, bool primary)
        {
            if (!CtaMuted && contentId != null) CtaSession.VideoFinished(contentId, primary);
        }
        public void CtaAccountSubmitted(string entryPath)
        {
            if (!CtaMuted) CtaSession.AccountSubmitted(entryPath ?? "/auth/signup");
        }
        public void CtaAccountCompleted() { if (!CtaMuted) CtaSession.AccountSignedUp(); }

        public void CtaPromptPresented(string flow) { if (!CtaMuted) CtaSession.PromptPresented(flow); }
        public void CtaRoundCompleted(string flow) { if (!CtaMuted) CtaSession.RoundCompleted(flow); }

        /// <summary>Binds the platform's durable carry for CTA sessions.</summary>
        public void BindCtaCarry(Func<string> read, Action<string> write)
        {
            // Assigning the writer touches CtaSession, which creates the session if it does not
            // exist yet.
            _carryRead = read;
            CtaSession.OnExported = write;
        }

        /// <summary>
        /// Imports the stored carry through the reader bound in BindCtaCarry; a missing reader
        /// passes null.
        /// </summary>
        public void CtaImportCarry(string currentPath = null)
        {
            if (CtaMuted) return;
            CtaSession.ImportCarry(_carryRead?.Invoke(), currentPath);
        }

        /// <summary>
        /// Returns the outcome of one CTA event. It is "complete" when traffic is known and
        /// collection allowed, "analytics_held" when traffic is unknown or the verdict unresolved,
        /// and "permission_blocked" for known traffic under a resolved deny. For example, Unknown
        /// traffic with collection allowed is held.
        /// </summary>
        string EmitCta(string name, CtaParams pars)
        {
            if (TrafficStatus != AnalyticsTrafficStatus.Unknown && OptionalCollectionAllowed)
            {
                Track(name, pars); // the Track gate resolves held-vs-denied exactly as any event
                return "complete";
            }
            if (TrafficStatus == AnalyticsTrafficStatus.Unknown || !PermissionResolved)
            {
                // Held until the traffic status and the verdict are known; discarded on DENY.
                lock (_lock)
                {
                    // The held closure calls Track rather than Record, so the normal consent gate
                    // applies again when it runs.
                    _ctaHeld.Add(() => Track(name, pars));
                    if (_ctaHeld.Count > MaxBufferedEvents) _ctaHeld.RemoveRange(0, _ctaHeld.Count - MaxBufferedEvents);
                }
                return "analytics_held";
            }
            return "permission_blocked";
        }

        void DiscardCta() { lock (_lock) _ctaHeld.Clear(); _cta?.Expire(); }

        /// <summary>
        /// Replays held CTA events only when traffic is known and collection is allowed; they run
        /// outside the lock because Track locks again.
        /// </summary>
        void ReleaseCta()
        {
            if (TrafficStatus == AnalyticsTrafficStatus.Unknown || !OptionalCollectionAllowed) return;
            List<Action> held;
            lock (_lock) { held = new List<Action>(_ctaHeld); _ctaHeld.Clear(); }
            foreach (var write in held) write();
        }
        #endregion

        #region native analytics queue
        /// <summary>
        /// Replay closures for events tracked before the verdict; each one calls Record directly.
        /// </summary>
        readonly List<Action> _held = new List<Action>();
        AnalyticsTrafficStatus _trafficStatus;
        /// <summary>
        /// Starts at construction, so the 30-second trigger in Record counts from creation until
        /// the first flush attempt.
        /// </summary>
        DateTime _lastFlush = ZEnv.Now;
        DateTime? _attemptStartedAt;
        /// <summary>
        /// DateTime.MinValue by default, so the mirror path is not gated until the server defers.
        /// </summary>
        DateTime _mirrorRetryAt;
        #endregion
    }
}
