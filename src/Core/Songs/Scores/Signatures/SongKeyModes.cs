/*
 * Lists the supported key modes and gives each one a short label for display.
 */
using System.Collections.Generic;
using IZ.Core.Utils;
using Veldetro.Core.Skills.Scales;

namespace Veldetro.Core.Songs.Scores.Signatures;

public static class SongKeyModes
{
    /// <summary>
    /// A new list is built on every read, so callers can change it without affecting later reads.
    /// </summary>
    public static List<SongKeyMode> All => new List<SongKeyMode>
    {
        SongKeyMode.Major, SongKeyMode.Minor, SongKeyMode.Dorian, SongKeyMode.Phrygian,
        SongKeyMode.Lydian, SongKeyMode.Mixolydian, SongKeyMode.Aeolian, SongKeyMode.Ionian, SongKeyMode.Locrian
    };

    /// <summary>
    /// Only major and minor have fixed abbreviations; every other mode uses its title words.
    /// </summary>
    public static string ToAbbreviation(this SongKeyMode mode)
    {
        switch (mode)
        {
            case SongKeyMode.Major:
                return "Maj";
            case SongKeyMode.Minor:
                return "Min";
            default:
                return mode.ToTitleWords();
        }
    }
}
