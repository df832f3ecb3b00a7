using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;

namespace Veldetro.Midi.Recording;

using Veldetro.Core.Sounds.Notes;

public static class VirtualKeyNotes {
    /// <summary>
    /// The number of octaves the virtual keyboard can draw (octaves 0..7).
    /// </summary>
    private const int MaxOctaves = 8;

    /// <summary>
    /// Which octaves the virtual keyboard draws, given how many octaves it has the room to draw.
    /// </summary>
    /// <remarks>
    /// When every drawable note of the piece fits, the window spans exactly the piece's octaves. Otherwise the
    /// window has the keyboard's full width and contains the first upcoming note, placed where it covers the most
    /// upcoming notes; ties go to the placement closest to the previous window. Without upcoming notes the previous
    /// window is kept.
    /// </remarks>
    public static (int min, int max) VisibleOctaves(IEnumerable<NotePitch> piece, IEnumerable<NotePitch> upcoming,
                                                     int capacity, int previousMin) {
        // Capacity is clamped to 1..8 octaves so the window is never empty nor wider than the
        // keyboard.
        capacity = Math.Max(1, Math.Min(MaxOctaves, capacity));
        // Octaves outside 0..7 cannot be drawn and are left out of both sets.
        var required = piece.Select(p => p.OctaveNum).Where(o => o >= 0 && o < MaxOctaves).ToArray();
        var lit = upcoming.Select(p => p.OctaveNum).Where(o => o >= 0 && o < MaxOctaves).ToArray();
        // Without a drawable piece the window is fitted to the upcoming notes alone.
        if (required.Length == 0) required = lit;
        // With nothing to show, a one-octave window at the previous position, clamped to 0..7, is
        // returned.
        if (required.Length == 0)
            return (Math.Max(0, Math.Min(MaxOctaves - 1, previousMin)),
                    Math.Max(0, Math.Min(MaxOctaves - 1, previousMin)));
        var min = required.Min();
        var max = required.Max();
        if (max - min + 1 <= capacity)
            return (min, max);

        if (lit.Length == 0) {
            // Clamped so the full-width window stays inside 0..7, e.g. capacity 3 and previousMin
            // 7 gives 5..7.
            var kept = Math.Max(0, Math.Min(MaxOctaves - capacity, previousMin));
            return (kept, kept + capacity - 1);
        }

        // The first upcoming note must stay visible; only windows containing it are tried.
        var nearStart = lit[0];
        var best = Math.Max(0, Math.Min(MaxOctaves - capacity, nearStart));
        var bestCount = -1;
        // Starts run from where the note is the top octave to where it is the bottom, e.g. note 4,
        // capacity 3: starts 2..4, clipped to MaxOctaves - capacity.
        for (var start = Math.Max(0, nearStart - capacity + 1); start <= Math.Min(nearStart, MaxOctaves - capacity); start++) {
            var count = lit.Count(o => o >= start && o < start + capacity);
            // Strictly more covered notes wins; on a tie, the start nearer previousMin wins, so
            // the window moves as little as possible.
            if (count > bestCount || (count == bestCount && Math.Abs(start - previousMin) < Math.Abs(best - previousMin))) {
                best = start;
                bestCount = count;
            }
        }

        return (best, best + capacity - 1);
    }
    /// <summary>
    /// The sounding notes that have no visible key: all of them when no keys are visible, otherwise those outside
    /// the drawn octaves.
    /// </summary>
    public static List<NotePitch> LostTheirKey(IEnumerable<NotePitch> sounding, bool anyKeysVisible, int octaveMin, int octaveMax) =>
        sounding.Where(p => !anyKeysVisible || p.OctaveNum < octaveMin || p.OctaveNum > octaveMax).Distinct().ToList();
    /// <summary>
    /// The double modulo keeps negative semitones in 0..11; 1,3,6,8,10 are the sharps.
    /// </summary>
    public static bool IsBlackKey(int semitone) => ((semitone % 12) + 12) % 12 is 1 or 3 or 6 or 8 or 10;
    static readonly string[] KeyNames = { "C","C#","D","D#","E","F","F#","G","G#","A","A#","B" };
    /// <summary>
    /// The octave uses truncating division, so negative semitones get octave 0 or above rather than
    /// the floored octave.
    /// </summary>
    public static string KeyName(int semitone) => KeyNames[((semitone % 12) + 12) % 12] + (semitone / 12);

    /// <summary>
    /// The semitones the attempt needs.
    /// </summary>
    /// <remarks>
    /// When the piece's drawable notes fit into a window of the keyboard's width, these are all of the piece's
    /// semitones; otherwise only the first drawable upcoming note.
    /// </remarks>
    public static List<int> RequiredKeys(IEnumerable<NotePitch> piece, IEnumerable<NotePitch> upcoming, int capacity) {
        // Unlike VisibleOctaves, negative octaves are not filtered here.
        var required = piece.Where(p => p.OctaveNum < MaxOctaves).ToList();
        // Same fit test and capacity clamp as VisibleOctaves, so the keys agree with the drawn
        // window.
        if (required.Count > 0 && required.Max(p => p.OctaveNum) - required.Min(p => p.OctaveNum) + 1 <= System.Math.Max(1, Math.Min(MaxOctaves, capacity)))
            return required.Select(p => (int)p.ToSemitoneNumber()).Distinct().ToList();
        // At most one key: the first drawable upcoming note, or none.
        return upcoming.Where(p => p.OctaveNum < MaxOctaves).Take(1).Select(p => (int)p.ToSemitoneNumber()).ToList();
    }

