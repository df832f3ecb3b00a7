/*
 * Keeps user settings such as devices, audio buffer sizes, flags and a restore deep link through
 * BlazorBridge preference calls, with an in-memory cache. Every property reads through Get and
 * writes through Set. Set compares against the current value and acts only on a change: it writes
 * or deletes the key, records it in ModifiedKeys and raises OnValueChanged. Changes are committed
 * by Save calling SavePrefs, which SaveRestoreLink does at once and AutoSave does every few
 * seconds.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Audio;
using Audio.Midi.Output;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core;
using Veldetro.Core.Sitemap;
using Veldetro.Midi.Output;
using UnityEngine;

namespace Lib.Users;

/// <inheritdoc />
/// <summary>
/// Preserves the user's playing instrument (local storage)
/// </summary>
public class TuneUnityPrefs : TunePrefs
{
    public event EventHandler<string> OnValueChanged;

    /// <summary>
    /// Parsed restore link, kept so the stored path is parsed only once until RestoreLink is
    /// assigned again.
    /// </summary>
    TuneDeepLink _restorePage;

    public string CurrentInstrument
    {
        get => Get(nameof(CurrentInstrument));
        set => Set(nameof(CurrentInstrument), value);
    }
    public ushort AudioOutputBufferSize
    {
        get => AudioBuffer.ParseOutputBuffer(Get(nameof(AudioOutputBufferSize)));
        set => Set(nameof(AudioOutputBufferSize), value.ToString());
    }
    public ushort AudioInputBufferSize
    {
        get => AudioBuffer.ParseInputBuffer(Get(nameof(AudioInputBufferSize)));
        set => Set(nameof(AudioInputBufferSize), value.ToString());
    }
    public ushort AudioUpdatePeriod
    {
        get => AudioBuffer.ParseUpdatePeriod(Get(nameof(AudioUpdatePeriod)));
        set => Set(nameof(AudioUpdatePeriod), value.ToString());
    }
    public ushort SampleRate
    {
        get => AudioBuffer.ParseSampleRate(Get(nameof(SampleRate)));
        set => Set(nameof(SampleRate), value.ToString());
    }
    public string CurrentSpeaker
    {
        get => Get(nameof(CurrentSpeaker));
        set => Set(nameof(CurrentSpeaker), value);
    }
    public string SoundOutput
    {
        get => Get(nameof(SoundOutput));
        set
        {
            if (!HasSoundOutputPreference && value == "")
            {
                // persist the iterpreted value when the user first loads the preference if the default is set
                BlazorBridge.SetPref(nameof(SoundOutput), value);
                ModifiedKeys.Add(nameof(SoundOutput));
            }
            Set(nameof(SoundOutput), value);
        }
    }

    public bool HasSoundOutputPreference => BlazorBridge.HasPref(nameof(SoundOutput));
    public string CurrentMicrophone
    {
        get => Get(nameof(CurrentMicrophone));
        set => Set(nameof(CurrentMicrophone), value);
    }
    public string CurrentWebCam
    {
        get => Get(nameof(CurrentWebCam));
        set => Set(nameof(CurrentWebCam), value);
    }
    public AudioPrefFlag AudioFlags
    {
        get => GetEnum(nameof(AudioFlags),
                AudioPrefFlag.EnableRecording |
                // Enable input pass-through on supported platforms by default
                (MidiOutRouting.DefaultForwardsInput(MidiOutputManager.IsWindows) ? AudioPrefFlag.ForwardMidiInputsToOutputs : 0)
            );
        set => SetEnum(nameof(AudioFlags), (ulong)value);
    }

    public TuneDeepLink RestoreLink
    {
        // Parsed lazily from the stored URL on first read, and later reads return the same object.
        get => _restorePage ??= TuneDeepLink.FromPath(Context, Get(nameof(RestoreLink)));
        set
        {
            // Assigning null clears the held link and, through Set, deletes the stored key.
            _restorePage = value; Set(nameof(RestoreLink), value?.ToDeepLinkUrl());
        }
    }

    private readonly Dictionary<string, string> _cache = new();

    /// <summary>
    /// Keys written since the last Save. HasChanges and Save both read this set, and Save empties
    /// it.
    /// </summary>
    public HashSet<string> ModifiedKeys { get; } = new();

    public TuneUnityPrefs(IZContext context) : base(context)
    {
    }

    public override void ClearCache() => _cache.Clear();

    public override void OnSessionChange(IZSession newSession)
    {
        if (newSession == null)
        {
            // Signing out, seen here as a null session, drops the restore link before the base
            // class handles the change.
            RestoreLink = null;
        }
        base.OnSessionChange(newSession);
    }

    public override ZTask Startup() => ZTask.CompletedTask;

    public TuneDeepLink SaveRestoreLink(string path)
    {
        TuneDeepLink persisted = TuneDeepLink.FromPath(Context, path);

        // A path that yields no link, or a link with no page, is rejected with a warning and
        // returns null.
        if (persisted?.Page == null)
        {
            ZContexts.Warning(Log, "[DL] attempted to save invalid restore {path}", path);
            return null;
        }

        if (persisted.Category == TuneSiteCategory.Auth)
        {
            return null; // Don't restore to auth pages
        }

        // Only update and save restore link if it changes
        if (RestoreLink?.ToDeepLinkUrl() != persisted.ToDeepLinkUrl())
        {
            // Saves immediately rather than waiting for AutoSave, and only when the URL differs,
            // so revisiting the same page causes no write.
            RestoreLink = persisted;
            Save();
        }

        return persisted;
    }

    protected override string Get(string key, string defaultValue = null)
    {
        // With the cache on, a key read before is served from memory, including a default that the
        // earlier read cached.
        if (UseMemoryCache && _cache.ContainsKey(key))
        {
            return _cache.GetValueOrDefault(key, defaultValue);
        }

        // A miss asks the bridge and then falls back to the default. The result is cached even
        // when UseMemoryCache is off.
        string ret = _cache[key] = BlazorBridge.GetPref(key) ?? defaultValue;
        ZContexts.Debug(Log, "[PREF] read {key}={val}", key, LoggedPreferenceValue(key, ret));
        return ret;
    }

    public bool HasChanges => ModifiedKeys.Any();

    protected override void Set(string key, string val)
    {
        // This Get may itself load the current value from the bridge into the cache.
        bool changed = val != Get(key);
        // Warns as a value nears the 1 MB limit named in the message. For example, 950000
        // characters logs 950000 / 10000 = 95 percent.
        if (val?.Length > 900000)
        {
            ZContexts.Warning(Log, "[PREF] key {key} is {mb}% full (1mb max)!", key, (int)(val.Length / 10000d));
        }
        if (changed)
        {
            ZContexts.Debug(Log, "[PREF] set {key}={val}", key, LoggedPreferenceValue(key, val));
            ModifiedKeys.Add(key);
            // A null value deletes the key instead of storing it.
            if (val == null)
            {
                BlazorBridge.DelPref(key);
            }
            else
            {
                BlazorBridge.SetPref(key, val);
            }
            if (UseMemoryCache)
            {
                _cache[key] = val;
            }

            OnValueChanged?.Invoke(this, key);
        }
    }

    private void Save(bool always = false)
    {
        // Skips the bridge save when nothing changed, unless always is true. Clearing afterwards
        // makes HasChanges false.
        if (always || ModifiedKeys.Any())
        {
            BlazorBridge.SavePrefs();
            ModifiedKeys.Clear();
        }
    }

    float _secSinceAutoSave = 0;

    public void AutoSave()
    {
        // Adds the last frame's duration. Called once per frame, this saves at most about every
        // five seconds, and only when something changed.
        _secSinceAutoSave += Time.deltaTime;

        if (_secSinceAutoSave > 5f)
        {
            _secSinceAutoSave = 0;
            Save();
        }
    }
}
