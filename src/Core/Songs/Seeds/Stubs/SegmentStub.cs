/*
 * Collects chunks of notes into a treble staff and a bass staff, then writes them into a ScorePart
 * as one ScoreSegment. Each chunk added through the constructors or WithPattern is placed at the
 * running BeatDuration. Its marks are paired between the staves, and the running total advances by
 * the longer staff's length. The fluent With methods set metadata that AddToScore copies onto the
 * segment. WithBeamGroups and WithMeasureEnding act on marks already added, so they must follow
 * the pattern. AddToScore then adds both staves, builds a harmony span and mark set per chunk, and
 * hashes the result.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Seeds;
using IZ.Core.Utils;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Seeds.Stubs
{
    public class SegmentStub : DataStub<ScoreSegment>
    {
        /// <summary>
        /// A segment has no id of its own, so it reports none as ItemId.
        /// </summary>
        public override string ItemId => null;
        
        public TimeSignature TimeSignature { get; private set; }
        public KeySignature KeySignature { get; private set; }
        
        public long DefaultNoteDuration { get; private set; }
        public long BeatDuration { get; private set; }
        public short Difficulty { get; private set; }
        public short Popularity { get; private set; }
        public string Heading { get; private set; }

        public bool StartNewLine { get; private set; }

        public StaffStub Primary { get; } = new StaffStub(ClefSign.Treble);
        public StaffStub Secondary { get; } = new StaffStub(ClefSign.Bass);

        /// <summary>
        /// Chunks in the order they were added; AddChunk sets each one's BeatNumber and
        /// BeatDuration relative to the segment's start.
        /// </summary>
        private readonly List<ChunkStub> _chunks = new List<ChunkStub>();
        /// <summary>
        /// Units per beat; the property initializer runs before the constructor bodies, so their
        /// WithPattern calls infer durations from 128, and a measure without a time signature is
        /// four of these.
        /// </summary>
        public long Divisions { get; private set; } = 128;
        
        public MeasureBarStyle MeasureEndStyle { get; set; } = MeasureBarStyle.Light;

        /// <summary>
        /// A null or zero duration leaves DefaultNoteDuration at zero, so WithPattern infers it
        /// from the chunk sizes.
        /// </summary>
        public SegmentStub(int? defaultNoteDur = null, params ChunkStub[] chunkStubs) : base(null)
        {
            DefaultNoteDuration = defaultNoteDur ?? 0;
            WithPattern(chunkStubs, false);
        }

        public SegmentStub(params ChunkStub[] chunkStubs) : base(null)
        {
            WithPattern(chunkStubs, false);
        }
        
        public SegmentStub WithPopularity(double pct)
        {
            Popularity = Bips.FromFraction(pct);
            return this;
        }
        public SegmentStub WithBeamGroups(int size)
        {
            // Notes from the forward and reversed lists are merged with Union, so a note in both
            // is grouped once; each staff is grouped on its own, and only chunks already added are
            // affected.
            var noteMarks = _chunks.SelectMany(c => c.PrimaryNotes).Union(_chunks.SelectMany(c => c.PrimaryNotesRev)).ToArray();
            ChunkStub.BeamGroup(size, noteMarks);
            var secondaryNoteMarks = _chunks.SelectMany(c => c.SecondaryNotes).Union(_chunks.SelectMany(c => c.SecondaryNotesRev)).ToArray();
            ChunkStub.BeamGroup(size, secondaryNoteMarks);
            return this;
        }
        
        public SegmentStub WithDifficultyFraction(double diff)
        {
            Difficulty = Bips.FromFraction(diff);
            return this;
        }

        public SegmentStub WithDifficulty(Skills.Levels.SkillLevel skill)
        {
            return WithDifficultyFraction(Skills.Levels.SkillLevels.ToDifficultyFraction(skill));
        }
        
        public SegmentStub UseNoteDuration(long dur)
        {
            DefaultNoteDuration = dur;
            return this;
        }

        /// <summary>
        /// Short patterns fill a four-beat span: 1 note gives 4*divisions, 2 give 2*divisions, 3 or
        /// 4 give divisions, and more give divisions/2, so with 128 divisions and 6 notes each
        /// lasts 64.
        /// </summary>
        public static long InferNoteDuration(int numNotes, long divisions = Scores.Changes.ScoreTempo.DefaultDivisions)
        {
            return numNotes <= 1 ? 4*divisions : (numNotes == 2 ? 2*divisions : (numNotes <= 4 ? divisions :  divisions / 2));
        }

        public SegmentStub WithPattern(params ChunkStub[] chunks)
        {
            return WithPattern(chunks, false);
        }
        private SegmentStub WithPattern(ChunkStub[] chunks, bool isContrary)
        {
            // The size counts chunks already held plus the new ones, but once DefaultNoteDuration
            // is non-zero, from a constructor or an earlier call, it is not inferred again.
            var len = _chunks.Sum(c => c.Size) + chunks.Sum(c => c.Size);
            if (DefaultNoteDuration <= 0) {
                DefaultNoteDuration = InferNoteDuration(len, Divisions);
            }
            foreach (var chunk in chunks) {
                AddChunk(chunk, isContrary);
            }
            return this;
        }

        private void AddChunk(ChunkStub chunk, bool isContrary)
        {
            _chunks.Add(chunk);

            // The chunk starts where the segment's running total currently ends.
            chunk.BeatNumber = BeatDuration; 
            var primary = chunk.GetPrimaryMarks(DefaultNoteDuration);
            var secondary = chunk.GetSecondaryMarks(DefaultNoteDuration, isContrary);
            // Marks are paired by index, so the secondary array needs at least as many entries as
            // the primary one.
            for (int i = 0; i < primary.Length; i++) {
                AddMarks(chunk, primary[i], secondary[i]);
            }
            // The chunk lasts as long as its longer staff; a primary of 256 and a secondary of 384
            // advance the total by 384.
            var duration = Math.Max( primary.Sum(p => p.Duration), secondary.Sum(s => s.Duration));
            chunk.BeatDuration = duration;
            BeatDuration += duration;
        }

        private void AddMarks(ChunkStub chunk, IMarkStub primary, IMarkStub secondary)
        {
            // Pitches, as semitone numbers, of the notes that Notes.GetDuplicateNotes reports
            // across both marks; notes without a pitch are left out.
            var dupes = Notes.GetDuplicateNotes(primary.Notes.Union(secondary.Notes)).Where(n => n.Pitch != null).Select(n => n.Pitch.ToSemitoneNumber()).ToList(); 
            Primary.AddMarks(primary);
            foreach (var note in primary.Notes) note.Chunk = chunk;
            // Primary marks are always kept whole; the secondary mark is only rebuilt when
            // duplicate pitches exist.
            if (!dupes.Any()) {
                Secondary.AddMarks(secondary);
                foreach (var note in secondary.Notes) note.Chunk = chunk;
            } else {
                // Only pitched secondary notes outside the duplicate set survive, so secondary
                // rests are dropped here; the new mark lasts as long as the longest surviving
                // inner note, or as the first primary note when none survives or all lengths are
                // zero.
                var dupeFree = secondary.Notes.Where(n => n.Pitch != null && !dupes.Contains(n.Pitch.ToSemitoneNumber())).ToList();
                var dupeFreeDur = !dupeFree.Any() ? 0 : dupeFree.SelectMany(r => r.Notes).Max(r => r.Duration); 

                Secondary.AddMarks(new MarkStub(dupeFree.ToArray()).ForDuration(dupeFreeDur > 0 ? dupeFreeDur : primary.Notes.First().Duration));
                foreach (var note in dupeFree) note.Chunk = chunk;
            }
        }

        public SegmentStub WithMeasureEnding(MeasureBarStyle style = MeasureBarStyle.Light | MeasureBarStyle.LightSecond)
        {
            MeasureEndStyle = style;
            return this;
        }
        public SegmentStub WithMeasureEnding(bool isRest, MeasureBarStyle style = MeasureBarStyle.Light | MeasureBarStyle.LightSecond)
        {
            //assert we are not extending the time; must be equal..
            if (Primary.BeatDuration!=Secondary.BeatDuration) {
                throw new  ArgumentException($"Measures have unequal durations {Primary.BeatDuration}/{Secondary.BeatDuration}");
            }
            // Since equal durations are enforced above, ps is simply the shared staff length.
            var ps = Math.Max(Primary.BeatDuration, Secondary.BeatDuration);
            var dur = TimeSignature?.GetMeasureBeatDuration(Divisions) ?? Divisions * 4; 
            // Units still needed to reach the next bar line: with a 512-unit measure and 640 used,
            // 640 % 512 = 128 leaves 384; when ps is a whole number of measures the result equals
            // dur and nothing changes.
            var remainder = dur - ps % dur;
            if (remainder > 0 && remainder < dur) {
                // Without isRest the gap is absorbed by lengthening the last mark on each staff;
                // with isRest it is only logged and the durations stay as they are.
                if (!isRest) {
                    var pm = Primary.Marks.Last();
                    Primary.BeatDuration += remainder;
                    pm.Duration += remainder;
                    
                    var sm = Secondary.Marks.Last();
                    Secondary.BeatDuration += remainder;
                    sm.Duration += remainder;
                } else {
                    ZContexts.Information(ZEnv.Log, "DUR {d} MARK {m} REMAINDER {r}", ps, Primary.Marks.Last().Duration, remainder);
                }
            }
            MeasureEndStyle = style;
            return this;
        }

        public SegmentStub OnNewLine()
        {
            StartNewLine = true;
            return this;
        }
        
        public SegmentStub WithHeading(string title)
        {
            Heading = title;
            return this;
        }

        public SegmentStub WithKeySignature(KeySignature key)
        {
            KeySignature = key;
            return this;
        }

        public SegmentStub WithTimeSignature(TimeSignature sig)
        {
            TimeSignature = sig;
            return this;
        }

        public long AddToScore(ScorePart scorePart, ScorePartStub stub, long currentBeat, SegmentStub? last)
        {
            var scoreSegment = ScoreSegment.ForScorePart(scorePart);
            if (Heading != null) {
                scoreSegment.Heading = Heading;
                WordsSpan.AddHeadingToScore(scorePart, currentBeat, Heading);
            }
            scoreSegment.Difficulty = Difficulty;
            scoreSegment.Popularity = Popularity;

            // The segment starts at the part's current end; currentBeat is used only for the
            // heading and passed on to the staff stubs.
            scoreSegment.BeatNumber = scorePart.BeatDuration;
            // The index of the part's last measure, or 0 for an empty staff, moved to the next
            // index when that measure is already full, since this segment's notes then begin a new
            // one.
            scoreSegment.MeasureStart =  Math.Max(0, scorePart.PrimaryStaff.Measures.Count - 1);

            if (scorePart.PrimaryStaff.Measures.LastOrDefault()?.IsFull ?? false) {
                scoreSegment.MeasureStart++;
            }
            
            
            // Both staves must add equal lengths, or the part's staves would drift apart, so a
            // mismatch throws.
            var primaryDuration = Primary.AddToStaff(scorePart.PrimaryStaff, scoreSegment, stub, this, currentBeat);
            var secondaryDuration  = Secondary.AddToStaff(scorePart.SecondaryStaff, scoreSegment, stub, this, currentBeat);
            if (primaryDuration!=secondaryDuration) {
                throw new ArgumentException($"Unequal staff lengths {primaryDuration}/{secondaryDuration}");
            }
            
            var segmentDuration = primaryDuration; 
            
            // Collected after both staves were added, so it includes this segment's marks; each
            // chunk below takes the ones whose beat it contains.
            var allMarks = scorePart.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).ToList();
            // Zero-length chunks are skipped and get no score chunk or harmony span.
            var chunks = _chunks.Where(c => c.BeatDuration > 0).ToList();
            for (var i = 0; i < chunks.Count; i++) {
                var chunk = chunks[i];
                // Every remaining chunk must carry a chord, which becomes the root of a
                // HarmonySpan at the chunk's start.
                var chord = chunk.Chord ?? throw new ArgumentException($"Chunk {chunk.BeatNumber} has no chord");
                var scoreChunk = scoreSegment.EnsureChunk(scoreSegment.BeatNumber + chunk.BeatNumber);
                
                // A score chunk's length is known only once the next one's start is, so the
                // previous chunk is closed here and the last one after the loop.
                if (i > 0) {
                    
                    scoreSegment.Chunks[i-1].BeatDuration = scoreChunk.BeatNumber - scoreSegment.Chunks[i-1].BeatNumber;
                }
                var harmonySpan = scorePart.EnsureSpanType<HarmonySpan>(scoreChunk.BeatNumber);
                harmonySpan.Root = chord;
                harmonySpan.Bass = chunk.Bass;
            }
            scoreSegment.Chunks.Last().BeatDuration = segmentDuration  - scoreSegment.Chunks.Last().BeatNumber;

            // Marks are attached before AssignPlayableHash so each chunk hash covers them, and the
            // segment is hashed only after all its chunks.
            foreach (var chunk in scoreSegment.Chunks) {
                chunk.AddMarks(allMarks.Where(m => chunk.ContainsBeatNumber(m)).ToArray());
                chunk.AssignPlayableHash();
            }
            
            // The segment's length is how far the part's BeatDuration moved past the segment's
            // start during the staff additions.
            scoreSegment.BeatDuration = scorePart.BeatDuration - scoreSegment.BeatNumber;
            // MeasureStop never falls before MeasureStart.
            scoreSegment.MeasureStop = Math.Max(scoreSegment.MeasureStart, scorePart.PrimaryStaff.Measures.Count - 1);

            // The closing bar style goes on the last measure of each staff; with StartNewLine,
            // every measure on either staff whose Id equals MeasureStart is flagged to begin a new
            // line.
            scorePart.PrimaryStaff.Measures.Last().BarStyleRight = MeasureEndStyle;
            if (StartNewLine) {
                foreach (var measure in scorePart.Staves.SelectMany(s => s.Measures).Where(m => m.Id == scoreSegment.MeasureStart)) {
                    measure.Flags |= MeasureFlag.NewLine;
                }
            }
            if (scorePart.SecondaryStaff!=null)
                scorePart.SecondaryStaff.Measures.Last().BarStyleRight = MeasureEndStyle;

            scoreSegment.AssignPlayableHash();
            scorePart.Segments.Add(scoreSegment);
            // Returns the primary staff's added length, which equals the secondary's.
            return segmentDuration;
        }
    }
}
