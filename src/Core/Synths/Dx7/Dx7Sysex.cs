/*
 * Parses and builds Yamaha DX7 voice-dump SysEx. Read walks a byte array one message at a time.
 * ReadMessage checks each header, count, seven-bit payload, checksum and end byte, then hands the
 * payload to Dx7Voice.FromVced for a single voice or to Dx7Voice.Unpack for each of a bank's 32
 * voices. Writing runs the other way: ToVced or Pack fills a payload, and Frame wraps it with a
 * header and checksum. Dx7Voice holds 155 unpacked bytes, which are checked against Dx7Parameter
 * limits when a voice is built from bytes. Dx7Voices builds its fixed voices through the same
 * FromVced check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Veldetro.Core.Synths.Dx7
{
    /// <summary>
    /// MIDI System Exclusive for the Yamaha DX7: reading and writing voice
    /// dumps — a single <see cref="Dx7Voice"/>, or banks of <see cref="BankVoices"/>
    /// — together with their checksums, as found in `.syx` files.
    /// </summary>
    public static class Dx7Sysex
    {
        #region | Constants |

        /// <summary>
        /// The largest file this reads.
        /// </summary>
        public const int MaxFileBytes = 1024 * 1024;

        /// <summary>
        /// The most SysEx messages one file may hold.
        /// </summary>
        public const int MaxMessages = 128;

        /// <summary>
        /// 32 packed voices of 128 bytes each.
        /// </summary>
        private const int BankPayload = 4096;

        #endregion

        #region | Bounds |

        /// <summary>
        /// SysEx start byte.
        /// </summary>
        public const byte Start = 0xF0;
        /// <summary>
        /// SysEx end byte.
        /// </summary>
        public const byte End = 0xF7;
        /// <summary>
        /// Yamaha's manufacturer id.
        /// </summary>
        public const byte Yamaha = 67;
        /// <summary>
        /// Format number of a single voice dump.
        /// </summary>
        public const int SingleFormat = 0;
        /// <summary>
        /// Format number of a 32 voice bank dump.
        /// </summary>
        public const int BankFormat = 9;
        /// <summary>
        /// Voices in a bank.
        /// </summary>
        public const int BankVoices = 32;

        #endregion

        #region | Reading |

        /// <summary>
        /// The voices a `.syx` file holds, in order.
        /// </summary>
        public static List<Dx7Voice> ReadVoices(byte[] file)
        {
            // Voices come out in file order: message by message, and within a bank in slot order
            // 0–31.
            List<Dx7Voice> voices = new List<Dx7Voice>();

            foreach (Dx7SysexMessage message in Read(file))
                voices.AddRange(message.Voices);

            return voices;
        }

        /// <summary>
        /// Every SysEx message in the file, in order. A file of anything but
        /// DX7 voice dumps is a <see cref="Dx7FormatException"/>.
        /// </summary>
        public static IReadOnlyList<Dx7SysexMessage> Read(byte[] file)
        {
            // A null array and an empty array both report offset 0. The size cap is checked before
            // any parsing, so an oversized array is refused up front.
            if (null == file || 0 == file.Length)
                throw new Dx7FormatException(0, "the file is empty");
            if (MaxFileBytes < file.Length)
                throw new Dx7FormatException(MaxFileBytes, $"the file is larger than {MaxFileBytes} bytes");

            List<Dx7SysexMessage> messages = new List<Dx7SysexMessage>();

            // at is the read cursor, and ReadMessage moves it past each message it accepts. The
            // loop therefore ends exactly at the last F7, and any leftover byte that is not F0
            // fails in the next ReadMessage call.
            int at = 0;

            while (at < file.Length)
            {
                // Checked before each read, so a file of exactly 128 messages passes and the 129th
                // throws at its own start offset.
                if (messages.Count == MaxMessages)
                    throw new Dx7FormatException(at, $"more than {MaxMessages} SysEx messages");

                messages.Add(ReadMessage(file, ref at));
            }

            return messages;
        }

        /// <summary>
        /// Reads one message starting at at and, on success, moves at just past its F7. The
        /// expected layout is F0, 67, sub-status, format, two seven-bit count bytes, the payload, a
        /// checksum and F7: 163 bytes for a single voice, 4104 for a bank. Each failure throws with
        /// the file offset of the offending byte.
        /// </summary>
        private static Dx7SysexMessage ReadMessage(byte[] file, ref int at)
        {
            int start = at;

            if (file[at] != Start)
                throw new Dx7FormatException(at, $"expected SysEx start F0, found {file[at]:X2}");
            // Six bytes are needed to read through the count; whether the payload fits is checked
            // separately further on.
            if (file.Length - at < 6)
                throw new Dx7FormatException(at, "the SysEx header is truncated");
            if (file[at + 1] != Yamaha)
                throw new Dx7FormatException(at + 1, $"manufacturer {file[at + 1]:X2} is not Yamaha (43); this is not a DX7 voice dump");

            byte sub = file[at + 2];
            // Only a zero high nibble, a bulk dump, is accepted; the low nibble is kept and passed
            // on at the end.
            if (0 != (sub & 0xF0))
                throw new Dx7FormatException(at + 2, $"sub-status {sub:X2} is not a bulk dump (0n); parameter changes and requests are not voice data");

            int format = file[at + 3];

            // Both count bytes must be seven-bit before they are combined.
            for (int i = at + 4; i < at + 6; i++)
            {
                if (127 < file[i])
                    throw new Dx7FormatException(i, "byte count is not seven-bit");
            }

            // The first count byte carries bits 7 and up: 01 1B gives (1 << 7) | 27 = 155, and 20
            // 00 gives 32 << 7 = 4096.
            int byteCount = (file[at + 4] << 7) | file[at + 5];

            int payloadLength;
            // The format alone fixes the expected payload size: 155 VCED bytes for format 0, or 32
            // × 128 packed bytes for format 9. Any other format is refused.
            if (SingleFormat == format)
                payloadLength = 155;
            else if (BankFormat == format)
                payloadLength = BankPayload;
            else
                throw new Dx7FormatException(at + 3, $"format {format} is not a DX7 single voice (0) or 32-voice bank (9)");

            // A count that disagrees with its format is an error, never a length to trust.
            if (byteCount != payloadLength)
                throw new Dx7FormatException(at + 4, $"byte count {byteCount} does not match format {format} ({payloadLength})");

            int payloadAt = at + 6;

            // The payload, its checksum and the F7 must all lie inside the array; this error
            // reports the file's length as its offset.
            if (file.Length - payloadAt < payloadLength + 2)
                throw new Dx7FormatException(file.Length, $"the dump is truncated: {payloadLength} payload bytes, checksum and F7 expected");

            // Each payload byte must be seven-bit, and the running sum feeds the checksum test.
            int sum = 0;
            for (int i = payloadAt; i < payloadAt + payloadLength; i++)
            {
                if (127 < file[i])
                    throw new Dx7FormatException(i, $"payload byte {file[i]:X2} is not seven-bit");

                sum += file[i];
            }

            byte checksum = file[payloadAt + payloadLength];
            if (checksum != Checksum(sum))
                throw new Dx7FormatException(payloadAt + payloadLength, $"checksum {checksum:X2} should be {Checksum(sum):X2}");

            if (file[payloadAt + payloadLength + 1] != End)
                throw new Dx7FormatException(payloadAt + payloadLength + 1, "the dump does not end with F7");

            // The cursor moves before the voices are decoded, but a decoding error still throws
            // out of Read, so no partial list is returned.
            at = payloadAt + payloadLength + 2;

            List<Dx7Voice> voices = new List<Dx7Voice>();

            if (SingleFormat == format)
            {
                // payloadAt is passed both as the array offset and as fileOffset, so errors inside
                // the voice report absolute file positions.
                voices.Add(Dx7Voice.FromVced(file, payloadAt, payloadAt));
            }
            else
            {
                // Voice v starts v × 128 bytes into the payload, so slot 31 ends exactly at the
                // payload's last byte.
                for (int v = 0; v < BankVoices; v++)
                    voices.Add(Dx7Voice.Unpack(file, payloadAt + v * Dx7Voice.PackedLength, payloadAt + v * Dx7Voice.PackedLength));
            }

            // The low nibble of the sub-status is the same nibble Frame fills from its channel
            // argument.
            return new Dx7SysexMessage(start, BankFormat == format, sub & 0x0F, voices);
        }

        /// <summary>
        /// Returns the seven-bit value that brings the payload sum to a multiple of 128. For a sum
        /// of 300: 300 &amp; 127 = 44, 128 − 44 = 84, and 300 + 84 = 384 = 3 × 128. A sum whose low
        /// seven bits are already zero gives (128 − 0) &amp; 127 = 0.
        /// </summary>
        private static int Checksum(int sum)
        {
            return (MaxMessages - (sum & 127)) & 127;
        }

        #endregion

        #region | Writing |

        /// <summary>
        /// One voice, as a single-voice dump (VCED).
        /// </summary>
        public static byte[] WriteSingle(Dx7Voice voice, int channel = 0)
        {
            // ToVced returns a copy, so the frame never shares the voice's own array.
            return Frame(SingleFormat, voice.ToVced(), channel);
        }

        /// <summary>
        /// Up to 32 voices as a packed bank dump (VMEM); a short list is
        /// padded with the init voice.
        /// </summary>
        public static byte[] WriteBank(IReadOnlyList<Dx7Voice> voices, int channel = 0)
        {
            // More than 32 voices is an argument error; fewer is allowed.
            if (BankVoices < voices.Count)
                throw new ArgumentException($"a bank holds at most {BankVoices} voices", nameof(voices));

            byte[] payload = new byte[BankPayload];

            // All 32 slots are written, and Dx7Voices.Init fills the slots past the list's end, so
            // a list of 3 voices yields a bank with 29 init voices.
            for (int v = 0; v < BankVoices; v++)
                (v < voices.Count ? voices[v] : Dx7Voices.Init).Pack(payload, v * Dx7Voice.PackedLength);

            return Frame(BankFormat, payload, channel);
        }

        /// <summary>
        /// Wraps a payload in the same layout ReadMessage checks, with the sum taken over the
        /// payload bytes only.
        /// </summary>
        private static byte[] Frame(int format, byte[] payload, int channel)
        {
            // The channel goes into the low nibble of the sub-status byte, so it must be 0–15; the
            // zero high nibble marks a bulk dump.
            if (channel < 0 || 15 < channel)
                throw new ArgumentOutOfRangeException(nameof(channel));

            using MemoryStream bytes = new MemoryStream(payload.Length + 8);

            bytes.WriteByte(Start);
            bytes.WriteByte(Yamaha);
            bytes.WriteByte((byte)channel);
            bytes.WriteByte((byte)format);
            // The count is split into seven-bit halves: 155 is written as 1 and 27, and 4096 as 32
            // and 0.
            bytes.WriteByte((byte)(payload.Length >> 7));
            bytes.WriteByte((byte)(payload.Length & 127));
            bytes.Write(payload, 0, payload.Length);

            int sum = 0;
            foreach (byte b in payload) sum += b;

            bytes.WriteByte((byte)Checksum(sum));
            bytes.WriteByte(End);

            return bytes.ToArray();
        }

        #endregion
    }

    /// <summary>
    /// One voice — 155 VCED bytes, or 128 packed bytes in a bank
    /// dump; every value 0–127.
    /// </summary>
    public sealed class Dx7Voice : IEquatable<Dx7Voice>
    {
        #region | Constants |

        /// <summary>
        /// Bytes of one voice in a bank dump.
        /// </summary>
        public const int PackedLength = 128;

        /// <summary>
        /// The voice parameter bytes — the ten name bytes ride after, in
        /// <see cref="_data"/>.
        /// </summary>
        private const int VOICE_LENGTH = 145;

        #endregion

        #region | State |

        /// <summary>
        /// 155 voice bytes: the 145 parameters in VCED order, then the ten
        /// name bytes.
        /// </summary>
        private readonly byte[] _data;

        /// <summary>
        /// The array is kept, not copied, so each caller must pass a fresh 155-byte array that
        /// nothing else holds. FromVced, Unpack, With and WithName all do so.
        /// </summary>
        private Dx7Voice(byte[] data)
        {
            _data = data;
        }

        #endregion

        #region | Conversion |

        /// <summary>
        /// The 155 VCED bytes — a copy; this value never changes.
        /// </summary>
        public byte[] ToVced()
        {
            // Cloning keeps the voice unchangeable from outside.
            return (byte[])_data.Clone();
        }

        /// <summary>
        /// A <see cref="SynthPatchValues"/> of this voice.
        /// </summary>
        public SynthPatchValues ToPatch()
        {
            // Values carries the 145 parameter bytes and Dx7NameBytes the ten raw name bytes, so
            // the exact bytes survive even where Name shows control bytes as spaces. An empty or
            // all-space name falls back to "DX7 VOICE".
            return new SynthPatchValues
            {
                SchemaVersion = SynthEngineDescriptor.Dx7.SchemaVersion,
                Name = string.IsNullOrWhiteSpace(Name) ? "DX7 VOICE" : Name,
                Values = _data.Take(VOICE_LENGTH).Select(b => (int)b).ToList(),
                Dx7NameBytes = _data.Skip(VOICE_LENGTH).Select(b => (int)b).ToList(),
            };
        }

        /// <summary>
        /// The voice a patch describes. A patch with no name bytes takes its
        /// name, padded with spaces.
        /// </summary>
        public static Dx7Voice FromPatch(SynthPatchValues patch)
        {
            // The patch is first passed through SynthPatchValues.Normalize for the DX7 descriptor.
            // Then 145 values and ten name bytes are copied into a fresh array, which FromVced
            // checks against the parameter limits.
            SynthPatchValues n = SynthPatchValues.Normalize(SynthEngineDescriptor.Dx7, patch);
            byte[] data = new byte[155];

            for (int i = 0; i < VOICE_LENGTH; i++) data[i] = (byte)n.Values[i];

            // Raw name bytes win when present. Otherwise the name's characters are used, with
            // spaces after its end, and only the first ten are read.
            for (int i = 0; i < 10; i++)
                data[VOICE_LENGTH + i] = (byte)(n.Dx7NameBytes != null
                    ? n.Dx7NameBytes[i]
                    : (i < n.Name.Length ? n.Name[i] : ' '));

            return FromVced(data);
        }

        #endregion

        #region | Accessors |

        /// <summary>
        /// The voice byte at <paramref name="index"/> — VCED order.
        /// </summary>
        public int this[int index]
        {
            // Indexes 0–144 are parameters and 145–154 the name; any other index throws
            // IndexOutOfRangeException from the array.
            get { return _data[index]; }
        }

        /// <summary>
        /// The value a parameter holds in this voice.
        /// </summary>
        public int Get(Dx7Parameter parameter)
        {
            // parameter.Index is the VCED position, the same one Validate and With use.
            return _data[parameter.Index];
        }

        /// <summary>
        /// The ten-character name, trailing spaces off.
        /// </summary>
        public string Name
        {
            get
            {
                // Bytes below 32, and 127, show as spaces, so "E.PIANO" followed by a zero byte
                // and two spaces reads as "E.PIANO" after TrimEnd.
                char[] chars = new char[10];
                for (int i = 0; i < chars.Length; i++)
                {
                    byte value = _data[VOICE_LENGTH + i];
                    chars[i] = (char)(value < 32 || value == 127 ? 32 : value);
                }
                return new string(chars).TrimEnd();
            }
        }

        /// <summary>
        /// A voice from 155 VCED bytes; a byte outside its parameter's range
        /// is a <see cref="Dx7FormatException"/>.
        /// </summary>
        public static Dx7Voice FromVced(byte[] data, int offset = 0, long fileOffset = 0)
        {
            // offset is where the 155 bytes start in data, and fileOffset is used only in error
            // offsets. A null array, a negative offset or a short tail throws before anything is
            // copied.
            if (null == data || offset < 0 || data.Length - offset < 155)
                throw new Dx7FormatException(fileOffset, $"a single voice needs {155} bytes");

            // Copying detaches the voice from the caller's array, so later writes to data do not
            // change it.
            byte[] voice = new byte[155];
            Array.Copy(data, offset, voice, 0, voice.Length);

            Validate(voice, fileOffset);

            return new Dx7Voice(voice);
        }

        /// <summary>
        /// A copy with one parameter changed.
        /// </summary>
        public Dx7Voice With(Dx7Parameter parameter, int value)
        {
            // The value is checked against the parameter's own limit, so the copy passes the same
            // range test Validate applies.
            if (value < 0 || parameter.Max < value)
                throw new ArgumentOutOfRangeException(nameof(value), $"{parameter.Id} is 0–{parameter.Max}, not {value}");

            byte[] data = ToVced();
            data[parameter.Index] = (byte)value;

            return new Dx7Voice(data);
        }

        /// <summary>
        /// A copy with a new name — ten characters, 32–126, padded with
        /// trailing spaces.
        /// </summary>
        public Dx7Voice WithName(string name)
        {
            // Null, or more than ten characters, is refused. Shorter names are padded with spaces,
            // and each character must be printable ASCII, 32–126.
            if (null == name || 10 < name.Length)
                throw new ArgumentException($"a DX7 name is at most {10} characters", nameof(name));

            byte[] data = ToVced();

            for (int i = 0; i < 10; i++)
            {
                char value = i < name.Length ? name[i] : ' ';
                if (value < 32 || 126 < value)
                    throw new ArgumentException($"'{value}' is not a DX7 name character", nameof(name));

                data[VOICE_LENGTH + i] = (byte)value;
            }

            return new Dx7Voice(data);
        }

        /// <summary>
        /// Checks each parameter in Dx7Parameter.All against its Max, then each name byte for seven
        /// bits. The error offset is fileOffset plus the VCED index.
        /// </summary>
        private static void Validate(byte[] data, long fileOffset)
        {
            foreach (Dx7Parameter p in Dx7Parameter.All)
            {
                if (p.Max < data[p.Index])
                    throw new Dx7FormatException(fileOffset + p.Index, $"{p.Id} is {data[p.Index]}, outside 0–{p.Max}");
            }

            for (int i = 0; i < 10; i++)
            {
                if (127 < data[VOICE_LENGTH + i])
                    throw new Dx7FormatException(fileOffset + VOICE_LENGTH + i, "name byte is not seven-bit");
            }
        }

        #endregion

        #region | Bulk packing |

        /// <summary>
        /// The voice, packed into a bank dump's 128 bytes.
        /// </summary>
        public void Pack(byte[] target, int offset)
        {
            // Packs 155 VCED bytes into 128. Each operator spans 21 VCED bytes (u = op × 21) and
            // 17 packed bytes (p = offset + op × 17). Its first 11 bytes copy straight, and the
            // rest share bytes two at a time. For the second operator, VCED 21–41 land in packed
            // 17–33. The shifts OR fields together without masking, so each value must already fit
            // its bit field.
            for (int op = 0; op < 6; op++)
            {
                int u = op * 21;
                int p = offset + op * 17;

                Array.Copy(_data, u, target, p, 11);
                // Packed byte 11 holds VCED 11 in bits 0–1 and VCED 12 from bit 2. Byte 12 holds
                // VCED 13 in bits 0–2 and VCED 20 from bit 3. Byte 13 holds VCED 14 in bits 0–1
                // and VCED 15 from bit 2.
                target[p + 11] = (byte)(_data[u + 11] | (_data[u + 12] << 2));
                target[p + 12] = (byte)(_data[u + 13] | (_data[u + 20] << 3));
                target[p + 13] = (byte)(_data[u + 14] | (_data[u + 15] << 2));
                target[p + 14] = _data[u + 16];
                // Byte 15 holds VCED 17 in bit 0 and VCED 18 from bit 1; bytes 14 and 16 copy VCED
                // 16 and 19 whole.
                target[p + 15] = (byte)(_data[u + 17] | (_data[u + 18] << 1));
                target[p + 16] = _data[u + 19];
            }

            // After six operators (6 × 17 = 102 bytes), VCED 126–134 copy to packed 102–110.
            Array.Copy(_data, 126, target, offset + 102, 9);

            // Packed 111 joins VCED 135 in bits 0–2 and VCED 136 in bit 3.
            target[offset + 111] = (byte)(_data[135] | (_data[136] << 3));

            Array.Copy(_data, 137, target, offset + 112, 4);

            // Packed 116 joins VCED 141 in bit 0, VCED 142 in bits 1–3 and VCED 143 from bit 4.
            target[offset + 116] = (byte)(_data[141] | (_data[142] << 1) | (_data[143] << 4));

            // The last eleven VCED bytes, 144 and the ten name bytes, fill packed 117–127, ending
            // at the voice's 128th byte.
            Array.Copy(_data, 144, target, offset + 117, 11);
        }

        /// <summary>
        /// The voice a bank dump packs — refusing anything over its limits.
        /// </summary>
        public static Dx7Voice Unpack(byte[] source, int offset, long fileOffset = 0)
        {
            // Reverses Pack. offset is the voice's start in source, and fileOffset its position
            // for error messages; at below tracks each operator's packed start in file terms.
            if (null == source || offset < 0 || source.Length - offset < PackedLength)
                throw new Dx7FormatException(fileOffset, $"a packed voice needs {PackedLength} bytes");

            byte[] data = new byte[155];

            for (int op = 0; op < 6; op++)
            {
                int u = op * 21;
                int p = offset + op * 17;
                long at = fileOffset + op * 17;

                Array.Copy(source, p, data, u, 11);

                byte b11 = source[p + 11];
                byte b12 = source[p + 12];
                byte b13 = source[p + 13];

                // Only these two bytes get a mask test: bits above 0x0F in byte 11, or above 0x1F
                // in byte 13, are refused. Fields taken with a plain right shift keep their upper
                // bits and are caught by the parameter limits afterwards.
                Unused(b11, 0x0F, at + 11, "left/right curve");
                Unused(b13, 0x1F, at + 13, "velocity/amp mod sensitivity");

                // Fields come back from the same bit positions Pack used. Byte 11 splits into two
                // 2-bit fields. Byte 12 splits into 3 bits and the rest, byte 13 into 2 bits and
                // the rest, and byte 15 into bit 0 and the rest.
                data[u + 11] = (byte)(b11 & 3);
                data[u + 12] = (byte)((b11 >> 2) & 3);
                data[u + 13] = (byte)(b12 & 7);
                data[u + 20] = (byte)(b12 >> 3);
                data[u + 14] = (byte)(b13 & 3);
                data[u + 15] = (byte)(b13 >> 2);
                data[u + 16] = source[p + 14];
                data[u + 17] = (byte)(source[p + 15] & 1);
                data[u + 18] = (byte)(source[p + 15] >> 1);
                data[u + 19] = source[p + 16];
            }

            Array.Copy(source, offset + 102, data, 126, 9);

            // Byte 111 may use only its low four bits: three for VCED 135 and one for VCED 136.
            Unused(source[offset + 111], 0x0F, fileOffset + 111, "oscillator key sync/feedback");
            data[135] = (byte)(source[offset + 111] & 7);
            data[136] = (byte)((source[offset + 111] >> 3) & 1);

            Array.Copy(source, offset + 112, data, 137, 4);

            // Byte 116 is read as bit 0, bits 1–3 and bits 4–6, for VCED 141, 142 and 143.
            byte b116 = source[offset + 116];
            data[141] = (byte)(b116 & 1);
            data[142] = (byte)((b116 >> 1) & 7);
            data[143] = (byte)((b116 >> 4) & 7);

            Array.Copy(source, offset + 117, data, 144, 11);

            // Out-of-range parameters are reported here at their packed file position, through
            // PackedIndex, so the offset points at the byte actually read. Validate then also
            // checks the ten name bytes.
            foreach (Dx7Parameter p in Dx7Parameter.All)
            {
                if (p.Max < data[p.Index])
                    throw new Dx7FormatException(fileOffset + PackedIndex(p.Index), $"{p.Id} is {data[p.Index]}, outside 0–{p.Max}");
            }

            Validate(data, fileOffset);

            return new Dx7Voice(data);
        }

        /// <summary>
        /// Throws when value has any bit outside mask: with mask 0x0F, 0x13 fails and 0x0B passes.
        /// </summary>
        private static void Unused(byte value, int mask, long at, string field)
        {
            if (0 != (value & ~mask))
                throw new Dx7FormatException(at, $"{field} byte {value} sets bits the format does not define");
        }

        /// <summary>
        /// Maps a VCED index to the packed byte that holds it, for error offsets, inverting the
        /// layout Pack writes.
        /// </summary>
        private static int PackedIndex(int unpacked)
        {
            if (unpacked < 126)
            {
                int op = unpacked / 21;
                int local = unpacked % 21;
                // map[local] is the packed byte within the operator's 17. VCED 41 is operator 1,
                // local 20, so it maps to 1 × 17 + 12 = 29, the byte Pack writes VCED 20 into.
                int[] map = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 11, 12, 13, 13, 14, 15, 15, 16, 12 };

                return op * 17 + map[local];
            }

            // Past the operators the offsets shift by the bytes packing saves. 126–134 map to
            // 102–110, 135–136 share 111, 137–140 map to 112–115, 141–143 share 116, and 144–154
            // map to 117–127.
            if (unpacked <= 134) return unpacked - 24;
            if (unpacked <= 136) return 111;
            if (unpacked <= 140) return unpacked - 25;
            if (unpacked <= 143) return 116;

            return unpacked - 27;
        }

        #endregion

        #region | Equality |

        /// <summary>
        /// Two voices with the same bytes are equal.
        /// </summary>
        public bool Equals(Dx7Voice other)
        {
            // Both arrays are 155 bytes, so looping over this voice's length covers every byte of
            // both.
            if (null == other) return false;

            for (int i = 0; i < _data.Length; i++)
            {
                if (_data[i] != other._data[i]) return false;
            }

            return true;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is Dx7Voice voice && Equals(voice);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Folds each byte in as hash × 31 + b, and unchecked lets the product wrap instead of
            // throwing in a checked build. Equal voices hash alike because they read the same
            // bytes.
            int hash = 17;

            foreach (byte b in _data)
                hash = unchecked(hash * 31 + b);

            return hash;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // ToString is the trimmed display name, so two different voices can print the same.
            return Name;
        }

        /// <summary>
        /// The 155 bytes as two lowercase hex digits each, for logs and
        /// fixtures.
        /// </summary>
        public string ToHex()
        {
            // 155 bytes give a 310-character string, so the builder is sized up front.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(_data.Length * 2);
            foreach (byte b in _data) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        #endregion
    }

    /// <summary>
    /// The built-in voices, each checked by
    /// <see cref="Dx7Voice.FromVced(byte[], int, long)"/> at load.
    /// </summary>
    public static class Dx7Voices
    {
        #region | Instance |

        /// <summary>
        /// The init voice: algorithm 1, only the first operator sounding,
        /// every other parameter at its default.
        /// </summary>
        public static readonly Dx7Voice Init = Build("INIT VOICE", 1, 0,
            Operator(99, 1),
            Operator(0, 1),
            Operator(0, 1),
            Operator(0, 1),
            Operator(0, 1),
            Operator(0, 1));

        /// <summary>
        /// An electric piano on algorithm 5.
        /// </summary>
        public static readonly Dx7Voice TinePiano = Build("TINE PIANO", 5, 5,
            Operator(98, 1, rates: new[] { 96, 26, 22, 48 }, levels: new[] { 99, 90, 0, 0 }, velocity: 2, rateScaling: 3),
            Operator(62, 1, rates: new[] { 95, 40, 30, 55 }, levels: new[] { 99, 78, 0, 0 }, velocity: 6, rateScaling: 3),
            Operator(96, 1, rates: new[] { 96, 28, 22, 48 }, levels: new[] { 99, 88, 0, 0 }, velocity: 2, rateScaling: 3, detune: 9),
            Operator(54, 14, rates: new[] { 98, 62, 40, 60 }, levels: new[] { 99, 50, 0, 0 }, velocity: 7, rateScaling: 4),
            Operator(84, 1, rates: new[] { 95, 30, 24, 48 }, levels: new[] { 99, 86, 0, 0 }, velocity: 1, rateScaling: 3, detune: 5),
            Operator(45, 1, rates: new[] { 94, 50, 34, 50 }, levels: new[] { 99, 60, 0, 0 }, velocity: 5, rateScaling: 3));

        /// <summary>
        /// A percussive plucked bass on algorithm 1 with strong feedback.
        /// </summary>
        public static readonly Dx7Voice PluckBass = Build("PLUCK BASS", 1, 6,
            Operator(99, 0, rates: new[] { 99, 40, 30, 70 }, levels: new[] { 99, 92, 80, 0 }, velocity: 2),
            Operator(80, 0, rates: new[] { 99, 55, 35, 70 }, levels: new[] { 99, 70, 50, 0 }, velocity: 5),
            Operator(70, 1, rates: new[] { 99, 38, 30, 70 }, levels: new[] { 99, 90, 78, 0 }, velocity: 2, detune: 8),
            Operator(66, 1, rates: new[] { 99, 60, 40, 70 }, levels: new[] { 99, 60, 40, 0 }, velocity: 4),
            Operator(58, 2, rates: new[] { 99, 72, 50, 70 }, levels: new[] { 99, 40, 0, 0 }, velocity: 5),
            Operator(50, 1, rates: new[] { 99, 80, 60, 70 }, levels: new[] { 99, 30, 0, 0 }, velocity: 4));

        /// <summary>
        /// An inharmonic bell: modulators on fine-tuned ratios under slow
        /// decays.
        /// </summary>
        public static readonly Dx7Voice GlassBell = Build("GLASS BELL", 5, 3,
            Operator(97, 1, rates: new[] { 99, 30, 20, 22 }, levels: new[] { 99, 70, 0, 0 }, velocity: 2, rateScaling: 0),
            Operator(70, 3, 50, rates: new[] { 99, 34, 24, 24 }, levels: new[] { 99, 60, 0, 0 }, velocity: 4, rateScaling: 0),
            Operator(90, 2, rates: new[] { 99, 26, 18, 20 }, levels: new[] { 99, 72, 0, 0 }, velocity: 2, rateScaling: 0, detune: 10),
            Operator(64, 7, 41, rates: new[] { 99, 40, 26, 26 }, levels: new[] { 99, 50, 0, 0 }, velocity: 5, rateScaling: 0),
            Operator(80, 4, rates: new[] { 99, 24, 16, 20 }, levels: new[] { 99, 70, 0, 0 }, velocity: 3, rateScaling: 0, detune: 4),
            Operator(52, 11, 23, rates: new[] { 99, 50, 30, 30 }, levels: new[] { 99, 40, 0, 0 }, velocity: 6, rateScaling: 0));

        /// <summary>
        /// The starter voices.
        /// </summary>
        public static readonly IReadOnlyList<Dx7Voice> Starters = new[] { TinePiano, PluckBass, GlassBell };

        #endregion

        #region | Internal types |

        /// <summary>
        /// Per-operator settings that Build writes; these field defaults match the defaults of
        /// Operator's arguments.
        /// </summary>
        private sealed class OpSpec
        {
            public int Output;
            public int Coarse;
            public int Fine;
            public int Detune = 7;
            public int Velocity;
            public int RateScaling;
            public int[] Rates = { 99, 99, 99, 99 };
            public int[] Levels = { 99, 99, 99, 0 };
        }

        #endregion

        #region | Functions |

        /// <summary>
        /// Null rates or levels become fresh default arrays, so no two specs share an array.
        /// </summary>
        private static OpSpec Operator(int output, int coarse, int fine = 0, int[] rates = null, int[] levels = null, int velocity = 0, int rateScaling = 0, int detune = 7)
        {
            return new OpSpec
            {
                Output = output,
                Coarse = coarse,
                Fine = fine,
                Velocity = velocity,
                RateScaling = rateScaling,
                Detune = detune,
                Rates = rates ?? new[] { 99, 99, 99, 99 },
                Levels = levels ?? new[] { 99, 99, 99, 0 },
            };
        }

        /// <summary>
        /// The shared shape: every knob at its default, the given
        /// per-operator voicing applied.
        /// </summary>
        private static Dx7Voice Build(string name, int algorithm, int feedback, params OpSpec[] ops)
        {
            // Bytes that Build does not set below stay zero.
            byte[] data = new byte[155];

            // ops must hold at least six specs, in operator order 1–6, and
            // Dx7Parameter.OperatorOffset gives each operator's VCED start.
            for (int op = 1; op <= 6; op++)
            {
                OpSpec spec = ops[op - 1];
                int u = Dx7Parameter.OperatorOffset(op);

                // The first four rates and levels go to u to u+3 and u+4 to u+7; arrays shorter
                // than four throw.
                for (int i = 0; i < 4; i++)
                {
                    data[u + i] = (byte)spec.Rates[i];
                    data[u + 4 + i] = (byte)spec.Levels[i];
                }
                data[u + 8] = 39;                               // break point
                data[u + 13] = (byte)spec.RateScaling;
                data[u + 15] = (byte)spec.Velocity;
                data[u + 16] = (byte)spec.Output;
                data[u + 18] = (byte)spec.Coarse;
                data[u + 19] = (byte)spec.Fine;
                data[u + 20] = (byte)spec.Detune;
            }

            // Every built voice gets 99 in the four bytes from 126 and 50 in the four from 130.
            for (int i = 0; i < 4; i++)
            {
                data[126 + i] = 99;
                data[130 + i] = 50;
            }
            // Stored zero-based: algorithm 5 is written as 4, and algorithm 1 as 0.
            data[134] = (byte)(algorithm - 1);
            data[135] = (byte)feedback;
            data[136] = 1;                                      // oscillator key sync
            data[137] = 35;                                     // LFO speed
            data[141] = 1;                                      // LFO key sync
            data[143] = 3;                                      // pitch mod sensitivity
            data[144] = 24;                                     // C3

            // Only the first ten characters of name are used, padded with spaces.
            for (int i = 0; i < 10; i++)
                data[145 + i] = (byte)(i < name.Length ? name[i] : ' ');

            // FromVced validates the bytes, so a built-in voice with an out-of-range value fails
            // when Dx7Voices is first initialized, as a TypeInitializationException. Static fields
            // initialize in textual order, so Starters, declared after the three voices, sees them
            // already built.
            return Dx7Voice.FromVced(data);
        }

        #endregion
    }
}
