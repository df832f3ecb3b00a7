/*
 * Checks that scores built from three kinds of input come out with the right measures, beat
 * positions and times. The inputs are a hand-written stub of notes, a backing track generated from
 * a chord progression, and a composition put together from timed note-on and note-off events. A
 * last test parses credit text. Each test makes its own logging-only context through Context(), so
 * nothing is shared between tests. Staff contents are compared as flattened tuples from Notes,
 * which drops rests so that only sounding notes take part.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using LORVOTIA.Logging.SerilogLogging;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Signatures;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.Seeds;
using Veldetro.Core.Songs.Seeds.Stubs;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sounds.Patterns;
using Veldetro.Core.Time;
using Xunit;

namespace Program.Tests.Domain
{
    public class ScoreBuildTests
    {
        /// <summary>
        /// Passes null as the first argument and supplies only a default Serilog-built logger.
        /// </summary>
        private static IZContext Context() => new ZContext(null, SerilogZLogBuilder.GetDefault().Build());

        /// <summary>
        /// Wraps one note of the given pitch in a mark lasting duration beat units; the tests below
        /// use 128 units per quarter beat, since a 3/4 measure comes out at 384.
        /// </summary>
        private static MarkStub Play(NoteProperName name, ushort octave, long duration) =>
            new MarkStub(new NoteStub(name, octave)).ForDuration(duration);

        /// <summary>
        /// Walks measures, then marks, then notes in staff order and keeps the sounding notes, so a
        /// whole staff can be compared with one tuple array.
        /// </summary>
        private static (NoteLetter, ushort, long, long)[] Notes(Staff staff) =>
            staff.Measures.SelectMany(m => m.Marks).SelectMany(m => m.Notes).Where(n => !n.Flags.HasFlag(NoteFlag.Rest))
                .Select(n => (n.NoteLetter, n.NoteOctave, n.BeatNumber, n.BeatDuration)).ToArray();

        [Fact]
        public void AScoreBuiltFromNotesReadsBackItsBeatsMeasuresAndTimes()
        {
            // The right hand lasts 128 × 3 + 256 + 128 = 768 units, which is exactly two 3/4 bars
            // of 384.
            var right = new[] { Play(NoteProperName.C, 4, 128), Play(NoteProperName.D, 4, 128), Play(NoteProperName.E, 4, 128), Play(NoteProperName.F, 4, 256), Play(NoteProperName.G, 4, 128) };
            // The left hand also totals 256 + 128 × 4 = 768, so both staves fill the same two
            // bars.
            var left = new[] { Play(NoteProperName.C, 3, 256), Play(NoteProperName.G, 2, 128), Play(NoteProperName.F, 2, 128), Play(NoteProperName.G, 2, 128), Play(NoteProperName.C, 3, 128) };
            // The chunk gets one chord on C built with MusicIntervals.Major3.
            var chunk = new ChunkStub(right, left, right, left).WithChords(new Chord(NoteProperName.C, MusicIntervals.Major3));
            // The part is in C with a 3/4 time signature, holds a single segment and starts at 120
            // bpm.
            var part = new ScorePartStub(new KeySignature(NoteProperName.C), new TimeSignature(3, 4), new SegmentStub(chunk)).WithStartingBpm(120);
            var stub = new ScoreStub(SongClassification.Exercise, "Little Waltz", () => new List<ScorePartStub> { part })
                .WithPrimaryArtist(WellKnownArtist.MusicTheory);

            var score = stub.Stub(Context());

            // The id is the title lowercased with its space turned into a hyphen.
            Assert.Equal("little-waltz", score.Id);
            var piano = score.Parts.Single();
            // Three beats of 128 give 384 units per measure.
            Assert.Equal(384, piano.GetTempo(0).MeasureBeatDuration);
            Assert.Equal(768, piano.BeatDuration);
            // Two measures of 384 make 768; the maximum of 1 is the index of the second measure,
            // counting from zero.
            Assert.Equal(1, piano.MeasureRange.Maximum);
            Assert.Equal(new long[] { 0, 384 }, piano.PrimaryStaff.Measures.Select(m => m.BeatNumber));
            Assert.Equal(new long[] { 0, 384 }, piano.SecondaryStaff.Measures.Select(m => m.BeatNumber));
            // Beats accumulate 0, 128 and 256 in bar one; F starts bar two at 384 and lasts 256,
            // which puts G at 640.
            Assert.Equal(new (NoteLetter, ushort, long, long)[] { (NoteLetter.C, 4, 0, 128), (NoteLetter.D, 4, 128, 128), (NoteLetter.E, 4, 256, 128), (NoteLetter.F, 4, 384, 256), (NoteLetter.G, 4, 640, 128) },
                Notes(piano.PrimaryStaff));
            // Against 128 units per beat, F's 256 units read as a half fragment.
            Assert.Equal(BeatFragment.Half, piano.PrimaryStaff.Measures[1].Marks[0].Notes[0].BeatFragment);
            // The G mark at 640 falls inside the second measure's span, 384 to 768.
            Assert.True(piano.PrimaryStaff.Measures[1].ContainsBeatNumber(piano.PrimaryStaff.Measures[1].Marks[1]));

            // At 120 bpm a 128-unit beat lasts 0.5 s, so beat 384, three beats in, comes at 1.5 s.
            Assert.Equal(1.5m, piano.GetTimeOfBeatNumber(384));
            // 2.5 s is five beats of 0.5 s, and 5 × 128 = 640.
            Assert.Equal(640, piano.GetBeatAtTime(2.5m));
            var segment = piano.Segments.Single();
            Assert.Equal((0, 768), (segment.BeatNumber, segment.BeatDuration));
            // The ten marks are the five right-hand marks plus the five left-hand marks.
            Assert.Equal(10, segment.Chunks.Single().Marks.Count);
        }

        [Fact]
        public void ABackingTrackWalksTheBassAndVoicesEachBarsChord()
        {
            var score = BackingTrackBuilder.Build(Context(), "Two Five One", "in C", SongProgression.TwoFiveOne, new KeySignature(NoteProperName.C),
                BassPattern.BoxPattern, 100, false);

            // The id joins the title and subtitle, lowercased and hyphenated.
            Assert.Equal("two-five-one-in-c", score.Id);
            // The parts come in this order: bass, comping, then solo. Later tests index them by
            // that position.
            Assert.Equal(new[] { BackingTrackBuilder.BassPartName, BackingTrackBuilder.CompingPartName, BackingTrackBuilder.SoloPartName }, score.Parts.Select(p => p.Name));
            // Each part spans three bars of 512, one bar per chord of the progression.
            Assert.All(score.Parts, p => Assert.Equal(3 * 512, p.BeatDuration));
            var bass = score.Parts[0].PrimaryStaff.Measures.SelectMany(m => m.Marks).ToArray();
            // The bass plays one mark every 128 units, twelve over the three bars.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => i * 128L), bass.Select(m => m.BeatNumber));
            // Each bar walks its root, then the root with a fifth, the root with a sixth and the
            // root with a fifth again: D with A and B, then G with D and E.
            Assert.Equal(new[] { "D3", "D3 A3", "D3 B3", "D3 A3", "G3", "G3 D4", "G3 E4", "G3 D4" },
                bass.Take(8).Select(m => string.Join(" ", m.Notes.Select(n => $"{n.NoteLetter}{n.NoteOctave}"))));
            // The comping staff opens with D, F, A and C stacked at beat 0, all lasting 128.
            Assert.Equal(new (NoteLetter, ushort, long, long)[] { (NoteLetter.D, 4, 0, 128), (NoteLetter.F, 4, 0, 128), (NoteLetter.A, 4, 0, 128), (NoteLetter.C, 5, 0, 128) },
                Notes(score.Parts[1].PrimaryStaff).Take(4));

            var harmony = score.Parts[2].Spans.OfType<HarmonySpan>().OrderBy(h => h.BeatNumber).ToArray();
            Assert.Equal(new long[] { 0, 512, 1024 }, harmony.Select(h => h.BeatNumber));
            // One harmony span per bar, with roots D, G and C: the two-five-one in C.
            Assert.Equal(new[] { NoteProperName.D, NoteProperName.G, NoteProperName.C }, harmony.Select(h => h.Root.RootNote));
            // The second span spells G, B, D, F and the third C, E, G, B, so both chords carry a
            // seventh.
            Assert.Equal(new[] { NoteProperName.G, NoteProperName.B, NoteProperName.D, NoteProperName.F }, harmony[1].Root.Notes);
            Assert.Equal(new[] { NoteProperName.C, NoteProperName.E, NoteProperName.G, NoteProperName.B }, harmony[2].Root.Notes);
        }

        [Fact]
        public void BackingPartsFollowTheSoloPartsChordsWhereTheyFall()
        {
            var score = BackingTrackBuilder.Build(Context(), "Late Chords", "in C", SongProgression.TwoFiveOne, new KeySignature(NoteProperName.C),
                BassPattern.BoxPattern, 100, false);
            var solo = score.Parts[2];
            // The solo's bar-start chords are replaced with a G7 at 512 and a C at 768, so the
            // second change falls mid-bar and the first bar has no chord.
            solo.IsImprovSolo = true;
            solo.Spans.RemoveAll(s => s is HarmonySpan);
            solo.AddSpanType<HarmonySpan>(512).Root = new Chord(NoteProperName.G, MusicIntervals.Dom7);
            solo.AddSpanType<HarmonySpan>(768).Root = new Chord(NoteProperName.C, MusicIntervals.Major3);

            // The backing parts are regenerated from the edited solo in the "jazz-bossa" style;
            // index 0 is read as the bass.
            var bass = BackingTrackBuilder.PartsFor(score, BackingStyles.ById("jazz-bossa"))[0];

            // Only the first note of each sounding mark is kept, paired with its beat.
            var played = bass.PrimaryStaff.Measures.SelectMany(m => m.Marks).Where(m => !m.Notes[0].Flags.HasFlag(NoteFlag.Rest))
                .Select(m => (m.BeatNumber, m.Notes[0].NoteLetter)).ToArray();
            // Nothing sounds before 512. G plays at 512 and 640, and C takes over at the mid-bar
            // change at 768 and continues into the third bar.
            Assert.Equal(new[] { (512L, NoteLetter.G), (640L, NoteLetter.G), (768L, NoteLetter.C), (896L, NoteLetter.C), (1024L, NoteLetter.C), (1152L, NoteLetter.C) }, played);
            // The measures still start at bar boundaries even though a chord changes at 768.
            Assert.Equal(new long[] { 0, 512, 1024 }, bass.PrimaryStaff.Measures.Select(m => m.BeatNumber));
        }

        [Fact]
        public void ACompositionTiesANoteOverTheBarAndSplitsTheHands()
        {
            // Local helpers build timed events in seconds; note-ons carry velocity 90.
            CompositionEvent On(double s, short pitch) => new CompositionEvent { Kind = CompositionEventKind.NoteOn, Seconds = s, Semitone = pitch, Velocity = 90 };
            CompositionEvent Off(double s, short pitch) => new CompositionEvent { Kind = CompositionEventKind.NoteOff, Seconds = s, Semitone = pitch };
            // Pitches 60 and 48 start together. 60 ends at 0.5 s, where 64 begins and lasts until
            // 2.5 s. 48 ends at 1 s. The final NoteOff for 62 has no matching NoteOn.
            var events = new[] { On(0, 60), On(0, 48), Off(0.5, 60), On(0.5, 64), Off(1, 48), Off(2.5, 64), Off(3, 62) };

            // At 120 bpm each 128-unit beat lasts 0.5 s.
            var built = CompositionScoreBuilder.Build(Context(), events, new CompositionSettings { Bpm = 120 });

            Assert.Null(built.Refused);
            // The unmatched NoteOff produces a single "note-off" notice rather than a refusal.
            Assert.Equal("note-off", built.Notices.Single().Code);
            // The performance keeps the three matched notes in start order: 60 and 48 at 0, and 64
            // at 0.5 s, which is beat 128.
            Assert.Equal(new long[] { 0, 0, 128 }, built.Performance.Select(n => n.BeatNumber));
            var part = built.Score.Parts.Single();
            // Pitch 64 runs from beat 128 to 2.5 s, which is beat 640, for 512 units. The bar line
            // at 512 splits it into 384 plus 128.
            Assert.Equal(new (NoteLetter, ushort, long, long)[] { (NoteLetter.C, 5, 0, 128), (NoteLetter.E, 5, 128, 384), (NoteLetter.E, 5, 512, 128) },
                Notes(part.Staves[0]));
            var tied = part.Staves[0].Measures.SelectMany(m => m.Marks).SelectMany(m => m.Notes).Where(n => n.NoteLetter == NoteLetter.E).ToArray();
            Assert.True(tied[0].Flags.HasFlag(NoteFlag.TieStart));
            Assert.True(tied[1].Flags.HasFlag(NoteFlag.TieStop));
            // The lower note, 48, goes to the second staff as C4, lasting from 0 to 1 s, which is
            // 256 units.
            Assert.Equal((NoteLetter.C, (ushort) 4, 0L, 256L), Notes(part.Staves[1])[0]);
            Assert.Equal(new long[] { 0, 512 }, part.Staves[1].Measures.Select(m => m.BeatNumber));
            // The last event at 3 s is beat 768, inside the second bar, and the part spans two
            // full bars of 512.
            Assert.Equal(1024, part.BeatDuration);

            // 590 s at 240 bpm is 2360 beats, which is about 590 bars at four beats per bar. That
            // is over the limit, so Build refuses with this message.
            Assert.Equal("256 measures is the limit for one take.", CompositionScoreBuilder.Build(Context(), new[] { On(0, 60), Off(590, 60) }, new CompositionSettings { Bpm = 240 }).Refused);
        }

        [Fact]
        public void ACompositionClosesANoteOnANoteOnOfVelocityZero()
        {
            // A NoteOn with velocity 0 at 0.5 s closes the earlier 60 exactly as a NoteOff would.
            var events = new[]
            {
                new CompositionEvent { Kind = CompositionEventKind.NoteOn, Seconds = 0, Semitone = 60, Velocity = 90 },
                new CompositionEvent { Kind = CompositionEventKind.NoteOn, Seconds = 0.5, Semitone = 60, Velocity = 0 }
            };

            var built = CompositionScoreBuilder.Build(Context(), events, new CompositionSettings { Bpm = 120 });

            // No notices are raised, because every note was closed.
            Assert.Empty(built.Notices);
            Assert.Equal(new (NoteLetter, ushort, long, long)[] { (NoteLetter.C, 5, 0, 128) }, Notes(built.Score.Parts.Single().Staves[0]));
        }

        [Fact]
        public void AScoreBeingRecordedKeepsItsScoreWhenTheSettingsAreRefused()
        {
            // The recorder's settings are what the incremental builder reads on each update.
            var recorder = new CompositionRecorder { Settings = new CompositionSettings { Bpm = 120 } };
            // The builder produces a score as soon as it is constructed; the test keeps a
            // reference to it for comparison.
            var builder = new CompositionScoreBuilder.Incremental(Context(), recorder);
            var score = builder.Score;

            // This denominator change is one the builder refuses.
            recorder.Settings.Denominator = 3;

            // Update reports false and leaves the very same score instance in place.
            Assert.False(builder.Update(1));
            Assert.Same(score, builder.Score);
        }

        [Fact]
        public void CreditTextNamingThreeRolesCreditsEachName()
        {
            // Each "role by name" phrase yields one credit, in the order of the text, with the
            // role word choosing the credit type.
            Assert.Equal(new[] { (CreditType.Lyricist, "Jane Roe"), (CreditType.Composer, "John Doe"), (CreditType.Arranger, "Ann Poe") },
                Credits.ParseCreditText(CreditType.Composer, "Words by Jane Roe, music by John Doe, arrangement by Ann Poe"));
        }
    }
}
