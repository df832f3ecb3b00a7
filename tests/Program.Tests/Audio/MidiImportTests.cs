/*
 * Builds Standard MIDI Files byte by byte, reads them with DryWetMidi and checks the import into a
 * Score. Each track becomes one named part, notes are written into the staves at times taken from
 * the tempo map, and non-MIDI bytes or 65 tracks are refused. Track makes a fixed one-note track
 * under a name, and Notes builds a track from (pitch, start, length) triples. File wraps the
 * tracks behind a header. Written reads the imported notes back as (pitch, seconds) pairs that can
 * be compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Time;
using Veldetro.Midi.Songs;
using Xunit;

namespace Program.Tests.Audio
{
    public class MidiImportTests
    {
        /// <summary>
        /// A named track with a fixed body. The name's length takes a single byte, so names can be
        /// at most 255 ASCII characters.
        /// </summary>
        private static byte[] Track(string name)
        {
            var bytes = new List<byte> { 0x00, 0xFF, 0x03, (byte)name.Length };
            bytes.AddRange(Encoding.ASCII.GetBytes(name));
            bytes.AddRange(new byte[] { 0x00, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20, 0x00, 0x90, 0x3C, 0x64, 0x83, 0x60, 0x80, 0x3C, 0x40, 0x00, 0xFF, 0x2F, 0x00 });
            return bytes.ToArray();
        }

        /// <summary>A named track at 120 bpm in 4/4 playing the notes (pitch, start tick, ticks), 480 ticks a quarter.</summary>
        internal static byte[] Notes(string name, params (int Pitch, int Start, int Ticks)[] notes)
        {
            var bytes = new List<byte> { 0x00, 0xFF, 0x03, (byte)name.Length };
            bytes.AddRange(Encoding.ASCII.GetBytes(name));
            bytes.AddRange(new byte[] { 0x00, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20, 0x00, 0xFF, 0x58, 0x04, 0x04, 0x02, 0x18, 0x08 });
            var tick = 0;
            // Each note yields an off event at its end and an on event at its start. Sorting by
            // tick and then by status puts offs before ons at the same tick, so a note that ends
            // where the next begins is released first.
            foreach (var (at, status, pitch) in notes.SelectMany(n => new[] { (n.Start + n.Ticks, 0x80, n.Pitch), (n.Start, 0x90, n.Pitch) }).OrderBy(e => e.Item1).ThenBy(e => e.Item2))
            {
                // Events store the distance from the previous event, not absolute ticks, so the
                // running tick moves forward with each one.
                var delta = at - tick;
                tick = at;
                // Writes the delta as a MIDI variable-length quantity of at most two bytes, which
                // holds deltas up to 16383. For example, 480 becomes 0x80 | (480 >> 7) = 0x83,
                // then 480 & 0x7F = 0x60.
                bytes.AddRange(delta >= 0x80 ? new[] { (byte)(0x80 | (delta >> 7)), (byte)(delta & 0x7F) } : new[] { (byte)delta });
                // Every note event uses the same fixed velocity.
                bytes.AddRange(new[] { (byte)status, (byte)pitch, (byte)0x50 });
            }
            bytes.AddRange(new byte[] { 0x00, 0xFF, 0x2F, 0x00 });
            return bytes.ToArray();
        }

        internal static readonly int[] Scale = { 60, 62, 64, 65, 67, 69, 71, 72 };

        /// <summary>One track playing the scale in quarter notes.</summary>
        internal static byte[] ScaleFile() => File(Notes("Scale", Scale.Select((p, i) => (p, i * 480, 480)).ToArray()));

        /// <summary>The pitch and the time in seconds of each note written into the part's staves.</summary>
        private static (int, decimal)[] Written(ScorePart part) => part.Staves
            .SelectMany(s => s.Measures).SelectMany(m => m.Marks).SelectMany(m => m.Notes)
            .Where(n => !n.Flags.HasFlag(NoteFlag.Rest))
            .Select(n => ((int)n.Pitch.ToSemitoneNumber(), part.GetTimeOfBeatNumber(n.BeatNumber)))
            .OrderBy(n => n.Item2).ThenBy(n => n.Item1).ToArray();

        private static Score Import(byte[] bytes) =>
            new ZContext(null, null).SongVariantFromMidiFile(MidiFile.Read(new System.IO.MemoryStream(bytes)));

        /// <summary>
        /// Writes the header chunk, then one MTrk chunk per track with the track's length in four
        /// big-endian bytes. The track count takes one header byte.
        /// </summary>
        internal static byte[] File(params byte[][] tracks)
        {
            var bytes = new List<byte> { (byte)'M', (byte)'T', (byte)'h', (byte)'d', 0, 0, 0, 6, 0, 1, 0, (byte)tracks.Length, 0x01, 0xE0 };
            foreach (var track in tracks)
            {
                bytes.AddRange(Encoding.ASCII.GetBytes("MTrk"));
                bytes.AddRange(new[] { (byte)(track.Length >> 24), (byte)(track.Length >> 16), (byte)(track.Length >> 8), (byte)track.Length });
                bytes.AddRange(track);
            }
            return bytes.ToArray();
        }

        [Fact]
        public void AWrittenMidiFileImportsAsASongWithAPartForEachTrack()
        {
            var score = MidiLocalImport.Read(new ZContext(null, null), File(Track("Piano"), Track("Bass")));

            Assert.Equal(new[] { "Piano", "Bass" }, score.Parts.Select(p => p.Name));
        }

        [Fact]
        public void AScaleIsWrittenIntoThePartsStavesAtItsTimes()
        {
            var part = Assert.Single(Import(ScaleFile()).Parts);

            // At 480 ticks and 0.5 s per quarter, note i starts at i × 0.5 s, so the fourth note
            // falls at 1.5 s. Eight quarters fill two 4/4 measures.
            Assert.Equal(Scale.Select((p, i) => (p, i * 0.5m)), Written(part));
            Assert.Equal(2, part.PrimaryStaff.Measures.Count);
        }

        [Fact]
        public void TwoTracksBecomeTwoPartsEachWithItsOwnIdAndNotes()
        {
            var score = Import(File(
                Notes("Melody", (72, 0, 960), (76, 960, 480), (79, 1440, 480)),
                Notes("Bass", (48, 0, 1920), (43, 1920, 1920))));

            Assert.Equal(new[] { "Melody", "Bass" }, score.Parts.Select(p => p.Name));
            // Both parts get the same base id, and the second one carries a numeric suffix that
            // keeps the ids apart.
            Assert.Equal(new[] { "unknown", "unknown1" }, score.Parts.Select(p => p.Id));
            // The melody starts at ticks 0, 960 and 1440, which at 480 ticks per half second are
            // 0, 1 and 1.5 s.
            Assert.Equal(new[] { (72, 0m), (76, 1m), (79, 1.5m) }, Written(score.Parts[0]));
            Assert.Equal(new[] { (48, 0m), (43, 2m) }, Written(score.Parts[1]));
        }

        [Fact]
        public void BytesThatAreNoMidiFileAreRefusedAsAParameterError()
        {
            Assert.Throws<ParameterZException>(() => MidiLocalImport.Read(new ZContext(null, null), Encoding.ASCII.GetBytes("not a midi file")));
        }

        [Fact]
        public void MoreThanSixtyFourTracksAreRefused()
        {
            // 65 tracks is the count that gets refused.
            var tracks = Enumerable.Range(0, 65).Select(i => Track("T" + i)).ToArray();

            Assert.Throws<ParameterZException>(() => MidiLocalImport.Read(new ZContext(null, null), File(tracks)));
        }

        [Fact]
        public void NoteTimesFollowTheTempoMapAcrossATempoChange()
        {
            var track = new byte[]
            {
                0x00, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20, 0x00, 0x90, 0x3C, 0x64, 0x83, 0x60, 0x80, 0x3C, 0x40,
                0x00, 0xFF, 0x51, 0x03, 0x0F, 0x42, 0x40, 0x00, 0x90, 0x40, 0x64, 0x83, 0x60, 0x80, 0x40, 0x40,
                0x00, 0xFF, 0x2F, 0x00,
            };
            var context = new ZContext(null, null);
            var file = MidiFile.Read(new System.IO.MemoryStream(File(track)));
            var part = context.CreateModelId<Score>().CreatePart(InstrumentType.Unknown);
            // The stream is built on a fresh part straight from the file's track chunks. It is
            // read out only after StartRecording, and each note then carries its start and end in
            // seconds.
            var stream = new MidiRecordingStream(context, part, file, file.Chunks.OfType<TrackChunk>().ToArray());

            stream.StartRecording();

            // Both notes last 480 ticks, yet the first spans 0.5 s and the second spans 1 s. The
            // tempo event between them sets the slower pace that the tempo map applies from then
            // on.
            Assert.Equal(new[] { (60, 0m, 0.5m), (64, 0.5m, 1.5m) },
                stream.Select(n => ((int)n.Pitch.ToSemitoneNumber(), n.TimeStart, n.TimeEnd.Value)));
        }
    }
}
