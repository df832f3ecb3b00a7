using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;

namespace Veldetro.Core.WebPages.Editing
{
  /// <summary>
  /// Managed media constants and the grant objects returned by the upload brokerage (EDITORIAL-MEDIA-UPLOADS A2).
  /// </summary>
  public static class WebPageMedia
  {
    /// <summary>
    /// Byte caps per kind as binary megabytes, for example 8 * 1024 * 1024 = 8,388,608 bytes.
    /// MaxBytes maps each kind onto one of these.
    /// </summary>
    public const int MaxImageBytes = 8 * 1024 * 1024;
    /// <summary>
    /// Also the cap MaxBytes returns for a Dx7 bank.
    /// </summary>
    public const int MaxCaptionBytes = 1 * 1024 * 1024;
    public const int MaxVideoBytes = 100 * 1024 * 1024;
    public const int MaxScoreSourceBytes = 10 * 1024 * 1024;
    public const int MaxPdfBytes = 20 * 1024 * 1024;
    public const int MaxSampleBytes = 20 * 1024 * 1024;
    /// <summary>SoundFont is a shared-asset upload, not an editorial page attachment, so it is not
    /// bounded by MaxSampleBytes.</summary>
    public const int MaxSoundFontBytes = 64 * 1024 * 1024;
    /// <summary>One .epub: the same cap as a PDF.</summary>
    public const int MaxEpubBytes = 20 * 1024 * 1024;

    /// <summary>
    /// Per-user quotas for sample uploads; the byte totals are long because 256 MiB and 512 MiB do
    /// not fit the per-file int arithmetic pattern safely when summed.
    /// </summary>
    public const int MaxPendingSamplesPerUser = 64;
    public const long MaxPendingSampleBytesPerUser = 256L * 1024 * 1024;
    public const int MaxSamplesPerUser = 256;
    public const long MaxSampleBytesPerUser = 512L * 1024 * 1024;

    /// <summary>
    /// Leading path segment for book files.
    /// </summary>
    public const string BookFilePrefix = "books";

    /// <summary>The largest image, in megapixels, the server decodes.</summary>
    public const int MaxImageMegapixels = 40;
    /// <summary>
    /// Decimal megapixels, for example 40 * 1,000,000 = 40,000,000 pixels. The long cast keeps the
    /// multiplication from overflowing int.
    /// </summary>
    public const long MaxImagePixels = (long)MaxImageMegapixels * 1000 * 1000;

    /// <summary>Admission control, by count and bytes, per author and in total.</summary>
    public const int MaxPendingAssetsPerAuthor = 20;
    public const long MaxPendingBytesPerAuthor = 200L * 1024 * 1024;
    /// <summary>
    /// 2 GiB = 2,147,483,648, one more than int.MaxValue, so the L suffix is required.
    /// </summary>
    public const long MaxPendingBytesTotal = 2L * 1024 * 1024 * 1024;
    /// <summary>
    /// Maximum number of items handled in one cleanup pass.
    /// </summary>
    public const int CleanupBatch = 100;

