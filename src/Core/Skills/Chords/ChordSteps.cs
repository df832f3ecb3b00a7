/*
 * Converts between chord steps, each a root interval above the tonic plus a chord quality, and
 * Roman-numeral text. ToRomanNumerals reads the interval as a scale degree with a sharp or flat
 * shift, picks the numeral's case from the quality and appends a ° or + suffix. FromRomanNumerals
 * splits a dash-separated progression and hands each token to ParseToken. ParseToken reads prefix
 * accidentals, quality markers and case, turns the numeral into a major-scale semitone offset,
 * applies the accidentals and wraps the result back into one of twelve intervals.
 */
using System;
using System.Linq;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Skills.Chords;

/// <summary>
/// Represents a musical chord by its {musical interval} and {quality}
/// </summary>
public readonly record struct ChordStep(MusicInterval Root, ChordQuality Quality)
{
    /// <summary>
    /// Enum names are joined with no space, so a major chord on the fifth renders as
    /// &lt;FifthMajor&gt;.
    /// </summary>
    public override string ToString() => $"<{Root}{Quality}>";
}

/// <summary>
/// Extension methods for chord steps
/// </summary>
public static class ChordSteps
{
    #region ToRomanNumerals

    /// <summary>
    /// Converts a ChordStep to the closest Roman Numeral string
    /// </summary>
    /// <param name="step">Chord step to convert</param>
    /// <returns>Roman numeral with accidental prefix; Quality suffix (lower=minor/dim)</returns>
    public static string ToRomanNumerals(this ChordStep step)
    {
        // Each root becomes a degree plus a shift from that degree's major-scale step; the tritone
        // is spelled as a raised fourth, so it prints #IV, not bV.
        var (degree, delta) = step.Root switch
        {
            MusicInterval.Unison => (1, 0), // I
            MusicInterval.SecondMinor => (2, -1), // bII
            MusicInterval.SecondMajor => (2, 0), // II
            MusicInterval.ThirdMinor => (3, -1), // bIII
            MusicInterval.ThirdMajor => (3, 0), // III
            MusicInterval.Fourth => (4, 0), // IV
            MusicInterval.FifthDim => (4, +1), // #IV / bV
            MusicInterval.Fifth => (5, 0), // V
            MusicInterval.SixthMinor => (6, -1), // bVI
            MusicInterval.SixthMajor => (6, 0), // VI
            MusicInterval.SeventhMinor => (7, -1), // bVII
            MusicInterval.SeventhMajor => (7, 0), // VII
            _ => throw new ArgumentOutOfRangeException(nameof(step.Root), step.Root, "Unsupported interval")
        };

        var accidental = delta switch
        {
            -2 => "bb",
            -1 => "b",
            0 => "",
            +1 => "#",
            +2 => "##",
            _ => throw new InvalidOperationException($"Unsupported accidental distance: {delta}")
        };

        var roman = degree switch
        {
            1 => "I",
            2 => "II",
            3 => "III",
            4 => "IV",
            5 => "V",
            6 => "VI",
            7 => "VII",
            _ => throw new InvalidOperationException()
        };

        // A diminished step on SeventhMajor prints vii°, and an augmented one on ThirdMinor prints
        // bIII+; any other quality keeps upper case and gets no suffix.
        if (step.Quality is ChordQuality.Minor or ChordQuality.Diminished)
            roman = roman.ToLowerInvariant();

        var quality = step.Quality switch
        {
            ChordQuality.Augmented => "+",
            ChordQuality.Diminished => "°",
            _ => ""
        };

        return accidental + roman + quality;
    }

    #endregion

    #region FromRomanNumerals

    /// <summary>
    /// Parses a '-' separated progression such as "i - bVII - bVI - V".
    /// Each token is a roman numeral I..VII with optional prefix accidentals (b/♭, #/♯)
    /// and an optional quality marker (°/dim, +/aug); lower case means minor.
    /// </summary>
    /// <param name="pattern">pattern</param>
    /// <returns>zeroth position starts at root chord</returns>
    /// <exception cref="ArgumentNullException">If provided a null value pattern</exception>
    /// <exception cref="FormatException">If provided a malformed pattern or value</exception>
    public static ChordStep[] FromRomanNumerals(string pattern)
    {
        // A whitespace-only pattern is not an error and yields an empty array.
        if (pattern == null) throw new ArgumentNullException(nameof(pattern));
        pattern = pattern.Trim();
        if (pattern.Length == 0) return Array.Empty<ChordStep>();

        // RemoveEmptyEntries drops pieces from doubled or trailing dashes, so "I--V-" gives two
        // steps; a piece holding only spaces survives the split, trims to empty and makes
        // ParseToken throw.
        var tokens = pattern
            .Split('-', StringSplitOptions.RemoveEmptyEntries)
            .Select(e => e.Trim())
            .ToArray();

        var steps = new ChordStep[tokens.Length];
        for (int i = 0; i < tokens.Length; i++)
        {
            // Example: "i - bVII - bVI - V" yields (Unison, Minor), (SeventhMinor, Major),
            // (SixthMinor, Major) and (Fifth, Major).
            steps[i] = ParseToken(tokens[i]);
        }
        return steps;
    }

