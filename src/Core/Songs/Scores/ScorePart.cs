using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;
using Veldetro.Core.Files;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;
using Veldetro.Core.WebPages;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores
{
    /// <summary>
    /// One instrument's part of a score: its staves, the tempo and key changes, the spans over the
    /// music and the segments it is practised in. Voices 1 to 4 are the right hand (melody), 5 to
    /// 8 the left (bass), unless MelodyVoicesStr names the melody voices.
    /// </summary>
    [Table("ScoreParts")]
    [ApiKey(nameof(Id), nameof(ScoreId))]
    public class ScorePart : ScoreBase<string>, IAmPlayable, IBeatToTime, IScoreComponent
    {
        public const ushort MaxMelodyVoice = 4;

        [MaxLength(16)] public override string Id { get; set; }

        [JsonIgnore] public ScorePart PracticeScorePart => this;

        [JsonIgnore] public long PlayableIndex => 0;

        [JsonIgnore] public string PlayableId => PlayableIdentifier.GetPlayableUuid(ScoreId, Id);

        [JsonIgnore] public string PlayableHeading => Name;

        [MaxLength(128)] [ApiFormat(nameof(MarkFormat.Full))] public string ScoreId { get; set; }
        [JsonIgnore] public Score Score { get; set; }

        [MaxLength(64)] public string Name { get; set; }

        public bool IsImprovSolo { get; set; }

        public InstrumentType Instrument { get; set; }

        public short Popularity { get; set; }

        public short Difficulty { get; set; }

        public List<Staff> Staves { get; set; } = new List<Staff>();

        [ApiDocs("Get the staves of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<Staff[]> GetStaves() => ResolveArray<Staff>(GetScoreUuid(), nameof(Staves), nameof(ParentUuid));

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public List<UserScoreHistory> History { get; set; } = new List<UserScoreHistory>();

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public Staff PrimaryStaff => Staves.FirstOrDefault();

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public Staff SecondaryStaff => Staves.Skip(1).FirstOrDefault();

        /// <summary>
        /// From beat 0 to the end of the longest staff.
        /// </summary>
        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public long BeatDuration => Staves.Any() ? Staves.Max(s => s.GetBeatEndNumber()) - BeatNumber : 0;

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public long BeatNumber { get; set; }

        public List<ScoreSegment> Segments { get; set; } = new List<ScoreSegment>();

        [ApiDocs("Get the segments of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<ScoreSegment[]> GetSegments() => ResolveArray<ScoreSegment>(GetScoreUuid(), nameof(Segments), nameof(ParentUuid));

        [MaxLength(255)] [ApiFormat(nameof(MarkFormat.Full))] public string TrainingPlanId { get; set; }
        [ApiFormat(nameof(MarkFormat.Score))] public ScorePartTrainingPlan TrainingPlan { get; set; }

        [ApiDocs("Get the training plan of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<ScorePartTrainingPlan> GetTrainingPlan() => ResolveLocalId<ScorePartTrainingPlan>(nameof(TrainingPlan)).Optional();

        [MaxLength(255)] public string CoverImageFileId { get; set; }
        [ApiFormat(nameof(MarkFormat.Score))] public DataFile CoverImageFile { get; set; }

        [ApiDocs("Get the cover image of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<DataFile> GetCoverImageFile() => ResolveLocalId<DataFile>(nameof(CoverImageFile)).Optional();

        [MaxLength(255)] [ApiFormat(nameof(MarkFormat.Full))] public string PageId { get; set; }
        [ApiFormat(nameof(MarkFormat.Full))] public WebPageContent Page { get; set; }

        [ApiDocs("Get the web page of the part")]
        [ApiFormat(nameof(MarkFormat.Full))]
        public Task<WebPageContent> GetPage() => ResolveLocalId<WebPageContent>(nameof(Page)).Optional();

        /// <summary>
        /// The packed intro levels (SkillLevels.PackIntroductionLevels); null means the default
        /// intros.
        /// </summary>
        public int? IntroLevelsVal { get; set; }

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public SkillLevel[] IntroLevels
        {
            get => SkillLevels.UnpackIntroductionLevels(IntroLevelsVal ?? SkillLevels.PackIntroductionLevels(SkillLevels.DefaultIntros));
            set => IntroLevelsVal = SkillLevels.PackIntroductionLevels(value);
        }

        /// <summary>
        /// The intro levels this part offers followed by every level past the intros.
        /// </summary>
        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public SkillLevel[] AllowedLevels => SkillLevels.Ladder.Where(l => !l.IsIntroduction() || l == SkillLevel.TotalBeginner || IntroLevels.Contains(l)).ToArray();

        [MaxLength(64)] [InputIgnore, OutputIgnore] public string MelodyVoicesStr { get; set; }

        [NotMapped, InputIgnore]
        public List<ushort> MelodyVoices
        {
            get => string.IsNullOrWhiteSpace(MelodyVoicesStr)
                ? AllVoices.Where(v => v <= MaxMelodyVoice).ToList()
                : MelodyVoicesStr.Split(',').Select(v => ushort.TryParse(v.Trim(), out var r) ? r : (ushort) 0).Where(v => v > 0).ToList();
            set => MelodyVoicesStr = value == null || !value.Any() ? null : string.Join(",", value);
        }

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public List<ushort> AllVoices => Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).Select(m => m.Voice).Distinct().OrderBy(v => v).ToList();

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public List<ushort> BassVoices => AllVoices.Except(MelodyVoices).ToList();

        public List<ushort> GetAllowedVoices(SkillLevel level) =>
            level.IsMelodyOnly() ? MelodyVoices : level.IsBassOnly() ? BassVoices : AllVoices;

        /// <summary>
        /// The on-screen keyboard suits one hand at a time: a melody or bass level, or a part
        /// with no bass voice at all.
        /// </summary>
        public bool AdmitsVirtualKeyboard(SkillLevel level) =>
            level.IsMelodyOnly() || level.IsBassOnly() || !BassVoices.Any();

        public List<ScorePartSpan> Spans { get; set; } = new List<ScorePartSpan>();

        [ApiDocs("Get the spans of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<ScorePartSpan[]> GetSpans() => ResolveArray<ScorePartSpan>(GetScoreUuid(), nameof(Spans), nameof(ParentUuid));

        public List<ScorePartChange> Changes { get; set; } = new List<ScorePartChange>();

        [NotMapped, InputIgnore]
        public List<ScoreTempo> Tempos
        {
            get => Changes.OfType<ScoreTempo>().OrderBy(t => t.BeatNumber).ToList();
            set => Changes = Changes.Where(c => c is not ScoreTempo).Concat(value ?? new List<ScoreTempo>()).ToList();
        }

        [ApiDocs("Get the tempo changes of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<ScoreTempo[]> GetTempos() => Task.FromResult(Tempos.ToArray());

        [NotMapped, InputIgnore, OutputIgnore]
        public List<ScoreKey> Keys
        {
            get => Changes.OfType<ScoreKey>().OrderBy(k => k.BeatNumber).ToList();
            set => Changes = Changes.Where(c => c is not ScoreKey).Concat(value ?? new List<ScoreKey>()).ToList();
        }

        [ApiDocs("Get the key changes of the part")]
        [ApiFormat(nameof(MarkFormat.Score))]
        public Task<ScoreKey[]> GetKeys() => Task.FromResult(Keys.ToArray());

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public List<KeySignature> PracticeKeySignatures => GetKeySignatures(this.GetBeatRange());

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public int ChunkCount => Segments.Sum(s => s.ChunkCount);

        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public MeasureRange MeasureRange => new MeasureRange(0, Math.Max(0, (PrimaryStaff?.Measures.Count ?? 0) - 1));

        /// <summary>
        /// The part itself, then its segments, then their chunks.
        /// </summary>
        [NotMapped, InputIgnore, OutputIgnore, JsonIgnore]
        public IEnumerable<IAmPlayable> AllPlayables =>
            new IAmPlayable[] { this }.Concat(Segments).Concat(Segments.SelectMany(s => s.Chunks));

        public override string GetParentUuid() => ScoreId;

        public override string GetChildId() => Id ?? throw new NullReferenceException(nameof(Id));

        public ScoreTempo GetTempo(long beat) => this.GetTempoAtBeatNumber(beat);

        /// <summary>
        /// Seconds the range takes to play, cut off at the end of the part.
        /// </summary>
        public decimal GetTimeDuration(BeatRange range)
        {
            var end = Math.Min(range.GetBeatEndNumber(), BeatNumber + BeatDuration);
            return end <= range.BeatNumber ? 0 : this.GetTimeOfBeatNumber(end) - this.GetTimeOfBeatNumber(range.BeatNumber);
        }

        /// <summary>
        /// The name written before the part's first system; null when it has none.
        /// </summary>
        public string DisplayName() => string.IsNullOrWhiteSpace(Name) ? null : Name;

        /// <summary>
        /// The key in force at the beat; C major before any key is set.
        /// </summary>
        public KeySignature GetKeySignature(long beat) =>
            (Keys.LastOrDefault(k => k.BeatNumber <= beat) ?? Keys.FirstOrDefault())?.KeySignature ?? new KeySignature();

        /// <summary>
        /// Every key in force somewhere in the range, in order, without repeats.
        /// </summary>
        public List<KeySignature> GetKeySignatures(BeatRange range)
        {
            var keys = new List<KeySignature> { GetKeySignature(range.BeatNumber) };
            foreach (var key in Keys.Where(k => k.BeatNumber > range.BeatNumber && k.BeatNumber < range.GetBeatEndNumber()))
            {
                if (!keys.Any(k => k.IsSameKey(key.KeySignature)))
                    keys.Add(key.KeySignature);
            }

            return keys;
        }

        public ScoreKey SetKeySignature(long beat, KeySignature key)
        {
            var change = Keys.FirstOrDefault(k => k.BeatNumber == beat) ?? AddChange<ScoreKey>(beat);
            change.KeySignature = key;
            return change;
        }

        /// <summary>
        /// The tempo starting at the beat; a new one takes over everything from the tempo in force
        /// there, so setting only the bpm keeps the meter, divisions and swing.
        /// </summary>
        private ScoreTempo EnsureTempo(long beat)
        {
            var existing = Tempos.FirstOrDefault(t => t.BeatNumber == beat);
            if (existing != null)
                return existing;
            var previous = Tempos.LastOrDefault(t => t.BeatNumber < beat);
            var tempo = AddChange<ScoreTempo>(beat);
            if (previous != null)
                CopyTempo(previous, tempo);
            return tempo;
        }

        private static void CopyTempo(ScoreTempo from, ScoreTempo to)
        {
            to.Bpm = from.Bpm;
            to.Qpb = from.Qpb;
            to.Divisions = from.Divisions;
            to.TimeSig = from.TimeSig;
            to.SwingDelay = from.SwingDelay;
        }

        public ScoreTempo SetBpm(long beat, double bpm, double? qpb = null)
        {
            var tempo = EnsureTempo(beat);
            tempo.Bpm = bpm;
            if (qpb is > 0) tempo.Qpb = qpb.Value;
            return tempo;
        }

        public ScoreTempo SetDivisions(long beat, long divisions)
        {
            var tempo = EnsureTempo(beat);
            tempo.Divisions = divisions;
            return tempo;
        }

        public ScoreTempo SetTimeSignature(long beat, TimeSignature time)
        {
            var tempo = EnsureTempo(beat);
            tempo.TimeSignature = time;
            return tempo;
        }

        /// <summary>
        /// Copies a tempo (from another part) to the same beat of this part.
        /// </summary>
        public ScoreTempo SetTempo(ScoreTempo other)
        {
            var tempo = EnsureTempo(other.BeatNumber);
            CopyTempo(other, tempo);
            tempo.BeatDuration = other.BeatDuration;
            return tempo;
        }

        private TChange AddChange<TChange>(long beat) where TChange : ScorePartChange, new()
        {
            var change = CreateChildModelId<TChange, long>(Changes.Any() ? Changes.Max(c => c.Id) + 1 : 0);
            change.BeatNumber = beat;
            change.Discriminator = typeof(TChange).Name;
            Changes.Add(change);
            return change;
        }

        /// <summary>
        /// A new span of the type at the beat, on the given staves (none: the whole part).
        /// </summary>
        public TSpan AddSpanType<TSpan>(long beat, params long[] staffIds) where TSpan : ScorePartSpan, new()
        {
            var span = CreateChildModelId<TSpan, long>(Spans.Count);
            span.Discriminator = typeof(TSpan).Name;
            span.BeatNumber = beat;
            span.StaffIds = staffIds.Select(s => (ushort) s).ToList();
            Spans.Add(span);
            return span;
        }

        /// <summary>
        /// The span of the type starting at the beat, added if there is none.
        /// </summary>
        public TSpan EnsureSpanType<TSpan>(long beat) where TSpan : ScorePartSpan, new() =>
            GetSpansOnBeat<TSpan>(beat).FirstOrDefault() ?? AddSpanType<TSpan>(beat);

        public List<TSpan> GetSpansOnBeat<TSpan>(long beat) where TSpan : ScorePartSpan =>
            Spans.OfType<TSpan>().Where(s => s.BeatNumber == beat).ToList();

        public List<TSpan> GetSpansOfType<TSpan>() where TSpan : ScorePartSpan =>
            Spans.OfType<TSpan>().OrderBy(s => s.BeatNumber).ToList();

        public IEnumerable<TSpan> GetSpansContainingBeat<TSpan>(long beat) where TSpan : ScorePartSpan =>
            GetSpansOfType<TSpan>().Where(s => s.ContainsBeatNumber(beat));

        /// <summary>
        /// Whether the part's notes are loaded: some staff has a measure with marks.
        /// </summary>
        public bool HasPlayableGraph() => Staves.Any(s => s.Measures.Any(m => m.Marks.Any()));

        public override TData CreateChildModelId<TData, TChildKey>(TChildKey id)
        {
            var model = base.CreateChildModelId<TData, TChildKey>(id);
            if (model is ScorePartChild child)
            {
                child.AssignPart(this);
            }

            return model;
        }

        public void AssignParents()
        {
            foreach (var child in Staves.Cast<ScorePartChild>().Concat(Spans).Concat(Changes))
            {
                child.AssignPart(this);
            }

            foreach (var staff in Staves)
            {
                staff.AssignParents();
            }

            var allMarks = Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).ToList();
            foreach (var segment in Segments)
            {
                segment.ScorePart = this;
                segment.ScorePartId = Id;
                segment.ScorePartScore = Score;
                segment.ScorePartScoreId = ScoreId;
                segment.AssignParents(allMarks);
            }
        }

        /// <summary>
        /// Each tempo and key lasts until the next one of its kind, the last until the part ends.
        /// </summary>
        private void CloseChanges()
        {
            var end = BeatNumber + BeatDuration;
            foreach (var group in new IEnumerable<ScorePartChange>[] { Tempos, Keys })
            {
                var list = group.ToList();
                for (var i = 0; i < list.Count; i++)
                {
                    var until = i + 1 < list.Count ? list[i + 1].BeatNumber : Math.Max(end, list[i].BeatNumber);
                    list[i].BeatDuration = until - list[i].BeatNumber;
                }
            }
        }

        /// <summary>
        /// Run once the tempo, signatures, staves and segments are in place.
        /// </summary>
        public void FinalizeCreation()
        {
            AssignParents();
            CloseChanges();
            foreach (var segment in Segments)
            {
                segment.AssignPlayableHash();
            }
        }

        /// <summary>
        /// Cuts an imported part into the segments the import marked (one segment from the
        /// start when it marked none) and fills them, beat by beat, with the marks of all
        /// staves.
        /// </summary>
        public void FinalizeImport(ScoreImport import)
        {
            AssignParents();
            Segments.Clear();
            var beats = import.SegmentBeats.Where(b => b > 0 && b < BeatDuration).Distinct().OrderBy(b => b).Prepend(0L).ToList();
            foreach (var beat in beats)
            {
                var segment = ScoreSegment.ForScorePart(this);
                segment.BeatNumber = beat;
                var evt = import.GetSegment(beat);
                if (evt?.Section is { } section) segment.Section = section;
                if (evt?.Difficulty is { } difficulty) segment.Difficulty = difficulty;
                if (evt?.Heading != null) segment.Heading = evt.Heading;
                Segments.Add(segment);
            }

            var marksByBeat = Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).GroupBy(m => m.BeatNumber).OrderBy(g => g.Key);
            foreach (var marks in marksByBeat)
            {
                var segment = Segments.Last(s => s.BeatNumber <= marks.Key);
                segment.AddMarks(import, marks.ToArray());
            }

            for (var i = 0; i < Segments.Count; i++)
            {
                var end = i + 1 < Segments.Count ? Segments[i + 1].BeatNumber : BeatNumber + BeatDuration;
                if (Segments[i].Chunks.Any()) Segments[i].SetEndBeat(end);
                else Segments[i].BeatDuration = end - Segments[i].BeatNumber;
            }

            import.SegmentCount = Segments.Count;
            FinalizeCreation();
        }

        /// <summary>
        /// Checks every staff's measures run in beat order and every segment is sound; problems
        /// are logged and all of them are checked.
        /// </summary>
        public bool Validate()
        {
            var valid = true;
            foreach (var staff in Staves)
            {
                for (var i = 1; i < staff.Measures.Count; i++)
                {
                    if (staff.Measures[i].BeatNumber < staff.Measures[i - 1].BeatNumber)
                    {
                        ZContexts.Warning(Log, "[PART] {part} staff {staff} measure {measure} starts before the one ahead of it", Id, staff.Id, staff.Measures[i].Id);
                        valid = false;
                    }
                }
            }

            foreach (var segment in Segments)
            {
                if (!segment.Validate())
                    valid = false;
            }

            return valid;
        }

        public override string ToString() => $"<ScorePart#{Id} {Name} {Instrument} {Staves.Count} staves {this.GetBeatRange()} />";
    }
}
