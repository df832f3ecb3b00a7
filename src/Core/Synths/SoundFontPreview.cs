/*
 * Builds a SoundFont file in memory from editor zones and their sample audio, and computes
 * waveform helpers for the editor. BuildSf2 keeps only the zones that name a sample and turns each
 * one into a composer part through Part. It then has Sf2Composer compose and write them, adding
 * INFO values from Info. The INFO comment value is the digest of every input zone, preset zones
 * included. SnapToZeroCrossing and Peaks stand apart and work directly on 16-bit PCM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Synths.Sf2;

namespace Veldetro.Core.Synths;

/// <summary>
/// Pure in-memory composition for the preview: builds a SoundFont from the editor's
/// unsaved zones.
/// </summary>
public static class SoundFontPreview
{
    /// <summary>
    /// The samples dictionary must hold every sampled zone's SampleId, or the indexer throws
    /// KeyNotFoundException. Zones without a SampleId add no part but still change the digest.
    /// </summary>
    public static byte[] BuildSf2(
        string name,
        IEnumerable<SoundFontZoneInput> zones,
        IReadOnlyDictionary<string, SoundFontPreviewSample> samples,
        string? copyright = null)
    {
        // Materialised once so the parts and the digest come from the same zone list and the
        // caller's sequence is enumerated only once.
        var inputs = zones.ToList();
        var parts = inputs
            .Where(z => z.SampleId != null)
            .Select(z => Part(z, samples[z.SampleId!]))
            .ToList();
        return Sf2Composer.Write(
            Sf2Composer.Compose(name, parts),
            Info(name, SoundFontRules.Digest(inputs), copyright));
    }

    /// <summary>INFO chunk values: the name, an optional copyright and the zone digest.</summary>
    public static System.Collections.Generic.IDictionary<string, string> Info(
        string name, string digest, string? copyright)
    {
        var info = new Dictionary<string, string> { ["INAM"] = name };
        if (copyright != null)
        {
            info["ICOP"] = copyright;
        }

        info["ICMT"] = digest;
        return info;
    }

    /// <summary>
    /// When the sample supplies a Read delegate, Pcm is left null so the composer gets audio
    /// through ReadPcm instead. The id falls back to the zone's SampleId when the sample has none.
    /// </summary>
    public static Sf2ComposerPart Part(SoundFontZoneInput zone, SoundFontPreviewSample sample) =>
        new()
        {
            Zone = zone,
            Pcm = sample.Read == null ? sample.Pcm : null,
            ReadPcm = sample.Read,
            FrameCount = sample.FrameCount,
            SampleRate = sample.SampleRate,
            SampleName = sample.Name,
            OriginalPitch = sample.OriginalPitch,
            PitchCorrection = sample.PitchCorrection,
            SampleId = sample.Id ?? zone.SampleId,
            Channel = sample.Channel,
            LinkedSampleId = sample.LinkedSampleId
        };

    /// <summary>
    /// The nearest rising zero crossing, searching outward from the requested frame
    /// up to <paramref name="window"/> frames; the frame itself when none is found.
    /// </summary>
    public static uint SnapToZeroCrossing(short[] pcm, uint frame, int window = 1024)
    {
        if (pcm.Length < 2)
        {
            return frame;
        }

        // Clamps the start to the last valid index, e.g. frame 5000 on 1000 frames searches around
        // 999.
        var center = (int)Math.Min(frame, (uint)(pcm.Length - 1));
        for (var radius = 0; radius <= window; radius++)
        {
            // The lower candidate is tried first, so at equal distance the earlier crossing wins.
            // At radius 0 both entries are the centre itself.
            foreach (var candidate in new[] { center - radius, center + radius })
            {
                // A rising crossing is a negative sample followed by a non-negative one, so index
                // 0 never qualifies.
                if (candidate >= 1 && candidate < pcm.Length
                    && pcm[candidate - 1] < 0 && pcm[candidate] >= 0)
                {
                    return (uint)candidate;
                }
            }
        }

        // Returns the requested frame unchanged, not the clamped centre.
        return frame;
    }

    /// <summary>Per-column (min, max) peaks for the editor waveform, each in -1..1.</summary>
    public static List<(float Min, float Max)> Peaks(short[] pcm, int columns)
    {
        var peaks = new List<(float Min, float Max)>(Math.Max(0, columns));
        if (pcm.Length == 0 || columns <= 0)
        {
            return peaks;
        }

        for (var column = 0; column < columns; column++)
        {
            // Column bounds use long products to avoid overflow, e.g. 10 frames in 4 columns gives
            // ranges 0–2, 2–5, 5–7, 7–10.
            var low = (int)((long)column * pcm.Length / columns);
            // With more columns than frames, each column still reads at least one frame, e.g. 3
            // frames in 5 columns starts at 0,0,1,1,2.
            var high = (int)Math.Max(low + 1, (long)(column + 1) * pcm.Length / columns);
            short min = short.MaxValue;
            short max = short.MinValue;
            for (var frame = low; frame < high && frame < pcm.Length; frame++)
            {
                min = Math.Min(min, pcm[frame]);
                max = Math.Max(max, pcm[frame]);
            }

            // Dividing by 32768 maps -32768 to -1 and 32767 to just under 1.
            peaks.Add((min / 32768f, max / 32768f));
        }

        return peaks;
    }
}
