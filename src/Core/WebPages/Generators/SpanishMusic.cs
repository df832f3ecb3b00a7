/*
 * Turns notes, keys, chords and accidental counts into Spanish reading text and into ASCII address
 * slugs. Display names join a solfège syllable from Letters with the note's Unicode accidental,
 * while slugs lower-case the syllable and spell the accidental out in words. ParseKeySlug inverts
 * KeySlug by regenerating the slug of every known key and comparing, so any change to slug
 * spelling changes which Spanish addresses resolve in LocaleTwins. Chord names come from Qualities
 * and chord slugs from QualitySlugs, each with its own fallback. The only state is the read-only
 * tables at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.WebPages.Generators
{
    /// <summary>
    /// Musical names said in Spanish, for the Spanish parallels of the English
    /// pages generated from the same spelled data.
    /// </summary>
    public static class SpanishMusic
    {
        /// <summary>
        /// The note said in solfège (Do, Re, Mi, Fa, Sol, La, Si), followed by
        /// its accidental sign.
        /// </summary>
        public static string Note(NoteProperName note)
        {
            // Per the summary example, a sharpened F reads "Fa♯".
            return Letters[note.ToNoteLetter()] + note.ToAccidentalUnicode();
        }

        /// <summary>
        /// The note as it appears in an address: the lower-case syllable with
        /// its accidental spelled out.
        /// </summary>
        public static string NoteSlug(NoteProperName note)
        {
            var letter = Letters[note.ToNoteLetter()].ToLowerInvariant();

            // The double accidentals are tested before the single ones, so a double sharp or flat
            // returns its double wording whatever the single tests would say about it.
            if (note.IsDoubleSharp())
            {
                return letter + "-doble-sostenido";
            }

            if (note.IsDoubleFlat())
            {
                return letter + "-doble-bemol";
            }

            if (note.IsSingleSharp())
            {
                return letter + "-sostenido";
            }

            if (note.IsSingleFlat())
            {
                return letter + "-bemol";
            }

            // A natural note is the bare syllable, e.g. "sol".
            return letter;
        }

        /// <summary>
        /// "mayor" or "menor".
        /// </summary>
        public static string Mode(SongKeyMode mode)
        {
            // Any mode other than Major is said as "menor".
            return mode == SongKeyMode.Major ? "mayor" : "menor";
        }

        public static string KeyName(KeySignature key)
        {
            return Note(key.NoteName) + " " + Mode(key.Mode);
        }

        public static string KeySlug(KeySignature key)
        {
            // E.g. a B-flat minor key becomes "si-bemol-menor"; ParseKeySlug and LocaleTwins
            // depend on this exact spelling.
            return NoteSlug(key.NoteName) + "-" + Mode(key.Mode);
        }

        /// <summary>
        /// The key a Spanish slug names; null when it is none.
        /// </summary>
        public static KeySignature ParseKeySlug(string slug, bool includeAliases = false)
        {
            // Null, empty or whitespace-only input returns null before any key is tried.
            if (string.IsNullOrWhiteSpace(slug))
            {
                return null;
            }

            // Trimming and lower-casing let " Re-Mayor " match "re-mayor"; inner spaces are kept
            // and will not match.
            var wanted = slug.Trim().ToLowerInvariant();
            // LocaleTwins passes true for scale and triad addresses, widening the search from Keys
            // to AllKeys.
            var keys = includeAliases ? MusicPageFacts.AllKeys : MusicPageFacts.Keys;

            foreach (var key in keys)
            {
                // A linear scan that returns the first match, so if two keys ever shared a slug
                // the one earlier in the list would win.
                if (KeySlug(key) == wanted)
                {
                    return key;
                }
            }

            return null;
        }

        /// <summary>
        /// Spells the sharp and flat signs out as words.
        /// </summary>
        public static string SpellAccidentals(string text)
        {
            // Each sign gains a leading space, so "Fa♯" becomes "Fa sostenido".
            return text.Replace("♯", " sostenido").Replace("♭", " bemol");
        }

        /// <summary>
        /// The Spanish name of a chord quality, or its interval name when it has
        /// none.
        /// </summary>
        public static string QualityName(MusicInterval interval)
        {
            // The lookup needs the exact flag combination; a chord with one extra interval flag
            // misses the table and gets its interval name instead.
            return Qualities.TryGetValue(interval, out var name) ? name : IntervalNames.GetIntervalName(interval);
        }

        public static string ChordName(ChordSpelling chord)
        {
            // E.g. a C root with a minor seventh quality reads "Do menor séptima".
            return Note(chord.Root) + " " + QualityName(chord.Interval);
        }

        public static string ChordSlug(ChordSpelling chord)
        {
            // QualitySlugs has ten of the fifteen qualities; the other five fall back to the
            // English quality name lower-cased with spaces turned to hyphens. LocaleTwins finds a
            // chord by regenerating this slug for every root and quality, so changing either table
            // or the fallback changes which Spanish chord addresses resolve.
            return NoteSlug(chord.Root) + "-" + (QualitySlugs.TryGetValue(chord.Interval, out var slug)
                ? slug
                : chord.QualityName.ToLowerInvariant().Replace(" ", "-"));
        }

        public static string NoteList(IEnumerable<NoteProperName> notes)
        {
            // Names are separated by single spaces with no conjunction, unlike NoteListAnd.
            return string.Join(" ", notes.Select(Note));
        }

        /// <summary>
        /// The notes as a list joined with "y": "Fa♯, Do♯ y Sol♯".
        /// </summary>
        public static string NoteListAnd(IEnumerable<NoteProperName> notes)
        {
            var names = notes.Select(Note).ToList();

            // No notes give an empty string and one note gives just its name, with no "y".
            if (names.Count <= 1)
            {
                return string.Join("", names);
            }

            // E.g. three notes give "Fa♯, Do♯ y Sol♯": commas between all but the last pair.
            return string.Join(", ", names.Take(names.Count - 1)) + " y " + names.Last();
        }

        /// <summary>
        /// How many sharps or flats a key has, and which: "dos sostenidos (Fa♯ y Do♯)".
        /// </summary>
        public static string AccidentalPhrase(KeySignature key)
        {
            var accidentals = key.GetAccidentals();

            // A key with no accidentals, such as C major, gets a fixed phrase instead of a count.
            if (!accidentals.Any())
            {
                return "sin sostenidos ni bemoles";
            }

            // Sharps versus flats is decided from the first accidental alone and applied to the
            // whole phrase.
            var sharps = accidentals.First().ToAccidentalValue() > 0;
            var single = accidentals.Count == 1;
            var word = sharps ? (single ? "sostenido" : "sostenidos") : (single ? "bemol" : "bemoles");
            // Counts covers one to seven; any other count is written in digits. One flat gives "un
            // bemol (Si♭)".
            var count = Counts.TryGetValue(accidentals.Count, out var spoken) ? spoken : accidentals.Count.ToString();

            return count + " " + word + " (" + NoteListAnd(accidentals) + ")";
        }

        /// <summary>
        /// Indexed by the note's letter; the accidental is added separately by Note and NoteSlug.
        /// </summary>
        static readonly Dictionary<NoteLetter, string> Letters = new Dictionary<NoteLetter, string>
        {
            [NoteLetter.C] = "Do",
            [NoteLetter.D] = "Re",
            [NoteLetter.E] = "Mi",
            [NoteLetter.F] = "Fa",
            [NoteLetter.G] = "Sol",
            [NoteLetter.A] = "La",
            [NoteLetter.B] = "Si",
        };

        /// <summary>
        /// The Spanish name of each chord quality.
        /// </summary>
        static readonly Dictionary<MusicInterval, string> Qualities = new Dictionary<MusicInterval, string>
        {
            [MusicInterval.ThirdMajor | MusicInterval.Fifth] = "mayor",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth] = "menor",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim] = "disminuido",
            [MusicInterval.ThirdMajor | MusicInterval.SixthMinor] = "aumentado",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "séptima",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "séptima mayor",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "menor séptima",
            [MusicInterval.SecondMajor | MusicInterval.Fifth] = "sus2",
            [MusicInterval.Fourth | MusicInterval.Fifth] = "sus4",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2] = "add9",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor] = "semidisminuido",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SixthMajor] = "séptima disminuida",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "menor con séptima mayor",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "sexta",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SixthMajor] = "menor sexta",
        };

        /// <summary>
        /// Accent-free forms of some Qualities names, since these go into addresses.
        /// </summary>
        static readonly Dictionary<MusicInterval, string> QualitySlugs = new Dictionary<MusicInterval, string>
        {
            [MusicInterval.ThirdMajor | MusicInterval.Fifth] = "mayor",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth] = "menor",
            [MusicInterval.ThirdMinor | MusicInterval.FifthDim] = "disminuido",
            [MusicInterval.ThirdMajor | MusicInterval.SixthMinor] = "aumentado",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "septima",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor] = "septima-mayor",
            [MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor] = "menor-septima",
            [MusicInterval.SecondMajor | MusicInterval.Fifth] = "sus2",
            [MusicInterval.Fourth | MusicInterval.Fifth] = "sus4",
            [MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SecondMajor2] = "add9",
        };

        /// <summary>
        /// Small counts said in words.
        /// </summary>
        static readonly Dictionary<int, string> Counts = new Dictionary<int, string>
        {
            [1] = "un",
            [2] = "dos",
            [3] = "tres",
            [4] = "cuatro",
            [5] = "cinco",
            [6] = "seis",
            [7] = "siete",
        };
    }
}