    public const string ImagePng = "image/png";
    public const string ImageJpeg = "image/jpeg";
    public const string ImageWebp = "image/webp";
    public const string CaptionVtt = "text/vtt";
    /// <summary>MP4 only. No WebM in this slice.</summary>
    public const string VideoMp4 = "video/mp4";
    /// <summary>MusicXML source for a static score.</summary>
    public const string MusicXml = "application/vnd.recordare.musicxml+xml";
    /// <summary>
    /// Compressed .mxl form; Extension maps it to ".mxl", while the uncompressed form maps to
    /// ".xml".
    /// </summary>
    public const string MusicXmlCompressed = "application/vnd.recordare.musicxml";
    /// <summary>The untyped XML browsers actually send for a `.mxl`/`.musicxml` pick.</summary>
    public const string ApplicationXml = "application/xml";
    /// <summary>
    /// Also accepted as score source, because browsers send untyped XML for these files.
    /// </summary>
    public const string TextXml = "text/xml";
    /// <summary>
    /// Both MIDI spellings are accepted, and both map to ".mid".
    /// </summary>
    public const string Midi = "audio/midi";
    public const string MidiX = "audio/mid";
    /// <summary>A PDF of a page's printed source.</summary>
    public const string ApplicationPdf = "application/pdf";
    /// <summary>
    /// The only sample type; IsSample matches it alone.
    /// </summary>
    public const string AudioWav = "audio/wav";
    /// <summary>
    /// Recognised only through BookKindOf, not through KindOf.
    /// </summary>
    public const string EpubZip = "application/epub+zip";
    /// <summary>E5: a SoundFont2 (RIFF 'sfbk') bank. Deliberately absent from IsAllowedContentType.</summary>
    public const string SoundFontSf2 = "audio/x-soundfont";

    /// <summary>E5: a Yamaha DX7 32-voice SysEx bank.</summary>
    public const string Dx7Sysex = "application/x-yamaha-dx7";

    /// <summary>Cleanup never deletes outside these prefixes.</summary>
    public const string QuarantinePrefix = "media/editorial/quarantine";
    /// <summary>
    /// Public objects sit directly under this prefix. QuarantinePrefix lies inside it, so
    /// EditorialFileId must reject deeper paths.
    /// </summary>
    public const string PublicPrefix = "media/editorial";
    /// <summary>Pending grants live 5 minutes.</summary>
    public static readonly TimeSpan GrantTtl = TimeSpan.FromMinutes(5);
    /// <summary>
    /// An asset left unattached for 7 days becomes eligible for cleanup.
    /// </summary>
    public static readonly TimeSpan UnattachedTtl = TimeSpan.FromDays(7);
    /// <summary>
    /// An abandoned checkpoint is kept for 90 days.
    /// </summary>
    public static readonly TimeSpan AbandonedCheckpointTtl = TimeSpan.FromDays(90);

    /// <summary>
    /// All content-type checks compare case-insensitively through Eq, so "IMAGE/PNG" matches. Null
    /// matches nothing.
    /// </summary>
    public static bool IsImage(string contentType)
      => Eq(contentType, ImagePng) || Eq(contentType, ImageJpeg) || Eq(contentType, ImageWebp);
    public static bool IsCaption(string contentType) => Eq(contentType, CaptionVtt);
    public static bool IsVideo(string contentType) => Eq(contentType, VideoMp4);
    public static bool IsScoreSource(string contentType)
      => Eq(contentType, MusicXml) || Eq(contentType, MusicXmlCompressed)
         || Eq(contentType, ApplicationXml) || Eq(contentType, TextXml)
         || Eq(contentType, Midi) || Eq(contentType, MidiX);
    /// <summary>
    /// The same type counts as Pdf here and as BookPdf in BookKindOf; which one applies depends on
    /// the upload path.
    /// </summary>
    public static bool IsPdf(string contentType) => Eq(contentType, ApplicationPdf);
    public static bool IsSample(string contentType) => Eq(contentType, AudioWav);
    public static bool IsSoundFont(string contentType) => Eq(contentType, SoundFontSf2);
    /// <summary>
    /// Only images, captions, video and PDF pass. Score, sample, SoundFont, DX7 and EPUB types
    /// return false here even though KindOf recognises most of them.
    /// </summary>
    public static bool IsAllowedContentType(string contentType) => IsImage(contentType) || IsCaption(contentType) || IsVideo(contentType) || IsPdf(contentType);
    /// <summary>
    /// Order matters where types overlap: PDF resolves to Pdf, never BookPdf, and EPUB is Unknown
    /// here.
    /// </summary>
    public static WebPageMediaKind KindOf(string contentType)
      => IsImage(contentType) ? WebPageMediaKind.Image
       : IsCaption(contentType) ? WebPageMediaKind.Caption
       : IsVideo(contentType) ? WebPageMediaKind.Video
       : IsScoreSource(contentType) ? WebPageMediaKind.ScoreSource
       : IsPdf(contentType) ? WebPageMediaKind.Pdf
       : IsSample(contentType) ? WebPageMediaKind.Sample
       : IsSoundFont(contentType) ? WebPageMediaKind.SoundFont
       : Eq(contentType, Dx7Sysex) ? WebPageMediaKind.Dx7
       : WebPageMediaKind.Unknown;
    /// <summary>Sample, SoundFont and DX7 assets share one upload family.</summary>
    public static bool IsSoundFontEditorKind(WebPageMediaKind kind)
      => kind == WebPageMediaKind.Sample || kind == WebPageMediaKind.SoundFont || kind == WebPageMediaKind.Dx7;

