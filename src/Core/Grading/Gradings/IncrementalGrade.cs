/*
 * Grades one step of a practice attempt. Each grade is built from the attempt timer's pending
 * marks and measures, and when a previous grade is passed in it also carries forward that grade's
 * past notes, completed measures and chunks, drill-down and streak. Callers then record hit,
 * missed and bass notes, and Compile maps extra played notes, updates the streak and past notes,
 * completes measures and chunks, and picks the next drill-down. Compile reads the hit and missed
 * lists, so those notes must be added before it is called. Extra notes are matched to the expected
 * note nearest in pitch, falling back to a mark near the current beat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Grading.DrillDowns;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Recording;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings
{
    public class IncrementalGrade : TransientObject, IBeatSpan
    {
        private readonly IncrementalGrade _lastGrade;
        /// <summary>
        /// True once any hit, missed or extra note is recorded; pending notes alone leave the grade
        /// invalid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return HitNotes.Any() || MissedNotes.Any() || ExtraNotes.Any();
            }
        }

        /// <summary>
        /// -1 marks an empty span until AddBeatRange sees the first graded note.
        /// </summary>
        public long BeatNumber { get; private set; } = -1;
        public long BeatEnd { get; private set; } = -1;
        public long BeatDuration
        {
            // Gives zero while the span is still empty (both ends -1) and never goes negative.
            get { return BeatNumber >= BeatEnd ? 0 : BeatEnd - BeatNumber; }
        }

        public List<GradedNote> HitNotes { get; } = new List<GradedNote>();
        public List<GradedNote> MissedNotes { get; } = new List<GradedNote>();
        /// <summary>
        /// Filled from the timer's pending marks, with each note tagged with its mark; AddHitNote
        /// and AddMissedNote take notes out of this list.
        /// </summary>
        public List<GradedNote> PendingNotes { get; } = new List<GradedNote>();
        /// <summary>
        /// Carried across the chain of grades and kept sorted by expected beat in Compile.
        /// </summary>
        public List<GradedNote> PastNotes { get; } = new List<GradedNote>();

        /// <summary>
        /// The value is null when the attempt has no marks to attach the played note to.
        /// </summary>
        public Dictionary<PlayedNote, GradedNote> ExtraNotes { get; } = new Dictionary<PlayedNote, GradedNote>();

        private List<GradedMeasure> PendingMeasures { get; } = new List<GradedMeasure>();
        private List<GradedMeasure> CompletedMeasures { get; } = new List<GradedMeasure>();
        private long CompletedMeasureIndex { get; set; } = -1;

        /// <summary>
        /// Fixed at construction from the timer's measure; SetCompletedMeasure only raises the
        /// range's Maximum.
        /// </summary>
        private long CurrentMeasureIndex { get { return MeasureRange.Minimum; } }
        public MeasureRange MeasureRange { get; }

        private List<IncrementalChunk> CompletedChunks { get; } = new List<IncrementalChunk>();
        private int CompletedChunkIndex { get; } = -1;
        private IncrementalChunk PendingChunk { get; set; }

        [JsonIgnore]
        internal DrillDown DrillDown { get; private set; }
        public GradeHint Hint { get; }

        public List<GradedNote> AllNotes { get; } = new List<GradedNote>();
        public PlayedNote BassNote { get; private set; }
        public GradedAttempt Attempt { get; }
        internal int Streak { get; private set; }

        public IncrementalGrade(GradedAttempt attempt, IncrementalGrade lastGrade = null) : base(attempt.Context)
        {
            Attempt = attempt;
            _lastGrade = lastGrade;
            // The hint is reused from the previous grade, so hint state builds up across the whole
            // chain.
            Hint = _lastGrade?.Hint ?? new GradeHint(Attempt);
            MeasureRange = new MeasureRange(Attempt.Timer.CurrentMeasureIndex);
            // The timer's pending measures come first, then any still pending from the previous
            // grade that are not already in the list.
            PendingMeasures.AddRange(Attempt.Timer.PendingMeasures);
            foreach (var kvp in Attempt.Timer.PendingMarks)
            {
                foreach (var note in kvp.Value)
                {
                    note.IsPending = true;
                    note.Mark = kvp.Key;
                    PendingNotes.Add(note);
                }
            }
            
            if (lastGrade != null)
            {
                PastNotes.AddRange(lastGrade.PastNotes);
                CompletedMeasures.AddRange(lastGrade.CompletedMeasures);
                CompletedMeasureIndex = lastGrade.CompletedMeasureIndex;
                PendingMeasures.AddRange(lastGrade.PendingMeasures.Where(m => !PendingMeasures.Contains(m)));
                CompletedChunks.AddRange(lastGrade.CompletedChunks);
                CompletedChunkIndex = lastGrade.CompletedChunkIndex;
                PendingChunk = lastGrade.PendingChunk;
                DrillDown = lastGrade.DrillDown;
                Streak = lastGrade.Streak;
            }
            else
            {
                // The first grade in a chain starts without a drill-down and opens its chunk from
                // the timer.
                DrillDown = DrillDown.None(attempt);
                if (Attempt.Timer.CurrentChunk != null)
                {
                    PendingChunk = new IncrementalChunk(Attempt.Timer.CurrentSegment, Attempt.Timer.CurrentChunk);
                }
                else
                {
                    ZContexts.Warning(Log, "[CHUNK] MISSING FIRST; Segment: {seg} {chunks}; pending {measures}m {notes}n",
                        Attempt.Timer.CurrentSegment, Attempt.Timer.CurrentSegment?.Chunks, Attempt.Timer.PendingMeasures.Count, Attempt.Timer.PendingNoteCount);
                }
            }

            // If the previous grade was at measure 3 and the timer is now at measure 4, measure 3
            // becomes complete here.
            if (_lastGrade != null && CurrentMeasureIndex > _lastGrade.CurrentMeasureIndex)
            {
                SetCompletedMeasure(_lastGrade.CurrentMeasureIndex);
            }
        }
        
        /// <summary>
        /// Moves every pending measure with this index into CompletedMeasures; the i-- after
        /// RemoveAt keeps the next element from being skipped.
        /// </summary>
        private void SetCompletedMeasure(long idx)
        {
            CompletedMeasureIndex = idx;
            MeasureRange.Maximum = Math.Max(MeasureRange.Maximum, idx);
            
            for (var i = 0; i < PendingMeasures.Count; i++)
            {
                if (PendingMeasures[i].MeasureIndex == idx)
                {
                    CompletedMeasures.Add(PendingMeasures[i]);
                    PendingMeasures.RemoveAt(i--);
                }
            }
        }

        public IncrementalGrade Compile(params PlayedNote[] extraNotes)
        {
            foreach (var note in extraNotes)
            {
                MapExtraNote(note);
            }

            // Any extra or missed note resets the streak, otherwise it grows by the hit count, so
            // a streak of 5 with 3 hits becomes 8.
            if (ExtraNotes.Any() || MissedNotes.Any())
            {
                Streak = 0;
            }
            else
            {
                Streak += HitNotes.Count;
            }
            
            // Only notes whose expected beat has been reached and that are not already past are
            // added, so pending notes join once the timer passes them.
            PastNotes.AddRange(HitNotes.Union(PendingNotes).Union(MissedNotes)
                .Where(n => !PastNotes.Contains(n) && n.ExpectedNote.BeatNumber <= Attempt.Timer.CurrentBeat));
            PastNotes.Sort((a, b) => a.ExpectedNote.BeatNumber.CompareTo(b.ExpectedNote.BeatNumber));

            // Server recreation stops here, so the hint, measures, chunk and drill-down are left
            // untouched.
            if (Attempt.Options.IsServerRecreation)
            {
                return this;
            }
            
            Hint.CompileGrade(this);

            // Changed measure on grade allocated due to extra notes
            if (_lastGrade != null && Attempt.Timer.CurrentMeasureIndex > _lastGrade.CurrentMeasureIndex)
            {
                SetCompletedMeasure(_lastGrade.CurrentMeasureIndex);
            }
            
            if (PendingChunk != null)
            {
                // Adds the timer's pending marks and measures that fall in the chunk's beat range,
                // skipping ones already present.
                var range = SongBeatSpans.GetBeatRange(PendingChunk.Chunk);
                PendingChunk.GradedMarks.AddRange(Attempt.Timer.PendingMarks.Keys.Where(m
                    => SongBeatSpans.ContainsBeatNumber(m.ExpectedMark, range) && !PendingChunk.GradedMarks.Contains(m)));
                PendingChunk.GradedMeasures.AddRange(Attempt.Timer.PendingMeasures.Where(m
                    => SongBeatSpans.OverlapsWithBeatRange(m.ExpectedMeasure, range) && !PendingChunk.GradedMeasures.Contains(m)));
            }

            // Drill-down priority: a finished attempt first, then a hint focus, then the trailing
            // chunk check.
            if (Attempt.IsAttemptComplete)
            {
                DrillDown = Attempt.Options.UseRepeatDrillDowns
                    ? DrillDown.FromAttempt(Attempt)
                    : DrillDown.None(Attempt);
            }
            else if (Hint.DrillDownFocus != HintType.Nothing)
            {
                ZContexts.Warning(Log, "[HINT] {state}", Hint.DrillDownFocus);
                // Groups the marks of all pending measures into one group for the error
                // drill-down.
                var group = GradedMarkGroup.FromMarks(Context, PendingMeasures, PendingMeasures.SelectMany(m => m.GradedMarks).ToList(), Attempt.Options, 1);
                DrillDown = DrillDown.FromError(Attempt, group, Hint.DrillDownFocus);
            }
            else if (Attempt.Options.UseTrailingChunkDrillDowns && PendingChunk != null)
            {
                // The chunk counts as finished when the timer's current chunk has a different Id;
                // if the timer has no chunk, the null check yields true and the chunk is kept.
                if (!(Attempt.Timer.CurrentChunk?.Id.Equals(PendingChunk.Chunk.Id) ?? true))
                {
                    CompletedChunks.Add(PendingChunk);

                    // Only chunks starting at or after the last drill-down's end beat are kept,
                    // and all of them when no end beat is set; WaitForMe suppresses the drill-down
                    // but the chunk still rolls over.
                    var toAttemptChunks = CompletedChunks.Where(c => Attempt.Options.LastDrillDownEndBeat == null || c.Chunk.BeatNumber >= Attempt.Options.LastDrillDownEndBeat.GetValueOrDefault()).ToArray();
                    if (toAttemptChunks.Any() && !Attempt.Options.WaitForMe)
                    {
                        DrillDown = DrillDown.FromAttemptedChunks(Attempt, toAttemptChunks);
                    }

                    PendingChunk = new IncrementalChunk(Attempt.Timer.CurrentSegment, Attempt.Timer.CurrentChunk);
                }
            }
            
            return this;
        }

        private void AddBeatRange(IBeatSpan span)
        {
            // Widens the span to cover the note, so a span of beats 8 to 12 plus a note from 4 to
            // 6 becomes 4 to 12.
            BeatNumber = BeatNumber < 0 ? span.BeatNumber : Math.Min(BeatNumber, span.BeatNumber);
            BeatEnd = BeatEnd < 0 ? SongBeatSpans.GetBeatEndNumber(span) : Math.Max(BeatEnd, SongBeatSpans.GetBeatEndNumber(span));
        }

        internal void AddBassNote(PlayedNote note)
        {
            BassNote = note;
        }
        
        internal void AddHitNote(GradedNote note)
        {
            // Walks the tie chain so tied continuations are graded with their head note, while the
            // hint is told only about the head.
            for (var n = note; n != null; n = n.NextTiedNote)
            {
                HitNotes.Add(n);
                MissedNotes.Remove(n);
                PendingNotes.Remove(n);
                n.IsPending = false;
                AddBeatRange(n.ExpectedNote);
            }
            Hint.OnHitNote(note);
        }

        /// <summary>
        /// setMissed controls whether each note is marked missed itself or only moved into
        /// MissedNotes.
        /// </summary>
        private void AddMissedNote(GradedNote note, bool setMissed)
        {
            for (var n = note; n != null; n = n.NextTiedNote)
            {
                ZContexts.Verbose(Log, "MISS {@note}", n);
                if (setMissed)
                {
                    n.SetMissed();
                }
                MissedNotes.Add(n);
                HitNotes.Remove(n);
                PendingNotes.Remove(n);
                n.IsPending = false;
                AddBeatRange(n.ExpectedNote);
            }
            
            Hint.OnMissedNote(note);
        }

        public void AddMissedNotes(bool setMissed, params GradedNote[] notes)
        {
            foreach (var note in notes) AddMissedNote(note, setMissed);
        }

        /// <summary>
        /// Picks the smallest semitone distance, keeping the earliest note on ties and returning
        /// null for an empty list; for played semitone 60 with candidates 62 and 59, it picks 59.
        /// </summary>
        private GradedNote GetClosestNote(PlayedNote n, List<GradedNote> notes)
        {
            var closestDist = int.MaxValue;
            GradedNote closestNote = null;
            
            foreach (var pending in notes)
            {
                var dist = Math.Abs(pending.ExpectedNote.Pitch.ToSemitoneNumber() - n.Pitch.ToSemitoneNumber());
                if (dist < closestDist)
                {
                    closestDist = dist;
                    closestNote = pending;
                }
            }

            return closestNote;
        }
        
        private void MapExtraNote(PlayedNote n)
        {
            var closestNote = GetClosestNote(n, PendingNotes);
            GradedMark closestMark = null;

            Hint.OnExtraNote(n);
            
            // Only used as a fallback when no note is pending, taking the first note whose
            // expected beat has been reached.
            var allNotes = PendingNotes.Union(Attempt.Timer.PendingNotes).Union(MissedNotes).Union(HitNotes).Union(PastNotes)
                .Distinct().Where(g => g.ExpectedNote.BeatNumber <= Attempt.Timer.CurrentBeat).ToList();

            if (closestNote == null)
            {
                closestNote = allNotes.FirstOrDefault();
            }

            if (closestNote == null)
            {
                // Marks that have graded notes are preferred, then any mark; with no marks at all
                // the note is stored unmapped and no mark is updated.
                var marksWNotes = Attempt.AllMarks.Where(m => m.GradedNotes.Any()).ToList();
                if (!marksWNotes.Any()) marksWNotes = Attempt.AllMarks.ToList();
                if (!marksWNotes.Any())
                {
                    ExtraNotes.Add(n, null);
                    return;
                }
                
                // After time runs out the last mark is used, during pre-roll the first, otherwise
                // the mark nearest the current beat.
                if (Attempt.IsTimeComplete)
                {
                    closestMark = marksWNotes.Last();
                }
                else if (Attempt.IsTimePreRoll)
                {
                    closestMark = marksWNotes.First();
                }
                else
                {
                    marksWNotes.Sort((a, b) =>
                        Math.Abs(a.ExpectedMark.BeatNumber - Attempt.Timer.CurrentBeat).CompareTo(Math.Abs(b.ExpectedMark.BeatNumber - Attempt.Timer.CurrentBeat)));
                    closestMark = marksWNotes.First();
                }
                // The chosen mark may have no graded notes, in which case the stored note is null.
                closestNote = GetClosestNote(n, closestMark.GradedNotes);
            }
            else
            {
                closestMark = closestNote.Mark;
            }

            // Dictionary.Add throws if the same played note is mapped twice in one grade.
            ExtraNotes.Add(n, closestNote);
            closestMark.AddExtraNote(n);
        }
    }
}
