/*
 * Stores a titled diagram of notes with a key signature and style flags, and turns it into display
 * labels or a flat DTO. KeySig and Styles are the persisted values; KeySignature and StyleVal are
 * unmapped views that read or write them. GetDisplayNoteLabels tries to name each note with the
 * spelling found in the caption after its last ": ". Whenever that text can't be paired one-to-one
 * with the notes, it returns labels built from each note's own letter, accidental and octave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Diagrams
{
    [Table("Diagrams")]
    public class Diagram : ModelId
    {
        [MaxLength(64)]
        public string Title { get; set; }
        [MaxLength(160)]
        public string Caption { get; set; }
        public ushort KeySig { get; set; }
        private KeySignature _keySignature;
        [NotMapped]
        [OutputIgnore]
        public KeySignature KeySignature
        {
            // Built from KeySig on first read and then cached. The setter below changes both
            // together; a later direct write to KeySig leaves the cached object as it was.
            get => _keySignature ??= new KeySignature(KeySig);
            set
            {
                KeySig = value.Numeric;
                _keySignature = value;
            }
        }
        [OutputIgnore]
        public DiagramStyle Styles { get; set; }

        [NotMapped]
        public ulong StyleVal
        {
            // Exposes the flag enum as a raw number. The cast keeps every bit both ways, including
            // bits that no named flag covers.
            get => (ulong) Styles;
            set => Styles = (DiagramStyle) value;
        }

        /// <summary>
        /// Asks ResolveArray for the Notes belonging to this Id, keyed by DiagramNote.DiagramId.
        /// </summary>
        [ApiFormat()] public Task<DiagramNote[]> GetNotes() => this.ResolveArray<DiagramNote>(Id, nameof(Notes), nameof(DiagramNote.DiagramId));

        public IReadOnlyList<string> GetDisplayNoteLabels()
        {
            // Fallback label per note, in Notes order: letter, then accidental as Unicode, then
            // octave.
            var fallback = Notes.Select(note => $"{note.NoteLetter}{note.Accidental.ToUnicode()}{note.NoteOctave}").ToList();

            if (string.IsNullOrWhiteSpace(Caption))
                return fallback;

            // Only the text after the last ": " is read as the note list; for example, "Chord: C#,
            // E, G#" yields "C#, E, G#".
            var sep = Caption.LastIndexOf(": ", System.StringComparison.Ordinal);
            if (sep < 0)
                return fallback;

            var noteText = Caption.Substring(sep + 2).Split(new[] { ", " }, System.StringSplitOptions.None);
            // The caption must name exactly as many notes as the diagram holds, or the labels
            // could not pair one-to-one.
            if (noteText.Length != Notes.Count)
                return fallback;

            var remaining = Notes.ToList();
            var labels = new List<string>();

            foreach (var noteName in noteText)
            {
                Veldetro.Core.Sounds.Notes.NoteProperName parsed;
                string leftover;

                try
                {
                    (parsed, leftover) = Veldetro.Core.Sounds.Notes.NoteProperNames.Parse(noteName);
                }
                catch (System.ArgumentException)
                {
                    // Any name that Parse rejects drops the whole result to the fallback, rather
                    // than labelling only some notes.
                    return fallback;
                }

                // Text left over after the parsed name means the caption entry was more than a
                // note name, so the fallback is used.
                if (leftover.Length > 0)
                    return fallback;

                DiagramNote matchedNote = null;
                NoteDisplay matchedDisplay = null;

                // Each caption name must fit exactly one still-unclaimed note. FromPitch returning
                // null means the spelling doesn't fit that pitch. A second fit makes the match
                // ambiguous and also returns the fallback.
                foreach (var note in remaining)
                {
                    var display = NoteDisplay.FromPitch(parsed, note.Pitch);
                    if (display == null)
                        continue;
                    if (matchedNote != null)
                        return fallback;
                    matchedNote = note;
                    matchedDisplay = display;
                }

                if (matchedNote == null || matchedDisplay == null)
                    return fallback;

                // The label keeps the caption's spelling but takes its octave from the display
                // that FromPitch built for that spelling.
                labels.Add(Veldetro.Core.Sounds.Notes.NoteProperNames.ToNoteString(parsed) + matchedDisplay.Octave);
                // Removing the matched note stops a later name from claiming it, so repeated names
                // in the caption need repeated pitches.
                remaining.Remove(matchedNote);
            }

            return labels;
        }

        /// <summary>
        /// Semitones holds one number per note, in Notes order, taken from each pitch's
        /// ToSemitoneNumber. Styles and Id are not carried over.
        /// </summary>
        public DiagramDto AsDto()
        {
            return new DiagramDto
            {
                Title = Title,
                Caption = Caption,
                KeySig = KeySig,
                Semitones = Notes.Select(n => n.Pitch.ToSemitoneNumber()).ToList()
            };
        }

        /// <summary>
        /// Starts empty, so the label and DTO methods can enumerate it when no notes were loaded.
        /// </summary>
        public List<DiagramNote> Notes { get; set; } = new List<DiagramNote>();
    }
}