    /// <summary>A book's own file kinds: PDF and EPUB.</summary>
    public static bool IsBookKind(WebPageMediaKind kind)
      => kind == WebPageMediaKind.BookPdf || kind == WebPageMediaKind.Epub;

    /// <summary>A book's own PDF or EPUB content type: PDF and EPUB are the only file kinds a book carries
    /// (BOOK-METADATA D1/D2).</summary>
    public static WebPageMediaKind BookKindOf(string contentType)
      => IsPdf(contentType) ? WebPageMediaKind.BookPdf
       : Eq(contentType, EpubZip) ? WebPageMediaKind.Epub
       : WebPageMediaKind.Unknown;

    /// <summary>A book upload's virtual key (LESSON-BOOKS A4: `book:{contentDigest}:{role}`). Role 0 is never
    /// a book grant (`Unknown`), and `role` is the enum's own name, so `TryBookUploadRole` can invert this exactly.</summary>
    public static string BookUploadOperation(string contentDigest, BookFileRole role)
      => "book:" + contentDigest + ":" + role.ToString();

    /// <summary>The role an admin's operation string carries (`book:{64hex}:{BookFileRole}`), or false if
    /// it is not a book grant at all.</summary>
    public static bool TryBookUploadRole(string operationId, out BookFileRole role)
    {
      // Set first so every false return leaves role as Unknown.
      role = BookFileRole.Unknown;
      // Treats null as empty before the check, so a null id returns false rather than throwing.
      if (!WebPageRevisionOperations.AllowsBookEdit(operationId ?? "")) { return false; }
      // No ':' past the prefix: a malformed string has no role at all, and LastIndexOf's -1 is not a
      // safe Substring index.
      var separator = operationId.LastIndexOf(':');
      // The separator must sit after "book:", so "book::Cover" fails. IsDefined rejects numeric
      // strings that Enum.TryParse would accept, such as "book:x:99".
      return separator > "book:".Length
        && Enum.TryParse(operationId.Substring(separator + 1), false, out role)
        && role != BookFileRole.Unknown
        && Enum.IsDefined(typeof(BookFileRole), role);
    }

    /// <summary>
    /// Returns 0 for Unknown or any unlisted kind, so a size check against it refuses every upload
    /// of that kind.
    /// </summary>
    public static int MaxBytes(WebPageMediaKind kind)
      => kind == WebPageMediaKind.Image ? MaxImageBytes
       : kind == WebPageMediaKind.Caption ? MaxCaptionBytes
       : kind == WebPageMediaKind.Video ? MaxVideoBytes
       : kind == WebPageMediaKind.ScoreSource ? MaxScoreSourceBytes
       : kind == WebPageMediaKind.Pdf ? MaxPdfBytes
       : kind == WebPageMediaKind.Sample ? MaxSampleBytes
       : kind == WebPageMediaKind.SoundFont ? MaxSoundFontBytes
       : kind == WebPageMediaKind.Dx7 ? MaxCaptionBytes
       : kind == WebPageMediaKind.BookPdf ? MaxPdfBytes
       : kind == WebPageMediaKind.Epub ? MaxEpubBytes
       : 0;

