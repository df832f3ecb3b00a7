/*
 * Models one measure of a staff within a score part, keyed by its own Id plus the staff, part and
 * score IDs, and holds an ordered list of marks. Its timing comes from two sources: the tempo
 * looked up from the score part at the measure's start beat, and the end beat of the
 * furthest-reaching note. Bar styles are stored as one packed number with typed views.
 * AssignParents copies the measure's key chain into every mark and then groups the marks into beam
 * chains per voice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;


namespace Veldetro.Core.Songs.Scores {
    [Table("ScoreMeasures")] [ApiKey(nameof(Id),
        new[] {
            nameof(StaffId),
            nameof(StaffScorePartId),
            nameof(StaffScorePartScoreId)
        })]
    public class Measure : ScoreBase, IBeatSpan, IBeatNumber, IBeatDuration {
        private MeasureBarStyles _barStyles;

        public override long Id { get; set; }

        [ApiFormat(Full)] public long StaffId { get; set; }
        [JsonIgnore] public Staff Staff { get; set; }

        [Column("ScorePartId")] [ApiFormat(Full), MaxLength(16)] public string StaffScorePartId { get; set; }
        [JsonIgnore] public ScorePart StaffScorePart { get; set; }
        [JsonIgnore] public ScorePart PracticeScorePart => StaffScorePart;

        [ApiDocs("[DB] topmost score ID")]
        [Column("ScoreId")] [MaxLength(128)] [ApiFormat(Full)] public string StaffScorePartScoreId { get; set; }
        [JsonIgnore] public Score StaffScorePartScore { get; set; }

        public List<Mark> Marks { get; set; } = new List<Mark>();

        // This is the span from the measure start to the latest note end. A measure starting at
        // beat 100 whose notes end at 140 and 160 gives 60, and a measure with no notes gives 0.
        [JsonIgnore] public long NoteBeatDuration => GetEndBeatNumber() - BeatNumber;

        private long GetEndBeatNumber() {
            var notes = Marks.SelectMany(m => m.Notes).ToList();
            if (!notes.Any()) {
                return BeatNumber;
            }

            return notes.Max(n => SongBeatSpans.GetBeatEndNumber(n));
        }

        // Tempo is looked up from the score part at the measure's start beat, and so are
        // TimeSignature, IsFull and the non-pickup BeatDuration; StaffScorePart must be set before
        // any of them is read.
        [OutputIgnore] public ScoreTempo Tempo => StaffScorePart.GetTempo(BeatNumber);

        [OutputIgnore] public TimeSignature TimeSignature => Tempo.TimeSignature;

        internal bool IsFull => NoteBeatDuration >= Tempo.MeasureBeatDuration;

        [ApiDocs("Get all versions of song")]
        [ApiFormat(Score)]
        public Task<Mark[]> GetMarks() => ResolveArray<Mark>(GetScoreUuid(), nameof(Marks), nameof(ParentUuid));

        [JsonIgnore] public KeySignature KeySignature => StaffScorePart.GetKeySignature(BeatNumber);

        // Hash of the marks' signature, raised to at least 1 so that a zero hash still yields a
        // positive index.
        [JsonIgnore] public long PlayableIndex => Math.Max(GetPlayableHash(), 1);

        [JsonIgnore] public string PlayableHeading => $"Measure {Id + 1}";

        [JsonIgnore] public MeasureRange MeasureRange => new MeasureRange(Id);

        [JsonIgnore] public short Popularity => 0;

        [JsonIgnore] public short Difficulty => 0;

        [ApiDocs("[DB] The numeric timestamp of this event within the entire song")]
        public long BeatNumber { get; set; }

        [InputIgnore]
        [ApiDocs("[CALC] How long JUST the measure lasts (any notes going after are not considered)")]
        [JsonIgnore] public long BeatDuration => Flags.HasFlag(MeasureFlag.Pickup) || Flags.HasFlag(MeasureFlag.Overflow) ? NoteBeatDuration : Tempo.MeasureBeatDuration;

        [OutputIgnore, DefaultValue(MeasureBarStyle.Light), NotMapped]
        public MeasureBarStyle BarStyleRight {
            get => BarStyles.Right;
            set => BarStyles = new MeasureBarStyles(BarStyleLeft, BarStyleMiddle, value);
        }

        [OutputIgnore, DefaultValue(MeasureBarStyle.None), NotMapped]
        public MeasureBarStyle BarStyleMiddle {
            get => BarStyles.Middle;
            set => BarStyles = new MeasureBarStyles(BarStyleLeft, value, BarStyleRight);
        }

        [OutputIgnore, DefaultValue(MeasureBarStyle.None), NotMapped]
        public MeasureBarStyle BarStyleLeft {
            get => BarStyles.Left;
            set => BarStyles = new MeasureBarStyles(value, BarStyleMiddle, BarStyleRight);
        }

        [DefaultValue(MeasureBarStyle.Light)]
        public ulong Bars { get; set; } = 1;

        [NotMapped, OutputIgnore] public MeasureBarStyles BarStyles {
            get => _barStyles ?? (_barStyles = new MeasureBarStyles(Bars));
            private set {
                _barStyles = value;
                Bars       = value.Value;
            }
        }

        [ApiDocs("If explicitly provided (otherwise auto-calculated)")]
        public MusicClef Clef => Marks.FirstOrDefault()?.BeatNumber == BeatNumber ? Marks.FirstOrDefault()?.Clef : null;

        internal bool ShouldSegmentAfter => BarStyleRight.IsSegmentBreak();

        internal bool ShouldSegmentBefore => BarStyleLeft.IsSegmentBreak();

        // Yields zero, one or two beats where the score splits into segments: the measure start if
        // its left bar breaks a segment, then the measure end if its right bar does.
        internal List<long> GetSegmentBeats() {
            var beats = new List<long>();
            if (ShouldSegmentBefore) {
                beats.Add(BeatNumber);
            }

            if (ShouldSegmentAfter) {
                beats.Add(SongBeatSpans.GetBeatEndNumber(this));
            }

            return beats;
        }

        [OutputIgnore, JsonIgnore] public MeasureFlag Flags { get; set; }
        // Numeric view of Flags; Flags itself is left out of JSON, so serialized data carries the
        // flags through this value.
        [NotMapped] public uint FlagVal {
            get => (uint) Flags;
            set => Flags = (MeasureFlag) value;
        }

        internal List<BeamChain> BeamChains { get; set; } = new List<BeamChain>();
        internal readonly Dictionary<ushort, BeamChain> PendingBeamChains = new Dictionary<ushort, BeamChain>();

        private long NextBeatNumber => Marks.Any() ? SongBeatSpans.GetBeatEndNumber(Marks.Last()) : BeatNumber;

        public override TData CreateChildModelId<TData,
            TChildKey>(TChildKey id) {
            var model = base.CreateChildModelId<TData, TChildKey>(id);
            if (model is Mark data) {
                AssignMarkParent(data);
            }

            return model;
        }

        // The chain is kept only if its own FinalizeChain reports true; either way the voice gets
        // a fresh empty pending chain, so later marks start a new chain.
        private BeamChain FinalizeChain(BeamChain beamChain) {
            if (beamChain.FinalizeChain()) {
                BeamChains.Add(beamChain);
            }

            return PendingBeamChains[beamChain.Voice] = new BeamChain(beamChain.Voice);
        }

        private void CreateBeamChains() {
            // Marks are walked in list order. A mark with no beam data and no note is passed over
            // while its voice's open chain ends on a mark whose beams say the chain continues. Any
            // other mark without beam data closes the open chain and becomes a one-mark chain. A
            // beamed mark joins the open chain and closes it unless IsEndOfChain is false.
            foreach (var mark in Marks) {
                BeamChain beamChain;
                if (mark.Beams == null &&
                    !mark.HasNote &&
                    PendingBeamChains.TryGetValue(mark.Voice, out beamChain) &&
                    beamChain.Marks.LastOrDefault()?.Beams?.IsEndOfChain is false) {
                    continue;
                }
                
                if (mark.Beams == null && PendingBeamChains.TryGetValue(mark.Voice, out var prev)) {
                    FinalizeChain(prev);
                }

                if (!PendingBeamChains.TryGetValue(mark.Voice, out var curr)) {
                    PendingBeamChains[mark.Voice] = curr = new BeamChain(mark.Voice);
                }

                curr.Marks.Add(mark);
                if (mark.Beams?.IsEndOfChain != false) {
                    FinalizeChain(curr);
                }
            }

            // Chains still open after the loop are closed here; the list copy is needed because
            // FinalizeChain writes into the dictionary being read.
            foreach (var chain in PendingBeamChains.Values.ToList()) {
                FinalizeChain(chain);
            }

            PendingBeamChains.Clear();
        }

        internal void AssignParents() {
            foreach (var data in Marks) {
                AssignMarkParent(data);
                data.AssignParents();
            }

            CreateBeamChains();
        }

        private void AssignMarkParent(Mark m) {
            m.Measure                            = this;
            m.MeasureId                          = Id;
            m.MeasureStaff                       = Staff;
            m.MeasureStaffId                     = StaffId;
            m.MeasureStaffScorePart              = StaffScorePart;
            m.MeasureStaffScorePartId            = StaffScorePartId;
            m.MeasureStaffScorePartScore         = StaffScorePartScore;
            m.MeasureStaffScorePartScoreId       = StaffScorePartScoreId;

        }

        internal void WriteSignature(ref PlayableSignatureWriter writer) {
            // The mark count goes in first, then the marks sorted by beat, staff and voice, so the
            // hash doesn't depend on the order of the Marks list.
            writer.Add(Marks.Count);
            foreach (var note in Marks.OrderBy(m => m.BeatNumber).ThenBy(m => m.MeasureStaffId).ThenBy(m => m.Voice)) {
                note.WriteSignature(ref writer);
            }
        }

        internal uint GetPlayableHash() {
            var writer = PlayableSignatureWriter.Create();
            WriteSignature(ref writer);
            return writer.Value;
        }

        public override string GetParentUuid() => $"{StaffId}-{StaffScorePartId}-{StaffScorePartScoreId}";

        public override string ToString() => $"M#{Id}{SongBeatSpans.GetBeatRange(this)}S#{StaffId}";
    }
}
