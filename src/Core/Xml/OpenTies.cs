using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Core.Xml
{
    /// <summary>
    /// Tracks open ties and slurs per voice while a song is built.
    ///
    /// Open ties and slurs are held per written voice and matched by written pitch within
    /// the voice; a newer tie or slur on the same voice and pitch supersedes an older one.
    /// </summary>
    public class OpenTies
    {
        // Written pitches recorded for notes, used in place of the note's own pitch.
        readonly Dictionary<Note, int> _written = [];

        // ties and slurs in flight, open per written voice
        public readonly Dictionary<ushort, OpenVoiceTies> Voices = [];

        /// <summary>
        /// Record a note's recovered written pitch.
        /// </summary>
        public void SetWrittenPitch(Note note, int semitone) => _written[note] = semitone;

        /// <summary>
        /// The written position of a note: the recovered pitch when one is
        /// recorded, otherwise the note's own pitch (-1 when it has none).
        /// </summary>
        internal int Semitone(Note note) => _written.TryGetValue(note, out var written)
            ? written
            : note.Pitch?.ToSemitoneNumber() ?? -1;

        /// <summary>
        /// Voices are created on first use.
        /// </summary>
        public void Open(Note note)
        {
            if (!Voices.ContainsKey(note.Voice))
                Voices[note.Voice] = new OpenVoiceTies(this);

            Voices[note.Voice].Open(note);
        }

        /// <summary>
        /// Returns null when the voice or pitch has no open tie.
        /// </summary>
        public Note Close(Note note) => Voices.TryGetValue(note.Voice, out var voice) ? voice.Close(note) : null;

        public void Finish(Mark mark)
        {
            // Only voices sounding in the mark are pruned; other voices keep their open ties.
            foreach (var vk in mark.Notes.Select(n => n.Voice).Distinct().ToList())
            {
                if (!Voices.ContainsKey(vk))
                    Voices[vk] = new OpenVoiceTies(this);

                Voices[vk].Finish(mark);
            }
        }

        public void FinishAll()
        {
            foreach (var v in Voices.Values)
                v.FinishAll();
        }
    }
}
