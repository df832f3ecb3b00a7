/*
 * Screens an uploaded byte array against the media kind it was reserved for. It returns null when
 * the upload is accepted and a refusal message otherwise, and fills in width, height and duration
 * where the format declares them. Problem is the entry point: it checks for empty input and the
 * reserved length, rejects SVG or HTML text by its first 256 bytes, then branches by kind to the
 * DX7, WAV, SoundFont, PDF, image, caption or video probes. Most probes read headers directly from
 * the bytes, while PNG, JPEG and MP4 dimensions go through a temporary file that is deleted
 * afterwards. The class holds only constants, so no state carries over between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Veldetro.Core.Synths.Dx7;
using Veldetro.Core.Synths.Sf2;
using Veldetro.Core.WebPages.Editing;
using IZ.Core.Utils.Drawing;

namespace Veldetro.Core.Files
{
    /// <summary>
    /// Server-side checks for editorial uploads: refuses disallowed types and
    /// sizes, and reads the dimensions or duration a file declares.
    /// </summary>
    public static class EditorialMediaProbe
    {
        /// <summary>
        /// Probes return these refusal strings as they stand, and null from any probe means the
        /// upload was accepted.
        /// </summary>
        public const string RefusedSvg = "SVG is not an allowed editorial image";
        public const string RefusedHtml = "HTML is not an allowed editorial upload";
        public const string RefusedType = "that file type is not allowed";
        public const string RefusedSize = "that file is larger than the limit";
        public const string RefusedPixels = "that image is larger than 40 megapixels";
        public const string RefusedUtf8 = "captions must be UTF-8 WebVTT";
        public const string RefusedVtt = "captions must start with WEBVTT";
        public const string RefusedMp4 = "that is not a usable MP4";
        public const string RefusedPdf = "that is not a usable PDF";
        public const string RefusedPdfPages = "a reference PDF is 1 to 3 pages";
        public const string RefusedPdfLink = "a PDF link must stay on music-pages.example";
        public const string RefusedWav = "Upload a WAV file: Chordzy's server cannot decode other audio formats";
        public const string RefusedWavLength = "a sample is at most 60 seconds long";
        public const string RefusedSoundFont = "Upload a SoundFont: an SF2, SF3, SFOGG or DLS file";
        /// <summary>
        /// These are the format tags that SoundFontFormat returns; SoundFontLabel upper-cases them
        /// for messages, so "sf3" becomes "SF3".
        /// </summary>
        public const string SoundFontSf2 = "sf2";
        public const string SoundFontSf3 = "sf3";
        public const string SoundFontSfogg = "sfogg";
        public const string SoundFontDls = "dls";

        /// <summary>
        /// The length of a WAV sample, or an explanation of why it was refused.
        /// </summary>
        public static string ProbeWav(byte[] bytes, out double durationSeconds)
        {
            // The duration stays zero on every refusal path.
            durationSeconds = 0;
            try
            {
                var wav = WavFile.Read(bytes);
                durationSeconds = wav.DurationSeconds;
                return null;
            }
            catch (WavFormatException ex)
            {
                // Only this exact detail text from WavFile marks an over-length sample; any other
                // format error gets the general WAV message.
                return ex.Detail == "longer than 60 seconds" ? RefusedWavLength : RefusedWav;
            }
        }
        /// <summary>
        /// Classifies the bytes with SoundFontFormat. Only SF2 gets a full parse through Sf2File,
        /// while SF3, SFOGG and DLS pass if the declared RIFF size fits in the buffer. Returns
        /// null, the SoundFont refusal, a truncation message, or the parser's own message.
        /// </summary>
        public static string ProbeSoundFont(byte[] bytes)
        {
            var format = SoundFontFormat(bytes, out var version);
            if (format is null)
                return RefusedSoundFont;
            if (format != SoundFontSf2)
            {
                // Formats other than SF2 are only checked for a complete RIFF body.
                var declared = BitConverter.ToUInt32(bytes, 4) + 8UL;
                // The RIFF size field excludes its own 8-byte header, so a 1,000-byte file
                // declaring 992 fits exactly, while declaring 1,000 needs 1,008 bytes and is
                // reported as truncated. The uint plus ulong sum cannot wrap.
                return declared <= (ulong)bytes.Length
                    ? null
                    : SoundFontLabel(format) + " RIFF: truncated file";
            }
            try
            {
                // The read-only stream wraps the same array. Parser faults arrive as
                // Sf2FormatException, whose message is passed through; reading past the end
                // arrives as EndOfStreamException.
                using (var stream = new MemoryStream(bytes, false))
                    Sf2File.Read(stream);
                return null;
            }
            catch (Sf2FormatException ex)
            {
                return ex.Message;
            }
            catch (EndOfStreamException)
            {
                return "SF2 RIFF: truncated file";
            }
        }
        /// <summary>
        /// The invariant culture keeps the upper-casing independent of the server locale.
        /// </summary>
        public static string SoundFontLabel(string format) => format.ToUpperInvariant();

        /// <summary>
        /// Identifies a RIFF SoundFont by its form type and chunks without validating it. A "DLS "
        /// form gives dls, with version "2" when an rgn2, lar2 or art2 chunk or list is found and
        /// "1" otherwise. An sfbk form gives sf3 when the INFO ifil major version is 3, sfogg when
        /// any sample header has flag bit 0x10 set, and sf2 otherwise. Anything else returns null.
        /// </summary>
        public static string SoundFontFormat(byte[] bytes, out string version)
        {
            version = null;
            if (bytes == null || bytes.Length < 12 || Four(bytes, 0) != "RIFF")
                return null;
            var form = Four(bytes, 8);
            // The end is clamped to both the declared RIFF length and the buffer, so a header
            // claiming more bytes than were uploaded never drives reads past the array. The long
            // cast keeps the added 8 from wrapping.
            var end = Math.Min(bytes.Length, (long)BitConverter.ToUInt32(bytes, 4) + 8);
            if (form == "DLS ")
            {
                // The search starts at offset 12, just past the RIFF header and the form type.
                version = HasChunk(bytes, 12, (int)end, 0, "rgn2", "lar2", "art2") ? "2" : "1";
                return SoundFontDls;
            }
            if (form != "sfbk")
                return null;
            int major = 0, minor = 0;
            bool compressed = false;
            var at = 12;
            // Walks the top-level chunks of the sfbk body, opening only LIST chunks.
            while (at + 8 <= end)
            {
                var id = Four(bytes, at);
                // Lengths above int.MaxValue are capped so the int offsets stay in range, and stop
                // is then clamped to end.
                var length = (int)Math.Min(BitConverter.ToUInt32(bytes, at + 4), int.MaxValue);
                var start = at + 8;
                var stop = (int)Math.Min(start + (long)length, end);
                // The 4-byte list type follows the LIST header, and only the INFO and pdta lists
                // are inspected below.
                if (id == "LIST" && start + 4 <= stop)
                {
                    var list = Four(bytes, start);
                    var child = start + 4;
                    while (child + 8 <= stop)
                    {
                        var childId = Four(bytes, child);
                        var childLength = (int)Math.Min(BitConverter.ToUInt32(bytes, child + 4), int.MaxValue);
                        var childStart = child + 8;
                        var childStop = (int)Math.Min(childStart + (long)childLength, stop);
                        if (list == "INFO" && childId == "ifil" && childStart + 4 <= childStop)
                        {
                            // ifil holds two 16-bit words, major then minor, read by BitConverter
                            // in host byte order. On a little-endian host, bytes 02 00 01 00 give
                            // version "2.1".
                            major = BitConverter.ToUInt16(bytes, childStart);
                            minor = BitConverter.ToUInt16(bytes, childStart + 2);
                        }
                        // Each sample header record is 46 bytes with its 16-bit sample type at
                        // offset 44. One record with bit 0x10 set marks the whole bank as
                        // compressed.
                        if (list == "pdta" && childId == "shdr")
                            for (var sample = childStart; sample + 46 <= childStop; sample += 46)
                                if ((BitConverter.ToUInt16(bytes, sample + 44) & 0x10) != 0)
                                    compressed = true;
                        // RIFF chunks are padded to an even length, so a 5-byte child advances 8 +
                        // 5 + 1 = 14 bytes. The long sum and the stop check end the walk instead
                        // of wrapping or running over.
                        var next = childStart + (long)childLength + (childLength & 1);
                        if (next > stop)
                            break;
                        child = (int)next;
                    }
                }
                // Top-level chunks use the same padded advance, and a chunk ending past the
                // clamped RIFF end stops the scan.
                var advance = start + (long)length + (length & 1);
                if (advance > end)
                    break;
                at = (int)advance;
            }
            // Version stays null when no ifil chunk was found. A major version of 3 takes
            // precedence over the compression flag.
            version = major == 0 ? null : major + "." + minor;
            if (major == 3)
                return SoundFontSf3;
            return compressed ? SoundFontSfogg : SoundFontSf2;
        }

        /// <summary>
        /// Depth-limited search between start and end for a chunk whose id, or whose LIST type, is
        /// in ids. It returns at the first match. A call at depth 0 can recurse down to depth 4, so
        /// at most five nesting levels are examined.
        /// </summary>
        private static bool HasChunk(byte[] bytes, int start, int end, int depth, params string[] ids)
        {
            var at = start;
            while (at + 8 <= end)
            {
                var id = Four(bytes, at);
                var length = (int)Math.Min(BitConverter.ToUInt32(bytes, at + 4), int.MaxValue);
                var start2 = at + 8;
                var stop = (int)Math.Min(start2 + (long)length, end);
                if (Array.IndexOf(ids, id) >= 0)
                    return true;
                if (id == "LIST" && start2 + 4 <= stop)
                {
                    // A LIST whose 4-byte list type is one of the ids counts as a match without
                    // looking inside it.
                    if (Array.IndexOf(ids, Four(bytes, start2)) >= 0)
                        return true;
                    // Recursing is safe because depth is bounded and every child
                    // length can only move forward.
                    if (depth < 4 && HasChunk(bytes, start2 + 4, stop, depth + 1, ids))
                        return true;
                }
                var next = start2 + (long)length + (length & 1);
                if (next > end)
                    break;
                at = (int)next;
            }
            return false;
        }

        /// <summary>
        /// ASCII decoding turns bytes above 0x7F into '?', so they never match an id. Callers check
        /// that four bytes are in range before calling.
        /// </summary>
        private static string Four(byte[] bytes, int at) => Encoding.ASCII.GetString(bytes, at, 4);
        /// <summary>
        /// Entry point for every editorial upload. It returns null when accepted and a message
        /// otherwise. Width, height and duration are set only by the image, video and WAV paths and
        /// stay 0 everywhere else. The checks run in order: empty input, length mismatch, SVG and
        /// HTML sniffing for all kinds, then kind-specific content-type and size checks before any
        /// parsing.
        /// </summary>
        public static string Problem(WebPageMediaKind kind, string contentType, byte[] bytes, long claimedLength,
            out int width, out int height, out double durationSeconds,
            Func<byte[], string> referencePdfProbe = null)
        {
            width = 0;
            height = 0;
            durationSeconds = 0;

            // A claimedLength of zero or less turns off the length comparison that follows.
            if (bytes == null || bytes.Length == 0)
                return "the upload is empty";
            // Compare claimed length with actual bytes before the more precise
            // parser errors.
            if (claimedLength > 0 && bytes.Length != claimedLength)
                return "the uploaded length does not match the reserved size";

            // Sniffing runs before the kind branches, so markup sent under any content type, such
            // as an SVG labelled image/png, gets the specific message rather than RefusedType.
            if (LooksLikeSvg(bytes)) return RefusedSvg;
            if (LooksLikeHtml(bytes)) return RefusedHtml;

            // For SoundFont-editor kinds, the content type must map to the same kind and the size
            // must fit that kind's limit. IsAllowedContentType is not consulted on this path.
            if (WebPageMedia.IsSoundFontEditorKind(kind))
            {
                if (WebPageMedia.KindOf(contentType) != kind)
                    return RefusedType;
                if ((long)bytes.Length > WebPageMedia.MaxBytes(kind))
                    return RefusedSize;
                if (kind == WebPageMediaKind.Dx7)
                {
                    // A DX7 sysex is accepted when Dx7Sysex.Read completes, and its exception
                    // message becomes the refusal.
                    try { Dx7Sysex.Read(bytes); return null; }
                    catch (Dx7FormatException ex) { return ex.Message; }
                }
                if (kind == WebPageMediaKind.Sample)
                    return ProbeWav(bytes, out durationSeconds);
                // Any other SoundFont-editor kind goes to the SoundFont probe.
                return ProbeSoundFont(bytes);
            }

            // Book kinds map the content type through BookKindOf rather than KindOf.
            if (WebPageMedia.IsBookKind(kind))
            {
                if (WebPageMedia.BookKindOf(contentType) != kind) return RefusedType;
                if ((long)bytes.Length > WebPageMedia.MaxBytes(kind)) return RefusedSize;
                // The injected probe decides alone; ProbePdf is not used for book kinds.
                if (referencePdfProbe != null) return referencePdfProbe(bytes);
                // No probe wired: refuse rather than publish unread bytes.
                return RefusedType;
            }

            // General media must use an allowed content type that also maps to the reserved kind,
            // so image/png sent for a Video slot is refused here.
            if (!WebPageMedia.IsAllowedContentType(contentType)) return RefusedType;
            if (WebPageMedia.KindOf(contentType) != kind) return RefusedType;
            var max = WebPageMedia.MaxBytes(kind);
            if ((long)bytes.Length > max) return RefusedSize;

            if (kind == WebPageMediaKind.Image)
                return ProbeImage(contentType, bytes, out width, out height);

            if (kind == WebPageMediaKind.Caption)
                return ProbeCaption(bytes);

            if (kind == WebPageMediaKind.Video)
                return ProbeVideo(bytes, out width, out height, out durationSeconds);

            if (kind == WebPageMediaKind.Pdf)
            {
                // A supplied probe replaces the built-in ProbePdf entirely.
                if (referencePdfProbe != null) return referencePdfProbe(bytes);
                return ProbePdf(bytes);
            }

            // Kinds without a probe on this path are refused even when their content type matched.
            return RefusedType;
        }

        /// <summary>
        /// Structural screen for a reference PDF: one to three pages, no scripting
        /// or embedded content, and links only to the site's own origin.
        /// </summary>
        public static string ProbePdf(byte[] bytes)
        {
            // Only the "%PDF-" header is required; the version digits after it are not checked.
            if (bytes.Length < 5 || bytes[0] != '%' || bytes[1] != 'P' || bytes[2] != 'D' || bytes[3] != 'F' || bytes[4] != '-')
                return RefusedPdf;

            var pages = 0;
            var uris = new List<string>();
            // One pass over the raw bytes examines each '/'-introduced name, including names
            // inside strings and uncompressed streams. Compressed object streams are inflated
            // separately by ObjStmHasForbiddenName.
            for (var i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] != '/') continue;
                var start = i + 1;
                var end = start;
                while (end < bytes.Length && IsPdfNameChar(bytes[end])) end++;
                if (end == start) continue;
                // Names are compared after #hh decoding, so /J#61vaScript is caught as JavaScript.
                var name = DecodePdfName(Ascii(bytes, start, end - start));
                if (IsForbiddenPdfName(name)) return RefusedPdf;
                if (name == "ObjStm" && ObjStmHasForbiddenName(bytes, end)) return RefusedPdf;
                // "/Type /Page" counts a page, but "/Type /Pages" does not, because the value must
                // equal Page exactly. A file with three page objects and one page tree counts 3.
                if (name == "Type")
                {
                    var dict = SkipPdfWs(bytes, end);
                    if (dict < bytes.Length && bytes[dict] == '/')
                    {
                        var s = dict + 1;
                        var e = s;
                        while (e < bytes.Length && IsPdfNameChar(bytes[e])) e++;
                        if (Ascii(bytes, s, e - s) == "Page") pages++;
                    }
                }
                else if (name == "URI")
                {
                    // The URI value may be a literal string, a hex string or an N G R reference.
                    // An unresolved reference yields "", which then fails the origin check. Hex
                    // strings are kept as undecoded digits, so they never start with the origin.
                    var uri = ReadPdfString(bytes, end) ?? ReadPdfReferencedString(bytes, end);
                    if (uri != null) uris.Add(uri);
                }
                // Scanning resumes right after the name. The loop's i++ lands on the first
                // non-name byte, which may itself be the '/' of the next name.
                i = end - 1;
            }
            // The page count is checked before the links. Zero pages gets the generic refusal, and
            // four or more gets the page-limit message.
            if (pages < 1) return RefusedPdf;
            if (pages > 3) return RefusedPdfPages;
            var origin = "https://music-pages.example";
            // Every collected URI must pass, so one link off the origin refuses the whole file.
            foreach (var uri in uris)
                if (!AllowedPdfUri(uri, origin)) return RefusedPdfLink;
            return null;
        }

        /// <summary>
        /// Turns #hh escapes in a PDF name into the characters they stand for.
        /// </summary>
        private static string DecodePdfName(string raw)
        {
            if (raw.IndexOf('#') < 0) return raw;
            var sb = new StringBuilder(raw.Length);
            for (var i = 0; i < raw.Length; i++)
            {
                // Two characters must follow the '#'. A trailing "#4" or a non-hex "#zz" is kept
                // literally, while "#41" becomes 'A'.
                if (raw[i] == '#' && i + 2 < raw.Length && Uri.IsHexDigit(raw[i + 1]) && Uri.IsHexDigit(raw[i + 2]))
                {
                    sb.Append((char)(Uri.FromHex(raw[i + 1]) * 16 + Uri.FromHex(raw[i + 2])));
                    i += 2;
                }
                else sb.Append(raw[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Inflates the object stream that follows and looks for forbidden names inside it. A
        /// stream that cannot be inflated counts as forbidden.
        /// </summary>
        private static bool ObjStmHasForbiddenName(byte[] bytes, int from)
        {
            // Scans forward from the ObjStm name to the next "stream" keyword. When none is found,
            // s stops five bytes before the end, data lands past the buffer, and the check below
            // treats the stream as forbidden.
            var s = from;
            while (s + 6 <= bytes.Length && Ascii(bytes, s, 6) != "stream") s++;
            var data = s + 6;
            // An optional CR and then an optional LF after the keyword are skipped to reach the
            // compressed data.
            if (data < bytes.Length && bytes[data] == '\r') data++;
            if (data < bytes.Length && bytes[data] == '\n') data++;
            // The two-byte zlib header is skipped before the deflate data.
            if (data + 2 > bytes.Length) return true;
            byte[] inflated;
            try
            {
                // The input window runs from just after the zlib header to the end of the whole
                // buffer, not to the stream's declared length.
                using (var input = new MemoryStream(bytes, data + 2, bytes.Length - data - 2, false))
                using (var inflate = new DeflateStream(input, CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    inflate.CopyTo(output);
                    inflated = output.ToArray();
                }
            }
            catch (InvalidDataException)
            {
                return true;
            }
            // Only the forbidden-name test is applied to the inflated bytes.
            for (var i = 0; i < inflated.Length; i++)
            {
                if (inflated[i] != '/') continue;
                var end = i + 1;
                while (end < inflated.Length && IsPdfNameChar(inflated[end])) end++;
                if (IsForbiddenPdfName(DecodePdfName(Ascii(inflated, i + 1, end - i - 1)))) return true;
                i = end - 1;
            }
            return false;
        }

        /// <summary>
        /// Reads "N G R" and returns the string stored in the last "N G obj" of that number, or ""
        /// when it cannot be found. Returns null when the value is not a reference.
        /// </summary>
        private static string ReadPdfReferencedString(byte[] bytes, int i)
        {
            i = SkipPdfWs(bytes, i);
            var n = i;
            while (n < bytes.Length && bytes[n] >= '0' && bytes[n] <= '9') n++;
            var g = SkipPdfWs(bytes, n);
            var ge = g;
            while (ge < bytes.Length && bytes[ge] >= '0' && bytes[ge] <= '9') ge++;
            var r = SkipPdfWs(bytes, ge);
            // All three parts must be present and separated by whitespace. "12 0 R" qualifies,
            // while "12 0" followed by anything other than R returns null.
            if (n == i || g == n || ge == g || r == ge || r >= bytes.Length || bytes[r] != 'R') return null;
            var key = Ascii(bytes, i, n - i) + " " + Ascii(bytes, g, ge - g) + " obj";
            // The whole file is widened to a string once so that LastIndexOf can search it. The
            // last definition in the file is the one used.
            var text = Ascii(bytes, 0, bytes.Length);
            for (var at = text.LastIndexOf(key, StringComparison.Ordinal); at >= 0;
                 at = at == 0 ? -1 : text.LastIndexOf(key, at - 1, StringComparison.Ordinal))
                if (at == 0 || !char.IsDigit(text[at - 1]))
                    return ReadPdfString(bytes, at + key.Length) ?? "";
            return "";
        }

        /// <summary>
        /// Any of these names anywhere in the file or in an inflated object stream refuses the PDF:
        /// encryption, embedded files, JavaScript, launch, submit and import actions, rich media,
        /// and automatic or open actions.
        /// </summary>
        private static bool IsForbiddenPdfName(string name)
        {
            return name == "Encrypt" || name == "EmbeddedFile" || name == "JavaScript" || name == "JS"
                || name == "Launch" || name == "SubmitForm" || name == "ImportData"
                || name == "RichMedia" || name == "AA" || name == "OpenAction";
        }

        /// <summary>
        /// Only printable ASCII outside the PDF delimiters and '%' belongs to a name, so whitespace
        /// and bytes above 0x7E end it.
        /// </summary>
        private static bool IsPdfNameChar(byte b)
        {
            if (b <= 0x20 || b >= 0x7F) return false;
            char c = (char)b;
            return c != '%' && c != '(' && c != ')' && c != '/' && c != '<' && c != '>'
                && c != '[' && c != ']' && c != '{' && c != '}';
        }

        /// <summary>
        /// Only space, tab, CR and LF are skipped; other PDF whitespace bytes stop the skip.
        /// </summary>
        private static int SkipPdfWs(byte[] bytes, int i)
        {
            while (i < bytes.Length && (bytes[i] == ' ' || bytes[i] == '\t' || bytes[i] == '\r' || bytes[i] == '\n')) i++;
            return i;
        }

        /// <summary>
        /// Returns null when the value is neither a literal nor a hex string, which lets ProbePdf
        /// try reading a reference instead.
        /// </summary>
        private static string ReadPdfString(byte[] bytes, int i)
        {
            i = SkipPdfWs(bytes, i);
            if (i >= bytes.Length) return null;
            if (bytes[i] == '(') return ReadPdfLiteral(bytes, i + 1);
            if (bytes[i] == '<') return ReadPdfHex(bytes, i + 1);
            return null;
        }

        /// <summary>
        /// Reads a literal after its opening '(' with balanced nesting, so "(a(b)c)" yields
        /// "a(b)c". A backslash keeps the next byte as it is, so \) does not close the string. An
        /// unclosed literal returns null.
        /// </summary>
        private static string ReadPdfLiteral(byte[] bytes, int i)
        {
            var sb = new StringBuilder();
            var depth = 1;
            while (i < bytes.Length && depth > 0)
            {
                var c = bytes[i++];
                if (c == '\\' && i < bytes.Length) { sb.Append((char)bytes[i++]); continue; }
                if (c == '(') { depth++; sb.Append('('); continue; }
                if (c == ')') { depth--; if (depth == 0) break; sb.Append(')'); continue; }
                sb.Append((char)c);
            }
            return depth == 0 ? sb.ToString() : null;
        }

        /// <summary>
        /// Collects the characters up to '&gt;' with whitespace dropped, without converting them to
        /// bytes. An empty &lt;&gt; returns null.
        /// </summary>
        private static string ReadPdfHex(byte[] bytes, int i)
        {
            var sb = new StringBuilder();
            while (i < bytes.Length && bytes[i] != '>')
            {
                char c = (char)bytes[i++];
                if (c == ' ' || c == '\n' || c == '\r' || c == '\t') continue;
                sb.Append(c);
            }
            return sb.Length == 0 ? null : sb.ToString();
        }

        /// <summary>
        /// Refuses any query, fragment or '@', then requires the origin prefix, compared
        /// case-insensitively, followed by the end of the string or '/'. The origin itself and
        /// origin/path pass, while a longer host or a port after the origin fails.
        /// </summary>
        private static bool AllowedPdfUri(string uri, string origin)
        {
            if (uri.IndexOf('?') >= 0 || uri.IndexOf('#') >= 0 || uri.IndexOf('@') >= 0) return false;
            if (!uri.StartsWith(origin, StringComparison.OrdinalIgnoreCase)) return false;
            if (uri.Length == origin.Length) return true;
            return uri[origin.Length] == '/';
        }

        /// <summary>
        /// Widens each byte to one char and stops quietly at the end of the buffer, so callers may
        /// pass a length that runs past the array.
        /// </summary>
        private static string Ascii(byte[] bytes, int start, int length)
        {
            var sb = new StringBuilder(length);
            for (int i = 0; i < length && start + i < bytes.Length; i++)
                sb.Append((char)bytes[start + i]);
            return sb.ToString();
        }

        // --- type probes ---------------------------------------------------------

        public static bool LooksLikeSvg(byte[] bytes)
        {
            // Only the first 256 bytes are examined, with non-ASCII bytes mapped to spaces and
            // leading whitespace trimmed. An XML prolog counts as SVG only when "<svg" appears
            // within that window.
            var text = AsciiHead(bytes, 256).TrimStart();
            if (text.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase) &&
                text.IndexOf("<svg", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            return text.StartsWith("<svg", StringComparison.OrdinalIgnoreCase);
        }

        public static bool LooksLikeHtml(byte[] bytes)
        {
            // The doctype or an <html> tag must open the text after whitespace; a file that begins
            // with a comment or another tag is not matched here.
            var text = AsciiHead(bytes, 256).TrimStart();
            return text.StartsWith("<!doctype html", StringComparison.OrdinalIgnoreCase) ||
                   text.StartsWith("<html", StringComparison.OrdinalIgnoreCase);
        }

        private static string ProbeImage(string contentType, byte[] bytes, out int width, out int height)
        {
            width = 0;
            height = 0;
            // The magic bytes must agree with the declared PNG, JPEG or WebP type before any
            // dimension reading.
            if (Eq(contentType, "image/png") && !IsPng(bytes)) return RefusedType;
            if (Eq(contentType, "image/jpeg") && !IsJpeg(bytes)) return RefusedType;
            if (Eq(contentType, "image/webp") && !IsWebp(bytes)) return RefusedType;

            // WebP uses the VP8X/VP8L/VP8 chunk parser; PNG and JPEG use the
            // extension-based dimension reader against a short-lived staged copy
            // that is removed in finally.
            if (Eq(contentType, "image/webp"))
            {
                if (!TryWebpSize(bytes, out width, out height)) return RefusedType;
            }
            else
            {
                // Any content type other than JPEG or WebP is staged with a .png extension for the
                // dimension reader.
                var ext = Eq(contentType, "image/jpeg") ? ".jpg" : ".png";
                // A GUID name gives each concurrent upload its own temp file.
                var path = Path.Combine(Path.GetTempPath(), "chordzy-media-" + Guid.NewGuid().ToString("N") + ext);
                try
                {
                    File.WriteAllBytes(path, bytes);
                    var size = MediaDimensions.GetDimensions(path);
                    if (size == null) return RefusedType;
                    // Dimensions are rounded up, so 1920.4 becomes 1921.
                    width = (int)Math.Ceiling(size.Width);
                    height = (int)Math.Ceiling(size.Height);
                }
                catch (InvalidDataException)
                {
                    return RefusedType;
                }
                finally
                {
                    // Failures to delete are swallowed, so cleanup never replaces the probe's
                    // result.
                    try { File.Delete(path); } catch { }
                }
            }
            // The byte ceiling alone does not bound pathological dimensions.
            if (width <= 0 || height <= 0) return RefusedType;
            // The long product avoids int overflow: 50,000 × 50,000 is 2.5 billion, beyond
            // int.MaxValue. 8,000 × 5,000 = 40,000,000 passes, while 8,001 × 5,000 is refused.
            if ((long)width * height > 40000000L) return RefusedPixels;
            return null;
        }

        private static string ProbeCaption(byte[] bytes)
        {
            // NUL bytes are refused before decoding even though they are valid UTF-8.
            if (HasNul(bytes)) return RefusedUtf8;
            if (!IsValidUtf8(bytes)) return RefusedUtf8;
            // A leading BOM and whitespace, in any order, are stripped before requiring the exact
            // uppercase WEBVTT signature.
            var text = new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (!text.StartsWith("WEBVTT", StringComparison.Ordinal)) return RefusedVtt;
            return null;
        }

        private static string ProbeVideo(byte[] bytes, out int width, out int height, out double durationSeconds)
        {
            width = 0;
            height = 0;
            durationSeconds = 0;
            // A cheap check of the box header runs before anything is written to disk.
            if (!LooksLikeIsoBmff(bytes)) return RefusedMp4;

            // The dimension reader takes a file path, so stage one temp copy
            // with cleanup in finally. The file also needs a non-zero mvhd duration.
            var path = Path.Combine(Path.GetTempPath(), "chordzy-media-" + Guid.NewGuid().ToString("N") + ".mp4");
            try
            {
                File.WriteAllBytes(path, bytes);
                try
                {
                    var size = MediaDimensions.GetDimensions(path);
                    // Missing dimensions do not refuse a video; width and height stay 0.
                    if (size != null)
                    {
                        width = (int)Math.Ceiling(size.Width);
                        height = (int)Math.Ceiling(size.Height);
                    }
                }
                catch (InvalidDataException)
                {
                    return RefusedMp4;
                }
                // The duration is read from the in-memory bytes, not from the staged file.
                if (!TryMp4Duration(bytes, out durationSeconds) || durationSeconds <= 0)
                    return RefusedMp4;
                return null;
            }
            finally
            {
                try { File.Delete(path); } catch { }
            }
        }

        // --- magic bytes ----------------------------------------------------------

        public static bool IsPng(byte[] b) =>
            b.Length >= 8 && b[0] == 0x89 && b[1] == 0x50 && b[2] == 0x4E && b[3] == 0x47 &&
            b[4] == 0x0D && b[5] == 0x0A && b[6] == 0x1A && b[7] == 0x0A;

        /// <summary>
        /// Matches the JPEG start-of-image marker followed by the first byte of the next marker.
        /// </summary>
        public static bool IsJpeg(byte[] b) => b.Length >= 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF;

        /// <summary>
        /// The RIFF size field between the two tags is not examined here.
        /// </summary>
        public static bool IsWebp(byte[] b) =>
            b.Length >= 12 && b[0] == 'R' && b[1] == 'I' && b[2] == 'F' && b[3] == 'F' &&
            b[8] == 'W' && b[9] == 'E' && b[10] == 'B' && b[11] == 'P';

        /// <summary>
        /// Checks only that the first box has a plausible big-endian size (8 or more, or 1 for a
        /// 64-bit size) and a printable four-character type; a particular box type is not required.
        /// </summary>
        public static bool LooksLikeIsoBmff(byte[] b)
        {
            if (b.Length < 12) return false;
            var length = ReadU32(b, 0);
            if (length < 8 && length != 1) return false;
            for (var i = 4; i < 8; i++)
            {
                var c = b[i];
                if (c < 0x20 || c > 0x7E) return false;
            }
            return true;
        }

        // --- WebP (RIFF) dimensions, per the WebP container spec -------------------

        private static bool TryWebpSize(byte[] b, out int width, out int height)
        {
            width = 0;
            height = 0;
            // Thirty bytes cover the 12-byte RIFF header, one chunk header and the 10 bytes the
            // VP8X branch reads. VP8X is tried first, then VP8L, then VP8.
            if (!IsWebp(b) || b.Length < 30) return false;
            if (FindChunk(b, "VP8X", out var v8x, out var v8xLen) && v8xLen >= 10)
            {
                // 24-bit width-minus-one and height-minus-one, little-endian.
                width = 1 + b[v8x + 4] + (b[v8x + 5] << 8) + (b[v8x + 6] << 16);
                // For example, bytes 7F 07 00 give 0x077F + 1 = 1920.
                height = 1 + b[v8x + 7] + (b[v8x + 8] << 8) + (b[v8x + 9] << 16);
                return width > 0 && height > 0;
            }
            if (FindChunk(b, "VP8L", out var vl8, out var vl8Len) && vl8Len >= 5)
            {
                // Signature byte 0x2F, then 14-bit (width-1) and 14-bit (height-1).
                if (b[vl8] != 0x2F) return false;
                // The 32 bits are assembled little-endian. Bits 0–13 hold the width minus one and
                // bits 14–27 the height minus one, so a stored 1919 gives 1920.
                var bits = b[vl8 + 1] | ((uint)b[vl8 + 2] << 8) | ((uint)b[vl8 + 3] << 16) | ((uint)b[vl8 + 4] << 24);
                width = (int)(bits & 0x3FFF) + 1;
                height = (int)((bits >> 14) & 0x3FFF) + 1;
                return width > 0 && height > 0;
            }
            if (FindChunk(b, "VP8 ", out var vp8, out var vp8Len) && vp8Len >= 10)
            {
                // Start code 9D 01 2A, then 14-bit width and 14-bit height, little-endian.
                var p = vp8 + 3;
                // A 3-byte frame tag precedes the start code, so the dimensions sit at offsets 6
                // to 9 of the chunk data. The top two bits of each 16-bit value are masked off.
                if (p + 7 > b.Length) return false;
                if (b[p] != 0x9D || b[p + 1] != 0x01 || b[p + 2] != 0x2A) return false;
                width = (b[p + 3] | (b[p + 4] << 8)) & 0x3FFF;
                height = (b[p + 5] | (b[p + 6] << 8)) & 0x3FFF;
                return width > 0 && height > 0;
            }
            return false;
        }

        /// <summary>
        /// Walks the RIFF chunks after the 12-byte header and returns the first one whose id
        /// matches. Size is clamped to the bytes actually present, so callers' minimum-length
        /// checks reflect real data.
        /// </summary>
        private static bool FindChunk(byte[] b, string fourcc, out int dataStart, out int size)
        {
            dataStart = 0;
            size = 0;
            var at = 12;
            byte c0 = (byte) fourcc[0], c1 = (byte) fourcc[1], c2 = (byte) fourcc[2], c3 = (byte) fourcc[3];
            while (at + 8 <= b.Length)
            {
                var len = (uint) b[at + 4] | ((uint) b[at + 5] << 8) | ((uint) b[at + 6] << 16) | ((uint) b[at + 7] << 24);
                if (b[at] == c0 && b[at + 1] == c1 && b[at + 2] == c2 && b[at + 3] == c3)
                {
                    dataStart = at + 8;
                    size = (int) Math.Min(len, (uint) Math.Max(0, b.Length - dataStart));
                    return true;
                }
                // Odd lengths are padded. The check that next exceeds at ensures progress, and the
                // buffer bound stops the walk at a truncated chunk.
                var next = at + 8L + len + (len & 1);
                if (next <= at || next > b.Length) return false;
                at = (int) next;
            }
            return false;
        }

        // --- MP4/MOV duration and size, per ISO/IEC 14496-12 ------------------------

        /// <summary>
        /// Duration from the mvhd box: duration / timescale = seconds.
        /// </summary>
        public static bool TryMp4Duration(byte[] b, out double seconds)
        {
            seconds = 0;
            var at = 0;
            while (at + 8 <= b.Length)
            {
                // Box sizes are big-endian. A size of 1 means a 64-bit size follows the type, and
                // it is capped here at uint.MaxValue.
                long boxSize = ReadU32(b, at);
                var header = 8;
                // A size of 0 is refused like any other size below 8.
                if (boxSize < 8 && boxSize != 1) return false;
                if (boxSize == 1)
                {
                    if (at + 16 > b.Length) return false;
                    boxSize = (long) Math.Min((ulong) uint.MaxValue, ReadU64(b, at + 8));
                    header = 16;
                }
                // Only the first top-level moov box is used. Its body, clamped to the buffer, is
                // searched for mvhd.
                if (BoxType(b, at + 4) == "moov")
                    return TryMvhd(b, at + header, (int) Math.Min(b.Length, at + boxSize), out seconds);
                var next = at + boxSize;
                if (next <= at || next > b.Length) return false;
                at = (int) next;
            }
            return false;
        }

        private static bool TryMvhd(byte[] b, int start, int end, out double seconds)
        {
            seconds = 0;
            var at = start;
            while (at + 8 <= end)
            {
                long boxSize = ReadU32(b, at);
                // Children of moov are read with 32-bit sizes only, so a size below 8, including
                // 1, ends the search.
                if (boxSize < 8) return false;
                if (BoxType(b, at + 4) == "mvhd")
                {
                    var p = at + 8;
                    if (p >= b.Length) return false;
                    var version = b[p];
                    p += 4; // version + flags
                    ulong timescale, duration;
                    // Version 1 uses 64-bit times and a 64-bit duration; version 0 uses 32-bit
                    // fields. A timescale of 1000 with a duration of 90500 gives 90.5 seconds.
                    if (version == 1)
                    {
                        if (p + 28 > b.Length) return false;
                        p += 16; // creation + modification times
                        timescale = ReadU32(b, p);
                        duration = ReadU64(b, p + 4);
                    }
                    else
                    {
                        if (p + 16 > b.Length) return false;
                        p += 8;
                        timescale = ReadU32(b, p);
                        duration = ReadU32(b, p + 4);
                    }
                    // A zero timescale is refused rather than divided by.
                    if (timescale == 0) return false;
                    seconds = (double) duration / timescale;
                    return seconds > 0;
                }
                var next = at + boxSize;
                if (next <= at || next > end) return false;
                at = (int) next;
            }
            return false;
        }

        private static string BoxType(byte[] b, int i) => $"{(char) b[i]}{(char) b[i + 1]}{(char) b[i + 2]}{(char) b[i + 3]}";

        /// <summary>
        /// ISO BMFF integers are big-endian, unlike the RIFF fields read elsewhere in this class.
        /// </summary>
        private static uint ReadU32(byte[] b, int i) => ((uint) b[i] << 24) | ((uint) b[i + 1] << 16) | ((uint) b[i + 2] << 8) | b[i + 3];
        private static ulong ReadU64(byte[] b, int i) => ((ulong) ReadU32(b, i) << 32) | ReadU32(b, i + 4);

        // --- text helpers -----------------------------------------------------------

        private static string AsciiHead(byte[] bytes, int n)
        {
            var count = Math.Min(n, bytes.Length);
            var sb = new StringBuilder(count);
            for (var i = 0; i < count; i++)
            {
                var c = bytes[i];
                // Mapping non-ASCII bytes to spaces keeps multibyte content from forming false tag
                // matches.
                sb.Append(c < 128 ? (char) c : ' ');
            }
            return sb.ToString();
        }

        private static bool HasNul(byte[] bytes)
        {
            foreach (var b in bytes) if (b == 0) return true;
            return false;
        }

        private static bool IsValidUtf8(byte[] bytes)
        {
            try
            {
                // With throwOnInvalidBytes set, malformed sequences raise DecoderFallbackException
                // instead of being replaced.
                new UTF8Encoding(false, true).GetString(bytes);
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }

        /// <summary>
        /// Content types are compared ordinally and without case, so "Image/PNG" matches
        /// "image/png".
        /// </summary>
        private static bool Eq(string a, string b)
            => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}
