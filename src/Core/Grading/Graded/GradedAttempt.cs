/*
 * Grades one attempt at playing a score part and keeps the measure and mark results on its staves.
 * LoadScorePartGrading builds the graded staves and a first IncrementalGrade. Grading then runs
 * either live, through UpdateCurrentBeatTime and AddPlayedNote, or as a server replay through
 * Grade, which feeds recorded events back into AddPlayedNote. Each step is compiled by
 * FinishIncrementalGrade into LastGrade and rolled up over its measures. All of these share the
 * lazily built _gradeTimer, _heldNotes and the Options.IsServerRecreation flag. Once grading ends,
 * OnEnding trims the range, and GetReasonsNotLevelUp drives the stars, level up/down and the retry
 * options.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Improv;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Lessons;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Sounds;
using Veldetro.Core.Sounds.Metronome;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    /// <summary>
    /// Grading of one playable, which should have a score which has a classification.
    /// Results contain measure and mark information.
    /// </summary>
    [Table("GradedAttempts")]
    [ApiIndex(nameof(UserScoreSessionId), nameof(ClientAttemptId), IsUnique = true)]
    public class GradedAttempt : ModelId, ICreatedAt, IGradedRange, IGradedObject
    {
        /// <summary>
        /// Navigation to the expected part; it is not serialized, so its key is also stored in
        /// ExpectedScorePartId and ExpectedScorePartScoreId.
        /// </summary>
        [ApiDocs("[DB] the song which is played")]
        [InputIgnore]
        [JsonIgnore]
        public ScorePart ExpectedScorePart { get; set; }
        [InputIgnore]
        [MaxLength(16)]
        public string ExpectedScorePartId { get; set; }
        
        
        /// <summary>
        /// Only read through AttemptText, which hands it to Options.GetAttemptText.
        /// </summary>
        [MaxLength(64)]
        internal string Reason { get; set; }
        
        /// <summary>
        /// Copied from the part's ScoreId on load; SongGenre falls back to it when the part itself
        /// isn't loaded.
        /// </summary>
        [MaxLength(128)]
        [InputIgnore]
        public string ExpectedScorePartScoreId { get; set; }

        public Score ExpectedScorePartScore { get; set; }

        /// <summary>
        /// Together with ClientAttemptId this pair is a unique index, so the same client attempt id
        /// can only be stored once per session.
        /// </summary>
        [MaxLength(128)]
        public string UserScoreSessionId { get; set; }

        [MaxLength(64)]
        public string ClientAttemptId { get; set; }


        [MaxLength(64)]
        public string PayloadDigest { get; set; }

        [ApiDocs("Absolute number of points earned (unbounded)")]
        [Observable]
        public ulong Points { get; set; }

        /// <summary>
        /// A 0-1 value held as a short; threshold checks compare it against fractions converted
        /// with FromFraction.
        /// </summary>
        [ApiDocs("0-1 rollup what is OVERALL score (Accuracy + Timing + Dynamics)?")]
        [Observable]
        public short Score { get; set; }

        [NotMapped]
        [OutputIgnore]
        [JsonIgnore]
        public SkillLevel FeedbackPassingLevel { get; set; }
        
        /// <summary>
        /// A value set explicitly wins; otherwise stars are computed on each read, passing
        /// Options.Skill only when IsLevelUp holds, which re-runs GetReasonsNotLevelUp.
        /// </summary>
        [NotMapped]
        [InputIgnore]
        [ApiFormat]
        public int Stars
        {
            get
            {
                // _stars is null until the setter runs.
                return _stars ?? StarRating.Stars(FeedbackPassingLevel, IsLevelUp ? Options.Skill : null);
            }
            set { _stars = value; }
        }

        [ApiDocs("0-1 % represents notes hit (easiest score)")]
        [Observable]
        public short Accuracy { get; set; }

        [ApiDocs("0-1 % both attack and release (medium score)")]
        [Observable]
        public short Timing { get; set; }

        [ApiDocs("0-1 % volume and more advanced technique (advanced score)")]
        [Observable]
        public short Dynamics { get; set; }

        [Observable]
        public decimal TimingAttack { get; set; }

        [Observable]
        public decimal TimingRelease { get; set; }

        [Observable]
        public uint NotesHit { get; set; }

        [Observable]
        public uint NoteCount { get; set; }
        [Observable]
        public uint NotesExtra { get; set; }

        [ApiDocs("Time playing this score (score might be Song or Exercise)")]
        [Observable]
        public double Minutes { get; set; }

        [ApiDocs("[DB] each staff to be graded")]
        [ApiFormat]
        public List<GradedStaff> Staves { get; set; } = new();
        
        /// <summary>
        /// Rebuilt on every read; Distinct drops a played note that appears under more than one
        /// staff.
        /// </summary>
        [OutputIgnore]
        [NotMapped]
        public List<PlayedNote> PlayedNotes => Staves.SelectMany(s => s.PlayedNotes).Distinct().ToList();

        [ApiDocs("[DB] specific options to apply to the grading session")]
        [ApiFormat]
        public GradingOptions Options { get; set; }

        /// <summary>
        /// These three read straight from Options, so Options must be set before they are used.
        /// </summary>
        public BeatRange BeatRange => Options.BeatRange;
        public MeasureRange MeasureRange => Options.MeasureRange;
        public double DifficultyMult => Options.DifficultyMult;

        
        /// <summary>
        /// Flattens every staff's measures into a new list on each access.
        /// </summary>
        [NotMapped]
        public List<GradedMark> AllMarks => Staves.SelectMany(s => s.GradedMeasures)
            .SelectMany(m => m.GradedMarks).ToList();


        [JsonIgnore]
        [Observable("skill")]
        public string Skill => Options.Skill.ToString().ToSnakeCase();
        [JsonIgnore]
        [Observable("focus")]
        public GradingGroup Focus => Options.Focus;

        /// <summary>
        /// The playable's difficulty is turned into a fraction, bucketed into a skill level, and
        /// reported by that level's snake-case name.
        /// </summary>
        [JsonIgnore]
        [Observable("difficulty")]
        public string Difficulty => SkillLevels
            .FromDifficultyFraction(Options.Playable.Difficulty.ToFraction()).ToString()
            .ToSnakeCase();

        /// <summary>
        /// Uses the first practice key signature, or an empty string when there is none.
        /// </summary>
        [JsonIgnore]
        [Observable("key_sig")]
        public string KeyName => Options.Playable.PracticeKeySignatures.FirstOrDefault()?.ToString() ?? "";

        /// <summary>
        /// Prefers the loaded score's classification. Without it, the score id decides: an id
        /// containing a hyphen, such as "abc-1", gives LearnPlayTrumpet, and any other id gives
        /// Song.
        /// </summary>
        [JsonIgnore]
        [Observable("genre")]
        public string SongGenre => ((SongClassification?)ExpectedScorePart?.Score?.Classification
            ?? ((ExpectedScorePart?.ScoreId ?? ExpectedScorePartScoreId).Contains("-")
                ? SongClassification.LearnPlayTrumpet
                : SongClassification.Song)
            ).ToString()
            .ToSnakeCase();



        /// <summary>
        /// Returns an empty list until an expected part is loaded.
        /// </summary>
        public List<NotePitch> GetSafeNotes(int bar) => ExpectedScorePart == null ? new List<NotePitch>()
            : ImprovGrader.SafeNotes(ExpectedScorePart, bar);

        /// <summary>
        /// Outside wait-for-me, one extra run of the last tempo's Divisions is allowed past
        /// BeatStop. With BeatStop 64 and Divisions 4 the attempt completes at beat 68; in
        /// wait-for-me mode it completes at 64.
        /// </summary>
        [JsonIgnore]
        public bool IsTimeComplete => Timer.CurrentBeat >=
                                      Options.BeatStop + (Options.WaitForMe ? 0 : ExpectedScorePart.Tempos.Last().Divisions);

        [JsonIgnore]
        public bool IsAttemptComplete => IsTimeComplete; //client handles WaitForMe notes

        [JsonIgnore]
        public bool IsTimePreRoll => Timer.CurrentBeat < Options.BeatStart;
        
        /// <summary>
        /// Built on first use at BeatStart minus the count-in, so the timer begins inside the
        /// count-in; clearing _gradeTimer makes the next read rebuild it.
        /// </summary>
        [ApiDocs("Each staff may have a pending measure")]
        [JsonIgnore]
        public GradeTimer Timer => _gradeTimer ??= GetTimerForBeat(Options.BeatStart - CountInBeats);

        /// <summary>
        /// Reads as true when no Options are set.
        /// </summary>
        [InputIgnore]
        internal bool WaitForMe => Options?.WaitForMe ?? true;
        

        [JsonIgnore]
        internal IncrementalGrade LastGrade { get; private set; }

        internal DrillDown DrillDown { get; private set; }

        public bool HasPendingDrillDown => LastGrade?.DrillDown.IsRequested ?? false;
        
        /// <summary>
        /// Converts the count-in bars into beats using the measure length of the tempo at
        /// BeatStart; Speed &lt;= 0 is passed to MetronomeCountIn as a flag.
        /// </summary>
        internal long CountInBeats => MetronomeCountIn.Beats(Options.CountInBars, Options.Speed <= 0,
            ExpectedScorePart.GetTempoAtBeatNumber(Options.BeatStart).MeasureBeatDuration);

        /// <summary>
        /// Clearing the timer is needed so the next Timer read restarts at the new count-in offset.
        /// </summary>
        internal void ApplyCountIn(int bars)
        {
            Options.CountInBars = MetronomeCountIn.Bars(bars);
            _gradeTimer = null;
        }

        /// <summary>
        /// Sixteen times the current tempo's Divisions; with Divisions 4 that is 64.
        /// </summary>
        internal long DrawBeatsAhead => Timer.CurrentTempo.Divisions * 4 * 4;

        /// <summary>
        /// Set by GetThinkTimeError to (elapsed beat time, allowed maximum), or null at or before
        /// BeatStart.
        /// </summary>
        [NotMapped]
        [OutputIgnore]
        [JsonIgnore]
        internal (decimal Beats, decimal Max)? LastThinkTime { get; private set; }
        
        /// <summary>
        /// Without a given time, the start time comes from the part's time of that beat; the old
        /// timer is handed to the new one.
        /// </summary>
        private GradeTimer GetTimerForBeat(long beat, decimal? realTime = null)
        {
            return new GradeTimer(this, Staves, Options, beat, realTime ?? ExpectedScorePart.GetTimeOfBeatNumber(beat), _gradeTimer);
        }

        /// <summary>
        /// The beat is derived from the stream time, which is the reverse of GetTimerForBeat.
        /// </summary>
        private GradeTimer GetTimerForTime(decimal time)
        {
            return new GradeTimer(this, Staves, Options, ExpectedScorePart.GetBeatAtTime(time), time, _gradeTimer);
        }

        /// <summary>
        /// Returns null when no beat change has been reached and time moved less than 0.02: at
        /// current time 10.00, a stream time of 10.01 gives null. Otherwise the timer is rebuilt.
        /// </summary>
        internal IncrementalGrade UpdateCurrentBeatTime(decimal streamTime)
        {
            if (_gradeTimer != null && streamTime < _gradeTimer.NextBeatChangeTime && Math.Abs(streamTime - _gradeTimer.CurrentTime) < 0.02M)
                return null;
                        
            _gradeTimer = GetTimerForTime(streamTime);

            // Notes that were pending, are still unhit and are no longer pending in the new timer
            // have been passed by, so they are reported as missed.
            var pendingNotes = LastGrade == null ? Array.Empty<GradedNote>()
                : LastGrade.PendingNotes.Where(n => !n.IsHit && !Timer.PendingNotes.Contains(n)).ToArray();

            var ret = new IncrementalGrade(this, LastGrade);
            ret.AddMissedNotes(true, pendingNotes); // notices missed notes after beat advanced
            
            return FinishIncrementalGrade(ret);
        }

        
        /// <summary>
        /// LoadPlayable runs first so the options know the playable before the staves are built
        /// from them.
        /// </summary>
        internal void LoadScorePartGrading(ScorePart scorePart, GradingOptions opts, DrillDown dd = null)
        {
            opts.LoadPlayable(scorePart);
            
            DrillDown = dd;
            ExpectedScorePart = scorePart;
            ExpectedScorePartId = scorePart.Id;
            ExpectedScorePartScoreId = scorePart.ScoreId;
            Options = opts;
            
            // Staves are rebuilt from scratch, so any earlier grading on this object is discarded.
            Staves.Clear();

            if (!scorePart.Staves.Any())
            {
                throw new InternalZException(Context, "No staves in track");
            }

            for (var i = 0; i < scorePart.Staves.Count; i++)
            {
                Staves.Add(new GradedStaff(Context, scorePart.Staves[i], opts, this));
            }

            var numMeasures = Staves.First().GradedMeasures.Count;
            // Every staff must report the same number of measures; counts of 12, 12, 11 throw and
            // list all three.
            if (Staves.Any(s => s.GradedMeasures.Count != numMeasures))
            {
                throw new InternalZException(Context,
                    $"Measure count mismatch {string.Join(", ", Staves.Select(s => s.GradedMeasures.Count()))}");
            }


            // Seeds LastGrade with a compiled grade that has no previous grade, so the first
            // incremental grade has something to chain from.
            LastGrade = new IncrementalGrade(this).Compile();
        }

        /// <summary>
        /// Used to reattach a part to a stored attempt; parent links are assigned before the staves
        /// are matched.
        /// </summary>
        public void RestoreExpectedParts(ScorePart scorePart)
        {
            scorePart.AssignParents();
            LoadExpectedParts(scorePart);
        }

        internal void LoadExpectedParts(ScorePart scorePart)
        {
            ExpectedScorePart = scorePart;
            ExpectedScorePartId = scorePart.Id;
            ExpectedScorePartScoreId = scorePart.ScoreId;

            for (var i = 0; i < Staves.Count; i++)
            {
                // Stored staves are matched to the part's staves by comparing staff Id with
                // StaffIndex. A missing staff is only logged, and that graded staff is left
                // without expected parts.
                var staff = scorePart.Staves.FirstOrDefault(s => s.Id == Staves[i].StaffIndex);
                if (staff == null)
                    ZContexts.Error(Log, "[ATTEMPT] missing staff {id}", Staves[i].StaffIndex);
                else
                    Staves[i].LoadExpectedParts(staff, Options);
            }
            
            Options.LoadPlayable(ExpectedScorePart);
        }





        /// <summary>
        /// Combines Reason with the options' text.
        /// </summary>
        internal string AttemptText => Options.GetAttemptText(Reason);

        /// <summary>
        /// With a drill-down active, the heading lists its focus group names instead of the section
        /// heading.
        /// </summary>
        internal string SubHeadingText => DrillDown == null ? Options.SectionHeadingText
            : "Focus: " + string.Join(", ", GradingGroups.GetGroupNames(DrillDown.FocusGroup));

        /// <summary>
        /// A server replay skips trimming and keeps the configured range; live play trims to where
        /// the player stopped before the rollup.
        /// </summary>
        internal void OnEnding()
        {
            if (!Options.IsServerRecreation)
                TrimDuration();
            RollupRange();
        }
        

        public void RollupRange(IScoreTimeRange timeRange = null)
        {
            ((IGradedObject)this).RollupChildren(timeRange);
        }

        public List<IGradedObject> GradedChildren => Staves.Cast<IGradedObject>().ToList();


        /// <summary>
        /// Half of the current measure's duration: a 2-second measure allows 1 second.
        /// </summary>
        internal decimal GetMaxThinkTime()
        {
            return ExpectedScorePart.GetTempoAtBeatNumber(Timer.CurrentBeat).MeasureTimeDuration / 2;
        }
        
        /// <summary>
        /// Gives a penalty in the range -0.15 to 0.15, in practice either 0 or negative. With a
        /// maximum of 1.0, an elapsed 1.05 gives -0.05-0.05 = -0.10, and an elapsed 1.2 gives
        /// -0.25, clamped to -0.15. At or before BeatStart the result is 0.
        /// </summary>
        internal decimal GetThinkTimeError(decimal realTime)
        {
            var runningBeatTime = (realTime - Timer.CurrentTime) * Options.TempoMultiplier;

            var maxThinkTime = GetMaxThinkTime();
            LastThinkTime = Timer.CurrentBeat <= Options.BeatStart  ? null : (runningBeatTime, maxThinkTime);

            return Math.Min(Math.Max(Timer.CurrentBeat <= Options.BeatStart ? 0
                    : runningBeatTime > maxThinkTime ? -0.05M - (runningBeatTime - maxThinkTime)
                        : 0,
                    -0.15M),
                0.15M);
        }


        
        /// <summary>
        /// In wait-for-me mode a press is matched against the timer's pending notes, and the beat
        /// only advances once they are satisfied. In timed mode the timer grades the note directly.
        /// A release only refreshes the points of a note that was already graded.
        /// </summary>
        internal IncrementalGrade AddPlayedNote(PlayedNote playedNote, bool notePressed, params PlayedNote[] pressedNotes)
        {
            var ret = new IncrementalGrade(this, LastGrade);
                        
            var missedNotes = new List<PlayedNote>();

            if (WaitForMe)
            {
                // Releases do nothing in wait-for-me mode and return no grade.
                if (!notePressed)
                    return null;

                
                Timer.PressedNotes.Add(playedNote);

                // notes is the fixed set being judged; remaining shrinks as notes are matched.
                var notes = Timer.PendingNotes.ToList();
                var remaining = notes.ToList();

                decimal thinkErrorBeats = 0;

                // Pending notes are cleared so each press regrades them from scratch against the
                // full chord now held.
                foreach (var note in notes)
                {
                    note.Clear();
                }


                // Candidates are the held notes that are not yet graded and were not already held
                // at the last advance. A key held across an advance cannot satisfy the next beat's
                // notes.
                List<PlayedNote> playedImportant = pressedNotes
                    .Where(n => n.GradedNote == null && !_heldNotes.Contains(n))
                    .ToList();

                missedNotes.AddRange(playedImportant);

                // The latest press among the candidates sets the think-time error and later
                // anchors the next timer.
                var maxTime = playedImportant.Max(n => n.TimeStart);
                if (!Options.IsServerRecreation)
                {
                    thinkErrorBeats = GetThinkTimeError(maxTime);
                }

                // Each candidate takes the matching expected note whose attack time is closest to
                // its start. A match is removed from both lists, and i steps back to stay in
                // place; candidates left over are extra notes.
                for (var i = 0; i < missedNotes.Count; i++)
                {
                    var pressedNote = missedNotes[i];

                    var matched = remaining.Where(mn => mn.Matches(pressedNote)).ToList();
                    if (matched.Any())
                    {
                        matched.Sort((a, b) => Math.Abs(a.ExpectedAttackTime - pressedNote.TimeStart)
                            .CompareTo(Math.Abs(b.ExpectedAttackTime - pressedNote.TimeStart)));
                        var gradedNote = matched.First();

                        if (!Options.IsServerRecreation)
                        {
                            // With no think-time error, the offset grows with WaitForMeHit: a
                            // value of 2 gives 0.1, and 3 gives 0.2, capped at 0.15, while 1 or
                            // less gives 0.
                            pressedNote.Off = thinkErrorBeats == 0
                                ? Math.Min(0.15M, Math.Max(0, gradedNote.WaitForMeHit - 1) * 0.05M * 2)
                                : thinkErrorBeats;
                        }
                        
                        gradedNote.Grade(pressedNote, LastGrade?.Streak ?? 0);
                        ret.AddHitNote(gradedNote);
                        remaining.Remove(gradedNote);
                        missedNotes.RemoveAt(i);
                        i--;
                    }
                }


                // Normally the beat advances only once every expected note is matched; new skill
                // levels advance as soon as the press count reaches the expected count, even if
                // the presses were wrong.
                var canMoveOn = !remaining.Any();
                
                if (SkillLevels.IsNew(Options.Skill))
                {
                    canMoveOn = Timer.PressedNotes.Count >= notes.Count;
                }
                else if (Options.Skill == SkillLevel.SimplifiedBass)
                {
                    ZContexts.Warning(Log, "BASS code removed; need note name");
                    var chordNote = NoteName.A;
                    var bassIdx = missedNotes.FindIndex(n => n.Pitch.NoteName == chordNote);
                    if (bassIdx >= 0)
                    {
                        ret.AddBassNote(missedNotes[bassIdx]);
                        missedNotes.RemoveAt(bassIdx);
                    }
                }

                // The first argument tells AddMissedNotes whether extra presses occurred.
                if (remaining.Any() || missedNotes.Any())
                {
                    ret.AddMissedNotes(missedNotes.Any(), remaining.ToArray());
                }
                
                
                ZContexts.Debug(Log,"[NOTES] {move}: hit {hit}/{missed} ({extra} extra)",
                    canMoveOn ? "advance" : "stay",  ret.HitNotes.Count, remaining.Count, missedNotes.Count);

                if (canMoveOn)
                {
                    // On advance, the timer is rebuilt at the current beat anchored at the latest
                    // press time, and the presses are remembered as held so they are excluded next
                    // time.
                    var grade = FinishIncrementalGrade(ret, missedNotes.ToArray());

                    _gradeTimer = GetTimerForBeat(Timer.CurrentBeat, maxTime);

                    if (!SkillLevels.IsNew(Options.Skill))
                    {
                        // Non-new skill levels notify each judged note that the beat moved on.
                        foreach (var ign in notes)
                        {
                            ign.OnWaitForMeAdvanced();
                        }
                    }
                    
                    _heldNotes = pressedNotes.ToList();
                    return grade;
                }
            }
            else if (notePressed)
            {
                // Timed mode: the timer grades the note using the running streak; a null result
                // counts the press as an extra.
                if (playedNote.GradedNote != null)
                {
                    ZContexts.Warning(Log, "[NOTE] pressed, but already graded..?");
                }

                var hit = Timer.GradeNote(playedNote, LastGrade?.Streak ?? 0);
                if (hit != null)
                {
                    ret.AddHitNote(hit.Item2);
                }
                else
                    missedNotes.Add(playedNote);
            }
            else if (playedNote.GradedNote != null)
            {
                // A release of a graded note updates its point score.
                playedNote.GradedNote.UpdatePointScore();
            }

            // A wait-for-me press that cannot advance also ends here, compiling the extras while
            // keeping the same timer.
            return FinishIncrementalGrade(ret, missedNotes.ToArray());
        }


        /// <summary>
        /// Compiles against the previous grade, then rolls up only the measures this grade covers
        /// rather than the whole attempt.
        /// </summary>
        private IncrementalGrade FinishIncrementalGrade(IncrementalGrade ret, params PlayedNote[] extraNotes)
        {
            LastGrade = ret.Compile(extraNotes);
            RollupRange(new ScoreTimeRange(Context, measureRange:LastGrade.MeasureRange));

            ZContexts.Debug(Log, "[GRADE] added: {@ret}", LastGrade);
            return LastGrade;
        }

        
        /// <summary>
        /// Builds an attempt that carries only summary numbers, without loading any staves.
        /// </summary>
        internal static GradedAttempt ForTimingCredit(short score, short timing, uint hits, uint count, uint extras, double minutes, GradingOptions options, ScorePart part)
        {
            return new GradedAttempt
            {
                Score = score,
                Timing = timing,
                NotesHit = hits,
                NoteCount = count,
                NotesExtra = extras,
                Minutes = minutes,
                Options = options,
                ExpectedScorePart = part
            };
        }


        /// <summary>
        /// Replays a finished attempt on the server. IsServerRecreation stays true throughout,
        /// which turns off the think-time offsets and trimming, and it is reset before returning.
        /// </summary>
        internal GradedAttempt Grade(params PlayedNote[] nts)
        {
            if (Options.IsImprov)
            {
                Options.IsServerRecreation = true;
                ImprovGrader.Apply(this, nts);
                Options.IsServerRecreation = false;
                return this;
            }
            
            Options.IsServerRecreation = true;

            var pns = nts.ToList();


            // When any note carries an id, grading is driven by the ids. Notes run in order of
            // their first event. A note with a graded id raises the streak even if its note isn't
            // found, and a note with an extra-mark id resets it. A note with both ids or neither
            // is only logged.
            if (pns.Any(n => !string.IsNullOrWhiteSpace(n.GradedNoteId) || !string.IsNullOrWhiteSpace(n.ExtraMarkId)))
            {
                pns.Sort((a,b)=>a.Events.First().Time.CompareTo(b.Events.First().Time));
                var allMarks = Staves
                    .SelectMany(s => s.GradedMeasures)
                    .SelectMany(m => m.GradedMarks)
                    .ToList();
                var allNotes = allMarks.SelectMany(m => m.GradedNotes).ToList();
                var streak = 0;
                foreach (var pn in pns)
                {
                    var gradeId = !string.IsNullOrWhiteSpace(pn.GradedNoteId);
                    var errorId = !string.IsNullOrWhiteSpace(pn.ExtraMarkId);
                    if (gradeId && errorId)
                        ZContexts.Warning(Log, "[GRADE] got both graded mark and error mark {pn}", pn);
                    else if (gradeId)
                    {
                        var gn = allNotes.FirstOrDefault(m => m.Id.Equals(pn.GradedNoteId));
                        if (gn != null)
                        {
                            gn.Grade(pn, streak);    
                        }
                        else
                        {
                            ZContexts.Warning(Log, "[GRADE] no graded note {id} at {ts} among {ids}", pn.GradedNoteId, pn.TimeStart, allNotes.Select(t=>t.Id));
                        }
                        streak++;
                    }
                    else if (errorId)
                    {
                        var gm = allMarks.FirstOrDefault(m => m.Id.Equals(pn.ExtraMarkId));
                        if (gm != null)
                        {
                            gm.AddExtraNote(pn);
                        }
                        else
                        {
                            ZContexts.Warning(Log, "[GRADE] no extra mark {id} at {ts} among {ids}", pn.ExtraMarkId, pn.TimeStart, allMarks.Select(u=>u.Id));
                        }
                        streak = 0;
                    }
                    else
                    {
                        ZContexts.Warning(Log, "[GRADE] got neither graded mark nor error mark {pn}", pn);
                    }
                }

                //unset hit = missed

                var missed = allNotes
                    .Where(n => !n.IsHit)
                    .Where(n => !n.IsGradingSkipped);

                foreach (var jj in missed)
                {
                    jj.SetMissed();
                }
            }
            else
            {
                // Without ids, every press and release event is replayed in time order.
                // pastNoteState holds the keys currently down by semitone, so each call sees the
                // chord held at that moment.
                var allNotePlayEvents = pns.SelectMany(n => n.Events).ToList();
                allNotePlayEvents.Sort((a,b)=>a.Time.CompareTo(b.Time));
                var pastNoteState = new Dictionary<short, PlayedNote>();
                foreach (var playNote in allNotePlayEvents)
                {
                    // In timed mode the timer jumps to each event's time first; wait-for-me
                    // advances only through AddPlayedNote.
                    if (!Options.WaitForMe)
                        _gradeTimer = GetTimerForTime(playNote.Time);


                    if (playNote.IsPressed)
                        pastNoteState[playNote.Note.Semitone] = playNote.Note;
                    else
                        pastNoteState.Remove(playNote.Note.Semitone);

                    AddPlayedNote(playNote.Note, playNote.IsPressed, pastNoteState.Values.ToArray());
                }
            }

            OnEnding();
            
            Options.IsServerRecreation = false;
            return this;
        }

        
        
        /// <summary>
        /// If play stopped before BeatStop, the range shrinks to one beat past the last graded
        /// expected note, or to the current beat when there is none. Stopping at beat 40 of 64 with
        /// the last note at beat 37 gives BeatStop 38.
        /// </summary>
        private void TrimDuration(ICurrentTime time = null)
        {
            if (time == null)
                time = Timer;
            
            if (time.CurrentBeat < Options.BeatStop)
            {
                var last = LastGrade?.PastNotes.LastOrDefault()?.ExpectedNote;
                
                Options.BeatStop = Math.Min(Options.BeatStop, last?.BeatNumber + 1 ?? time.CurrentBeat);
                Options.MeasureStop = Math.Min(Options.MeasureStop, last?.MarkMeasureId ?? time.CurrentMeasureIndex);
            }

            RemoveExtraGrades();
        }

        /// <summary>
        /// Removes in place the measures outside MeasureRange and the marks outside BeatRange,
        /// stepping the index back after each removal.
        /// </summary>
        public void RemoveExtraGrades()
        {
            foreach (var staff in Staves)
            {
                for (var i = 0; i < staff.GradedMeasures.Count; i++)
                {
                    var thisMeasure = staff.GradedMeasures[i];
                    if (!Options.MeasureRange.ContainsValue(thisMeasure.MeasureIndex))
                    {
                        staff.GradedMeasures.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        for (var j = 0; j < thisMeasure.GradedMarks.Count; j++)
                        {
                            var thisMark = thisMeasure.GradedMarks[j];
                            if (!Options.BeatRange.ContainsBeat(thisMark.ExpectedMark))
                            {
                                thisMeasure.GradedMarks.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }
            }
        }


        public bool IsRepeat => !IsLevelUp && !IsLevelDown;
        
        
        /// <summary>
        /// A level-up returns null so the star result stands. A level-down drops the skill by one
        /// and resets RetryAttempt, and a repeat increments it; the metronome trainer may then
        /// change Speed.
        /// </summary>
        internal GradingOptions GetDefaultRetryOptions()
        {
            if (IsLevelUp) //trust STARS
                return null;

            var ret = Options.CloneOptions();

            if (IsLevelDown)
            {
                ret = ret.WithSkillLevel(Options.Skill - 1);
                ret.RetryAttempt = 0;
            }
            else
            {
                ret.RetryAttempt = Options.RetryAttempt + 1;
            }

            ApplyMetronomeTrainer(ret);

            ZContexts.Information(Log, "[RETRY] score={score} {opts} ({reasons})", Score, ret, GetReasonsNotLevelUp());

            return ret;
        }

        /// <summary>
        /// Adaptive metronome trainer: on a retry, decide the tempo to use based on this
        /// attempt's result (slow down / hold / speed up) and the user's setting
        /// (TunePrefs.Metronome). No-op when there's no service provider or prefs service,
        /// or trainer is disabled / the attempt had no metronome.
        /// Never changes Skill level, grading rules, or repeats-to-level-up.
        /// </summary>
        private void ApplyMetronomeTrainer(GradingOptions retry)
        {
            // Context is cast to IServiceScope here, so it must implement it.
            if (((IServiceScope)Context).ServiceProvider == null)
                return;
            var prefs = ZContexts.GetService<TunePrefs>(Context)?.Metronome;
            if (prefs == null)
                return;

            var attemptedBpm = retry.Speed;
            // Whether the run was clean is judged over the configured number of trainer bars of
            // this attempt.
            var clean = MetronomeTrainer.HasCleanRun(this, prefs.TrainerBars);

            // A null result keeps the attempted speed.
            var next = MetronomeTrainer.NextSpeed(attemptedBpm, prefs, clean);
            if (next != null)
                retry.Speed = next.Value;

            // The receipt is only logged when the trainer is on and a positive tempo was
            // attempted.
            if (prefs.TrainerEnabled && attemptedBpm > 0)
                ZContexts.Information(Log, "{receipt:l}",
                    MetronomeTrainer.Receipt(clean, prefs.TrainerBars, attemptedBpm, retry.Speed));
        }

        /// <summary>
        /// The reasons come in order of precedence, so callers can take the first one. If only
        /// accuracy is measured, the only test is accuracy of at least 0.9. MelodyIntro fails only
        /// on missed notes.
        /// </summary>
        internal List<string> GetReasonsNotLevelUp()
        {
            var ret = new List<string>();

            if (Options.MeasuredDimensions.Measures(GradedDimensions.Accuracy)
                && !Options.MeasuredDimensions.Measures(GradedDimensions.Timing))
            {
                if (Accuracy < 0.9.FromFraction())
                {
                    ret.Add("Score too low");
                }

                return ret;
            }

            if (Options.Skill == SkillLevel.MelodyIntro)
            {
                if(NotesHit < NoteCount)
                    ret.Add("Missed notes");
            }
            else
            {
                //NOTE maintain ret order of precedence, eg first reason why fail given
                
                if (Options.Skill <= 0 || Options.Speed <= 0)
                {
                    //beginner skill level: must gain a minimum speed before passing these levels

                    var minutes = Minutes > 0 ? Minutes : (double)Grading.GetSecondsPlayed(this, null) / 60.0;
                    // Minutes fall back to the seconds played when none are stored; with neither,
                    // the speed check is skipped with a warning.
                    if (minutes <= 0)
                    {
                        ZContexts.Warning(Log, "[BEGINNER] grade had no minutes, can't evaluate timing" );
                    }
                    else
                    {
                        var passingTime = ExpectedScorePart.GetTimeDuration(Options.BeatRange)
                                          / ((decimal)SkillLevels.SpeedToPassWaitForMe / 1000 * 10);

                        // userTime is minutes times 60, i.e. seconds. It fails when it exceeds the
                        // part's duration over the range divided by SpeedToPassWaitForMe/100: a
                        // 30-second range with a divisor of 0.5 allows 60 seconds, so 1.5 minutes
                        // is too slow.
                        var userTime = (decimal)minutes * 6 * 10;

                        ZContexts.Debug(Log, "[BEGINNER] {userTime} < {passingTime} ??", userTime, passingTime);

                        if (userTime > passingTime)
                        {
                            ret.Add("Too slow");
                        }
                    }
                }


                // The score reason is only added when no earlier reason exists, so this branch
                // yields at most one reason.
                if (Score < UserSkillSong.LevelUpScore.FromFraction() && !ret.Any())
                {
                    ret.Add("Score too low");
                }
            }

            return ret;
        }

        /// <summary>
        /// Recomputed, and logged again, on every read.
        /// </summary>
        internal bool IsLevelUp => !GetReasonsNotLevelUp().Any();

        /// <summary>
        /// Level 0 and below can never level down.
        /// </summary>
        internal bool IsLevelDown => Options.Skill > 0 && Score < UserSkillSong.LevelDownScore.FromFraction();

        public DateTime CreatedAt { get; set; }

        public List<UserScoreHistory> ScoreHistories { get; set; } = new();

        public string GetChildId(string childId) => CreateChildId(Id, childId);

        /// <summary>
        /// The base is given nulls.
        /// </summary>
        public GradedAttempt() : base(null, null)
        {
        }

        #region temporary variables - not saved to database

        private int? _stars = null;

        /// <summary>
        /// Keys held at the last wait-for-me advance, excluded from matching the next beat.
        /// </summary>
        private List<PlayedNote> _heldNotes = new();
        private GradeTimer _gradeTimer;
        #endregion

    }
}
