using System;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Sounds.Notes;

namespace Veldetro.Core.Grading.Exercises
{
    /// <summary>
    /// One note-reading target: a spellable thing the user should name, with
    /// the <see cref="MarkId"/> of the mark the prompt highlights in its score.
    /// </summary>
    public sealed class NoteReadingTarget
    {
        /// <summary>Stable, unique target id. Round-slot copies append a
        /// <c>#slot</c> suffix (see <see cref="WithRoundSlot"/>), which
        /// <see cref="PoolId"/> strips again.</summary>
        public string Id { get; }

        /// <summary>What is being read (<see cref="NoteReadingTargetKind"/>).
        /// </summary>
        public NoteReadingTargetKind Kind { get; }

        /// <summary>The expected spelling, compared with a heard spelling by
        /// <see cref="Matches"/> after <see cref="Normalize"/>.</summary>
        public string ExpectedSpelling { get; }

        /// <summary>The named pitch, or <c>null</c> when none is known.
        /// </summary>
        public NoteProperName? Note { get; }

        /// <summary>The register, or <c>null</c> when absent.</summary>
        public ushort? Octave { get; }

        /// <summary>The clef of the staff the highlighted mark sits on.
        /// </summary>
        public ClefSign Clef { get; }

        /// <summary>The chord quality, when the target has one; null otherwise.
        /// </summary>
        public ChordQuality? Quality { get; }

        /// <summary>The chord-tone spelling, when the target has one; null
        /// otherwise.</summary>
        public string ChordTone { get; }

        /// <summary>The key of the highlighted mark in the score.</summary>
        public string MarkId { get; }

        /// <summary>Optional staff position.</summary>
        public string StaffLocation { get; }

        /// <summary>Constructs a note-reading target from already-decoded parts.
        /// </summary>
        /// <param name="id">Stable target id.</param>
        /// <param name="kind">What is being read.</param>
        /// <param name="expectedSpelling">The expected spelling (text only).
        /// </param>
        /// <param name="note">The named pitch and/or chord root, or
        /// <c>null</c>.</param>
        /// <param name="octave">The register, or <c>null</c>.</param>
        /// <param name="clef">The clef of the staff the mark sits on.</param>
        /// <param name="quality">The chord quality.</param>
        /// <param name="chordTone">The chord-tone spelling.</param>
        /// <param name="markId">The key of the highlighted mark.</param>
        /// <param name="staffLocation">Optional staff position.
        /// </param>
        public NoteReadingTarget(
            string id,
            NoteReadingTargetKind kind,
            string expectedSpelling,
            ClefSign clef,
            string markId,
            NoteProperName? note = null,
            ushort? octave = null,
            ChordQuality? quality = null,
            string chordTone = null,
            string staffLocation = null)
        {
            // Nothing is checked or copied here. The playable-index list in RhythmCatalogueEntry
            // is stored by reference the same way, so callers must not mutate shared state after
            // construction.
            Id = id;
            Kind = kind;
            ExpectedSpelling = expectedSpelling;
            Clef = clef;
            MarkId = markId;
            Note = note;
            Octave = octave;
            Quality = quality;
            ChordTone = chordTone;
            StaffLocation = staffLocation;
        }

        /// <summary>Returns a round-slot copy: the same mark and spelling, but
        /// the <see cref="Id"/> suffixed with <c>#slot</c>.
        /// </summary>
        public NoteReadingTarget WithRoundSlot(int slot)
        {
            // LastIndexOf in PoolId strips only the final '#'. Slotting an already-slotted id
            // ("a#1" → "a#1#2") pools back to "a#1", not "a".
            return WithId(Id + "#" + slot);
        }

        /// <summary>Returns a copy stamped with a new <see cref="Id"/> (same
        /// spelling, mark, and kind).</summary>
        public NoteReadingTarget WithId(string id)
        {
            // Every field except the id is passed through unchanged, so any new property must be
            // added here too, or copies will silently drop it.
            return new NoteReadingTarget(
                id,
                Kind,
                ExpectedSpelling,
                Clef,
                MarkId,
                Note,
                Octave,
                Quality,
                ChordTone,
                StaffLocation);
        }

