/*
 * Holds the settings for one graded pass over part of a score: the beat and measure window, skill
 * level, speed, voices, focus and attempt counters. ForPlayable builds a full-window instance with
 * Playable set, and LoadPlayable sets Playable on an existing one; members that read Playable,
 * such as WithSkillLevel, IsEntirePlayable, WithBeatRange and CloneForDrillDown, need it set
 * first. Clone derives siblings that share Playable, skill, speed and voices but take a new window
 * and a new child id. CloneForDrillDown builds on Clone to narrow grading to one drill-down and
 * may attach ResumeOptions to continue past it. The BeatRange and MeasureRange objects are cached
 * and dropped whenever a start or stop value changes.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Playables;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

[Table("GradingOptions")]
public class GradingOptions : ModelId, IScoreTimeRange {
    [MaxLength(255)]
    public string PlayableId { get; set; }
    

    [ApiDocs("[DB] the first beat to be graded")]
    [Observable]
    public long BeatStart {
        get {
            return this._beatStart;
        }
        set {
            // Only a real change drops the cached range, so the next BeatRange read rebuilds it
            // from the new bounds instead of returning the old window.
            if (this._beatStart != value) {
                this._beatRange = null;
            }
            this._beatStart = value;
        }
    }

    long _beatStart;

    [ApiDocs("[DB] the last beat to be graded")]
    [Observable]
    public long BeatStop {
        get {
            return this._beatStop;
        }
        set {
            if (this._beatStop != value) {
                this._beatRange = null;
            }
            this._beatStop = value;
        }
    }

    /// <summary>
    /// Defaults to long.MaxValue, so a fresh instance's window has no upper beat bound until one is
    /// set.
    /// </summary>
    long _beatStop = long.MaxValue;

    [NotMapped]
    [System.Text.Json.Serialization.JsonIgnore]
    public BeatRange BeatRange {
        get {
            // Built on first read and reused until BeatStart or BeatStop changes.
            return this._beatRange ??= new BeatRange(
                this.BeatStart,
                this.BeatStop);
        }
    }

    BeatRange _beatRange;


    [ApiDocs("[DB] the first measure to be graded")]
    [Observable]
    public long MeasureStart {
        get {
            return this._measureStart;
        }
        set {
            if (this._measureStart != value) {
                this._measureRange = null;
            }
            this._measureStart = value;
        }
    }

    long _measureStart;

    [ApiDocs("[DB] the last measure to be graded")]
    [Observable]
    public long MeasureStop {
        get {
            return this._measureStop;
        }
        set {
            if (this._measureStop != value) {
                this._measureRange = null;
            }
            this._measureStop = value;
        }
    }

    /// <summary>
    /// Like BeatStop, the default leaves the measure window open-ended.
    /// </summary>
    long _measureStop = long.MaxValue;

    [NotMapped]
    [System.Text.Json.Serialization.JsonIgnore]
    public MeasureRange MeasureRange {
        get {
            return this._measureRange ??= new MeasureRange(
                this.MeasureStart,
                this.MeasureStop);
        }
    }

    MeasureRange _measureRange;

    /// <summary>
    /// Compares the SkillLevel enum values, so PlayBold and every level above it enable repeat
    /// drill-downs.
    /// </summary>
    internal bool UseRepeatDrillDowns => this.Skill >= SkillLevel.PlayBold;

    /// <summary>
    /// Reads Playable, so it needs LoadPlayable or ForPlayable first; a playable with one chunk
    /// gets no trailing-chunk drill-downs.
    /// </summary>
    internal bool UseTrailingChunkDrillDowns => this.UseRepeatDrillDowns && this.Playable.ChunkCount > 1;

    [ApiDocs("Percentage where 0 is wait for me mode, and 100 is full speed at the score BPM")]
    [Observable]
    public int Speed { get; set; }

    /// <summary>
    /// Any Speed of zero or below counts as wait-for-me.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public bool WaitForMe => this.Speed <= 0;

    [System.Text.Json.Serialization.JsonIgnore]
    public bool IsImprov => this.Playable != null
        && this.Playable.PracticeScorePart.Score != null
        && this.Playable.PracticeScorePart.Score.Classification == SongClassification.Improv;

    [ApiDocs("[DB] if not none, then the items included in the focus")]
    [Observable]
    public SkillLevel Skill { get; set; }

    /// <summary>
    /// Returns the playable as a chunk only in MelodyIntro at wait-for-me speed; any other skill or
    /// speed gives null silently, and a non-chunk playable gives null with a logged warning.
    /// </summary>
    public ScoreChunk ChordleChunk {
        get {
            if (this.Skill != SkillLevel.MelodyIntro || !this.WaitForMe) {
                return null;
            }

            if (this.Playable is ScoreChunk chunk) {
                return chunk;
            }

            this.Log.Warning("[GRADING] skill is MelodyIntro for {type}", this.Playable.GetType().Name);
            return null;
        }
    }


    [ApiDocs("[DB] if not none, then the items included in the focus")]
    [Observable]
    [OutputIgnore]
    [NotMapped]
    public GradingGroup Focus {
        // Stored as an int in the Focus column through FocusVal, so flag combinations survive the
        // round trip.
        get { return (GradingGroup)this.FocusVal; }
        set { this.FocusVal = (int)value; }
    }

    [Column("Focus")]
    public int FocusVal { get; set; }

    [Column("MeasuredDimensions")]
    public int MeasuredDimensionsVal { get; set; }

    [NotMapped]
    [OutputIgnore]
    [InputIgnore]
    public GradedDimensions MeasuredDimensions {
        get => (GradedDimensions)this.MeasuredDimensionsVal;
        set => this.MeasuredDimensionsVal = (int)value;
    }
    public int RetryAttempt { get; set; }

    
    [ApiDocs("[DB] the zero-indexed attempt number, or null if not a drill-down")]
    [Observable]
    public int? DrillDownAttempt { get; set; }

    /// <summary>
    /// A drill-down attempt number takes precedence over the retry count. Example: DrillDownAttempt
    /// null and RetryAttempt 2 give index 2 and AttemptNumber 3.
    /// </summary>
    internal int AttemptIndex => this.DrillDownAttempt ?? this.RetryAttempt;

    internal int AttemptNumber => (this.DrillDownAttempt ?? this.RetryAttempt) + 1;

    /// <summary>
    /// A whole-playable pass that is not a drill-down shows the playable's heading; otherwise the
    /// text is the reason, or "Attempt" when the reason is null, plus the one-based number, e.g.
    /// "Attempt #1" for DrillDownAttempt 0.
    /// </summary>
    internal string GetAttemptText(string reason) =>
        this.IsEntirePlayable && this.DrillDownAttempt is not { }
            ? this.Playable.PlayableHeading
            : $"{reason ?? "Attempt"} #{this.AttemptNumber}";

    [NotMapped]
    public List<ushort> Voices {
        // Voices are persisted as a comma-separated string in VoicesStr; a null string unpacks as
        // empty.
        get => Packing.UnpackList<ushort>(this.VoicesStr ?? "", ",");
        set => this.VoicesStr = Packing.PackList(value, ",", true);
    }

    [Column("Voices")]
    [MaxLength(64)]
    public string VoicesStr { get; set; }

    /// <summary>
    /// Index 0 is the whole score part, as FindPlayable returns the part itself for it.
    /// </summary>
    public bool IsScorePart => this.DrillDownAttempt == null && this.PlayableIndex == 0;

    /// <summary>
    /// A positive index, which is a chunk, counts as entire by itself; for the score part or a
    /// segment, the window must cover the playable's first through last beat.
    /// </summary>
    public bool IsEntirePlayable => this.DrillDownAttempt == null
        && (this.PlayableIndex > 0
            || (this.BeatStart <= this.Playable.BeatNumber
                && this.BeatStop >= this.Playable.GetBeatEndNumber()));

    internal string SectionHeadingText => "";

    [ApiDocs("")]
    [Observable]
    public long PlayableIndex { get; set; }

    internal IAmPlayable Playable { get; private set; }

    const double kDiffMultDrillDown = 1.2d;
    const double kBaseDiffSegment = 1d;
    const double kBaseDiffScore = 1d;
    const double kBaseDiffChunk = 1d;

    /// <summary>
    /// The three base constants are equal, so the result is 1.2 for a drill-down and 1.0 otherwise,
    /// whatever the playable index.
    /// </summary>
    internal double DifficultyMult {
        get {
            return (this.DrillDownAttempt != null ? kDiffMultDrillDown : 1d)
                * (this.PlayableIndex == 0
                ? kBaseDiffScore
                : this.PlayableIndex < 0
                ? kBaseDiffSegment
                : kBaseDiffChunk)
                ;
        }
    }

    internal bool IsServerRecreation { get; set; }

    /// <summary>
    /// Example: Speed 75 gives 0.75; wait-for-me (Speed 0 or less) plays at the score tempo, 1.
    /// </summary>
    internal decimal TempoMultiplier => this.Speed > 0 ? this.Speed / 100m : 1;

    /// <summary>
    /// Accuracy and timing thresholds are always added; dynamics only when the skill level enables
    /// dynamics. All share this skill, focus and multiplier.
    /// </summary>
    internal List<DrillDownThreshold> GetDrillDownThresholds(double difficultyMult = 1) {
        var thresholds = new List<DrillDownThreshold>();
        thresholds.Add(
            new DrillDownThreshold(
                GradingGroup.Accuracy,
                this.Skill,
                this.Focus,
                difficultyMult));
        thresholds.Add(
            new DrillDownThreshold(
                GradingGroup.Timing,
                this.Skill,
                this.Focus,
                difficultyMult));
        if (SkillLevels.AreDynamicsEnabled(this.Skill)) {
            thresholds.Add(
                new DrillDownThreshold(
                    GradingGroup.Dynamics,
                    this.Skill,
                    this.Focus,
                    difficultyMult));
        }

        return thresholds;
    }

    /// <summary>
    /// Mutates this instance and returns it for chaining. Speed comes from the level's play speed,
    /// except that an improv score whose level would be wait-for-me gets 100. Voices start as the
    /// melody, bass or full voice set; first-voice-only levels then keep just the first melody and
    /// first bass voice. Throws if no voice remains.
    /// </summary>
    public GradingOptions WithSkillLevel(SkillLevel level) {
        this.Skill = level;
        this.Speed = this.IsImprov && SkillLevels.GetPlaySpeed(level) <= 0 ? 100 : SkillLevels.GetPlaySpeed(level);
        if (level.IsMelodyOnly()) {
            this.Voices = this.Playable.PracticeScorePart.MelodyVoices.ToList();
        }
        else if (level.IsBassOnly()) {
            this.Voices = this.Playable.PracticeScorePart.BassVoices.ToList();
        }
        else {
            this.Voices = this.Playable.PracticeScorePart.AllVoices.ToList();
        }

        if (level.IsFirstVoiceOnly()) {
            var filter = new List<ushort>();
            if (this.Playable.PracticeScorePart.MelodyVoices.Any()) {
                filter.Add(this.Playable.PracticeScorePart.MelodyVoices.First());
            }
            if (this.Playable.PracticeScorePart.BassVoices.Any()) {
                filter.Add(this.Playable.PracticeScorePart.BassVoices.First());
            }
            // Example: Voices {1, 2, 5} with first melody voice 1 and first bass voice 5 leaves
            // {1, 5}; a chosen set without either leaves none and hits the throw below.
            this.Voices = this.Voices.Where(filter.Contains).ToList();
        }

        if (!this.Voices.Any()) {
            throw new SystemException($"No voices for {level} among {string.Join<ushort>(", ", this.Playable.PracticeScorePart.AllVoices)}");
        }

        return this;
    }

    internal GradingOptions ResumeOptions { get; private set; } = null;

    internal DrillDown DrillDown { get; private set; } = null;
    internal long? LastDrillDownEndBeat { get; private set; } = null;
    internal bool IsDrillDownResume => this.LastDrillDownEndBeat != null;

    /// <summary>
    /// Clone keeps only the WarmUp focus flag, so the drill-down's focus group is merged on top of
    /// that.
    /// </summary>
    internal GradingOptions CloneForDrillDown(DrillDown dd) {
        var newOpts = this.Clone(this.Context, dd.BeatRange, dd.MeasureRange);
        newOpts.Focus |= dd.FocusGroup;
        newOpts.DrillDownAttempt = dd.RepeatIndex;
        newOpts.DrillDown = dd;

        // Clone copies this ResumeOptions, so a resume target is only built when none exists yet
        // and nested drill-downs keep the first one. It is skipped when the drill-down already
        // reaches the playable's last beat.
        if (newOpts.ResumeOptions == null && dd.BeatRange.Maximum < this.Playable.GetBeatEndNumber()) {
            // The resume window starts at the drill-down's first beat and runs to the playable's
            // end, and LastDrillDownEndBeat marks it as a resume through IsDrillDownResume.
            var resumeBr = new BeatRange(dd.BeatRange.Minimum, this.Playable.GetBeatEndNumber());
            var resumeMr = new MeasureRange(dd.MeasureRange.Minimum, this.Playable.MeasureRange.Maximum);
            newOpts.ResumeOptions = this.Clone(this.Context, resumeBr, resumeMr);
            newOpts.ResumeOptions.LastDrillDownEndBeat = dd.BeatRange.Maximum;
            // Cleared so the resume options do not carry a resume target of their own.
            newOpts.ResumeOptions.ResumeOptions = null;
        }

        return newOpts;
    }

    /// <summary>
    /// Null or 0 selects the part itself, a negative index a segment, and a positive index a chunk
    /// searched across all segments; no match gives null.
    /// </summary>
    internal static IAmPlayable FindPlayable(ScorePart part, long? playableIndex) {
        long index = playableIndex ?? 0;
        if (index == 0) {
            return part;
        }
        if (index < 0) {
            return part.Segments.FirstOrDefault(s => s.PlayableIndex == index);
        }

        return part.Segments.SelectMany(s => s.Chunks).FirstOrDefault(m => m.PlayableIndex == index);
    }

    internal IAmPlayable LoadPlayable(ScorePart part) {
        // Stores the found playable in Playable, and throws instead of returning null when the
        // index matches nothing.
        return this.Playable = FindPlayable(part, this.PlayableIndex) ?? throw new InvalidOperationException($"No playable {this.PlayableIndex} in {part.PlayableId}");
    }

    /// <summary>
    /// Returns a new clone and leaves this instance unchanged. The measure window is derived from
    /// the lowest and highest measure ids among the marks in the beat range across every staff; a
    /// range holding no marks throws.
    /// </summary>
    public GradingOptions WithBeatRange(BeatRange range) {
        var markings = this.Playable.PracticeScorePart.Staves
            .SelectMany(s => s.Measures)
            .SelectMany(m => m.Marks)
            .Where(ma => range.ContainsBeat(ma))
            .ToList();
        if (!markings.Any()) {
            throw new ArgumentException("No marks in range");
        }

        return this.Clone(this.Context, range, new MeasureRange(markings.Min(m=>m.MeasureId), markings.Max(m => m.MeasureId)));
    }

    public GradingOptions CloneOptions() {
        return this.Clone();
    }
    /// <summary>
    /// Omitted arguments fall back to this instance's context and windows. The last "~" segment of
    /// the id is replaced with a fresh six-character one, so clones are siblings under the same
    /// base. Attempt counters, DrillDown, LastDrillDownEndBeat, MeasuredDimensions and CountInBars
    /// are not copied and revert to their defaults.
    /// </summary>
    GradingOptions Clone(IZContext context = null, BeatRange range = null, MeasureRange measureRange = null) {
        context ??= this.Context;
        range ??= this.BeatRange;
        measureRange ??= this.MeasureRange;
        var (_, baseId) = RemoveLastChild(this.Id, "~");
        return new GradingOptions {
            Id = CreateChildId(baseId, GenerateId(6), "~"),
            Context = context,
            BeatStart = range.BeatNumber,
            BeatStop = range.GetBeatEndNumber(),
            MeasureStart = measureRange.Minimum,
            MeasureStop = measureRange.Maximum,
            Voices = this.Voices.ToList(),
            PlayableIndex = this.PlayableIndex,
            Playable = this.Playable,
            PlayableId = this.PlayableId,

            Skill = this.Skill,
            Speed = this.Speed,
            ResumeOptions = this.ResumeOptions,
            Focus = this.Focus.HasFlag(GradingGroup.WarmUp) ? GradingGroup.WarmUp : GradingGroup.None,
        };
    }

    [NotMapped]
    [System.Text.Json.Serialization.JsonIgnore]
    [InputIgnore]
    [OutputIgnore]
    public int CountInBars { get; set; } = 1;

    /// <summary>
    /// Has no Playable and keeps the open default window; only timing is measured.
    /// </summary>
    public static GradingOptions ForTimingCredit(SkillLevel skill, int speed) => new() {
        Skill = skill,
        Speed = speed,
        MeasuredDimensions = GradedDimensions.Timing,
    };

    /// <summary>
    /// The id nests a fresh eight-character id under the score uuid with "-", then a six-character
    /// id with "~", the segment Clone later replaces.
    /// </summary>
    public static GradingOptions  ForPlayable(IAmPlayable playable) => new() {
        Id = CreateChildId(CreateChildId(playable.PracticeScorePart.GetScoreUuid(), GenerateId(8), "-"), GenerateId(6), "~"),
        Context = playable.PracticeScorePart.Context,
        BeatStart = playable.BeatNumber,
        BeatStop = playable.GetBeatEndNumber(),
        MeasureStart = playable.MeasureRange.Minimum,
        MeasureStop = playable.MeasureRange.Maximum,
        Focus = GradingGroup.None,
        DrillDownAttempt = null,
        Playable = playable,
        PlayableIndex = playable.PlayableIndex,
        PlayableId = playable.PlayableId,
    };

    public GradingOptions() : base(null, null) { }

    /// <summary>
    /// Drill-down and retry markers appear only when set, e.g. a first retry adds "RT=1".
    /// </summary>
    public override string ToString() {
        return $"<Opts {this.BeatRange} {this.MeasureRange} "
            + (this.DrillDownAttempt != null ? $"DD={this.DrillDownAttempt}" : "")
            + (this.RetryAttempt > 0 ? $"RT={this.RetryAttempt}" : "")
            + " />";
    }
}
