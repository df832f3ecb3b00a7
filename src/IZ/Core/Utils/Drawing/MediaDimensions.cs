/*
 * GetDimensions reads the whole file into memory and picks a parser from the leading bytes. PNG
 * reads fixed header fields, and JPEG walks segment markers to the first frame header. MP4 walks
 * nested boxes through Boxes down to each track header. U32 reads every multi-byte number
 * big-endian.
 */
using System.Collections.Generic;
using System.IO;

namespace IZ.Core.Utils.Drawing
{
    /// <summary>
    /// The pixel size a media file declares in its header: PNG, JPEG, or the first track of an
    /// MP4/MOV with a visual size. Null for other kinds of file; a damaged header is an
    /// <see cref="InvalidDataException"/>.
    /// </summary>
    public static class MediaDimensions
    {
        public static ZSize GetDimensions(string path)
        {
            var b = File.ReadAllBytes(path);
            if (b.Length >= 8 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') return Png(b);
            if (b.Length >= 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF) return Jpeg(b);
            if (b.Length >= 12 && IsBox(b, 0)) return Mp4(b);
            return null;
        }

        private static ZSize Png(byte[] b)
        {
            // IHDR must be the first chunk, so its type sits at bytes 12 to 15 and width and
            // height follow at 16 and 20.
            if (b.Length < 24 || b[12] != 'I' || b[13] != 'H' || b[14] != 'D' || b[15] != 'R')
                throw new InvalidDataException("PNG without an IHDR header");
            return new ZSize(U32(b, 16), U32(b, 20));
        }

        private static ZSize Jpeg(byte[] b)
        {
            // Starts after the two-byte start-of-image marker; each pass needs a marker and a
            // length, four bytes.
            var at = 2;
            while (at + 4 <= b.Length)
            {
                if (b[at] != 0xFF) throw new InvalidDataException("JPEG marker expected");
                var marker = b[at + 1];
                // Extra 0xFF bytes are fill before a marker; stepping one byte lets the next pass
                // read the real code.
                if (marker == 0xFF)
                {
                    at++;
                    continue;
                }
                // These markers have no length field, so only their two bytes are skipped.
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                {
                    at += 2;
                    continue;
                }
                if (marker == 0xD9 || marker == 0xDA) break;
                // The length counts its own two bytes but not the marker, hence the extra 2 below:
                // a segment at 2 with length 16 moves at to 20.
                var length = (b[at + 2] << 8) | b[at + 3];
                if (length < 2) throw new InvalidDataException("JPEG segment too short");
                // Start-of-frame markers, leaving out the three codes in that range used for other
                // segment kinds.
                var isFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (isFrame)
                {
                    // Height comes before width, after the one-byte precision; a frame cut short
                    // by the file end counts as missing.
                    if (at + 9 > b.Length) break;
                    var height = (b[at + 5] << 8) | b[at + 6];
                    var width = (b[at + 7] << 8) | b[at + 8];
                    return new ZSize(width, height);
                }
                at += 2 + length;
            }
            throw new InvalidDataException("JPEG without a frame header");
        }

        private static ZSize Mp4(byte[] b)
        {
            // The first track in file order with a positive width and height wins; tracks whose
            // sizes are zero are skipped.
            foreach (var (moov, moovEnd) in Boxes(b, 0, b.Length, "moov"))
            foreach (var (trak, trakEnd) in Boxes(b, moov, moovEnd, "trak"))
            foreach (var (tkhd, tkhdEnd) in Boxes(b, trak, trakEnd, "tkhd"))
            {
                // After version and flags: times, track id and duration (20 bytes, or 32 in
                // version 1), then 16 reserved/layer/volume bytes and the 36-byte matrix.
                var p = tkhd + 4 + (b[tkhd] == 1 ? 32 : 20) + 16 + 36;
                if (p + 8 > tkhdEnd) throw new InvalidDataException("MP4 track header too short");
                // Sizes are 16.16 fixed point, so 1920 is stored as 1920 × 65536.
                float width = U32(b, p) / 65536f, height = U32(b, p + 4) / 65536f;
                if (width > 0 && height > 0) return new ZSize(width, height);
            }
            return null;
        }

        /// <summary>The contents (start, end) of each box of the type directly within start..end.</summary>
        private static IEnumerable<(int, int)> Boxes(byte[] b, int start, int end, string type)
        {
            // Boxes is an iterator, so its checks and exceptions happen only as the caller
            // enumerates it.
            var at = start;
            while (at + 8 <= end)
            {
                long size = U32(b, at);
                var header = 8;
                // A size of 1 means a 64-bit size follows the type, giving a 16-byte header; 0
                // means the box runs to end.
                if (size == 1)
                {
                    if (at + 16 > end) throw new InvalidDataException("MP4 box header cut short");
                    size = (long)(((ulong)U32(b, at + 8) << 32) | U32(b, at + 12));
                    header = 16;
                }
                else if (size == 0) size = end - at;
                // Requiring at least a header's length guarantees at advances, and the end check
                // keeps children inside their parent.
                if (size < header || at + size > end) throw new InvalidDataException("MP4 box size out of range");
                if (b[at + 4] == type[0] && b[at + 5] == type[1] && b[at + 6] == type[2] && b[at + 7] == type[3])
                    yield return (at + header, (int)(at + size));
                // The cast cannot overflow: size already passed the check against end, which is an
                // int.
                at += (int)size;
            }
        }

        private static bool IsBox(byte[] b, int at)
        {
            var size = U32(b, at);
            // A plausible first box has a size of at least 8, or 1, and a printable ASCII type.
            // The caller's 12-byte check keeps these reads in range.
            if (size < 8 && size != 1) return false;
            for (var i = at + 4; i < at + 8; i++)
                if (b[i] < 0x20 || b[i] > 0x7E) return false;
            return true;
        }

        private static uint U32(byte[] b, int at) =>
            (uint)b[at] << 24 | (uint)b[at + 1] << 16 | (uint)b[at + 2] << 8 | b[at + 3];
    }
}