        /// <summary>The pool id: strips a <c>#slot</c> round suffix. Ids
        /// without a suffix pool as themselves.</summary>
        public static string PoolId(string targetId)
        {
            // A null targetId throws here. An id that itself contains '#' is cut at its last '#',
            // so "x#y" pools as "x".
            int hash = targetId.LastIndexOf('#');
            return hash >= 0 ? targetId.Substring(0, hash) : targetId;
        }

        /// <summary>Whether the heard <paramref name="spelling"/> names exactly
        /// this target, after <see cref="Normalize"/>.</summary>
        public bool Matches(string spelling)
        {
            // Both sides go through the same normalization, so "F♯" matches an expected "f#". Two
            // null or blank spellings compare equal, because each normalizes to "".
            return Normalize(spelling) == Normalize(ExpectedSpelling);
        }

        /// <summary>Whether the heard <paramref name="spelling"/> does not match
        /// the expected spelling but parses to a note with the same note name
        /// as this target's <see cref="Note"/>. False for targets without a
        /// <see cref="Note"/>, when already <see cref="Matches">matching</see>,
        /// or when the spelling isn't a note.</summary>
        public bool IsEnharmonicOf(string spelling)
        {
            // Without a Note there is no pitch to compare, and a blank answer is never credited as
            // an enharmonic.
            if (Note == null || string.IsNullOrWhiteSpace(spelling)) return false;
            // An exact match is reported by Matches, so an answer is never both correct and
            // enharmonic.
            if (Matches(spelling)) return false;
            NoteProperName? heardNote = TryParseSpelling(spelling);
            // The comparison is on the note name from ToNoteName, not the proper name. So two
            // different spellings that map to the same note name count, while the octave is
            // ignored.
            return heardNote != null &&
                NoteProperNames.ToNoteName(heardNote.Value) == NoteProperNames.ToNoteName(Note.Value);
        }

        /// <summary>Normalizes a spelling for comparison: trimmed,
        /// <c>♯</c> → <c>#</c>, <c>♭</c> → <c>b</c>, <c>♮</c> dropped, and
        /// lowercased.
        /// </summary>
        public static string Normalize(string spelling)
        {
            // A null spelling is treated as empty. Lowercasing comes last, after the symbol
            // replacements, so the ASCII "b" produced for a flat stays lowercase along with the
            // letter.
            return (spelling ?? "")
                .Trim()
                .Replace("♯", "#")
                .Replace("♭", "b")
                .Replace("♮", "")
                .Replace(" major", " major")
                .ToLowerInvariant();
        }

        /// <summary>Parses a spelling, with spaces removed, into its
        /// <see cref="NoteProperName"/>. Null when it is empty or does not parse.
        /// </summary>
        public static NoteProperName? TryParseSpelling(string spelling)
        {
            // Spaces are removed only for parsing, so "c #" parses like "c#". Matches keeps inner
            // spaces, which separate the root from the quality word.
            string normalized = Normalize(spelling).Replace(" ", "");
            if (normalized.Length == 0) return null;
            try
            {
                // Any exception from the parser is swallowed and reported as null. Only the first
                // tuple item (the proper name) is kept.
                return NoteProperNames.Parse(normalized).Item1;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>The display spelling of a pitch.</summary>
        public static string PitchSpelling(NoteProperName name)
        {
            return NoteProperNames.ToNoteString(name);
        }

        /// <summary>The display spelling of a quality target (e.g. "E minor").
        /// </summary>
        public static string QualitySpelling(NoteProperName root, ChordQuality quality)
        {
            // The quality enum's identifier is lowercased as-is, so the result follows the enum
            // member name.
            return NoteProperNames.ToNoteString(root) + " " + quality.ToString().ToLowerInvariant();
        }
    }
}