    /// <summary>The on-disk extension used only for hosted presentation, never for media identity.</summary>
    public static string Extension(string contentType)
      => Eq(contentType, ImagePng) ? ".png"
       : Eq(contentType, ImageJpeg) ? ".jpg"
       : Eq(contentType, ImageWebp) ? ".webp"
       : Eq(contentType, CaptionVtt) ? ".vtt"
       : Eq(contentType, VideoMp4) ? ".mp4"
       : Eq(contentType, MusicXmlCompressed) ? ".mxl"
       : (Eq(contentType, MusicXml) || Eq(contentType, ApplicationXml) || Eq(contentType, TextXml)) ? ".xml"
       : (Eq(contentType, Midi) || Eq(contentType, MidiX)) ? ".mid"
       : Eq(contentType, ApplicationPdf) ? ".pdf"
       : Eq(contentType, AudioWav) ? ".wav"
       : Eq(contentType, SoundFontSf2) ? ".sf2"
       : Eq(contentType, Dx7Sysex) ? ".syx"
       : Eq(contentType, EpubZip) ? ".epub"
       : null;

    /// <summary>The hosted path.</summary>
    public static string HostedPath(string fileId, string fileVersionId)
    {
      // A versioned reference "{key}#{version}" wins over fileId; otherwise fileId is used as
      // given, with empty becoming null.
      string key; uint version;
      if (TryParseVersionId(fileVersionId, out key, out version))
        return DataFile.HostedPathFor(key, version);
      return string.IsNullOrEmpty(fileId) ? null : fileId;
    }
    public static string AbsoluteUrl(string appUrl, string fileId, string fileVersionId)
    {
      var hosted = HostedPath(fileId, fileVersionId);
      if (string.IsNullOrEmpty(hosted)) { return null; }
      return hosted.StartsWith("http", StringComparison.Ordinal) ? hosted
        : appUrl.TrimEnd('/') + "/" + hosted.TrimStart('/');
    }

    /// <summary>Parse a page reference of the V2 form {key}#{version}. Version 0 is never live.</summary>
    public static bool TryParseVersionId(string versionId, out string fileId, out uint version)
    {
      // The outs are set before any return, so a failed parse always yields "" and 0.
      fileId = ""; version = 0;
      if (string.IsNullOrEmpty(versionId)) { return false; }
      var i = versionId.LastIndexOf('#');
      // A '#' at position 0 (empty key) or at the end (empty version) fails. LastIndexOf lets the
      // key itself contain '#'.
      if (i <= 0 || i == versionId.Length - 1) { return false; }
      fileId = versionId.Substring(0, i);
      // Version 0 fails because it is never live; the key is limited to 1–235 characters.
      return uint.TryParse(versionId.Substring(i + 1), out version) && version > 0
        && fileId.Length > 0 && fileId.Length <= 235;
    }

