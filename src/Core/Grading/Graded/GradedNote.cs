/*
 * Grades one expected pitched note against the played note that matched it. Grade records a hit,
 * fills the bip scores and points through the Grading helpers, and passes the same played note
 * along NextTiedNote so tied continuations copy the grade without earning new points. SetMissed,
 * OnWaitForMeAdvanced and Clear move the note between missed, hit and reset states, and at skill 0
 * two counters decide whether a wait-for-me miss came before a hit. Expected attack and release
 * times come from the beat timer and are cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using MessagePack;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
namespace Veldetro.Core.Grading.Graded
{
    [Table("GradedNotes")]
    public class GradedNote : GradedObject
    {
        private readonly IBeatToTime _timer;

        /// <summary>
        /// Caps the streak multiplier in PointValue: adding 0.001 per note reaches 1.15 at a streak
        /// of 150 and stays there.
        /// </summary>
        private const double MaxStreakMult = 1.15;  // 15%
        private const double StreakPerNote = 0.001; // 0.1%
        /// <summary>
        ///     The note that was supposed to be played
        /// </summary>
        public long                    NoteIndex { get; set; }
        [ForeignKey(nameof(Mark))]
        [MaxLength(128)]
        public         string          MarkId    { get; set; }


        [InputIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public GradedMark Mark { get; set; }
        [ApiDocs("How many notes in a row were hit?")]
        public         int             Streak    { get; set; }

        [ApiFormat(ApiFormats.Full)]
        [ApiParent(nameof(GradedNote),deleteBehavior:ApiDeleteBehavior.Cascade)]
        public PlayedNote PlayedNote { get; set; }
        
        /// <summary>
        /// Builds a new list on every call, holding the played note only when hit, so adding to the
        /// result does not change this note.
        /// </summary>
        [NotMapped]
        public override List<PlayedNote> PlayedNotes
        {
            get
            {
                if(PlayedNote != null) return new List<PlayedNote>(){PlayedNote};
                return new List<PlayedNote>();
            }
        }

        /// <summary>
        /// Distinct played notes passed to Grade; at skill 0 its count becomes WaitForMeHit.
        /// </summary>
        private readonly List<PlayedNote> _eachGradedNote = new List<PlayedNote>();

        public GradedNote()
        {
            this.ZeroGrade();
        }

        internal GradedNote(IZContext context, Note expectedNote, GradingOptions opts, IBeatToTime timer, GradedMark mark)
            : base(context,opts, mark.GetChildId(expectedNote.Id.ToString()))
        {
            // Only pitched notes are graded; a null pitch marks a rest.
            if (expectedNote.Pitch == null) throw new SystemException("Rests cannot be graded");
            ExpectedNote = expectedNote;
            NoteIndex    = expectedNote.Id;
            Mark         = mark;
            MarkId       = mark.Id;
            _timer       = timer;
            // Runs last because it reads Options and ExpectedNote, which must already be set.
            Clear();
        }

        internal void LoadExpectedParts(Note note, GradingOptions opts)
        {
            Options      = opts;
            ExpectedNote = note;
            // Without a played note the note counts as missed, unless its flags skip grading.
            IsMissed     = PlayedNote == null && !(note.Flags.IsGradingSkipped());
        }


        [ApiDocs("[DB] The music being tested")]
        [NotMapped] [InputIgnore]
        public Note ExpectedNote
        {
            get;
            set;
        }

        internal override IScoreComponent ScoreComponent => ExpectedNote as IScoreComponent;
        [Observable]
        public string NoteId => ExpectedNote.NoteLetter + "" + ExpectedNote.NoteOctave;

        public override uint NotesMissed
        {
            get
            {
                return IsMissed ? 1u : 0u;
            }
        }

        public bool IsComplete => IsHit || IsMissed || IsGradingSkipped;


        [NotMapped]
        public bool IsMissed { get;  private set; }

        /// <summary>
        /// At skill 0, WaitForMeMissed counts misses recorded before any hit, and WaitForMeHit
        /// holds the played-note count reached before any miss.
        /// </summary>
        private int WaitForMeMissed { get; set; }

        internal int WaitForMeHit { get; private set; }
        [NotMapped]
        public bool IsHit => PlayedNote != null;

        internal bool IsPending { get; set; }


        internal bool IsGradingSkipped => ExpectedNote.Flags.IsGradingSkipped();
        public override void RollupRange(IScoreTimeRange timeRange = null)
        {
            // ignored.
        }

        /// <summary>
        /// The note that is connected in sequence that should be hit next if this one is hit
        /// </summary>
        internal GradedNote NextTiedNote { get; set; }

        public bool Matches(PlayedNote playedNote)
        {
            return ExpectedNote.Pitch?.Equals(playedNote.Pitch)??false;
        }
        /// <summary>
        ///     Clear the grade back to start state and clears missed/hit
        /// </summary>
        internal void Clear()
        {
            // ZeroGrade resets counts, offsets and points but leaves Accuracy, Timing, Dynamics
            // and Score as they are.
            this.ZeroGrade();
            // Detaches the played note from this grade before dropping it.
            PlayedNote?.SetGrade(null,null);
            PlayedNote = null;
            // Notes outside the options' beat range, or skipped by their flags, count 0, so
            // rollups ignore them and a later Grade records 0 hits.
            NoteCount = IsGradingSkipped || !Options.BeatRange.ContainsBeat(ExpectedNote) ? 0u : 1u;
        }

        public override string ToString()
        {
            return base.ToString() + " [PLAYED] " + PlayedNote?.ToString();
        }
        public decimal ExpectedAttackTime
        {
            get 
            {
                // Computed once and cached, so later changes to the timer are not seen.
                _at ??= BeatToTime.GetTimeOfBeatNumber(_timer, ExpectedNote.BeatNumber);
                return (decimal) _at;}
        }

        public decimal ExpectedReleaseTime
        {
            get 
            {
                _rt ??= BeatToTime.GetTimeOfBeatNumber(_timer, ExpectedNote.GetBeatEndNumber());
                return (decimal) _rt;
            }
        }
        private decimal? _at;
        private decimal? _rt;
        /// <summary>
        /// Set once the wait-for-me beat passes; after that Grade refuses any further played note.
        /// </summary>
        private bool _beatPassed = false;

 
        /// <summary>
        /// Scores a hit: Accuracy and Dynamics become full, the offsets turn into errors and a
        /// Timing value, and then points and Score follow; with no played note nothing changes.
        /// </summary>
        internal void UpdatePointScore()
        {
            if (PlayedNote == null) return;
            Accuracy = 10000;
            Timing = 10000;
            Dynamics = 10000;
            // In wait-for-me mode the played note's Off value is used (0 when null); otherwise
            // expected minus played start time.
            TimingAttack = (Options.WaitForMe ? PlayedNote.Off ?? 0 : ExpectedAttackTime - PlayedNote.TimeStart);
            // The release offset is set only when the skill enables release timing and the played
            // note has an end time; otherwise it is 0.
            TimingRelease = SkillLevels.IsTimingReleaseEnabled(Options.Skill) && PlayedNote?.TimeEnd != null ? ExpectedReleaseTime - PlayedNote.TimeEnd.Value : 0;
            (double attackError, double? releaseError) = this.ComputeTiming(Options);
            Points = PointValue(Options, this.Streak, attackError, releaseError);
            // Must follow ComputeTiming, since Score reads the Timing it sets.
            this.ComputeScore(Options);
        }

        /// <summary>
        /// Gives points based upon the skill, speed, and hit
        /// also possibly earns extra points with timing attack and release  
        /// </summary>
        /// <returns></returns>
        internal static ulong PointValue(GradingOptions options, int streak, double attackError = 0, double? releaseError = null)
        {
            double pointsPerSkill = SkillLevels.GetTechnicalPoints(
                options.Skill);

            int skill = (int)options.Skill;
   
            // Base points are 1, plus a speed term of at least 1, plus (skill − 6) ×
            // pointsPerSkill from skill 7 up; for example, skill 9 adds 3 × pointsPerSkill.
            double points = 1 + Math.Max((int)SkillLevels.FullSpeed * (double)options.Speed / 100, 1) +
                                 (skill < 7 ? 0 : (skill - 6) * pointsPerSkill);

            // Each timing bonus shrinks with its error: an error of 0 earns the full
            // pointsPerSkill and an error of 1 earns none; a null release error counts as 0.
            if (options.Speed > 0) 
                points += pointsPerSkill * (1 - attackError);

            if (SkillLevels.IsTimingReleaseEnabled(options.Skill))
                points += pointsPerSkill * (1 - (releaseError ?? 0));

            if (SkillLevels.AreDynamicsEnabled(options.Skill))
                points += pointsPerSkill;
     

            // A streak of 50 gives a 1.05 multiplier, so 20 raw points round to 21.
            ulong pointValue =
                (ulong) Math.Round(points *
                                       Math.Min(MaxStreakMult,
                                           1 + streak * StreakPerNote));

            return pointValue;
        }

        internal void SetMissed()
        {
            // At skill 0 a miss is counted only if no wait-for-me hit has been recorded yet.
            if ((int)Options.Skill == 0 && WaitForMeHit <= 0) WaitForMeMissed++;
            Clear();
            IsMissed = true;
        }

        internal void OnWaitForMeAdvanced()
        {
            // At skill 0 a note whose miss was counted first ends as a miss even if it was hit
            // since; the refresh below does nothing without a played note.
            if ((int)Options.Skill == 0 && WaitForMeMissed > 0)
            {
                Clear();
                IsMissed = true;
            }

            _beatPassed = true;
            UpdatePointScore();
        }

        internal void Grade(PlayedNote playedNote, int streak, GradedNote tiedFrom = null)
        {
            if (_beatPassed) throw new ArgumentException("Wait for me beat already passed");
            IsMissed = false;
            Streak = streak;
            // A hit copies this note's NoteCount, so a note outside the beat range adds no hit.
            NotesHit = NoteCount;
            if (!_eachGradedNote.Contains(playedNote))
                _eachGradedNote.Add(playedNote);
            if ((int)Options.Skill == 0 && WaitForMeMissed <= 0) WaitForMeHit = _eachGradedNote.Count;
            PlayedNote = playedNote;
            // Only the first note of a tie chain links the played note back to its grade.
            if(tiedFrom == null) PlayedNote.SetGrade(this, null);

            // Tied continuations copy the first note's scores but earn 0 points, so a tied note is
            // paid only once.
            if (tiedFrom != null) // copy the point values
            {  
                Accuracy = tiedFrom.Accuracy;
                Score = tiedFrom.Score;
                TimingAttack = tiedFrom.TimingAttack;
                TimingRelease = tiedFrom.TimingRelease;
                Timing = tiedFrom.Timing;
                Points = 0;// no more points, it was already counted by the tieFrom from note
            }
            else UpdatePointScore();


                // Passes the same played note and streak down the tie chain, with this note as
                // tiedFrom.
                if (NextTiedNote != null) NextTiedNote.Grade(playedNote, streak, this);
        }


        public override List<IGradedObject> GradedChildren => new List<IGradedObject>();

    }
}
