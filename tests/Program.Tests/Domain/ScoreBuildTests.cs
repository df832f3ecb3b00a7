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
using Veldetro.Core.Sounds.Intervals;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Sounds.Patterns;
using Veldetro.Core.Time;
using Xunit;

namespace Program.Tests.Domain
{
    public class ScoreBuildTests
    {
        private static IZContext Context() => new ZContext(null, SerilogZLogBuilder.GetDefault().Build());

        private static MarkStub Play(NoteProperName name, ushort octave, long duration) =>
            new MarkStub(new NoteStub(name, octave)).ForDuration(duration);

        private static (NoteLetter, ushort, long, long)[] Notes(Staff staff) =>
            staff.Measures.SelectMany(m => m.Marks).SelectMany(m => m.Notes)
                .Select(n => (n.NoteLetter, n.NoteOctave, n.BeatNumber, n.BeatDuration)).ToArray();

        [Fact]
        public void AScoreBuiltFromNotesReadsBackItsBeatsMeasuresAndTimes()
        {
            var right = new[] { Play(NoteProperName.C, 4, 128), Play(NoteProperName.D, 4, 128), Play(NoteProperName.E, 4, 128), Play(NoteProperName.F, 4, 256), Play(NoteProperName.G, 4, 128) };
            var left = new[] { Play(NoteProperName.C, 3, 256), Play(NoteProperName.G, 2, 128), Play(NoteProperName.F, 2, 128), Play(NoteProperName.G, 2, 128), Play(NoteProperName.C, 3, 128) };
            var chunk = new ChunkStub(right, left, right, left).WithChords(new Chord(NoteProperName.C, MusicIntervals.Major3));
            var part = new ScorePartStub(new KeySignature(NoteProperName.C), new TimeSignature(3, 4), new SegmentStub(chunk)).WithStartingBpm(120);
            var stub = new ScoreStub(SongClassification.Exercise, "Little Waltz", () => new List<ScorePartStub> { part })
                .WithPrimaryArtist(WellKnownArtist.MusicTheory);

            var score = stub.Stub(Context());

            Assert.Equal("little-waltz", score.Id);
            var piano = score.Parts.Single();
            Assert.Equal(384, piano.GetTempo(0).MeasureBeatDuration);
            Assert.Equal(768, piano.BeatDuration);
            Assert.Equal(1, piano.MeasureRange.Maximum);
            Assert.Equal(new long[] { 0, 384 }, piano.PrimaryStaff.Measures.Select(m => m.BeatNumber));
            Assert.Equal(new long[] { 0, 384 }, piano.SecondaryStaff.Measures.Select(m => m.BeatNumber));
            Assert.Equal(new (NoteLetter, ushort, long, long)[] { (NoteLetter.C, 4, 0, 128), (NoteLetter.D, 4, 128, 128), (NoteLetter.E, 4, 256, 128), (NoteLetter.F, 4, 384, 256), (NoteLetter.G, 4, 640, 128) },
                Notes(piano.PrimaryStaff));
            Assert.Equal(BeatFragment.Half, piano.PrimaryStaff.Measures[1].Marks[0].Notes[0].BeatFragment);
            Assert.True(piano.PrimaryStaff.Measures[1].ContainsBeatNumber(piano.PrimaryStaff.Measures[1].Marks[1]));

            Assert.Equal(1.5m, piano.GetTimeOfBeatNumber(384));
            Assert.Equal(640, piano.GetBeatAtTime(2.5m));
            var segment = piano.Segments.Single();
            Assert.Equal((0, 768), (segment.BeatNumber, segment.BeatDuration));
            Assert.Equal(10, segment.Chunks.Single().Marks.Count);
        }
    }
}
