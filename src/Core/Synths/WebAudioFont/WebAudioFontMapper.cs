/*
 * Converts one SF2 preset into a WebAudioFontPreset in two ways: Map stores each zone's PCM
 * through a caller-supplied encoder and merges adjacent identical zones, while MapPcm stores raw
 * little-endian PCM after cutting, fading and resampling it. Both read samples through
 * Sf2File.ReadSample, scale them by the zone's attenuation, translate tuning, loop points and
 * envelope, and then measure the emitted preset with Size. When the preset is over the category's
 * byte budget, MapPcm first drops velocity layers. Both then retry with Thin at three and then
 * four semitones, each time starting from the unthinned zones, and throw if nothing fits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.Users.Instruments;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// Selects the playable zones of one SF2 preset and makes each of them
/// playable by WebAudioFont.
/// </summary>
public static class WebAudioFontMapper
{
    /// <summary>
    /// Throws for any bank other than 0. Without keepLayers, only zones whose velocity range
    /// includes 100 are used and no velocity range is emitted; with it, every zone is used and
    /// keeps its range. The encode delegate receives the attenuated PCM and the sample rate, and
    /// the bytes it returns are stored as Base64 in File.
    /// </summary>
    public static WebAudioFontPreset Map(
        Sf2File source,
        Sf2Preset preset,
        Func<short[], int, byte[]> encode,
        bool keepLayers = false)
    {
        if (preset.Bank != 0) throw new ArgumentException($"{preset.Name}: only bank-0 melodic presets can be converted", nameof(preset));

        var output = new WebAudioFontPreset();
        // Sorting by KeyLow puts key-adjacent zones next to each other, which the merge below
        // relies on.
        var playable = preset.Zones.Where(z => keepLayers || (z.VelocityLow <= 100 && z.VelocityHigh >= 100)).OrderBy(z => z.KeyLow).ToList();
        Sf2Zone previous = null;
        foreach (var source_zone in playable)
        {
            // A zone that plays identically to the previous one and begins on the key right after
            // the last emitted zone's top is folded into that zone by raising its upper key, so
            // its sample is neither read nor encoded again. For example, zones 40-47 and 48-55
            // with the same sample and settings become one zone 40-55.
            if (previous != null && output.Zones.Count > 0 && SamePlayback(previous, source_zone)
                && output.Zones[^1].KeyRangeHigh + 1 == source_zone.KeyLow)
            {
                output.Zones[^1].KeyRangeHigh = source_zone.KeyHigh;
                // previous advances even when merging, so a run of three or more identical
                // adjacent zones collapses into one.
                previous = source_zone;
                continue;
            }
            var pcm = source.ReadSample(source_zone);
            // Attenuation is in centibels, so 60 gives 10^(-0.3), about 0.501. Scaled samples are
            // rounded and clamped to the Int16 range, so loud input saturates instead of wrapping.
            var gain = Math.Pow(10, -source_zone.Attenuation / 200d);
            if (source_zone.Attenuation != 0)
            {
                for (var i = 0; i < pcm.Length; i++) pcm[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(pcm[i] * gain)));
            }

            // OriginalPitch is in cents: root key 60 with zero coarse tune, fine tune and pitch
            // correction gives 6000, and a coarse tune of +2 lowers it to 5800. Loop points are
            // made relative to the sample start and are kept only for loop modes 1 and 3;
            // otherwise they are 0. The checked cast throws OverflowException for a rate above
            // int.MaxValue.
            var zone = new WebAudioFontZone { Midi = preset.Preset, OriginalPitch = source_zone.RootKey * 100 - source_zone.CoarseTune * 100 - source_zone.FineTune - source_zone.PitchCorrection, KeyRangeLow = source_zone.KeyLow, KeyRangeHigh = source_zone.KeyHigh, VelocityLow = keepLayers ? source_zone.VelocityLow : null, VelocityHigh = keepLayers ? source_zone.VelocityHigh : null, LoopStart = source_zone.LoopMode is 1 or 3 ? source_zone.LoopStart - source_zone.SampleStart : 0, LoopEnd = source_zone.LoopMode is 1 or 3 ? source_zone.LoopEnd - source_zone.SampleStart : 0, SampleRate = source_zone.SampleRate, Envelope = Envelope(source_zone), Sf2Env = Sf2Envelope(source_zone), File = Convert.ToBase64String(encode(pcm, checked((int)source_zone.SampleRate))) };
            output.Zones.Add(zone);
            previous = source_zone;
        }

        // Reached only when no zone passed the filter, including a preset with no zones at all.
        if (output.Zones.Count == 0) throw new ArgumentException($"{preset.Name}: no zones at velocity 100");
        // The budget comes from the instrument category of the preset number, read as a General
        // MIDI program.
        var maximum = WebAudioFontPreset.MaxBytes(GeneralMidiPresets.ToInstrumentCategory((GeneralMidiPreset)preset.Preset));
        if (Size(output) <= maximum) return output;

        // Each thinning pass starts from this unthinned list. Thin clones the zones it keeps, so a
        // failed first pass leaves these ranges untouched for the second.
        var expanded = output.Zones;
        foreach (var interval in new[] { 3, 4 }) // minor and major third
        {
            output.Zones = Thin(expanded, interval, keepLayers);
            output.ThinningInterval = interval;
            if (Size(output) <= maximum) return output;
        }
        throw new InvalidOperationException($"{preset.Name}: exceeds {maximum} bytes after major-third thinning");
    }

    /// <summary>
    /// Keeps each zone's Int16 PCM as raw little-endian samples, resampled down to at
    /// most <paramref name="maxSampleRate"/>. An unlooped zone is cut after four
    /// seconds, with a 50 ms fade so the cut lands on zero instead of clicking.
    /// </summary>
    public static WebAudioFontPreset MapPcm(Sf2File source, Sf2Preset preset, InstrumentCategory category, uint maxSampleRate = 22050)
    {
        // Zones with SampleType 2 are skipped; all others are used regardless of velocity.
        var playable = preset.Zones.Where(z => z.SampleType != 2).OrderBy(z => z.KeyLow).ToList();
        if (playable.Count == 0) throw new ArgumentException($"{preset.Name}: no playable zones", nameof(preset));

        // Distinct velocity ranges across the kept zones. With more than one, each zone carries
        // its own range and the layer-dropping step below may run.
        var layers = playable.Select(z => (z.VelocityLow, z.VelocityHigh)).Distinct().OrderBy(l => l.VelocityLow).ToList();
        var selectable = layers.Count > 1;

        var output = new WebAudioFontPreset();
        foreach (var source_zone in playable)
        {
            var pcm = source.ReadSample(source_zone);
            // SF2 attenuation is centibels of amplitude; WebAudioFont scales gain by a plain ratio.
            if (source_zone.Attenuation != 0)
            {
                var gain = Math.Pow(10, -source_zone.Attenuation / 200d);
                for (var i = 0; i < pcm.Length; i++) pcm[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(pcm[i] * gain)));
            }
            var looping = source_zone.LoopMode is 1 or 3;
            // Loop points become offsets from the zone's sample start and are 0 for zones that do
            // not loop.
            var loopStart = (uint)(looping ? source_zone.LoopStart - source_zone.SampleStart : 0);
            var loopEnd = (uint)(looping ? source_zone.LoopEnd - source_zone.SampleStart : 0);

            // A looping zone is cut at its loop end when that point lies inside the buffer,
            // dropping the samples after it. A zone that does not loop is capped by Trim instead.
            if (looping && loopEnd < pcm.Length) pcm = Take(pcm, (int)loopEnd);
            else if (!looping) pcm = Trim(pcm, source_zone.SampleRate);

            var rate = source_zone.SampleRate;
            if (rate > maxSampleRate)
            {
                // The loop points are fractions of the buffer, so scaling them by the
                // resample's ratio keeps them landing on the same sound.
                var ratio = (double)maxSampleRate / rate;
                pcm = PcmResampler.Downsample(pcm, rate, maxSampleRate);
                // Example: 44100 Hz down to 22050 Hz gives ratio 0.5, so a loop from 1000 to 10000
                // becomes 500 to 5000. The end is then capped at the new buffer length, because
                // rounding can reach past it.
                loopStart = (uint)Math.Round(loopStart * ratio);
                loopEnd = Math.Min((uint)pcm.Length, (uint)Math.Round(loopEnd * ratio));
                rate = maxSampleRate;
            }

            // Samples are written low byte first, so -2 (0xFFFE) becomes FE FF.
            var little = new byte[pcm.Length * 2];
            for (var i = 0; i < pcm.Length; i++) { little[i * 2] = (byte)(pcm[i] & 0xff); little[i * 2 + 1] = (byte)((pcm[i] >> 8) & 0xff); }

            // Unlike Map, this sets Sample instead of File and sets no Sf2Env. Velocity ranges are
            // kept only when the preset has more than one layer.
            var zone = new WebAudioFontZone { Midi = preset.Preset, OriginalPitch = source_zone.RootKey * 100 - source_zone.CoarseTune * 100 - source_zone.FineTune - source_zone.PitchCorrection, KeyRangeLow = source_zone.KeyLow, KeyRangeHigh = source_zone.KeyHigh, VelocityLow = selectable ? source_zone.VelocityLow : null, VelocityHigh = selectable ? source_zone.VelocityHigh : null, LoopStart = loopStart, LoopEnd = loopEnd, SampleRate = rate, Envelope = Envelope(source_zone), Sample = Convert.ToBase64String(little) };
            output.Zones.Add(zone);
        }

        var maximum = WebAudioFontPreset.MaxBytes(category);
        if (Size(output) <= maximum) return output;

        // Drop the middle velocity layer and widen the remaining layers over the gap.
        var zones = output.Zones;
        // Each pass removes the middle one of the current distinct velocity ranges, treating a
        // missing bound as 0 or 127, and hands its span to the layer above it, or to the layer
        // below when the top layer is the one dropped. Ranges 0-40, 41-90 and 91-127 lose index 1
        // and become 0-40 and 41-127; ranges 0-63 and 64-127 lose the upper one, and the lower
        // becomes 0-127. The loop stops at one layer or once the preset fits.
        while (selectable && Size(output) > maximum)
        {
            var surviving = zones.Select(z => (z.VelocityLow ?? 0, z.VelocityHigh ?? 127)).Distinct().OrderBy(l => l.Item1).ToList();
            if (surviving.Count <= 1) break;
            var drop = surviving[surviving.Count / 2];
            zones = zones.Where(z => (z.VelocityLow ?? 0, z.VelocityHigh ?? 127) != drop).ToList();
            var layersLeft = surviving.Where(l => l != drop).ToList();
            foreach (var z in zones)
            {
                // Zones are updated in place, so the zone objects in the earlier output list
                // change too. IndexOf finds each zone's range before that zone is rewritten, and
                // the next pass recomputes the layers from the new values.
                var i = layersLeft.IndexOf((z.VelocityLow ?? 0, z.VelocityHigh ?? 127));
                z.VelocityLow = i == 0 ? 0 : layersLeft[i - 1].Item2 + 1;
                z.VelocityHigh = i == layersLeft.Count - 1 ? 127 : layersLeft[i].Item2;
            }
            output.Zones = zones;
            output.DroppedLayers++;
        }
        if (Size(output) <= maximum) return output;

        var expanded = zones;
        foreach (var interval in new[] { 3, 4 }) // minor and major third
        {
            output.Zones = Thin(expanded, interval, selectable);
            output.ThinningInterval = interval;
            if (Size(output) <= maximum) return output;
        }
        throw new InvalidOperationException($"{preset.Name}: exceeds {maximum} bytes after dropping layers and major-third thinning");
    }

    /// <summary>Leading samples of a buffer, zero-padded up to a minimum length.</summary>
    private static short[] Take(short[] pcm, int count)
    {
        // Always returns at least one element: a count of zero or less yields one sample, and a
        // count past the end leaves the extra samples at zero.
        var trimmed = new short[Math.Max(1, count)];
        Array.Copy(pcm, trimmed, Math.Min(pcm.Length, trimmed.Length));
        return trimmed;
    }

    private const int TrimSeconds = 4;

    /// <summary>
    /// Caps an unlooped zone at <see cref="TrimSeconds"/>. The tail is faded to
    /// silence instead of cut so the buffer stops on zero and renders no click.
    /// </summary>
    private static short[] Trim(short[] pcm, uint rate)
    {
        // At 44100 Hz the limit is 176400 samples. The checked arithmetic throws OverflowException
        // if the rate times four does not fit.
        var limit = checked((int)(rate * TrimSeconds));
        if (pcm.Length <= limit) return pcm;

        var trimmed = Take(pcm, limit);
        // At 44100 Hz the fade covers 2205 samples, which is 50 ms. Below 20 Hz the fade length is
        // zero and the cut stays hard.
        var fade = (int)(rate / 20); // 50 ms before the cut point
        for (var i = 0; i < fade; i++)
        {
            var index = limit - fade + i;
            // The factor falls linearly from (fade-1)/fade to 0, so the last sample kept is
            // exactly 0.
            trimmed[index] = (short)Math.Round(trimmed[index] * (1 - (i + 1) / (double)fade));
        }
        return trimmed;
    }

    /// <summary>Byte count of the preset as emitted.</summary>
    private static int Size(WebAudioFontPreset preset) =>
        System.Text.Encoding.UTF8.GetByteCount(preset.Emit("size_budget"));

    /// <summary>
    /// Compares the sample region, tuning, attenuation, loop and envelope settings and the velocity
    /// range. Map merges adjacent zones only when all of these match.
    /// </summary>
    private static bool SamePlayback(Sf2Zone left, Sf2Zone right) =>
        left.SampleStart == right.SampleStart && left.SampleEnd == right.SampleEnd &&
        left.RootKey == right.RootKey && left.CoarseTune == right.CoarseTune && left.FineTune == right.FineTune &&
        left.PitchCorrection == right.PitchCorrection && left.Attenuation == right.Attenuation && left.LoopMode == right.LoopMode &&
        left.LoopStart == right.LoopStart && left.LoopEnd == right.LoopEnd &&
        left.Delay == right.Delay && left.Attack == right.Attack && left.Hold == right.Hold && left.Decay == right.Decay && left.Sustain == right.Sustain && left.Release == right.Release &&
        left.VelocityLow == right.VelocityLow && left.VelocityHigh == right.VelocityHigh;

    /// <summary>
    /// Merges zones whose sample points are closer than the interval and keeps
    /// the lower note, preserving ordered, contiguous key ranges.
    /// </summary>
    private static List<WebAudioFontZone> Thin(List<WebAudioFontZone> original, int interval, bool keepLayers)
    {
        var result = new List<WebAudioFontZone>();
        // With keepLayers, each velocity range is thinned on its own; otherwise all zones form one
        // group.
        foreach (var group in original.GroupBy(z => keepLayers ? (z.VelocityLow, z.VelocityHigh) : ((int?)null, (int?)null)))
        {
            var ordered = group.OrderBy(z => z.KeyRangeLow).ToList();
            var kept = new List<WebAudioFontZone>();
            var previousPitch = int.MinValue;
            foreach (var zone in ordered)
            {
                var pitch = zone.OriginalPitch / 100;
                // Pitches are whole semitones, truncated from cents. A zone is skipped when it
                // lies less than interval semitones above the last kept one. With interval 3 and
                // pitches 60, 61, 63, 64 and 66, the zones at 60, 63 and 66 are kept.
                if (kept.Count > 0 && pitch - previousPitch < interval) continue;
                kept.Add(Clone(zone));
                previousPitch = pitch;
            }
            for (var i = 0; i < kept.Count; i++)
            {
                var low = i == 0 ? ordered[0].KeyRangeLow : kept[i - 1].KeyRangeHigh + 1;
                // Key ranges are rebuilt to stay contiguous. The first range starts at the group's
                // lowest key, each later one starts one key after the previous high, and each
                // split falls at the integer midpoint of neighbouring pitches. Kept pitches 60, 63
                // and 66 over keys 0-127 give 0-61, 62-64 and 65-127. The last zone ends at the
                // high key of the zone that sorted last by low key.
                var high = i == kept.Count - 1 ? ordered[^1].KeyRangeHigh : (kept[i].OriginalPitch / 100 + kept[i + 1].OriginalPitch / 100) / 2;
                kept[i].KeyRangeLow = low;
                // Math.Max keeps each range from ending below its own start.
                kept[i].KeyRangeHigh = Math.Max(low, high);
            }
            result.AddRange(kept);
        }
        return result;
    }

    /// <summary>
    /// Shallow copy: the Envelope list and the encoded strings are shared with the source zone.
    /// </summary>
    private static WebAudioFontZone Clone(WebAudioFontZone zone) => new()
    {
        Midi = zone.Midi, OriginalPitch = zone.OriginalPitch, KeyRangeLow = zone.KeyRangeLow, KeyRangeHigh = zone.KeyRangeHigh,
        VelocityLow = zone.VelocityLow, VelocityHigh = zone.VelocityHigh,
        LoopStart = zone.LoopStart, LoopEnd = zone.LoopEnd, CoarseTune = zone.CoarseTune, FineTune = zone.FineTune,
        SampleRate = zone.SampleRate, Envelope = zone.Envelope, Sf2Env = zone.Sf2Env, File = zone.File, Sample = zone.Sample
    };

    /// <summary>
    /// The SF2 volume envelope with times in seconds and the sustain level as a linear gain.
    /// </summary>
    internal static WebAudioFontSf2Envelope Sf2Envelope(Sf2Zone zone)
    {
        // Converts timecents to seconds as 2^(tc/1200), so 0 gives 1 s and -1200 gives 0.5 s.
        double Seconds(int timecents)
        {
            // -32768 timecents is the SF2 default and means instantaneous.
            return timecents > -32768 ? Math.Pow(2, timecents / 1200d) : 0;
        }

        // Sustain is clamped to 0-1000 centibels, so its gain ranges from 1 down to 10^-5; a
        // sustain of 60 gives about 0.501.
        var sustain = Math.Max(0, Math.Min(1000, zone.Sustain));
        return new WebAudioFontSf2Envelope
        {
            Delay = Seconds(zone.Delay),
            Attack = Seconds(zone.Attack),
            Hold = Seconds(zone.Hold),
            Decay = Seconds(zone.Decay),
            Sustain = Math.Pow(10, -sustain / 200d),
            Release = Seconds(zone.Release),
        };
    }

    /// <summary>
    /// Builds five steps for a zone with positive sustain attenuation: start at 0, stay silent
    /// through the delay, rise to 1 over the attack, hold at 1, then fall over the decay to the
    /// sustain gain 10^(-sustain/200). A zone whose sustain is 0 or negative gets null.
    /// </summary>
    private static List<WebAudioFontEnvelopeStep> Envelope(Sf2Zone zone)
    {
        // Unlike Sf2Envelope, this maps only exactly -32768 to 0, and sustain is not clamped.
        double Seconds(int timecents) => timecents == -32768 ? 0 : Math.Pow(2, timecents / 1200d);
        if (zone.Sustain <= 0) return null;
        return new List<WebAudioFontEnvelopeStep>
        {
            new() { Duration = 0, Volume = 0 },
            new() { Duration = Seconds(zone.Delay), Volume = 0 },
            new() { Duration = Seconds(zone.Attack), Volume = 1 },
            new() { Duration = Seconds(zone.Hold), Volume = 1 },
            new() { Duration = Seconds(zone.Decay), Volume = Math.Pow(10, -zone.Sustain / 200d) },
        };
    }
}