    /// <summary>Normalise one video value to the logical identity: v_{11-char id}, or a bare playlist id.</summary>
    public static string NormalizeProviderVideoId(string raw)
    {
      // Returns "v_" + id for a video, a bare id for a playlist, and null when nothing is
      // recognised.
      if (string.IsNullOrWhiteSpace(raw)) { return null; }
      var value = raw.Trim();
      if (value.StartsWith("http", StringComparison.OrdinalIgnoreCase))
      {
        var v = value.IndexOf("v=", StringComparison.OrdinalIgnoreCase);
        var list = value.IndexOf("list=", StringComparison.OrdinalIgnoreCase);
        var embed = value.IndexOf("/embed/", StringComparison.OrdinalIgnoreCase);
        var shortLink = value.IndexOf("youtu.be/", StringComparison.OrdinalIgnoreCase);
        // The checks run in order v=, /embed/, youtu.be/, list=. A URL that has both v= and list=
        // resolves to the video.
        if (v >= 0)
        {
          var id = Token(value.Substring(v + 2));
          return string.IsNullOrEmpty(id) ? null : "v_" + id;
        }
        if (embed >= 0)
        {
          // 7 is the length of "/embed/"; likewise 5 for "list=", 9 for "youtu.be/" and 2 for
          // "v=".
          var after = value.Substring(embed + 7);
          // An embedded playlist ("/embed/videoseries?list=...") yields the playlist id without
          // the "v_" prefix.
          if (after.StartsWith("videoseries", StringComparison.OrdinalIgnoreCase) && list >= 0)
            return Token(value.Substring(list + 5));
          var id = Token(after);
          return string.IsNullOrEmpty(id) ? null : "v_" + id;
        }
        if (shortLink >= 0)
        {
          var id = Token(value.Substring(shortLink + 9));
          return string.IsNullOrEmpty(id) ? null : "v_" + id;
        }
        if (list >= 0) { return Token(value.Substring(list + 5)); }
        return null;
      }
      // A value that is not a URL is tried as a watch reference, then as a bare video id (8–16
      // characters), then as a playlist id (8–64 characters).
      if (WebPageSection.IsWatchVideo(value))
      {
        var bare = WebPageSection.WatchVideoId(value);
        return IsYouTubeId(bare) ? "v_" + bare : null;
      }
      if (IsYouTubeId(value)) { return "v_" + value; }
      if (IsPlaylistId(value)) { return value; }
      return null;
    }

    /// <summary>Provenance only: packaged media belongs to the patch lifecycle, so cleanup never deletes it.</summary>
    public static bool IsPackagedMediaId(string fileId)
      => !string.IsNullOrEmpty(fileId) && (fileId.StartsWith("media/", StringComparison.Ordinal)
        && !fileId.StartsWith(PublicPrefix + "/", StringComparison.Ordinal));

    /// <summary>A managed web-page media reference: the file is a contents-addressed object under
    /// media/editorial, nothing else.</summary>
    public static string EditorialFileId(string reference)
    {
      // Drops the query and fragment and any leading slashes, so "/media/editorial/ab.png?x=1"
      // becomes "media/editorial/ab.png".
      if (string.IsNullOrWhiteSpace(reference)) { return null; }
      var value = reference.Trim();
      var separator = value.IndexOfAny(new[] { '?', '#' });
      if (separator >= 0) { value = value.Substring(0, separator); }
      value = value.TrimStart('/');
      if (!value.StartsWith(PublicPrefix + "/", StringComparison.Ordinal)) { return null; }
      // exactly one segment below media/editorial: a checksum name, not a quarantine/ path
      var name = value.Substring(PublicPrefix.Length + 1);
      // Rejects "media/editorial/" alone and anything deeper, such as quarantine paths, by
      // requiring exactly one non-empty segment.
      return name.Length > 0 && name.IndexOf('/') < 0 ? value : null;
    }

    /// <summary>The SHA-256 a public editorial object name carries (media/editorial/{64hex}{ext})</summary>
    public static string EditorialChecksum(string fileId)
    {
      // Expects a non-null id. The checksum is the name up to its first dot, for example
      // "media/editorial/abc.png" gives "abc".
      var name = fileId.Substring(fileId.LastIndexOf('/') + 1);
      var dot = name.IndexOf('.');
      return dot < 0 ? name : name.Substring(0, dot);
    }

    /// <summary>The public object key for verified bytes: media/editorial/{sha256}{ext}. Quarantine keys
    /// carry the asset id so two authors uploading the same bytes cannot overwrite each other's pending copy.</summary>
    public static string PublicObjectKey(string checksumHex, string contentType)
    {
      // An unknown content type adds no extension; the name is still keyed by checksum, so
      // identical bytes share one public object.
      var ext = Extension(contentType) ?? "";
      return PublicPrefix + "/" + checksumHex + ext;
    }
    public static string QuarantineObjectKey(string assetId, string checksumHex, string contentType)
    {
      var ext = Extension(contentType) ?? "";
      return QuarantinePrefix + "/" + assetId + "/" + checksumHex + ext;
    }

