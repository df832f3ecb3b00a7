/*
 * Keeps an app's user preferences as strings under fixed keys, through two abstract primitives,
 * Get and Set, that a subclass backs with real storage. Typed properties turn those strings into
 * records with the JSON helpers, into flags with the enum helpers, or into round-trip dates, and
 * fall back to defaults when a value is missing or unreadable. Settings objects are normalized on
 * both read and write. Two pieces of state live in memory: a cached return-to deep link and a flag
 * that marks a failed tracking-preference write. Only Locale raises PreferenceChanged.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using System;
using System.Globalization;
using Veldetro.Core.Analytics;
using Veldetro.Core.Auth;
using Veldetro.Core.Recording.KeyLights;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Sounds.Metronome;
using Veldetro.Core.Users;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core
{
    public abstract class TunePrefs(IZContext context) : LogicBase(context)
    {
        /// <summary>
        /// Set when saving TrackingPreference throws, cleared by the next successful save; while
        /// set, the getter ignores storage.
        /// </summary>
        bool _trackingPreferenceWriteFailed;
        /// <summary>
        /// Memory copy of the return-to link, filled on first read and replaced by every write.
        /// </summary>
        TuneDeepLink? _afterLoginReturnTo;

        /// <summary>
        /// The key under which the preferred locale is stored.
        /// </summary>
        public const string LocaleKey = "Locale";

        protected abstract string? Get(string key, string? defaultValue = null);
        protected abstract void Set(string key, string? val);

        /// <summary>
        /// Reset all preferences.
        /// </summary>
        public abstract void ClearCache();

        public abstract ZTask Startup();

        public StoredSession? Session
        {
            get => GetJson<StoredSession>(nameof(Session));
            set
            {
                // Must be read before SetJson below overwrites the stored record, or the merge
                // would have nothing to merge from.
                StoredSession? oldSession = Session;

                // Merge incoming nulls (e.g. fresh login response, which omits refreshToken/expiresIn
                // when none rotated) with the previously-stored values for the same session.
                if (value != null && oldSession != null
                    && value.UserId == oldSession.UserId && value.AccessToken == oldSession.AccessToken)
                {
                    // The merge runs only when both UserId and AccessToken match, so a different
                    // user or a new token never inherits the old refresh token or expiry.
                    value.RefreshToken ??= oldSession.RefreshToken;
                    value.AccessTokenExpiresAt ??= oldSession.AccessTokenExpiresAt;
                }

                SetJson(nameof(Session), value);

                // A null session logs null, a virtual user logs only its installation alias, and
                // any other user logs the raw UserId.
                string? sessionId = value is null || !ZRoles.IsVirtualUser(value.UserRole) ? value?.UserId : Installation.LogAlias(value.UserId);
                ZContexts.Information(Log, "[SESSION] stored session for {userId}", sessionId);
            }
        }

        /// <summary>
        /// Load the current user data from prefs.
        /// </summary>
        public TuneUser? CurrentUserData
        {
            get => GetJson<TuneUser>(nameof(CurrentUserData));

            // Serialized with the "Me" API format, the only property here that passes a format to
            // SetJson.
            set => SetJson(nameof(CurrentUserData), value, "Me");
        }

        public MetronomeSettings Metronome
        {
            // A missing or unreadable value yields fresh default settings; a stored one is
            // normalized before it is returned.
            get { return GetJson<MetronomeSettings>(nameof(Metronome))?.Normalized() ?? new MetronomeSettings(); }
            set { SetJson(nameof(Metronome), value.Normalized()); }
        }

        /// <summary>
        /// Key-lights on/off + colors. Saved locally only.
        /// </summary>
        public KeyLightSettings KeyLights
        {
            // With nothing stored, key lights default to off.
            get { return GetJson<KeyLightSettings>(nameof(KeyLights))?.Normalized() ?? KeyLightSettings.Off(); }
            set { SetJson(nameof(KeyLights), value.Normalized()); }
        }

        public BackingSettings Backing
        {
            get { return GetJson<BackingSettings>(nameof(Backing))?.Normalized() ?? new BackingSettings(); }
            set { SetJson(nameof(Backing), value.Normalized()); }
        }

        /// <summary>
        /// Cached preferred music-display settings. Null until a value has been stored.
        /// </summary>
        public MusicDisplayCache? MusicDisplay
        {
            get => GetJson<MusicDisplayCache>(nameof(MusicDisplay));
            set => SetJson(nameof(MusicDisplay), value);
        }

        /// <summary>
        /// Load the current installation data from prefs.
        /// </summary>
        public Installation? Install
        {
            get { return GetJson<Installation?>(nameof(Install)); }
            set { SetJson(nameof(Install), value); }
        }

        public InstallAttribution? Attribution
        {
            get { return GetJson<InstallAttribution?>(nameof(Attribution)); }
            set => SetJson(nameof(Attribution), value);
        }

        public DateTime? AttributionSentAt
        {
            // Written with the "o" format and read back with RoundtripKind, so the DateTimeKind
            // survives; unparseable or missing text reads as null.
            get => DateTime.TryParse(Get(nameof(AttributionSentAt)), null, DateTimeStyles.RoundtripKind, out var value) ? value : null;
            set => Set(nameof(AttributionSentAt), value?.ToString("o"));
        }

        public string? TrafficType
        {
            get => Get(nameof(TrafficType));
            set => Set(nameof(TrafficType), value);
        }

        public string? TrafficAccount
        {
            get => Get(nameof(TrafficAccount));
            set => Set(nameof(TrafficAccount), value);
        }

        public TrackingPreference TrackingPreference
        {
            get
            {
                // After a failed write the stored value cannot be trusted, so fall back
                // to the default preference.
                if (_trackingPreferenceWriteFailed)
                    return new TrackingPreference();
                try
                {
                    string? raw = Get(nameof(TrackingPreference));
                    // The stored text goes through TrackingPreference.Parse with the current UTC
                    // time rather than through GetJson, and an unparseable value falls back to the
                    // default.
                    return raw is not null ? TrackingPreference.Parse(raw, DateTime.UtcNow) ?? new TrackingPreference() : null;
                }
                catch
                {
                    // Any exception from storage or parsing is swallowed and answered with the
                    // default preference.
                    return new TrackingPreference();
                }
            }
            set
            {
                // Deliberately rethrown: callers must be able to tell that the
                // preference was not saved.
                try
                {
                    SetJson(nameof(TrackingPreference), value);
                    // Only a completed write clears the failure flag, so reads trust storage
                    // again.
                    _trackingPreferenceWriteFailed = false;
                }
                catch
                {
                    _trackingPreferenceWriteFailed = true;
                    throw;
                }
            }
        }

        public LastLoginInfo? LastLogin
        {
            get => GetJson<LastLoginInfo>(nameof(LastLogin));
            set => SetJson(nameof(LastLogin), value);
        }

        public string? CtaCarry
        {
            get => Get(nameof(CtaCarry));
            set => Set(nameof(CtaCarry), value);
        }

        public TuneDeepLink? AfterLoginReturnTo
        {
            // Cached after first read so repeated reads hit memory instead of storage.
            get => _afterLoginReturnTo ?? (_afterLoginReturnTo = TuneDeepLink.FromPath(Context, Get(nameof(AfterLoginReturnTo))));
            set
            {
                _afterLoginReturnTo = value;
                Set(nameof(AfterLoginReturnTo), value?.ToDeepLinkUrl());
            }
        }

        public TuneFtuiFlags FtuiFlags
        {
            get => GetEnum<TuneFtuiFlags>(nameof(FtuiFlags), TuneFtuiFlags.None);
            // Flags are stored as their decimal ulong value, e.g. bits 1 and 4 set are stored as
            // "5".
            set => SetEnum(nameof(FtuiFlags), (ulong)value);
        }

        /// <summary>
        /// Gets or sets the user's preferred locale (e.g. "fr", "es").
        /// </summary>
        public string? Locale
        {
            get => Get(LocaleKey);
            set
            {
                var current = Get(LocaleKey);
                // Writing the value already stored neither touches storage nor raises
                // PreferenceChanged.
                if (current == value) return;

                Set(LocaleKey, value);
                PreferenceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler? PreferenceChanged;

        public bool UseMemoryCache => false;

        public virtual void OnSessionChange(IZSession newSession)
        {
        }

        public Core.Auth.TuneSession? LoadStoredSession(Installation? install)
        {
            // Returns null when no session is stored; otherwise it builds a session from the
            // stored record, the stored user data and the given installation.
            return Session is { } stored ? Core.Auth.TuneSession.ForStoredSession(stored, CurrentUserData, install) : null;
        }

        protected void SetEnum(string key, ulong val)
        {
            Set(key, val.ToString());
        }

        protected T GetEnum<T>(string key, T defaultValue) where T : struct, Enum
        {
            var stored = Get(key);
            // Blank or non-numeric text returns the default; any number that parses is converted
            // without checking that it names defined flags.
            if (string.IsNullOrWhiteSpace(stored))
                return defaultValue;

            if (!ulong.TryParse(stored, out var val))
                return defaultValue;

            return (T)Enum.ToObject(typeof(T), val);
        }

        protected T? GetJson<T>(string key) where T : class
        {
            var json = Get(key);
            // A blank or missing value reads as null without logging.
            if (string.IsNullOrWhiteSpace(json))
                return null;

            try
            {
                return ZJson.DeserializeObject<T>(Context, json);
            }
            catch (Exception ex)
            {
                // Credential-bearing values are never logged; only the failure type is.
                if (IsCredentialKey(key))
                {
                    ZContexts.Error(Log, "[PREFS] failed to deserialize {key}; failure {failureType}", key, ex.GetType().Name);
                }
                else
                {
                    ZContexts.Error(Log, ex, "[PREFS] failed to deserialize {key}: {json}", key, json);
                }
                return default(T);
            }
        }

        protected static bool IsCredentialKey(string key) =>
            key is nameof(Session) or nameof(Install) or nameof(CurrentUserData);

        // Log-only redaction for credential-bearing preference keys. The stored
        // value is unchanged — session restore still depends on the real token.
        protected static string? LoggedPreferenceValue(string key, string? value) =>
            IsCredentialKey(key) ? null : value;
        protected void SetJson<T>(string key, T? val, string? format = default) where T : class
        {
            // A null value is passed to Set as null; a blank format uses default serializer
            // options.
            Set(key, val != null ? ZJson.SerializeObject(val, !string.IsNullOrWhiteSpace(format) ? new ZJsonSerializationOpts() { ApiFormat = format } : new()) : null);
        }
    }
}
