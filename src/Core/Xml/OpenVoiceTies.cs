using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml;

namespace Veldetro.Core.Xml
{
    /// <summary>
    /// An open tie or slur, started on <see cref="Note"/>.
    /// </summary>
    public class OpenVoiceTie(Note note)
    {
        public Note Note { get; } = note;
    }

    /// <summary>
    /// The open ties and slurs for one voice, matched by written pitch. Closing a note
    /// matches the earliest open tie on the same pitch.
    /// </summary>
    public class OpenVoiceTies(OpenTies owner)
    {
        public List<OpenVoiceTie> Ties { get; } = [];

        /// <summary>
        /// Pitch comes from the owner so recorded written pitches win over sounding pitch.
        /// </summary>
        int Semitone(Note note) => owner.Semitone(note);

        public void Open(Note note)
        {
            int st = Semitone(note);

            // At most one open tie per pitch, and reopening the same note never duplicates it.
            Ties.RemoveAll(t => ReferenceEquals(t.Note, note) || Semitone(t.Note) == st);
            Ties.Add(new OpenVoiceTie(note));
        }

        public Note Close(Note note)
        {
            int st = Semitone(note);
            // A note cannot close a tie it opened itself.
            var tie = Ties.FirstOrDefault(t => !ReferenceEquals(t.Note, note) && Semitone(t.Note) == st);
            if (tie == null) return null;
            Ties.Remove(tie);
            return tie.Note;
        }

        public void Finish(Mark mark)
        {
            // Drop ties opened before this mark whose pitch does not sound in it.
            var continueSemitones = mark.Notes.Select(Semitone).ToList();
            // Ties from this same beat remain, since their continuation can only come later.
            Ties.RemoveAll(t => t.Note.BeatNumber < mark.BeatNumber && !continueSemitones.Contains(Semitone(t.Note)));
        }

        public void FinishAll() => Ties.Clear();
    }
}