    private static ChordStep ParseToken(string token)
    {
        if (string.IsNullOrWhiteSpace(token)) throw new FormatException("Empty chord token.");

        // Each leading flat sign subtracts one semitone and each sharp adds one, so "bb" gives −2
        // and "#b" nets 0; signs after the first other character are not read as accidentals.
        int accidental = 0;
        int pos = 0;

        // Accidental
        while (pos < token.Length)
        {
            var c = token[pos];
            if (c == 'b' || c == '♭')
            {
                accidental -= 1; pos++;
            }
            else if (c == '#' || c == '♯')
            {
                accidental += 1; pos++;
            }
            else break;
        }

        var rest = token[pos..].Trim();
        // A token made only of accidentals, such as "b", has no numeral and is rejected.
        if (rest.Length == 0) throw new FormatException($"Invalid token '{token}'.");

        // Chord qualities
        bool isDim = rest.Contains('°') || rest.EndsWith("dim", StringComparison.OrdinalIgnoreCase);
        bool isAug = rest.Contains('+') || rest.EndsWith("aug", StringComparison.OrdinalIgnoreCase);

        // Clean
        rest = rest.Replace("dim", "", StringComparison.OrdinalIgnoreCase)
            .Replace("aug", "", StringComparison.OrdinalIgnoreCase)
            .Replace("°", "")
            .Replace("+", "")
            .Trim();

        // Any lower-case letter left after the markers are stripped makes the chord minor, so
        // mixed case such as "Vi" is also minor.
        bool lower = false;
        for (int i = 0; i < rest.Length; i++)
        {
            if (char.IsLetter(rest[i]) && char.IsLower(rest[i]))
            {
                lower = true;
                break;
            }
        }

        // Diminished is checked first, then augmented, then case: "vii°" is Diminished, "III+"
        // Augmented, "vi" Minor and "V" Major. A token carrying both markers counts as diminished.
        ChordQuality quality = isDim ? ChordQuality.Diminished
            : isAug ? ChordQuality.Augmented
            : lower ? ChordQuality.Minor
            : ChordQuality.Major;

        // Roman numeral I .. VII
        var degree = RomanToInt(rest.ToUpperInvariant());

        // Base semitone above tonic for each diatonic degree.
        MusicInterval baseInterval = degree switch
        {
            1 => MusicInterval.Unison,
            2 => MusicInterval.SecondMajor,
            3 => MusicInterval.ThirdMajor,
            4 => MusicInterval.Fourth,
            5 => MusicInterval.Fifth,
            6 => MusicInterval.SixthMajor,
            7 => MusicInterval.SeventhMajor,
            _ => throw new FormatException($"Unsupported degree '{rest}' in token '{token}'.")
        };

        var baseSemitone = IntervalToSemitones(baseInterval);
        var finalSemitone = baseSemitone + accidental;
        // The major-scale step plus the accidental offset is wrapped into 0..11, so "bII" is 2 − 1
        // = 1, giving SecondMinor, "#IV" is 6, giving FifthDim, and "bI" is −1, giving 11,
        // SeventhMajor.
        var mappedInterval = SemitonesToInterval(finalSemitone, token);

        return new ChordStep(mappedInterval, quality);
    }

    private static int RomanToInt(string roman)
    {
        return roman switch
        {
            "I" => 1,
            "II" => 2,
            "III" => 3,
            "IV" => 4,
            "V" => 5,
            "VI" => 6,
            "VII" => 7,
            _ => throw new FormatException($"Invalid roman numeral '{roman}'. Expected I..VII.")
        };
    }

    /// <summary>
    /// Gives semitones above the tonic; ParseToken passes only the seven major-scale intervals
    /// here.
    /// </summary>
    private static int IntervalToSemitones(MusicInterval interval)
    {
        return interval switch
        {
            MusicInterval.Unison => 0,
            MusicInterval.SecondMinor => 1,
            MusicInterval.SecondMajor => 2,
            MusicInterval.ThirdMinor => 3,
            MusicInterval.ThirdMajor => 4,
            MusicInterval.Fourth => 5,
            MusicInterval.FifthDim => 6,
            MusicInterval.Fifth => 7,
            MusicInterval.SixthMinor => 8,
            MusicInterval.SixthMajor => 9,
            MusicInterval.SeventhMinor => 10,
            MusicInterval.SeventhMajor => 11,
            _ => throw new ArgumentOutOfRangeException(nameof(interval), interval, "Unknown interval.")
        };
    }

    private static MusicInterval SemitonesToInterval(int semitones, string originalToken)
    {
        // The C# remainder keeps the dividend's sign, so a negative result such as −1 needs 12
        // added to land in 0..11.
        semitones %= 12;
        if (semitones < 0) semitones += 12;

        return semitones switch
        {
            0 => MusicInterval.Unison,
            1 => MusicInterval.SecondMinor,
            2 => MusicInterval.SecondMajor,
            3 => MusicInterval.ThirdMinor,
            4 => MusicInterval.ThirdMajor,
            5 => MusicInterval.Fourth,
            6 => MusicInterval.FifthDim,
            7 => MusicInterval.Fifth,
            8 => MusicInterval.SixthMinor,
            9 => MusicInterval.SixthMajor,
            10 => MusicInterval.SeventhMinor,
            11 => MusicInterval.SeventhMajor,
            _ => throw new FormatException($"Could not map '{originalToken}' to a supported interval.")
        };
    }

    #endregion
}
