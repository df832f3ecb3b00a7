using System;

namespace Veldetro.Core.Synths.WebAudioFont;

/// <summary>
/// Sample-rate conversion for a mapped zone's PCM before it is emitted.
/// </summary>
public static class PcmResampler
{
    /// <summary>
    /// Number of zero crossings of the windowed sinc on each side of the centre tap.
    /// </summary>
    private const int ZeroCrossings = 8;

    /// <summary>
    /// The PCM resampled to <paramref name="toRate"/>, or a copy if the rate
    /// does not fall.
    /// </summary>
    public static short[] Downsample(short[] pcm, uint fromRate, uint toRate)
    {
        if (pcm == null) throw new ArgumentNullException(nameof(pcm));
        if (fromRate == 0 || toRate == 0) throw new ArgumentException("Sample rates must be positive");
        // Equal or higher target rates and empty input return a copy, so callers may always mutate
        // the result.
        if (toRate >= fromRate || pcm.Length == 0) return (short[])pcm.Clone();

        var ratio = (double)toRate / fromRate;
        var outLength = Math.Max(1, (int)Math.Round(pcm.Length * ratio));
        // Kernel half-width in input samples widens as the ratio falls, keeping eight lobes of the
        // lowered cutoff; at 44100 to 22050 it is 16.
        var halfWidth = (int)Math.Ceiling(ZeroCrossings / ratio);
        var output = new short[outLength];

        for (var i = 0; i < outLength; i++)
        {
            // Position of output sample i in input coordinates.
            var center = i / ratio;
            var from = (int)Math.Floor(center) - halfWidth + 1;
            var to = (int)Math.Floor(center) + halfWidth;

            double weighted = 0, weights = 0;
            for (var n = Math.Max(0, from); n <= Math.Min(pcm.Length - 1, to); n++)
            {
                // Scaling by ratio puts the sinc's cutoff at the output Nyquist so the downsample
                // is low-passed.
                var phase = (center - n) * ratio;
                var sinc = phase == 0 ? 1 : Math.Sin(Math.PI * phase) / (Math.PI * phase);
                var window = 0.5 + 0.5 * Math.Cos(Math.PI * (center - n) / (halfWidth + 1));
                var weight = sinc * window;
                weighted += pcm[n] * weight;
                weights += weight;
            }

            // Dividing by the summed weights keeps DC gain at one, including at the clipped edges
            // of the buffer.
            var value = weights == 0 ? 0 : weighted / weights;
            // Ringing can overshoot the Int16 range, so the value is clamped before the cast.
            output[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(value)));
        }

        return output;
    }
}
