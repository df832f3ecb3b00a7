/*
 * Builds backing-track scores and parts from a chord progression or from the harmony spans of an
 * existing score. The builders first turn the harmony into per-bar chords: Bars spells progression
 * roots in the key, while the span-based path takes each chord's own root. A bass pattern is then
 * expanded into timed attacks by Attacks, and each attack becomes bass notes and a right-hand
 * voicing for the chord under it. WritePart takes those mark lists, sets the beat-0 tempo, key and
 * meter, fills two staves, chunks the segment per bar and finalizes the part. AddDrums writes
 * drums separately from a pattern's hits grouped by start. Swing is applied in step throughout:
 * starts that fall in an odd eighth are pushed later by the shuffle delay, and the part's tempo
 * records the matching swing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Engraving;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Time;

namespace Veldetro.Core.Sounds.Patterns
{
    /// <summary>
    /// Writes pattern-driven backing parts: a bass walk on the bass part, comping
    /// voiced in the right hand, drums, and per-chord harmony spans over the same score.
    /// </summary>
    public static class BackingTrackBuilder
    {
        /// <summary>
        /// Part names. WritePart copies a part's name into its segment heading, so a name must be
        /// set before that call.
        /// </summary>
        public const string SoloPartName = "Solo";
        public const string BassPartName = "Bass";
        public const string CompingPartName = "Comping";
        public const string DrumsPartName = "Drums";

        /// <summary>
        /// Shuffle amount passed to Swing.FromPercent wherever a delay or a tempo swing is derived,
        /// so attacks, drum hits and the recorded tempo swing agree.
        /// </summary>
        public const ushort ShufflePercent = 83;
        /// <summary>
        /// Starting octaves. Bass notes move up or down from BassOctave as intervals wrap, and
        /// comping voicings climb from CompingOctave.
        /// </summary>
        public const ushort BassOctave = 3;
        public const ushort CompingOctave = 4;

        /// <summary>
        /// A chord held from Beat for Duration, both in the target score's divisions. Parts treats
        /// a Duration of zero or less as lasting until the next span, or one bar for the last span.
        /// </summary>
        private readonly struct BarSpan
        {
            public BarSpan(long beat, long duration, Chord chord)
            {
                Beat = beat;
                Duration = duration;
                Chord = chord;
            }

            public long Beat { get; }

            public long Duration { get; }

            public Chord Chord { get; }
        }

        /// <summary>
        /// One bass-pattern attack. Start is the offset from the pattern's bar start, Duration is
        /// its length, and Intervals is the set of intervals above the chord root that sound
        /// together.
        /// </summary>
        private readonly struct Attack
        {
            public Attack(long start, long duration, MusicInterval intervals)
            {
                Start = start;
                Duration = duration;
                Intervals = intervals;
            }

            public long Start { get; }

            public long Duration { get; }

            public MusicInterval Intervals { get; }
        }

        /// <summary>
        /// A bar's chord plus the root the bass walks from. Bars spells the root in the key, while
        /// Parts takes the chord's own RootNote.
        /// </summary>
        private readonly struct BarHarmony
        {
            public BarHarmony(NoteProperName root, Chord chord)
            {
                Root = root;
                Chord = chord;
            }

            public NoteProperName Root { get; }

            public Chord Chord { get; }
        }

        /// <summary>
        /// A whole backing-track Score in 4/4 — one bar per progression step,
        /// driven by the pattern, the parts spelled in the key.
        /// </summary>
        public static Score Build(
            IZContext context,
            string title,
            string subtitle,
            SongProgression progression,
            KeySignature key,
            BassPattern pattern,
            double bpm,
            bool swing)
        {
            // Without bars there is no harmony to write. The style overload also relies on this
            // throw happening before it adds drums.
            if (progression.Intervals.Count == 0)
            {
                throw new ArgumentException("A backing track needs bars");
            }

            const long divisions = 128;
            TimeSignature time = new TimeSignature { Numerator = 4, Denominator = 4, Context = context };
            // Fixed 128 divisions match the unit the pattern durations are summed in below, so the
            // span check compares like with like.
            long measure = time.GetMeasureBeatDuration(divisions);
            // Half a beat. Attacks uses it to tell which eighth an attack starts in.
            long eighth = time.GetSingleBeatDuration(divisions) / 2;
            long delay = swing ? Swing.FromPercent(time, ShufflePercent, divisions).Delay : 0;

            // Swing only moves time between neighbouring attacks: a shifted attack loses what its
            // predecessor gains, and an attack at start 0 is never shifted. The total checked
            // below is therefore the pattern's unswung length.
            List<Attack> attacks = Attacks(pattern, delay, eighth);
            long span = attacks.Sum(a => a.Duration);
            // BassMarks repeats the pattern once per chord, so a pattern that does not exactly
            // fill one 4/4 bar would drift against the bar lines and is rejected.
            if (span != measure)
            {
                throw new ArgumentException($"{pattern.Name} spans {span} and a bar of this meter spans {measure}");
            }

            List<BarHarmony> harmonies = Bars(progression, key);

            string id = ScoreStub.GetId(title, subtitle);
            Score score = ZContexts.CreateModelId<Score, string>(context, id);
            score.Title = title;
            score.Subtitle = subtitle;
            score.License = License.Exercise;
            score.Classification = SongClassification.Improv;
            score.Genres = progression.Genre;
            Credits.ApplyToScore(score, WellKnownArtist.MusicTheory);

            // Parts are created in the order bass, comping, solo, and all three are piano parts.
            ScorePart bass = AddPart(score);
            ScorePart comping = AddPart(score);
            ScorePart solo = AddPart(score);
            bass.Name = BassPartName;
            comping.Name = CompingPartName;
            solo.Name = SoloPartName;

            // Each bar yields one mark per attack, so the bass staff holds bars × attacks marks.
            // These fill exactly harmonies.Count measures, matching the rest staff beneath it.
            WritePart(bass, key, time, divisions, bpm, swing, delay,
                ClefSign.Bass, BassMarks(key, harmonies, attacks), BarRests(harmonies.Count, measure));
            WritePart(comping, key, time, divisions, bpm, swing, delay,
                ClefSign.Treble, CompingMarks(harmonies, attacks), BarRests(harmonies.Count, measure));
            // The solo part has only rests on both staves. Its content is the harmony spans added
            // next.
            WritePart(solo, key, time, divisions, bpm, swing, delay,
                ClefSign.Treble, BarRests(harmonies.Count, measure), BarRests(harmonies.Count, measure));

            for (int i = 0; i < harmonies.Count; i++)
            {
                // Spans sit on bar lines, one measure each: bar i starts at i × measure, so the
                // third chord starts at 2 × measure.
                HarmonySpan span2 = solo.EnsureSpanType<HarmonySpan>(i * measure);
                span2.BeatDuration = measure;
                span2.Root = harmonies[i].Chord;
            }

            // Parent links are assigned once all three parts and their spans exist.
            score.AssignParents();
            return score;
        }

        private static ScorePart AddPart(Score score)
        {
            ScorePart part = score.CreatePart(InstrumentType.Piano);
            score.Parts.Add(part);
            return part;
        }

        /// <summary>
        /// The backing Score for a style: the bass and comping of its pattern plus its
        /// drums, one bar per progression step.
        /// </summary>
        public static Score Build(
            IZContext context,
            string title,
            string subtitle,
            SongProgression progression,
            KeySignature key,
            BackingStyle style,
            double bpm)
        {
            // Bass and comping come from the style's bass pattern with the style's swing flag.
            // Drums then run over as many bars as the progression has steps, at the default 128
            // divisions that the first Build also uses.
            Score score = Build(context, title, subtitle, progression, key, style.Bass, bpm, style.Swing);
            AddDrums(score, key, style.Drums, style.Swing, progression.Intervals.Count, bpm);
            return score;
        }

        /// <summary>
        /// The backing parts of an existing Score, built from its solo part's harmony
        /// spans in that part's key and tempo. Empty when the score offers no usable
        /// harmony spans.
        /// </summary>
        public static IReadOnlyList<ScorePart> PartsFor(Score score, BackingStyle style)
        {
            // The first part flagged as an improv solo supplies the harmony. Spans without a root
            // are dropped and the rest are sorted, so Parts can walk them in time order.
            ScorePart solo = score.Parts.FirstOrDefault(p => p.IsImprovSolo);
            List<HarmonySpan> spans = solo?.Spans.OfType<HarmonySpan>().Where(h => h.Root is not null)
                .OrderBy(h => h.BeatNumber).ToList();
            // Through the null-conditional above, spans is null exactly when solo is null.
            if (solo is null || spans is null || spans.Count == 0)
            {
                return Array.Empty<ScorePart>();
            }

            // Only the tempo, meter and key at beat 0 are read, and the whole backing is written
            // with them.
            ScoreTempo tempo = solo.GetTempo(0);
            if (tempo.TimeSignature.Numerator != 4 || tempo.TimeSignature.Denominator != 4)
            {
                throw new ArgumentException("Backing styles require 4/4");
            }

            // BeatNumber and BeatDuration are already in the score's own divisions, which Parts
            // receives as tempo.Divisions.
            List<BarSpan> bars = spans.Select(h => new BarSpan(h.BeatNumber, h.BeatDuration, h.Root)).ToList();
            return Parts(score.Context, score.Id + "-backing", bars,
                solo.GetKeySignature(0), tempo.TimeSignature, tempo.Divisions, tempo.Bpm,
                score.HasSwungBacking, style);
        }

        /// <summary>
        /// Backing parts for a number of bars, cycling through the progression's chords
        /// one per bar. Empty when there is nothing to play.
        /// </summary>
        public static IReadOnlyList<ScorePart> PartsFor(
            IZContext context, SongProgression progression, KeySignature key, BackingStyle style, double bpm,
            int bars)
        {
            // A zero or negative bar count returns an empty list instead of throwing, unlike
            // Build.
            if (progression.Intervals.Count == 0 || bars <= 0)
            {
                return Array.Empty<ScorePart>();
            }

            const long divisions = 128;
            TimeSignature time = new TimeSignature { Numerator = 4, Denominator = 4, Context = context };
            long measure = time.GetMeasureBeatDuration(divisions);
            List<BarHarmony> cycle = Bars(progression, key);
            // Chords cycle by i % cycle.Count: four chords over six bars give chords 0, 1, 2, 3,
            // 0, 1, each starting at i × measure.
            List<BarSpan> spans = Enumerable.Range(0, bars)
                .Select(i => new BarSpan(i * measure, measure, cycle[i % cycle.Count].Chord)).ToList();
            // The id is the same on every call.
            return Parts(context, "composition-backing", spans, key, time, divisions, bpm, style.Swing, style);
        }

        /// <summary>
        /// One chord per bar of the progression, spelled in the key — the same harmony the
        /// backing parts play.
        /// </summary>
        public static IReadOnlyList<Chord> BarChords(SongProgression progression, KeySignature key)
        {
            return Bars(progression, key).Select(b => b.Chord).ToArray();
        }

        private static IReadOnlyList<ScorePart> Parts(
            IZContext context,
            string id,
            List<BarSpan> harmonies,
            KeySignature key,
            TimeSignature time,
            long divisions,
            double bpm,
            bool swing,
            BackingStyle style)
        {
            // Measure length in the score's own divisions, which is the unit for spans, cursor and
            // bar counts below.
            long measure = time.GetMeasureBeatDuration(divisions);
            // Roots come straight from each chord's RootNote rather than being respelled in the
            // key.
            List<BarHarmony> bars = harmonies.Select(h => new BarHarmony(h.Chord.RootNote, h.Chord)).ToList();
            // This score only hosts the parts; callers receive the parts, not the score.
            Score score = ZContexts.CreateModelId<Score, string>(context, id);
            ScorePart bass = AddPart(score);
            ScorePart comping = AddPart(score);
            bass.Name = BassPartName;
            comping.Name = CompingPartName;

            // Bass patterns are written in units of 128 per beat, so the attacks are built and
            // swung at 128 and then rescaled to the score's divisions. At 256 divisions every
            // start and duration doubles; at 96 each start and end is multiplied by 96/128 and the
            // integer division truncates, and each duration runs between scaled ends so a bar
            // still adds up to a measure.
            long span = 128;
            // This delay is in the score's divisions and only feeds WritePart's tempo swing. The
            // attacks below are swung at 128 and then rescaled.
            long delay = swing ? Swing.FromPercent(time, ShufflePercent, divisions).Delay : 0;
            List<Attack> compressed = Attacks(style.Bass, swing ? Swing.FromPercent(time, ShufflePercent, 128).Delay : 0, span / 2)
                .Select(a => new Attack(a.Start * divisions / span,
                    (a.Start + a.Duration) * divisions / span - a.Start * divisions / span, a.Intervals)).ToList();
            // Each span's pattern starts on the span's beat and is cut where the span ends. A span
            // without a duration lasts until the next span, or one bar when it is the last. The
            // beats before a span are rests, split at the bar lines.
            List<IMarkStub> bassMarks = new List<IMarkStub>();
            List<IMarkStub> compingMarks = new List<IMarkStub>();
            // Absolute beat up to which marks have been written, kept the same on the bass and
            // comping lists.
            long cursor = 0;
            for (int i = 0; i < harmonies.Count; i++)
            {
                BarSpan h = harmonies[i];
                // Example with a 512-unit measure and a next span at 768: a span at 0 with
                // duration 0 ends at 768, and one with duration 600 ends at min(600, 768) = 600.
                long end = h.Beat + (h.Duration > 0 ? h.Duration : measure);
                if (i + 1 < harmonies.Count)
                {
                    end = h.Duration > 0 ? Math.Min(end, harmonies[i + 1].Beat) : harmonies[i + 1].Beat;
                }
                // Example: from cursor 0 to a span at 700 with a 512 measure gives rests of 512
                // then 188. When spans overlap, cursor is already past h.Beat and no rest is
                // written.
                for (long rest; cursor < h.Beat; cursor += rest)
                {
                    rest = Math.Min(h.Beat, (cursor / measure + 1) * measure) - cursor;
                    bassMarks.Add(new MarkStub().ForDuration(rest));
                    compingMarks.Add(new MarkStub().ForDuration(rest));
                }
                List<Attack> fitted = new List<Attack>();
                // The pattern restarts every measure from the span's own beat, not from the bar
                // line. With a 512 measure and a span from 0 to 768, the second pass starts at 512
                // and keeps only attacks whose start is below 256; the last one kept is cut at
                // 768.
                for (long start = h.Beat; start < end; start += measure)
                {
                    fitted.AddRange(compressed.Where(a => start + a.Start < end)
                        .Select(a => new Attack(start + a.Start, Math.Min(a.Duration, end - start - a.Start), a.Intervals)));
                }
                // Each span is passed alone, so BassMarks and CompingMarks emit the fitted attacks
                // exactly once, rooted on this span's chord.
                bassMarks.AddRange(BassMarks(key, new List<BarHarmony> { bars[i] }, fitted));
                compingMarks.AddRange(CompingMarks(new List<BarHarmony> { bars[i] }, fitted));
                // Max keeps cursor from moving backwards when a span ends before an earlier one
                // did.
                cursor = Math.Max(cursor, end);
            }
            // The bar count rounds up: a cursor of 700 with a 512 measure gives (700 + 511) / 512
            // = 2. The rest staves and drums therefore cover the last partial bar.
            int barCount = (int)((cursor + measure - 1) / measure);
            WritePart(bass, key, time, divisions, bpm, swing, delay,
                ClefSign.Bass, bassMarks, BarRests(barCount, measure));
            WritePart(comping, key, time, divisions, bpm, swing, delay,
                ClefSign.Treble, compingMarks, BarRests(barCount, measure));

            // Drums get the score's divisions, so their hits line up with the rescaled bass.
            AddDrums(score, key, style.Drums, swing, barCount, bpm, divisions);

            // score.Parts now includes the drum part, so bass, comping and drums all carry every
            // harmony span. BeatDuration is copied as given, including zero.
            foreach (ScorePart part in score.Parts)
            {
                foreach (BarSpan h in harmonies)
                {
                    HarmonySpan s = part.EnsureSpanType<HarmonySpan>(h.Beat);
                    s.Root = h.Chord;
                    s.BeatDuration = h.Duration;
                }
            }

            score.AssignParents();
            // Parts come back in creation order: bass, comping, drums.
            return score.Parts.ToArray();
        }

        /// <summary>
        /// Writes a drum part covering the given number of bars. Hit starts are in 128-per-beat
        /// units and are rescaled to divisions.
        /// </summary>
        private static void AddDrums(Score score, KeySignature key, DrumPattern pattern, bool swing, int bars, double bpm, long divisions = 128)
        {
            TimeSignature time = new TimeSignature { Numerator = 4, Denominator = 4, Context = score.Context };
            long measure = time.GetMeasureBeatDuration(divisions);
            // An eighth is taken as half of divisions, which treats divisions as the length of one
            // beat.
            long eighth = divisions / 2;
            long delay = swing ? Swing.FromPercent(time, ShufflePercent, divisions).Delay : 0;
            ScorePart drums = score.CreatePart(InstrumentType.Drum);
            score.Parts.Add(drums);
            drums.Name = DrumsPartName;

            List<IMarkStub> marks = new List<IMarkStub>();
            // Hits that share a start become one mark. Groups are sorted by start so that each one
            // can run until the next group begins.
            List<IGrouping<long, DrumPatternHit>> groups = pattern.Hits.GroupBy(h => h.Start).OrderBy(g => g.Key).ToList();
            for (int bar = 0; bar < bars; bar++)
            {
                // cursor is relative to the current bar and resets each bar. This works because
                // marks are appended back to back and every bar ends with its last group running
                // to the measure end.
                long cursor = 0;
                for (int i = 0; i < groups.Count; i++)
                {
                    long start = groups[i].Key * divisions / 128;
                    // A start inside an odd eighth is pushed later by the swing delay. With
                    // divisions 128 and an eighth of 64, hits at 64 or 96 are swung, while hits at
                    // 0 or 128 are not.
                    if ((start / eighth) % 2 == 1)
                    {
                        start += delay;
                    }
                    if (start > cursor)
                    {
                        marks.Add(new MarkStub().ForDuration(start - cursor));
                    }

                    // A group ends where the next group starts, swung the same way, so the note
                    // meets the next hit. The last group runs to the bar line, which is never
                    // swung.
                    long end = i + 1 < groups.Count ? groups[i + 1].Key * divisions / 128 : measure;
                    if (end < measure && (end / eighth) % 2 == 1)
                    {
                        end += delay;
                    }

                    NoteStub[] notes = groups[i]
                        .Select(h => new NoteStub(Spell((NoteName)((int)h.Drum % 12), false), (ushort)((int)h.Drum / 12)))
                        .ToArray();
                    marks.Add(new MarkStub(notes).ForDuration(end - start));
                    cursor = end;
                }
            }

            // A bass clef on the primary staff makes WritePart add a treble rest staff as the
            // secondary.
            WritePart(drums, key, time, divisions, bpm, swing, delay, ClefSign.Bass, marks, BarRests(bars, measure));

            // The secondary rest staff is dropped after writing, leaving the drum part with one
            // staff.
            drums.Staves.RemoveAt(1);
            score.AssignParents();
        }

        internal static void WritePart(ScorePart part, KeySignature key, TimeSignature time, long divisions,
            double bpm, bool swing, long delay, ClefSign clef, List<IMarkStub> primaryMarks,
            List<IMarkStub> secondaryMarks)
        {
            // Tempo, divisions, meter and key are set at beat 0 before the staves are filled.
            // ApplyNoteLengths later reads divisions for each note through GetTempo.
            part.SetBpm(0, bpm);
            part.SetDivisions(0, divisions);
            part.SetTimeSignature(0, time);
            part.SetKeySignature(0, key);

            // Staff ids are 0 and 1; AddDrums removes the staff at index 1 afterwards.
            Staff primary = part.CreateChildModelId<Staff, long>(0);
            Staff secondary = part.CreateChildModelId<Staff, long>(1);
            part.Staves.Add(primary);
            part.Staves.Add(secondary);

            StaffStub primaryStub = new StaffStub(clef);
            primaryStub.AddMarks(primaryMarks.ToArray());
            // The secondary staff takes the opposite clef: Bass gives Treble, and any other clef
            // gives Bass.
            StaffStub secondaryStub = new StaffStub(clef == ClefSign.Bass ? ClefSign.Treble : ClefSign.Bass);
            secondaryStub.AddMarks(secondaryMarks.ToArray());

            // One segment spans the whole part and is headed with the part's name.
            ScoreSegment segment = ScoreSegment.ForScorePart(part);
            segment.Heading = part.Name;
            segment.BeatNumber = 0;
            primaryStub.AddToStaff(primary, segment, new ScorePartStub(), new SegmentStub());
            secondaryStub.AddToStaff(secondary, segment, new ScorePartStub(), new SegmentStub());

            // Duration and MeasureStop are read only after the stubs have added their marks, so
            // they cover everything written. MeasureStop is clamped at 0 when the staff has no
            // measures.
            segment.BeatDuration = part.BeatDuration;
            segment.MeasureStop = Math.Max(0, primary.Measures.Count - 1);
            ChunkByBar(part, segment, time.GetMeasureBeatDuration(divisions));
            part.Segments.Add(segment);

            ApplyNoteLengths(part);
            part.FinalizeCreation();
            // Swing is recorded on the beat-0 tempo after finalizing, and only when a delay
            // actually exists.
            if (swing && delay != 0)
            {
                part.GetTempo(0).Swing = Swing.FromPercent(time, ShufflePercent, divisions);
            }
        }

        /// <summary>
        /// Splits the segment into one chunk per bar and places each mark in the chunk
        /// its beat lands in.
        /// </summary>
        private static void ChunkByBar(ScorePart part, ScoreSegment segment, long bar)
        {
            // Creates one chunk per bar, from the segment's start up to its end.
            for (long s = segment.BeatNumber; s < SongBeatSpans.GetBeatEndNumber(segment); s += bar)
            {
                segment.EnsureChunk(s);
            }
            // The last chunk is trimmed to the segment end, so a partial final bar gives a shorter
            // chunk.
            segment.Chunks.Last().BeatDuration = SongBeatSpans.GetBeatEndNumber(segment) - segment.Chunks.Last().BeatNumber;
            // Marks from every staff go into the chunks, each into the chunk whose span contains
            // its beat.
            List<Mark> marks = part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).ToList();
            foreach (ScoreChunk chunk in segment.Chunks)
            {
                chunk.AddMarks(marks.Where(m => SongBeatSpans.ContainsBeatNumber(chunk, m)).ToArray());
                // Hashes are computed only after the marks are in, each chunk first and then the
                // segment.
                chunk.AssignPlayableHash();
            }
            segment.AssignPlayableHash();
        }

        private static List<IMarkStub> BassMarks(KeySignature key, List<BarHarmony> bars, List<Attack> attacks)
        {
            // Marks are sequential, bar by bar and attack by attack within each bar. The attacks
            // must therefore fill a bar for each chord to start on its bar line.
            List<IMarkStub> marks = new List<IMarkStub>();
            foreach (BarHarmony bar in bars)
            {
                foreach (Attack attack in attacks)
                {
                    NoteStub[] notes = BassNotes(key, bar.Root, attack.Intervals, BassOctave);
                    marks.Add(new MarkStub(notes).ForDuration(attack.Duration));
                }
            }
            return marks;
        }

        private static List<IMarkStub> CompingMarks(List<BarHarmony> bars, List<Attack> attacks)
        {
            List<IMarkStub> marks = new List<IMarkStub>();
            foreach (BarHarmony bar in bars)
            {
                foreach (Attack attack in attacks)
                {
                    // Every attack in a bar replays the same full voicing; only the durations
                    // follow the pattern.
                    NoteStub[] notes = Voicing(bar.Chord, CompingOctave);
                    marks.Add(new MarkStub(notes).ForDuration(attack.Duration));
                }
            }
            return marks;
        }

        /// <summary>
        /// One whole-measure rest mark per bar, used to fill the staves that carry no notes.
        /// </summary>
        private static List<IMarkStub> BarRests(int bars, long measure)
        {
            List<IMarkStub> marks = new List<IMarkStub>();
            for (int i = 0; i < bars; i++)
            {
                marks.Add(new MarkStub().ForDuration(measure));
            }
            return marks;
        }

        /// <summary>
        /// The walk spelled in the key — each interval off the chord root, the octave
        /// climbing wherever the pitch wraps.
        /// </summary>
        private static NoteStub[] BassNotes(KeySignature key, NoteProperName chordRoot, MusicInterval intervals, ushort octave)
        {
            bool flats = PreferFlats(key);
            int root = (int)NoteProperNames.ToNoteName(chordRoot);
            List<NoteStub> notes = new List<NoteStub>();
            foreach (short semitones in MusicIntervals.ToSemitonePattern(intervals))
            {
                int pitch = root + semitones;
                // Pitches are reduced to 0..11 and the overflow becomes an octave shift. A value
                // of 9 plus 5 semitones is 14, giving colour 2 one octave up. A value of 9 minus
                // 12 is -3, giving colour 9 one octave down, with the octave clamped at 0.
                int color = ((pitch % 12) + 12) % 12;
                int shift = (int)Math.Floor(pitch / 12.0);
                notes.Add(new NoteStub(Spell((NoteName)color, flats), (ushort)Math.Max(0, octave + shift)));
            }
            return notes.ToArray();
        }

        /// <summary>
        /// Voices the chord upward from the given octave — each note at or below the
        /// previous one steps up an octave.
        /// </summary>
        private static NoteStub[] Voicing(Chord chord, ushort octave)
        {
            // The octave only ever rises, once for each note whose pitch value is at or below the
            // previous one. Values 7, 11, 2, 5 give octaves o, o, o+1, o+1.
            ushort o = octave;
            NoteName? previous = null;
            List<NoteStub> notes = new List<NoteStub>();
            foreach (NoteProperName name in chord.Notes)
            {
                NoteName pitch = NoteProperNames.ToNoteName(name);
                if (previous is not null && pitch <= previous.Value)
                {
                    o++;
                }
                previous = pitch;
                notes.Add(new NoteStub(name, o));
            }
            return notes.ToArray();
        }

        private static List<Attack> Attacks(BassPattern pattern, long delay, long eighth)
        {
            List<Attack> attacks = new List<Attack>();
            // Attacks follow each other back to back; each start is the sum of the earlier
            // durations.
            long cursor = 0;
            foreach (Tuple<MusicInterval, long> attack in pattern.Intervals)
            {
                attacks.Add(new Attack(cursor, attack.Item2, attack.Item1));
                cursor += attack.Item2;
            }
            // Without swing, or without an eighth to measure against, the straight timing is kept.
            if (delay == 0 || eighth <= 0)
            {
                return attacks;
            }

            for (int i = 0; i < attacks.Count; i++)
            {
                Attack a = attacks[i];
                // Any attack starting inside an odd eighth is delayed, not only one on the
                // off-beat itself: with an eighth of 64, starts at 64 and 96 both qualify. The
                // shift is capped at Duration − 1 so the attack keeps at least one unit, and the
                // previous attack grows by the same amount so no gap opens. One-unit attacks are
                // never shifted.
                if (a.Duration > 1 && (a.Start / eighth) % 2 == 1)
                {
                    long shift = Math.Min(delay, a.Duration - 1);
                    attacks[i] = new Attack(a.Start + shift, a.Duration - shift, a.Intervals);
                    if (i > 0)
                    {
                        Attack prev = attacks[i - 1];
                        attacks[i - 1] = new Attack(prev.Start, prev.Duration + shift, prev.Intervals);
                    }
                }
            }
            return attacks;
        }

        private static List<BarHarmony> Bars(SongProgression progression, KeySignature key)
        {
            bool flats = PreferFlats(key);
            List<BarHarmony> bars = new List<BarHarmony>();
            for (int i = 0; i < progression.Intervals.Count; i++)
            {
                MusicInterval root = progression.Intervals[i];
                // Each step's root is the key's tonic raised by the step's summed semitone
                // intervals, then spelled with the key's accidental preference.
                NoteName pitch = NoteProperNames.ToNoteName(key.NoteName);
                int semitones = MusicIntervals.SumSemitoneIntervals(root);
                NoteProperName spelled = Spell(NoteNames.AddSemitones(pitch, (short)semitones), flats);

                ChordStep? step = progression.Steps is not null && i < progression.Steps.Count
                    ? progression.Steps[i] : null;
                // A step with no quality information defaults to a major third, fifth and minor
                // seventh.
                MusicInterval triad = step is null
                    ? MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor
                    : QualityOf(step.Value);

                bars.Add(new BarHarmony(spelled, new Chord(spelled, triad, key.Mode, 0)));
            }
            return bars;
        }

        /// <summary>
        /// The chord tones for a step's quality: minor and diminished steps with a minor
        /// seventh, augmented with a minor sixth, a major step on the fifth as a dominant
        /// seventh and any other major step with a major seventh.
        /// </summary>
        private static MusicInterval QualityOf(ChordStep step)
        {
            if (step.Quality == ChordQuality.Minor)
            {
                return MusicInterval.ThirdMinor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
            }
            if (step.Quality == ChordQuality.Diminished)
            {
                return MusicInterval.ThirdMinor | MusicInterval.FifthDim | MusicInterval.SeventhMinor;
            }
            if (step.Quality == ChordQuality.Augmented)
            {
                return MusicInterval.ThirdMajor | MusicInterval.SixthMinor | MusicInterval.SeventhMinor;
            }
            if (step.Quality == ChordQuality.Major && step.Root == MusicInterval.Fifth)
            {
                return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
            }
            if (step.Quality == ChordQuality.Major)
            {
                return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMajor;
            }
            // Any other quality falls back to the same major third, fifth and minor seventh that
            // Bars uses when there is no step.
            return MusicInterval.ThirdMajor | MusicInterval.Fifth | MusicInterval.SeventhMinor;
        }

        // Flat keys spell their accidentals as flats.
        private static bool PreferFlats(KeySignature key)
        {
            // Only the tonic name is checked and the mode is ignored, so a key named D spells with
            // sharps whatever its mode.
            NoteProperName name = key.NoteName;
            return name == NoteProperName.CFlat || name == NoteProperName.DFlat || name == NoteProperName.EFlat
                || name == NoteProperName.F || name == NoteProperName.GFlat || name == NoteProperName.AFlat
                || name == NoteProperName.BFlat;
        }

        private static NoteProperName Spell(NoteName pitch, bool flats)
        {
            List<NoteProperName> possible = NoteNames.GetPossibleNoteProperNames(pitch, false);
            // A name with no single sharp or flat is taken first, so naturals win over accidentals
            // regardless of the flats flag.
            List<NoteProperName> natural = possible
                .Where(n => !NoteProperNames.IsSingleSharp(n) && !NoteProperNames.IsSingleFlat(n)).ToList();
            if (natural.Count > 0)
            {
                return natural[0];
            }

            // The cast to nullable makes an empty match yield null rather than the enum's default
            // value, so the fallback to the first candidate can take effect.
            NoteProperName? single = (flats
                ? possible.Where(NoteProperNames.IsSingleFlat)
                : possible.Where(NoteProperNames.IsSingleSharp)).Cast<NoteProperName?>().FirstOrDefault();
            return single ?? possible[0];
        }

        /// <summary>
        /// Caches each note's engraved beat fragment and dot count from its duration and
        /// the part's divisions at that beat.
        /// </summary>
        private static void ApplyNoteLengths(ScorePart part)
        {
            foreach (Note note in part.Staves.SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes))
            {
                // Divisions are looked up at each note's own beat, and notes on rest staves are
                // included. WritePart runs this before FinalizeCreation.
                EngravedNoteLength length = new EngravedNoteLength(note.BeatDuration, part.GetTempo(note.BeatNumber).Divisions);
                note.BeatFragment = length.BeatFragment;
                note.DotCount = (byte)length.DotCount;
            }
        }
    }
}
