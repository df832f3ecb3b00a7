using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Veldetro.Core;

namespace Veldetro.Core.Synths;

/// <summary>
/// The text form of a SoundFont's modulators: each modulator written
/// <c>source:destination:amount:amountSource:transform</c> in the invariant culture, and the modulators joined by
/// <c>;</c>.
/// </summary>
public static class SoundFontModulators
{
    /// <summary>Longest encoded value.</summary>
    public const int MaxLength = 4096;

    /// <summary>Writes the text form of <paramref name="modulators"/>, or <c>null</c> when there are none.</summary>
    public static string? Encode(IEnumerable<Sf2.Sf2Modulator> modulators)
    {
        var text = new System.Text.StringBuilder();
        foreach (Sf2.Sf2Modulator modulator in modulators)
        {
            if (text.Length > 0)
            {
                text.Append(';');
            }

            // Each modulator becomes five integers, for example "2:48:-960:0:0", and the text
            // holds no spaces or group separators.
            text.Append(string.Join(":",
                new int[] { modulator.Source, modulator.Destination, modulator.Amount, modulator.AmountSource, modulator.Transform }
                    .Select(v => v.ToString(CultureInfo.InvariantCulture))));
        }

        // No modulators give null rather than an empty string, which Decode also reads back as no
        // modulators.
        return text.Length == 0 ? null : text.ToString();
    }

    /// <summary>Reads a text form back into the models; <c>null</c> or an empty value is no modulators.</summary>
    /// <exception cref="ArgumentException">If a modulator is not five integer fields separated by <c>:</c>.</exception>
    public static List<Sf2.Sf2Modulator> Decode(string? text)
    {
        var modulators = new List<Sf2.Sf2Modulator>();
        if (string.IsNullOrWhiteSpace(text))
        {
            return modulators;
        }

        // Empty groups are dropped, so a trailing or doubled ';' is accepted.
        foreach (string group in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] fields = group.Split(':');
            // Parsing uses the field types, so a source above 65535 or an amount outside -32768 to
            // 32767 is rejected instead of wrapped; any field count other than five is an error.
            if (fields.Length != 5
                || !ushort.TryParse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort source)
                || !ushort.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort destination)
                || !short.TryParse(fields[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out short amount)
                || !ushort.TryParse(fields[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort amountSource)
                || !ushort.TryParse(fields[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort transform))
            {
                // One bad group fails the whole value; no partial list is returned.
                throw new ArgumentException($"'{group}' is not a modulator (source:destination:amount:amountSource:transform).");
            }

            modulators.Add(new Sf2.Sf2Modulator
            {
                Source = source,
                Destination = destination,
                Amount = amount,
                AmountSource = amountSource,
                Transform = transform,
            });
        }

        return modulators;
    }
}