    /// <summary>
    /// One keyboard dispatched into the window it draws and the attempt it covers, so the two agree.
    /// </summary>
    /// <remarks>
    /// Without notes for the piece, the lit and upcoming notes stand in for it; without upcoming notes, the lit
    /// notes are used as the upcoming ones. The octave window and the required keys are read off the same sets.
    /// </remarks>
    public static (int start, int end, List<int> required) Window(NotePitch[] piece, NotePitch[] upcoming,
                                                                    NotePitch[] lit, int capacity, int previousMin) {
        // Piece, window and keys are derived from the same arrays so they cannot disagree.
        var required = piece.Length > 0 ? piece : [..lit.Concat(upcoming)];
        var dark = upcoming.Length > 0 ? upcoming : lit;
        var (start, end) = VisibleOctaves(required, dark, capacity, previousMin);
        return (start, end, RequiredKeys(required, dark, capacity));
    }

    /// <summary>
    /// What the drawn keys fail to agree with, or none.
    /// </summary>
    /// <remarks>
    /// Each key is probed at its horizontal centre, near the top for black keys and near the bottom for white keys.
    /// Only probes inside `clip` count, and a key whose probe is covered by a later key is skipped.
    /// <list type="number">
    /// <item>
    /// Every semitone of the octaves from `octaveMin` to `octaveMax` has a drawn key.
    /// </item>
    /// <item>
    /// Keys are drawn left to right in semitone order.
    /// </item>
    /// <item>
    /// Keys with a known lightness are drawn in the right colour.
    /// </item>
    /// <item>
    /// Every required semitone has a drawn key.
    /// </item>
    /// </list>
    /// </remarks>
    public static string? DrawnKeysFinding(System.Collections.Generic.IReadOnlyList<DrawnKey> keys,
                                            (float Left, float Top, float Right, float Bottom) clip,
                                            int octaveMin, int octaveMax, IEnumerable<int> required) {
        var drawn = new Dictionary<int, float>();
        var findings = new List<string>();
        var colours = new List<string>();
        for (var i = 0; i < keys.Count; i++) {
            var key = keys[i];
            var x = key.Left + key.Width / 2f;
            // Black keys are probed at 30% height and white at 93%, where only that key is
            // expected to show.
            var y = key.Top + key.Height * (key.IsBlack ? 0.3f : 0.93f);
            if (x < clip.Left || x >= clip.Right || y < clip.Top || y >= clip.Bottom) continue;
            var covered = false;
            // Later keys are painted on top; a probe inside a later, non-empty key means this key
            // is hidden.
            for (var j = i + 1; j < keys.Count && !covered; j++)
                covered = keys[j].Width > 0 && x >= keys[j].Left && x < keys[j].Left + keys[j].Width && y >= keys[j].Top && y < keys[j].Top + keys[j].Height;
            // Only the first visible key per semitone counts.
            if (covered || drawn.ContainsKey(key.Semitone)) continue;
            drawn[key.Semitone] = x;
            // Lightness below 0.5 counts as black; a null lightness is not checked.
            if (key.Lightness != null && key.IsBlack != key.Lightness.Value < 0.5f)
                colours.Add(KeyName(key.Semitone) + " is drawn " + (key.IsBlack ? "white" : "black"));
        }

        // Every semitone of the window, e.g. octaves 3-4 cover 36..59; a reversed range checks
        // nothing.
        var silent = Enumerable.Range(octaveMin * 12, Math.Max(0, octaveMax - octaveMin + 1) * 12).Where(s => !drawn.ContainsKey(s)).ToList();
        if (silent.Count > 0)
            findings.Add($"no drawn key for {string.Join(", ", silent.Select(KeyName))} in octaves {octaveMin}-{octaveMax}");

        // Sorted by semitone; any x not rising means keys are out of order, and only the first
        // such pair is reported.
        var byX = drawn.OrderBy(k => k.Key).ToList();
        for (var i = 1; i < byX.Count; i++)
            if (byX[i].Value <= byX[i - 1].Value) {
                findings.Add(KeyName(byX[i].Key) + " is drawn left of " + KeyName(byX[i - 1].Key));
                break;
            }

        findings.AddRange(colours);
        var owed = required.Distinct().Where(s => !drawn.ContainsKey(s)).OrderBy(s => s).ToList();
        if (owed.Count > 0)
            findings.Add("no key for the attempt's " + string.Join(", ", owed.Select(KeyName)));
        // Null means every check passed; findings are joined with "; ".
        return findings.Count == 0 ? null : string.Join("; ", findings);
    }
}

/// A key the keyboard drew: its semitone, box, and the lightness it was painted with when it was.
public readonly struct DrawnKey(int semitone, float left, float top, float width, float height, float? lightness) {
    public readonly int Semitone = semitone;
    public readonly float Left = left, Top = top, Width = width, Height = height;
    public readonly float? Lightness = lightness;
    public bool IsBlack => VirtualKeyNotes.IsBlackKey(Semitone);
}
