/*
 * An ornament on a note, with a 15-byte binary form: type (1 byte), flags (4), duration (8) and
 * two value bytes. Pack writes a one-byte count followed by each ornament's bytes. Unpack reads
 * the count, then that many ornaments from one shared reader, so Write and Read must keep the same
 * field order. BeatNumber is not written, so it comes back as zero after a round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Notations
{
    public class Ornament : ApiObject
    {
        public OrnamentType Type { get; set; }
        [OutputIgnore] public OrnamentFlag Flags { get; set; }

        [NotMapped]
        public uint FlagVal
        {
            get => (uint) Flags;
            set => Flags = (OrnamentFlag) value;
        }

        [OutputIgnore]
        [NotMapped]
        public long BeatNumber { get; set; }

        public long BeatDuration { get; set; }
        public byte Value1 { get; set; }
        public byte Value2 { get; set; }

        /// <summary>
        /// The two value bytes are read under different names depending on ornament type: Value1 as
        /// tremolo marks or second beat, Value2 as last beat.
        /// </summary>
        public int TremoloMarks => Value1;
        public int SecondBeat => Value1;
        public int LastBeat => Value2;

        public static int ByteSize => 15;

        public byte[] ToBytes()
        {
            // ByteSize only sets the stream's starting capacity; ToArray returns just the bytes
            // Write produced.
            using var stream = new MemoryStream(Ornament.ByteSize);
            using var writer = new BinaryWriter(stream);
            Write(writer);
            return stream.ToArray();
        }

        private void Write(BinaryWriter bw)
        {
            bw.Write((byte) Type);
            // The uint is written as four bytes, matching ReadUInt32 in Read.
            bw.Write(this.FlagVal);
            bw.Write(BeatDuration);
            bw.Write(Value1);
            bw.Write(Value2);
        }

        private void Read(BinaryReader br)
        {
            Type = (OrnamentType) br.ReadByte();
            FlagVal = br.ReadUInt32();
            BeatDuration = br.ReadInt64();
            Value1 = br.ReadByte();
            Value2 = br.ReadByte();
        }

        public Ornament() : base(null)
        {
        }

        public Ornament(IZContext context, byte[] bytes) : base(null)
        {
            Context = context;
            using var stream = new MemoryStream(bytes);
            using var reader = new BinaryReader(stream);
            Read(reader);
        }

        public Ornament(IZContext context, BinaryReader br) : base(null)
        {
            Context = context;
            Read(br);
        }

        public static List<Ornament> Unpack(IZContext context, byte[] bytes)
        {
            var ret = new List<Ornament>();
            // An empty array returns an empty list without reading a count.
            if (!bytes.Any()) return ret;
            using (var stream = new MemoryStream(bytes))
            using (var br = new BinaryReader(stream))
            {
                var len = br.ReadByte();
                // A byte counter suffices, since the count it runs to is one byte.
                for (byte i = 0; i < len; ++i)
                    ret.Add(new Ornament(context, br));
                return ret;
            }
        }

        public static byte[] Pack(List<Ornament> ornaments, int maxLength = 255)
        {
            // One count byte plus 15 per ornament must fit in maxLength. With the default of 255,
            // 16 ornaments need 241 bytes and pass, while 17 need 256 and throw.
            if (ByteSize * ornaments.Count + 1 > maxLength)
                throw new ArgumentException($"Ornament count {ornaments.Count} exceeds {maxLength} bytes");

            using (var stream = new MemoryStream(maxLength))
            using (var bw = new BinaryWriter(stream))
            {
                // The count is one byte, matching the ReadByte in Unpack.
                bw.Write((byte) ornaments.Count);
                foreach (var ornament in ornaments)
                    ornament.Write(bw);
                return stream.ToArray();
            }
        }

        public override string ToString() =>
            $"<Ornament{Type} Len={BeatDuration} V1={Value1} V2={Value2} />";
    }
}
