using System;

namespace Veldetro.Core.Synths;

/// <summary>
/// A library sample made playable on its own: its row's name, pitch and stereo pairing, and its frames, either
/// already decoded in <see cref="Pcm"/> or read through <see cref="Read"/>.
/// </summary>
public sealed class SoundFontPreviewSample
{
    /// <summary>A preview sample over the row's own PCM: its id, name, pitch and stereo pairing, at <paramref name="sampleRate"/>.</summary>
    public static SoundFontPreviewSample Of(SoundFontSample sample, short[] pcm, uint sampleRate) => new()
    {
        Id = sample.Id,
        Pcm = pcm,
        SampleRate = sampleRate,
        Name = sample.Name,
        OriginalPitch = sample.OriginalPitch,
        PitchCorrection = sample.PitchCorrection,
        Channel = sample.Channel,
        LinkedSampleId = sample.LinkedSampleId,
    };

    /// <summary>The sample's id, for addressing its caches.</summary>
    public string? Id { get; set; }

    /// <summary>The sample's frames, when already decoded; empty when the sample is read on demand through <see cref="Read"/>.</summary>
    public short[] Pcm { get; set; } = [];

    /// <summary>
    /// Of takes the rate from its argument, not from the row's own sample rate.
    /// </summary>
    public uint SampleRate { get; set; }
    public string Name { get; set; } = "Sample";
    /// <summary>
    /// 60 is the default pitch when the instance is built without Of.
    /// </summary>
    public byte OriginalPitch { get; set; } = 60;
    public sbyte PitchCorrection { get; set; }
    public SoundFontChannel Channel { get; set; }
    public string? LinkedSampleId { get; set; }

    /// <summary>
    /// Of leaves this at zero.
    /// </summary>
    public uint FrameCount { get; set; }

    /// <summary>
    /// Reads the sample's frames, for when <see cref="Pcm"/> is not already filled.
    /// </summary>
    public Func<short[]>? Read { get; set; }
}
