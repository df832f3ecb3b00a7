using System.Collections.Generic;
using System.Linq;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Midi.Songs;
using Xunit;

namespace Program.Tests.Audio
{
    public class MidiImportTests
    {
        private static byte[] Track(string name)
        {
            var bytes = new List<byte> { 0x00, 0xFF, 0x03, (byte)name.Length };
            bytes.AddRange(Encoding.ASCII.GetBytes(name));
            bytes.AddRange(new byte[] { 0x00, 0xFF, 0x51, 0x03, 0x07, 0xA1, 0x20, 0x00, 0x90, 0x3C, 0x64, 0x83, 0x60, 0x80, 0x3C, 0x40, 0x00, 0xFF, 0x2F, 0x00 });
            return bytes.ToArray();
        }

        private static byte[] File(params byte[][] tracks)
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
        public void BytesThatAreNoMidiFileAreRefusedAsAParameterError()
        {
            Assert.Throws<ParameterZException>(() => MidiLocalImport.Read(new ZContext(null, null), Encoding.ASCII.GetBytes("not a midi file")));
        }

        [Fact]
        public void MoreThanSixtyFourTracksAreRefused()
        {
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
            var stream = new MidiRecordingStream(context, part, file, file.Chunks.OfType<TrackChunk>().ToArray());

            stream.StartRecording();

            Assert.Equal(new[] { (60, 0m, 0.5m), (64, 0.5m, 1.5m) },
                stream.Select(n => ((int)n.Pitch.ToSemitoneNumber(), n.TimeStart, n.TimeEnd.Value)));
        }
    }
}
