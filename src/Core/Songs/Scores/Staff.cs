using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// One staff of a part: its measures in beat order. Staff 0 reads in treble clef and any
    /// other staff in bass until a mark sets a clef.
    /// </summary>
    [Table("ScoreStaves")]
    [ApiKey(nameof(Id), nameof(ScorePartId), nameof(ScorePartScoreId))]
    public class Staff : ScorePartChild, IBeatSpan, IBeatToTime, IScoreComponent
    {
        public List<Measure> Measures { get; set; } = new List<Measure>();

        [ApiDocs("Get the measures of the staff")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<Measure[]> GetMeasures() => ResolveArray<Measure>(GetScoreUuid(), nameof(Measures), nameof(ParentUuid));

        [OutputIgnore, InputIgnore, JsonIgnore]
        public List<ScoreTempo> Tempos => ScorePart?.Tempos ?? new List<ScoreTempo>();

        [OutputIgnore, InputIgnore, JsonIgnore]
        public List<Mark> Events => Measures.SelectMany(m => m.Marks).ToList();

        [OutputIgnore, InputIgnore, JsonIgnore]
        public List<Note> Notes => Events.SelectMany(m => m.Notes).ToList();

        public StaffBracket Bracket { get; set; }

        /// <summary>
        /// The mean written octave of the staff's pitched notes, rounded down; 4 when it has none.
        /// </summary>
        [OutputIgnore, InputIgnore, JsonIgnore]
        public short OctaveAverage
        {
            get
            {
                var octaves = Notes.Where(n => !n.Flags.HasFlag(NoteFlag.Rest)).Select(n => (int) n.NoteOctave).ToList();
                return (short) (octaves.Any() ? octaves.Sum() / octaves.Count : 4);
            }
        }

        [OutputIgnore, InputIgnore, JsonIgnore]
        public long BeatNumber => Measures.FirstOrDefault()?.BeatNumber ?? 0;

        /// <summary>
        /// From the first measure's start to the end of the last measure.
        /// </summary>
        [OutputIgnore, InputIgnore, JsonIgnore]
        public long BeatDuration => Measures.Any() ? Measures.Max(m => m.GetBeatEndNumber()) - BeatNumber : 0;

        public MusicClef GetDefaultClef() => new MusicClef(Id == 0 ? ClefSign.Treble : ClefSign.Bass, null, 0);

        /// <summary>
        /// The clef of the last mark at or before the beat that sets one.
        /// </summary>
        public MusicClef GetClefAtBeat(long beat) =>
            Events.Where(m => m.Clef != null && m.BeatNumber <= beat).OrderBy(m => m.BeatNumber).LastOrDefault()?.Clef
            ?? GetDefaultClef();

        /// <summary>
        /// The clef in force where the measure starts, counting a clef on its first mark; the
        /// fallback (else the staff's default) before any clef is set.
        /// </summary>
        public MusicClef GetClefAtMeasureStart(Measure measure, MusicClef fallback) =>
            Events.Where(m => m.Clef != null && m.BeatNumber <= measure.BeatNumber).OrderBy(m => m.BeatNumber).LastOrDefault()?.Clef
            ?? fallback ?? GetDefaultClef();

        /// <summary>
        /// Octaves the notes at this beat are written away from where they sound, from the ottava
        /// spans over this staff: one octave for an 8va, two for a 15ma, written lower (negative)
        /// when the span is marked Down.
        /// </summary>
        public short GetOctaveOffset(long beat) =>
            (short) (ScorePart?.Spans.OfType<OctaveSpan>()
                .Where(s => s.ContainsBeatNumber(beat) && (!s.StaffIds.Any() || s.StaffIds.Contains((ushort) Id)))
                .Sum(s => s.Flags.HasFlag(SpanFlag.Down) ? -s.OctaveCount : s.OctaveCount) ?? 0);

        /// <summary>
        /// Links each tied note to the next one it is tied to (same voice and pitch, marked as a
        /// tie stop), in beat order, so a note can find where its sound ends.
        /// </summary>
        public static void CreateTieChains(List<Measure> measures)
        {
            var open = new Dictionary<(ushort, short), Note>();
            foreach (var mark in measures.SelectMany(m => m.Marks).OrderBy(m => m.BeatNumber))
            {
                foreach (var note in mark.Notes.Where(n => n.Pitch != null))
                {
                    var key = (mark.Voice, note.Pitch.ToSemitoneNumber());
                    if (note.Flags.HasFlag(NoteFlag.TieStop) && open.Remove(key, out var previous))
                    {
                        previous.NextTiedNote = note;
                        note.PrevTiedNote = previous;
                    }

                    if (note.Flags.HasFlag(NoteFlag.TieStart))
                        open[key] = note;
                }
            }
        }

        public override TData CreateChildModelId<TData, TChildKey>(TChildKey id)
        {
            var model = base.CreateChildModelId<TData, TChildKey>(id);
            if (model is Measure measure)
            {
                AssignMeasureParent(measure);
            }

            return model;
        }

        private void AssignMeasureParent(Measure measure)
        {
            measure.Staff = this;
            measure.StaffId = Id;
            measure.StaffScorePart = ScorePart;
            measure.StaffScorePartId = ScorePartId;
            measure.StaffScorePartScore = ScorePartScore;
            measure.StaffScorePartScoreId = ScorePartScoreId;
        }

        internal void AssignParents()
        {
            foreach (var measure in Measures)
            {
                AssignMeasureParent(measure);
                measure.AssignParents();
            }
        }

        public override string ToString() => $"<Staff#{Id} {this.GetBeatRange()} {Measures.Count} measures />";
    }
}
