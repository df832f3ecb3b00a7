/*
 * Loads SoundFont files through BASSMIDI and describes each as one BASS_MIDI_FONTEX entry. The
 * entry maps a source bank and preset onto destination bank 0, preset 0. Two static caches sit in
 * front: SoundFontMap shares BASS font handles between instances by file path, and SoundFonts
 * keeps one instance per instrument synth file id. GetSoundFont caches the file to disk, then
 * returns the existing instance or builds one. FreeSoundFont disposes matching instances, which
 * frees their handles and drops their path entries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Client;
using Veldetro.Core.Synths;
using Un4seen.Bass.AddOn.Midi;
using static IZ.Core.Contexts.ZContexts;
using static Lib.TuneUnity;

namespace Audio.Wave.BassNet;

public class BassNetSoundFont : TransientObject
{
    private readonly int _soundFontId;
    public readonly string SoundFontFp;
    public bool IsEx { get; }
    /// <summary>
    /// Stays empty, because the constructor fills only FontsEx and sets IsEx.
    /// </summary>
    public readonly BASS_MIDI_FONT[] Fonts = Array.Empty<BASS_MIDI_FONT>();
    public readonly BASS_MIDI_FONTEX[] FontsEx = Array.Empty<BASS_MIDI_FONTEX>();

    // Already-loaded soundfonts, keyed by cache filepath, so we don't re-init a font we already have.
    private static ConcurrentDictionary<string, int> SoundFontMap = new();
    // Soundfonts instantiated, by instrument-soundfont id.
    private static Dictionary<string, BassNetSoundFont> SoundFonts { get; } = new();

    private BassNetSoundFont(IZContext context, string soundFontFp, int bank = 0, int preset = -1) : base(context)
    {
        SoundFontFp = soundFontFp;

        // A path already loaded reuses its handle, so instruments using the same file share one
        // BASS font.
        if (SoundFontMap.TryGetValue(soundFontFp, out var fontId))
        {
            _soundFontId = fontId;
        }
        else
        {
            _soundFontId = BassMidi.BASS_MIDI_FontInit(soundFontFp);
            // Only a nonzero handle is cached. Zero is BASS's failure value and throws just below.
            if (_soundFontId != 0) SoundFontMap[soundFontFp] = _soundFontId;
        }

        if (_soundFontId == 0)
            throw new SystemException(
                $"Failed to load soundfont {soundFontFp} because: {Un4seen.Bass.Bass.BASS_ErrorGetCode()}");

        if (!BassMidi.BASS_MIDI_FontSetVolume(_soundFontId, 1))
        {
            // The handle is freed before throwing on a volume failure.
            BassMidi.BASS_MIDI_FontFree(_soundFontId);
            throw new SystemException(
                $"BASS_MIDI_FontSetVolume({_soundFontId}, 1f) failed: {Un4seen.Bass.Bass.BASS_ErrorGetCode()}");
        }

        Debug(Log, "[SF] {name} = {bank} / {preset}", SoundFontFp, bank, preset);
        IsEx = true;
        // One entry: source bank and preset from the arguments, destination bank 0 and preset 0.
        FontsEx = new[]
        {
            new BASS_MIDI_FONTEX
            {
                font = _soundFontId,
                spreset = preset,
                sbank = bank,
                dpreset = 0,
                dbank = 0
            }
        };
    }

    public override void Dispose()
    {
        BassMidi.BASS_MIDI_FontFree(_soundFontId);
        // With the path entry gone, the next instance for that file calls BASS_MIDI_FontInit
        // again.
        SoundFontMap.TryRemove(SoundFontFp, out _);
        base.Dispose();
    }

    // Caches the instrument's soundfont file and returns its font, created once per instrument.
    public static async UniTask<BassNetSoundFont> GetSoundFont(InstrumentSynthFile isf)
    {
        // Canonical assets use their HeldSynthFiles relative path as key. Other assets use the
        // WebSoundFont played key.
        var key = isf.CanonicalAssetId != null
            ? HeldSynthFiles.RelativePath(isf)
            : WebSoundFont.PlayedKey(isf);
        var fp = isf.CanonicalAssetId != null
            ? await HeldSynthFiles.Cache(isf.Context, isf)
            : await isf.Context.App.Storage.Assets.CacheAsset(key);
        // The file is cached and checked on every call, even when an instance for this id already
        // exists.
        if (!File.Exists(fp))
            throw new SystemException("Failed to cache sound font " + key);

        if (SoundFonts.TryGetValue(isf.Id, out var font))
            return font;
        // Built with the Singleton context rather than isf.Context, and stored under the synth
        // file's Id.
        return SoundFonts[isf.Id] = new BassNetSoundFont(Singleton, fp, isf.Bank, isf.Preset);
    }

    public static void FreeSoundFont(string fp = null)
    {
        // Iterates over a copy, so entries can be removed during the loop.
        foreach (var entry in SoundFonts.ToList())
        {
            var sf = entry.Value;
            // A null path frees every instance. Otherwise only instances loaded from that exact
            // path are freed.
            if (fp == null || fp == sf.SoundFontFp)
            {
                SoundFonts.Remove(entry.Key);
                sf.Dispose();
            }
        }
    }
}
