using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Veldetro.Core.Synths {
  // Generator ids and the carrier that moves the rest: the ids the timbre reads, and what
  // SoundFontExtract.ZoneFrom keeps so an import leaves no generator of the source zone behind.
  public static class SoundFontGenerators {
    /// <summary>
    /// Ids 33 to 38 and 54 follow the SoundFont 2 generator numbering; they are owned by typed
    /// fields, so Encode drops them.
    /// </summary>
    public const ushort Delay = 33;
    public const ushort Attack = 34;
    public const ushort Hold = 35;
    public const ushort Decay = 36;
    public const ushort Sustain = 37;
    public const ushort Release = 38;
    public const ushort SampleModes = 54;

    // Copies every generator the zone has a field for onto it, clamped to the field's range.
    public static void Expose(IReadOnlyDictionary<ushort, short> generators, ISoundFontZoneGenerators zone) {
      foreach (var field in SoundFontZoneGenerator.All) {
        if (generators.TryGetValue(field.Id, out short value)) {
          // Values outside a field's range are clamped rather than rejected, so an import never
          // fails on a generator value.
          field.Set(zone, (short)Math.Max(field.Min, Math.Min(field.Max, value)));
        }
      }
    }

    // The carrier: "id:value" pairs ordered by id and joined by ';', in the invariant culture.
    // Only the generators the columns do not carry travel here; a zone with none of them
    // encodes to null, and an empty or absent carrier decodes to an empty dictionary.
    public static string Encode(IReadOnlyDictionary<ushort, short> generators) {
      // Sorted by id so equal generator sets always encode to the same string.
      var rest = generators.Where(g => !Owned.Contains(g.Key)).OrderBy(g => g.Key).ToList();
      if (rest.Count == 0) {
        // Null rather than an empty string, so a zone with nothing extra stores no carrier at all.
        return null;
      }
      var builder = new System.Text.StringBuilder();
      foreach (var g in rest) {
        if (builder.Length > 0) {
          builder.Append(';');
        }
        builder.Append(g.Key.ToString(CultureInfo.InvariantCulture)).Append(':').Append(g.Value.ToString(CultureInfo.InvariantCulture));
      }
      return builder.ToString();
    }

    public static Dictionary<ushort, short> Decode(string text) {
      var result = new Dictionary<ushort, short>();
      if (string.IsNullOrWhiteSpace(text)) {
        return result;
      }
      // Empty segments are skipped, so a trailing or doubled ';' is accepted.
      foreach (string pair in text.Split(';', StringSplitOptions.RemoveEmptyEntries)) {
        int colon = pair.IndexOf(':');
        // A colon at index 0 means an empty id, which is rejected along with a missing colon.
        if (colon <= 0) {
          throw new ArgumentException("Extra generators are id:value pairs.");
        }
        // Ids past 60 and the ones the columns own are not carried here.
        if (!ushort.TryParse(pair.AsSpan(0, colon), NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort id)
          || !short.TryParse(pair.AsSpan(colon + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out short value)
          || id > 60 || Owned.Contains(id)) {
          throw new ArgumentException($"'{pair}' is not a generator this editor carries.");
        }
        // A repeated id keeps its last value instead of throwing.
        result[id] = value;
      }
      return result;
    }

    // The generators the zone's own columns carry, which the carrier leaves out.
    private static readonly HashSet<ushort> Owned = new(new ushort[] {
      0, 1, 2, 3, 4, 12, 41, 43, 44, 45, 48, 50, 51, 52, 53, 58,
    }.Concat(SoundFontZoneGenerator.All.Select(g => g.Id)));
  }
}
