/*
 * Models one voice's cluster of notes at a point in a measure: a chord, a single note, a rest, or
 * nothing. Most members derive their values from the Notes list, such as played and rest subsets,
 * duration, stem direction and a playable hash. Beams and clef are each cached as an object
 * alongside a stored number. Child notes are linked back through AssignParent, which runs when a
 * child model is created and again for every note in AssignParents, so each note carries this
 * mark's full composite key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Veldetro.Core.Songs.Scores.Notations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores
{
	/// <summary>
	/// Marks are clusters of zero or more co-incidents notes (or lack thereof=a rest) 
	/// in measure (rests, notes, or chords)
	/// </summary>
    [ApiDocs("Marks are clusters of zero or more co-incidents notes (or lack thereof=a rest) in measure (rests, notes, or chords)")]
    [Table("ScoreMarks")]
    [ApiKey("Id", new [] { nameof(Voice), nameof(MeasureId), nameof(MeasureStaffId), nameof(MeasureStaffScorePartId), nameof(MeasureStaffScorePartScoreId), })]
    [ApiIndex(new [] { nameof(ParentUuid) }, IsUnique = false)]
    public class Mark : MeasureChild, IMark, IBeatSpan
    {
		public ushort Voice { get; set; }
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<Note[]> GetNotes() => 
            this.ResolveArray<Note>(GetScoreUuid(), nameof(Notes), nameof(ParentUuid));
		[NotMapped]
		public List<Note> PlayedNotes => 
			Notes.Where(n => !n.Flags.HasFlag(NoteFlag.Rest)).ToList();
		[NotMapped]
		public List<Note> RestNotes => 
			Notes.Where(n => n.Flags.HasFlag(NoteFlag.Rest)).ToList();
		[JsonIgnore, Observable]
		public string NoteNames => 
		    string.Join(", ", Notes.Select(n => n.ToString()));

		[MaxLength(128), ForeignKey(nameof(Chunk)), Observable]
		public string? ChunkId { get; set; }
		public ScoreChunk? Chunk { get; set; }
        [JsonIgnore]
        public KeySignature? KeySignature => 
		    MeasureStaffScorePart.GetKeySignature(BeatNumber);
        internal BeamChain? BeamChain { get;set; }
		BeamFlags _beams;
		[NotMapped, JsonIgnore]
        public BeamFlags? Beams { 
			// Builds the BeamFlags from BeamsVal on first read and caches it. The setter updates
			// both the cache and the stored number together.
			get => _beams ??= BeamsVal is null ? null : new BeamFlags(BeamsVal.Value); 
			set {
				_beams = value;
				BeamsVal = value?.ToNumber(); 
			}
		}
        [Column(nameof(Beams))]
		public uint? BeamsVal { get; set; }
		[ApiDocs("[DB] How long the entire chord/lyric lasts, in beat numbers")]
		[Observable]
        public long BeatDuration {
            // Returns the shortest duration among the non-grace notes, or 0 when there are none.
            // For example, main notes of 1000 and 500 give 500, and a mark holding only grace
            // notes gives 0.
            get {
                var ln = 
                    Notes
                        .Where(n => !NoteFlags.IsGraceNote(n.Flags))
                        .ToList();
                return !ln.Any() ? 0 :
                    ln.Min(n => n.BeatDuration);
            }
        }
		[ApiDocs("[CALC] the pitches of notes, for use by the Chord interface")]
		[JsonIgnore, NotMapped, InputIgnore]
        public List<NotePitch> NotePitches => 
		    PlayedNotes.Select(n => n.Pitch).ToList();

		[JsonIgnore, InputIgnore, Observable]
        public int NoteCount => 
            Notes.Count;

		[OutputIgnore]
		public MarkFlag Flags { get; set; }
		[NotMapped]
		public ulong FlagVal { get => (ulong)Flags; set => Flags = (MarkFlag)value; }
        internal bool HasStem => 
			Notes.Any(n => n.Flags.HasFlag(NoteFlag.StemDown) ||
				n.Flags.HasFlag(NoteFlag.StemUp));
		// A beam chain's direction takes precedence. Otherwise the majority of stems decides, and
		// a tie counts as stem up.
		internal bool IsStemDown => 
            BeamChain?.IsStemDown ?? 
            CountStems(NoteFlag.StemDown) > CountStems(NoteFlag.StemUp);

        // Grace notes are counted only when the mark has no main note. For example, two grace
        // notes with stems up and one main note with a stem down count 0 up and 1 down.
        int CountStems(NoteFlag stem) {
            var main = Notes.Any(n0 => !NoteFlags.IsGraceNote(n0.Flags));
            return Notes.Count(n => 
                (!main || !NoteFlags.IsGraceNote(n.Flags)) &&
                    n.Flags.HasFlag(stem));
        }

		[NotMapped, OutputIgnore]
		public MusicClef? Clef {
            // Converts ClefVal to a MusicClef lazily and caches it, in the same way as Beams.
            get => _clef ??= ClefVal.HasValue ? 
                new MusicClef(ClefVal.Value) : null;
            set {
                _clef = value;
                ClefVal = value?.Value;
            }
        }
        MusicClef _clef;
        [Column(nameof(Clef))]
		public int? ClefVal { get; set; }

		[OutputIgnore, DefaultValue(DynamicSymbol.None)]
        public DynamicSymbol Dynamics { get; set; }
		[NotMapped]
		public uint DynamicsVal { get => (uint)Dynamics; set => Dynamics = (DynamicSymbol)value; }

		// After the base creates the child, a Note gets this mark's keys and navigations, so it is
		// tied to this mark.
		public override TData CreateChildModelId<TData, TChildKey>(TChildKey id) {
			var data = base.CreateChildModelId<TData, TChildKey>(id);
			if( data is Note nd )
				AssignParent(nd);
			return data;
        }

		public List<Note> Notes { get; set; } = new List<Note>();

		internal void AssignParents() {
			foreach (var no in Notes)
				AssignParent(no);
		}
		internal bool HasArticulation(ArticulationSymbol a) => 
			Notes.Any(n => n.Articulation.HasFlag(a));

		internal bool HasOrnament(OrnamentType a) => 
			Notes.Any(n => n.Ornaments.Any(o => o.Type == a));

		// Copies each level of this mark's composite key (mark, measure, staff, score part, score)
		// with its navigation into the child. The values are copied at call time, so this mark's
		// keys must already be set.
		private void AssignParent(IMarkChild m) {
			m.Mark = this;
			m.MarkId = Id;
			m.MarkVoice = Voice;
			m.MarkMeasure = Measure;
			m.MarkMeasureId = MeasureId;
			m.MarkMeasureStaff = MeasureStaff;
			m.MarkMeasureStaffId = MeasureStaffId;
			m.MarkMeasureStaffScorePart = MeasureStaffScorePart;
			m.MarkMeasureStaffScorePartId = MeasureStaffScorePartId;
			m.MarkMeasureStaffScorePartScore = MeasureStaffScorePartScore;
			m.MarkMeasureStaffScorePartScoreId = MeasureStaffScorePartScoreId;
		}

        public bool IsPrimaryMelody => 
			MeasureStaffScorePart.MelodyVoices.FirstOrDefault() == Voice;

		public bool IsMelody =>
			MeasureStaffScorePart.MelodyVoices.Contains(Voice);

		[NotMapped, JsonIgnore]
		public List<INote> MarkNotes => Notes.Cast<INote>().ToList();
        // Combines Id and voice, e.g. Id 480 in voice 2 gives "480-2".
        public override string GetChildId() => $"{Id}-{Voice}";

        // The note count is written first, then the notes in sorted order, so the same notes in
        // any list order give the same signature.
        internal void WriteSignature(ref PlayableSignatureWriter writer) {
            writer.Add(Notes.Count);
            foreach (var n in SignatureNotes())
                n.WriteSignature(ref writer);
        }
        // Notes without a pitch sort first, at -1. Ties are broken by duration and then by flag
        // value.
        IEnumerable<Note> SignatureNotes() =>
			Notes.OrderBy(n => n.Pitch?.ToSemitoneNumber() ?? -1)
				.ThenBy(n => n.BeatDuration)
				.ThenBy(n => n.FlagVal);
        internal uint GetPlayableHash() {
            var w = PlayableSignatureWriter.Create();
            WriteSignature(ref w);
            return w.Value;
        }

        internal bool HasNote => 
            Notes.Any(n => !n.Flags.HasFlag(NoteFlag.Rest));
		internal bool HasRest => 
            Notes.Any(n => n.Flags.HasFlag(NoteFlag.Rest));
        internal bool IsEmpty => 
            Notes.Count == 0;

        // "N" if any non-rest note exists, "R" if the mark holds only rests, and "M" if it is
        // empty.
        string GetTypeName() => 
            HasNote ? "N" : 
                HasRest ? "R" : "M";

		public override string ToString() => 
            $"{GetTypeName()} {this.GetBeatRange()} M{MeasureId} {string.Join(",", Notes.Select(n => n.NoteName))}";
    }
}
