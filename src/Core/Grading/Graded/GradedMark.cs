/*
 * Grades one score mark by holding a graded note for each of its played notes and matching
 * incoming played notes against them. The constructor builds the notes from the score.
 * LoadExpectedParts later reattaches the unmapped expected mark and notes by id. Grade and
 * AddExtraNote record played notes either on a matching note or as extras. RollupRange then either
 * rolls the notes up into this mark's grade or zeroes it, depending on the beat ranges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded
{
    [Table("GradedMarks")]
    public class GradedMark : GradedObject, IHaveExtraNotes
    {
        [ForeignKey(nameof(ExpectedMark))]
        [Observable]
        public long MarkIndex { get; set; }
        
        [ForeignKey(nameof(Measure))]
        [MaxLength(128)]
        [Observable]
        public string MeasureId { get; set; }

        [InputIgnore]
        [JsonIgnore]
        public GradedMeasure Measure { get; set; }

        [ApiDocs("[DB] The music being tested")]
        [NotMapped]
        [InputIgnore]
        [JsonIgnore]
        public Mark ExpectedMark { get; set; }

        [ApiDocs("[DB] the notes which actually belong to the song")]
        [ApiFormat]
        public List<GradedNote> GradedNotes { get; set; } = new List<GradedNote>();

        /// <summary>
        /// Graded notes with no played note are skipped, and Union removes duplicates, so a note
        /// that is both attached and extra appears once.
        /// </summary>
        [OutputIgnore]
        [NotMapped]
        public override List<PlayedNote> PlayedNotes =>
            GradedNotes.Where(s => s.PlayedNote != null).Select(s => s.PlayedNote).Union(ExtraNotes).ToList();

        [ApiFormat]
        [ApiParent("ExtraMark")]
        public List<PlayedNote> ExtraNotes { get; set; } = new List<PlayedNote>();

        public override uint NotesMissed =>
            !GradedNotes.Any()
                ? 0
                : (uint) GradedNotes.Sum(n => n.NotesMissed);

        internal override IScoreComponent ScoreComponent => ExpectedMark;

        /// <summary>
        /// All returns true on an empty list, so a mark with no graded notes counts as both hit and
        /// complete; skipped notes count as hit.
        /// </summary>
        internal bool IsHit => GradedNotes.All(n => n.IsHit || n.IsGradingSkipped);
        internal bool IsComplete => GradedNotes.All(n => n.IsComplete);

        public GradedMark() : base() { }

        /// <summary>
        /// Smallest absolute gap between the played note's start and any expected attack time; e.g.
        /// attacks at 1.0 and 1.5 with a start of 1.4 give 0.1. Zero when there are no graded
        /// notes.
        /// </summary>
        internal decimal GetTimeOffset(PlayedNote playedNote) =>
            !GradedNotes.Any()
                ? 0
                : GradedNotes.Min(n => Math.Abs(playedNote.TimeStart - n.ExpectedAttackTime));

        /// <summary>
        /// The id is derived from the parent measure's child id for this mark's Id, and both lists
        /// are cleared before they are filled.
        /// </summary>
        internal GradedMark(IZContext context, Mark mark, GradingOptions opts, Time.IBeatToTime timer, GradedMeasure measure, KeySignature key)
            : base(context, opts, measure.GetChildId(mark.Id.ToString()))
        {
            ExpectedMark = mark;
            MarkIndex = mark.Id;
            Measure = measure;
            MeasureId = measure.Id;
            GradedNotes.Clear();
            ExtraNotes.Clear();
            // For new skill levels the played notes are grouped by scale degree name in the key
            // passed in, and only the first of each group is graded, so two notes with the same
            // degree name yield one GradedNote.
            var notes = !Skills.Levels.SkillLevels.IsNew(opts.Skill)
                ? mark.PlayedNotes
                : mark.PlayedNotes
                    .GroupBy(n => key.Scale.GetNoteDegreeName(n.Pitch.NoteName)) //only grade unique notes for newbies
                    .Select(g => g.First())
                    .ToList();

            for (var n = 0; n < notes.Count; n++)
                GradedNotes.Add(new GradedNote(context, notes[n], opts, timer, this));
        }

        /// <summary>
        /// Pairs each graded note with the mark note whose Id equals its NoteIndex; an unmatched
        /// note keeps no expected part and is logged as an error only when the skill level is not
        /// new.
        /// </summary>
        internal void LoadExpectedParts(Mark mark, GradingOptions opts)
        {
            Options = opts;
            ExpectedMark = mark;

            for (var i = 0; i < GradedNotes.Count; i++)
            {
                var note = mark.Notes.FirstOrDefault(s => s.Id == GradedNotes[i].NoteIndex);

                if (note == null)
                {
                        if (!Skills.Levels.SkillLevels.IsNew(opts.Skill))
                            ZContexts.Error(Log, "[ATTEMPT] missing note {idx}: {id}, {uuid2}... {count} notes = {notes}", GradedNotes[i].NoteIndex, GradedNotes[i].MarkId, mark.GetScoreUuid(), mark.Notes.Count, mark.Notes.Select(n => n.Id + ": " + n));
                    continue;
                }

                GradedNotes[i].LoadExpectedParts(note, opts);
            }
        }

        /// <summary>
        /// Records a played note against this mark with no graded note, keeps it once in ExtraNotes
        /// and resets NotesExtra to the list size.
        /// </summary>
        internal void AddExtraNote(PlayedNote note)
        {
            note.SetGrade(null, this);

            if (!ExtraNotes.Contains(note)) ExtraNotes.Add(note);
            NotesExtra = (uint) ExtraNotes.Count;
        }

        public override void RollupRange(IScoreTimeRange timeRange = null)
        {
            // A null timeRange means no limit; a mark outside the options' beat range or the given
            // range has its grade zeroed instead of rolled up from its notes.
            if (Options.BeatRange.ContainsBeat(ExpectedMark) && (timeRange?.ContainsBeat(ExpectedMark, true) ?? true))
            {
                ((IGradedObject) this).RollupChildren(timeRange);
                return;
            }

            Grading.ZeroGrade(this);
        }

        public override List<IGradedObject> GradedChildren => GradedNotes.Cast<IGradedObject>().ToList();

        /// <summary>
        /// Grades the first note in list order that is neither hit nor skipped and matches the
        /// played note; returns null and changes nothing when no note qualifies.
        /// </summary>
        internal GradedNote Grade(PlayedNote playedNote, int streak)
        {
            var i = GradedNotes.FindIndex(n =>
                n != null
                && !n.IsHit
                && !n.IsGradingSkipped
                && n.Matches(playedNote)
            );
            if (i < 0)
                return null;

            GradedNotes[i].Grade(playedNote, streak);
            return GradedNotes[i];
        }
    }
}