    /// <summary>
    /// Ordinal, case-insensitive comparison; null equals only null.
    /// </summary>
    private static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    private static string Token(string raw)
    {
      // The id ends at the first &, ?, #, / or quote; for example "abc&t=1" gives "abc".
      var end = raw.IndexOfAny(new[] { '&', '?', '#', '/', '"' });
      return (end < 0 ? raw : raw.Substring(0, end)).Trim();
    }
    private static bool IsYouTubeId(string id) => id.Length >= 8 && id.Length <= 16 && id.All(c => char.IsLetterOrDigit(c) || c == '-' || c == '_');
    private static bool IsPlaylistId(string id) => id.Length >= 8 && id.Length <= 64 && id.All(c => char.IsLetterOrDigit(c) || c == '-' || c == '_');
  }

  /// <summary>
  /// Limits sent to the client alongside the caller's current pending counts, so it can refuse an
  /// upload before asking.
  /// </summary>
  public class WebPageMediaLimits : TransientObject
  {
    public int MaxImageBytes { get; set; }
    public int MaxCaptionBytes { get; set; }
    public int MaxVideoBytes { get; set; }
    public int MaxImageMegapixels { get; set; }
    public int MaxPendingAssetsPerAuthor { get; set; }
    public long MaxPendingBytesPerAuthor { get; set; }
    public long MaxPendingBytesTotal { get; set; }
    public int GrantTtlSeconds { get; set; }
    public int PendingAssets { get; set; }
    public long PendingBytes { get; set; }
    public long PendingBytesTotal { get; set; }
    public int MaxPendingSamplesPerUser { get; set; }
    public long MaxPendingSampleBytesPerUser { get; set; }
    public int PendingSamples { get; set; }
    public long PendingSampleBytes { get; set; }
    public List<string> AllowedContentTypes { get; set; }
  }

  /// <summary>What an upload request returns: the asset, the transfer to make, and the limits it was made under.</summary>
  public class WebPageMediaGrant : TransientObject
  {
    [ApiFormat]
    public WebPageMediaAsset Asset { get; set; } = new WebPageMediaAsset();

    /// <summary>
    /// Filled in by the brokerage. The client sends the bytes with this method, content type and
    /// length.
    /// </summary>
    public string UploadUrl { get; set; } = "";
    public string UploadMethod { get; set; } = "PUT";
    public string UploadContentType { get; set; } = "";
    public long UploadContentLength { get; set; }

    [ApiFormat]
    public WebPageMediaLimits Limits { get; set; } = new WebPageMediaLimits();
    /// <summary>
    /// The grant lasts GrantTtl, 5 minutes.
    /// </summary>
    public DateTime ExpiresAt { get; set; }
  }

  /// <summary>A read URL for an asset, valid until ExpiresAt.</summary>
  public class WebPageMediaReadGrant : TransientObject
  {
    [ApiFormat]
    public WebPageMediaAsset Asset { get; set; } = new WebPageMediaAsset();
    public string Url { get; set; } = "";
    public DateTime ExpiresAt { get; set; }
  }

  public class WebPageMediaLibrary : TransientObject
  {
    [ApiFormat]
    public WebPageMediaLimits Limits { get; set; } = new WebPageMediaLimits();
    [ApiFormat]
    public List<WebPageMediaAsset> Assets { get; set; } = new List<WebPageMediaAsset>();
    /// <summary>
    /// Ids of packaged media, listed apart from managed assets because cleanup never deletes
    /// packaged media.
    /// </summary>
    public List<string> PackagedFileIds { get; set; } = new List<string>();
  }
}
