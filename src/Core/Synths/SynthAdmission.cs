using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using IZ.Core.Contexts;
using IZ.Core.Json;
using Veldetro.Core.Synths;
using WebParity = Veldetro.Core.Synths.SynthParity;

namespace Veldetro.Core.Synths
{
  /// <summary>
  /// The single gate deciding which synths the game ships on.
  ///
  /// A synth is admitted only when a report proves the exact bytes this
  /// client was built to play: the same browser engine version, the same
  /// cut, and a measured verdict of <see cref="SynthParityVerdict.Pass"/>.
  /// Everything else — a new cut nobody measured, a report from a
  /// different engine, a server where the report is absent — ships no
  /// synth at all rather than an unverified one.
  /// </summary>
  public static class SynthAdmission
  {
    /// <summary>Resource path of the committed parity report, relative to Assets/Resources.</summary>
    public static string ParityJsonResourcePath => Path.Combine("synths", "web-parity.json");

    /// <summary>
    /// The exact browser engine the bundled player is pinned to. A
    /// report carries the engine it was computed against; a different
    /// engine means the numbers measured no longer describe what ships.
    /// </summary>
    public const string WebEngine = "spessasynth_lib 4.3.14 + spessasynth_core 4.3.22";

    /// <summary>The one codec lossy parity is certified for. Named rather than left to guess from a bit rate.</summary>
    public const string LossyEncoding = "sf3";

    /// <summary>Whether a synth file may be used right now.</summary>
    /// <param name="file">The catalog file.</param>
    /// <param name="parity">The committed report rows, keyed by cut id.</param>
    /// <param name="cuts">The accepted cuts, keyed by cut id.</param>
    public static bool Admits(
      InstrumentSynthFile file,
      IReadOnlyDictionary<string, WebParity> parity,
      IReadOnlyDictionary<string, WebSoundFont> cuts)
    {
      // The key-range check runs first, so a file with bad ranges is refused even when a passing
      // report row exists for it.
      if (!SynthKeyRanges.Admits(file)) return false;
      // A file with no web id has no cut and no report row to look up, so it can never be proven.
      if (file.WebId == null) return false;
      if (!cuts.TryGetValue(file.WebId, out var cut)) return false;
      if (!parity.TryGetValue(file.WebId, out var row)) return false;

      // The row must describe this exact file, this engine, and these
      // exact bytes. Any mismatch means the proof belongs to something
      // else and proves nothing here.
      return row.SynthFileId == file.Id &&
             row.Engine == WebEngine &&
             row.Sf2Sha256 == cut.Sha256 &&
             (row.Verdict == SynthParityVerdict.Pass ||
              row.Verdict == SynthParityVerdict.Unpitched);
    }

    /// <summary>
    /// Admission for one lossy rendition, exactly as strict as the SF2
    /// gate: the codec, the engine, both sha256 values, and a passing
    /// verdict — none of them optional.
    /// </summary>
    /// <param name="cut">The accepted SF2 cut carrying the rendition.</param>
    /// <param name="rows">Committed report rows, for any cut.</param>
    public static bool AdmitsLossy(WebSoundFont cut, IEnumerable<WebParity> rows)
    {
      // Without an admitted lossy key there is no rendition to check, so no row can admit it.
      if (cut.AdmittedLossyKey() == null) return false;

      // Any one matching row is enough; rows for other cuts, engines or codecs are simply passed
      // over.
      return rows.Any(row =>
        row.Encoding == LossyEncoding &&
        row.WebId == cut.WebId &&
        row.Engine == WebEngine &&
        row.Sf2Sha256 == cut.Sha256 &&
        row.Sf3Sha256 == cut.Lossy.Sha256 &&
        (row.Verdict == SynthParityVerdict.Pass ||
         row.Verdict == SynthParityVerdict.Unpitched));
    }

    /// <summary>Indexes the accepted cuts by the id the parity report knows them by.</summary>
    public static IReadOnlyDictionary<string, WebSoundFont> CutsByWebId(IEnumerable<WebSoundFont> cuts)
    {
      // When two cuts share a web id, the one listed last wins, so input order decides which
      // sha256 the gate compares.
      return cuts.GroupBy(c => c.WebId, StringComparer.Ordinal)
        .ToDictionary(g => g.Key, g => g.Last(), StringComparer.Ordinal);
    }

    /// <summary>
    /// Index rows by cut id. Only the SF2 row for a cut is indexed, so
    /// when a cut exists in both encodings the SF2 row wins regardless
    /// of file order.
    /// </summary>
    public static IReadOnlyDictionary<string, WebParity> ByWebId(IEnumerable<WebParity> rows)
    {
      // Ordinal comparison, so ids differing only in case index as distinct cuts.
      var index = new Dictionary<string, WebParity>(StringComparer.Ordinal);
      // Rows with an encoding set are lossy rows and are skipped here; among SF2 rows for the same
      // cut the last one read wins.
      foreach (var row in rows)
        if (row.Encoding == null) index[row.WebId] = row;
      return index;
    }

    /// <summary>
    /// Reads <c>Assets/Resources/synths/web-parity.json</c>. A missing or
    /// unreadable report admits nothing.
    /// </summary>
    /// <param name="context">Supplies the resources and the log.</param>
    public static IReadOnlyDictionary<string, WebParity> Load(IZContext context)
    {
      try
      {
        var json = context.App.Storage.Assets.GetResourceText(ParityJsonResourcePath);
        if (string.IsNullOrWhiteSpace(json))
        {
          // Without the report every synth is unverified; say so in the log.
          ZContexts.Warning(context.Log, "[SYNTHS] {Path} is missing; no synth is admitted by parity", ParityJsonResourcePath);
          return new Dictionary<string, WebParity>();
        }

        // A report that parses to null is treated as empty, so it admits nothing rather than
        // throwing.
        var rows = context.DeserializeObject<List<WebParity>>(json) ?? new List<WebParity>();
        return ByWebId(rows);
      }
      catch (Exception exception)
      {
        // An unreadable report fails closed like a missing one, but says
        // which — a wrong encoding and no file read identically otherwise.
        ZContexts.Warning(context.Log, exception, "[SYNTHS] {Path} is unreadable; no synth is admitted by parity", ParityJsonResourcePath);
        return new Dictionary<string, WebParity>();
      }
    }
  }
}
