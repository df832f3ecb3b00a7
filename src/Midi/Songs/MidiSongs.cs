/*
 * Converts between DryWetMidi files and the score model. Reading turns each track chunk into a
 * score part; writing turns a whole score or a single part into a MIDI file with one track per
 * staff. Writing first picks a common divisions grid (a least common multiple) and a tick
 * resolution, and stores both in the SongMidiOptions. It then maps every staff event's beat onto
 * that grid and into ticks. Events are gathered as absolute ticks and handed to ToTrackChunk,
 * which orders them and turns them into delta times. A separate path renders notes already timed
 * in milliseconds at one millisecond per tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melanchall.DryWetMidi.Common;
using Melanchall.DryWetMidi.Core;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Midi.Exceptions;
using Veldetro.Midi.Songs.SongMidi;

using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace Veldetro.Midi.Songs;

public static class MidiSongs
{
  /// <summary>
  /// Floor for the resolution chosen by ResolutionFor, even when a fast tempo would need fewer
  /// ticks per quarter note.
  /// </summary>
  public const int MinTicksPerQuarterNote = 480;
  /// <summary>
  /// Longest a single tick may last at the slowest tempo; ResolutionFor divides a quarter note's
  /// duration by this.
  /// </summary>
  public const double MaxTickMilliseconds = 1;
  /// <summary>
  /// With the 1,000,000 us quarter note below, 1,000 ticks per quarter note make each tick exactly
  /// 1 ms.
  /// </summary>
  public const int MillisecondTicksPerQuarterNote = 1000;
  public const long MillisecondMicrosecondsPerQuarterNote = 1_000_000;

  public static Score SongVariantFromMidiFile(this IZContext context, MidiFile file)
  {
    var result = context.CreateModelId<Score>();

    // Only track chunks are accepted, and any other chunk type aborts the whole read. Each track
    // becomes its own part, converted from just that track with the whole file passed alongside.
    foreach (var chunk in file.Chunks) {
      if (chunk is TrackChunk track) {
        var part = result.CreatePart(InstrumentType.Unknown);
        result.Parts.Add(new MidiRecordingStream(context, part, file, [track]).Convert());
      } else {
        throw new MidiFormatException(context, $"Unknown MIDI chunk {chunk.GetType().Name}");
      }
    }

    return result;
  }

  public static Score SongVariantFromMidiFile(this IZContext context, string filePath, ReadingSettings? settings = null) => SongVariantFromMidiFile(context, MidiFile.Read(filePath, settings));

  /// <summary>
  /// Tie-break for events on the same tick: other events such as tempo and meter come first, then
  /// note-offs, then note-ons. A note that ends where the same pitch restarts is therefore released
  /// before it is struck again.
  /// </summary>
  public static int GetSortOrder(this MidiEvent e) =>
    e switch {
      NoteOffEvent => 1,
      NoteOnEvent => 2,
      _ => 0
    };

  public static TrackChunk ToTrackChunk(IEnumerable<System.Tuple<long, MidiEvent>> absoluteTicks)
  {
    var list = absoluteTicks.ToList();

    list.Sort((a, b) => {
      var byTick = a.Item1.CompareTo(b.Item1);

      if (byTick == 0) {
        return GetSortOrder(a.Item2).CompareTo(GetSortOrder(b.Item2));
      }

      return byTick;
    });

    TrackChunk result = new();
    var previousTick = 0L;

    // Turns absolute ticks into delta times by overwriting each event's DeltaTime in place. For
    // example, ticks 0, 480, 480 and 960 give deltas 0, 480, 0 and 480.
    foreach (var occurrence in list) {
      occurrence.Item2.DeltaTime = occurrence.Item1 - previousTick;
      result.Events.Add(occurrence.Item2);

      previousTick = occurrence.Item1;
    }

    return result;
  }

  public static TrackChunk ToTrackChunk(this Staff staff, SongMidiOptions options) => ToTrackChunk(new SongStaffMidi(staff, options).Events.Select(e => new System.Tuple<long, MidiEvent>(options.ToTicks(e.Item1), e.Item2)));

  public static MidiFile ToMidiFile(this Score sheetMusic, SongMidiOptions? options = null)
  {
    options ??= new();

    if (sheetMusic.Parts.Count == 0) {
      throw new System.InvalidOperationException("[MIDI] score has no parts");
    }

    // The time grid is the least common multiple of every part's divisions, so all parts share one timeline.
    var divisionsSet = sheetMusic.Parts
      .SelectMany(p => p.Tempos.Select(t => t.Divisions))
      .Where(d => d > 0)
      .Distinct()
      .ToArray();
    // If no part has a positive divisions value, 128 is the grid.
    var divisions = divisionsSet.Length == 0 ? 128 : MathUtils.Lcm(divisionsSet);

    // Starts at 120 and only ever lowers, so the resolution is sized for min(120, slowest tempo of
    // any part).
    var tempoBpm = 120.0;
    foreach (var part in sheetMusic.Parts) {
      if (part.Tempos.Count > 0) {
        var partSlowest = part.Tempos.Min(t => t.QuarterNotesPerMinute);
        if (partSlowest < tempoBpm) {
          tempoBpm = partSlowest;
        }
      }
    }

    options.Divisions = divisions;
    options.TicksPerQuarterNote = ResolutionFor(tempoBpm, divisions, sheetMusic.Id);

    MidiFile result = new() { TimeDivision = new TicksPerQuarterNoteTimeDivision((short)options.TicksPerQuarterNote) };

    // Per part, a beat-ordered list of (beat on the common grid, tempo). A part without tempo
    // changes gets one entry at beat 0.
    var partTempoTimelines = sheetMusic.Parts
      .Select(part => part.Tempos.Count == 0
        ? new List<System.Tuple<long, ScoreTempo>> { System.Tuple.Create(0L, part.GetTempo(0)) }
        : part.Tempos.OrderBy(t => t.BeatNumber).Select(t => System.Tuple.Create(NormalizeScoreBeat(part, t.BeatNumber, divisions), t)).ToList())
      .ToList();

    // Conductor track: the tempo and meter changes shared by every part; a part that conflicts is rejected.
    var conductorEvents = new List<System.Tuple<long, MidiEvent>>();
    ScoreTempo? currentTempo = null;
    // Visits every beat where any part changes tempo, plus 0, in ascending order. Part 0's tempo
    // in force there is the reference, and every other part must match its quarter notes per
    // minute and time signature. A part with no change yet at that beat is compared against a
    // default ScoreTempo.
    foreach (var beat in partTempoTimelines.SelectMany(map => map.Select(t => t.Item1)).Append(0L).Distinct().OrderBy(b => b)) {
      var t1T = partTempoTimelines[0].LastOrDefault(t => t.Item1 <= beat)?.Item2 ?? sheetMusic.Parts[0].GetTempo(0);

      foreach (var other in partTempoTimelines.Skip(1)) {
        var otherT = other.LastOrDefault(t => t.Item1 <= beat)?.Item2 ?? new ScoreTempo();
        if (otherT.QuarterNotesPerMinute != t1T.QuarterNotesPerMinute || !otherT.TimeSignature.Equals(t1T.TimeSignature)) {
          throw new System.InvalidOperationException("[MIDI] score parts have conflicting tempo or meter maps");
        }
      }

      var tick = options.ToTicks(beat);
      // Events are emitted only where the rate or meter differs from the previous beat; the first
      // visited beat emits both.
      if ((currentTempo == null) || (currentTempo.QuarterNotesPerMinute != t1T.QuarterNotesPerMinute)) {
        conductorEvents.Add(System.Tuple.Create(tick, (MidiEvent)new SetTempoEvent { MicrosecondsPerQuarterNote = (long)(t1T.TimePerQuarterNote * 1000000) }));
      }

      if ((currentTempo == null) || !currentTempo.TimeSignature.Equals(t1T.TimeSignature)) {
        conductorEvents.Add(System.Tuple.Create(tick, (MidiEvent)new TimeSignatureEvent { Numerator = (byte)t1T.TimeSignature.Numerator, Denominator = (byte)t1T.TimeSignature.Denominator }));
      }

      currentTempo = t1T;
    }

    result.Chunks.Add(ToTrackChunk(conductorEvents));

    foreach (var part in sheetMusic.Parts) {
      // Each staff is aligned to the common `divisions` grid, so every track lands on the one shared timeline.
      foreach (var staff in part.Staves) {
        // Staff tracks are built with includeMeta: false, and their beats go through the same grid
        // mapping as the conductor track so that all tracks share ticks.
        result.Chunks.Add(ToTrackChunk(new SongStaffMidi(staff, options, includeMeta: false)
          .Events
          .Select(e => System.Tuple.Create(options.ToTicks(NormalizeScoreBeat(part, e.Item1, divisions)), e.Item2))));
      }
    }

    return result;
  }

  /// <summary>
  /// Maps a beat counted in the part's changing divisions onto the common grid by summing segments,
  /// each scaled by divisions / segment divisions. For example, with a grid of 12, divisions 4 from
  /// the start and 6 from beat 8, beat 14 gives 8*3 + 6*2 = 36.
  /// </summary>
  private static long NormalizeScoreBeat(ScorePart part, long beat, long divisions)
  {
    var wholes = 0L;
    var previousBeat = 0L;
    var tempo = part.GetTempo(0);

    foreach (var change in part.Tempos.OrderBy(t => t.BeatNumber)) {
      // Changes at beat 0 or earlier open no new segment.
      if (change.BeatNumber <= 0) {
        continue;
      }

      if (change.BeatNumber > beat) {
        break;
      }

      // The scale must be a whole number, so each segment's divisions must divide the grid
      // exactly.
      if (tempo.Divisions <= 0 || (divisions % tempo.Divisions) != 0) {
        throw new System.InvalidOperationException("[MIDI] score beat divisions cannot be converted exactly");
      }

      // Overflow raises OverflowException rather than wrapping.
      wholes = checked(wholes + ((change.BeatNumber - previousBeat) * (divisions / tempo.Divisions)));
      previousBeat = change.BeatNumber;
      tempo = change;
    }

    if (tempo.Divisions <= 0 || (divisions % tempo.Divisions) != 0) {
      throw new System.InvalidOperationException("[MIDI] score beat divisions cannot be converted exactly");
    }

    return checked(wholes + ((beat - previousBeat) * (divisions / tempo.Divisions)));
  }

  public static MidiFile ToMidiFile(this ScorePart sheetMusic, SongMidiOptions? options = null)
  {
    options ??= new();

    // Single-part export: the LCM of this part's divisions, or 128 without tempos. No conductor
    // track is written, and AddScorePart builds staff tracks with SongStaffMidi's default meta
    // setting.
    var divisions = sheetMusic.Tempos.Count > 0
      ? MathUtils.Lcm(sheetMusic.Tempos.Select(t => t.Divisions).Distinct().ToArray())
      : 128;

    options.Divisions = divisions;
    options.TicksPerQuarterNote = ResolutionFor(sheetMusic, divisions);

    MidiFile result = new() { TimeDivision = new TicksPerQuarterNoteTimeDivision((short)options.TicksPerQuarterNote) };

    return result.AddScorePart(sheetMusic, options);
  }

  // How finely MIDI timing must resolve a part: at least enough ticks per quarter note to resolve its slowest tempo
  // within MaxTickMilliseconds, rounded up to a whole multiple of the `divisions` grid.
  private static int ResolutionFor(ScorePart part, long divisions) => ResolutionFor(part.Tempos.Count > 0 ? part.Tempos.Min(t => t.QuarterNotesPerMinute) : 120, divisions, part.PlayableId);

  /// <summary>
  /// Worked case: at a slowest tempo of 60, a quarter note lasts 1000 ms, so 1000 ticks are needed.
  /// With 12 divisions, scale = ceil(1000/12) = 84, giving 1008 ticks per quarter note.
  /// </summary>
  private static int ResolutionFor(double slowest, long divisions, string label)
  {
    if (divisions <= 0) {
      throw new System.InvalidOperationException($"[MIDI] {label} has {divisions} divisions per quarter note");
    }

    // Milliseconds per quarter note at the slowest tempo, clamped to at least 1 BPM so zero or
    // negative tempos cannot divide by zero.
    var older = 60000.0 / System.Math.Max(1, slowest);
    var needed = System.Math.Max(MinTicksPerQuarterNote, (int)System.Math.Ceiling(older / MaxTickMilliseconds));
    var scale = System.Math.Max(1, (long)System.Math.Ceiling(needed / (double)divisions));
    long committed = divisions * scale;

    // A MIDI header stores the resolution as a short.
    if (committed > short.MaxValue) {
      throw new System.InvalidOperationException($"[MIDI] {label} needs {committed} ticks per quarter note " +
        $"({divisions} divisions x {scale}); a MIDI header holds a short.");
    }

    return (int)committed;
  }

  private static MidiFile AddScorePart(this MidiFile file, ScorePart sheetMusic, SongMidiOptions options)
  {
    foreach (var staff in sheetMusic.Staves) {
      file.Chunks.Add(ToTrackChunk(new SongStaffMidi(staff, options).Events.Select(e => System.Tuple.Create(options.ToTicks(NormalizeScoreBeat(sheetMusic, e.Item1, options.Divisions)), e.Item2))));
    }

    return file;
  }

  /// One sounding note placed on an absolute millisecond timeline.
  public class MilliNote
  {
    /// <summary>
    /// Start of the sounding span in milliseconds, used directly as the note-on tick.
    /// </summary>
    public long StartMs { get; set; }

    /// End of the sounding span in milliseconds; a note that would end where it starts is not rendered.
    public long EndMs { get; set; }

    /// <summary>
    /// Sent as the MIDI note number after truncation to a byte.
    /// </summary>
    public short Semitone { get; set; }

    /// The staff this note belongs to; each staff becomes one track.
    public int Staff { get; set; }
  }

  /// Renders notes on an absolute millisecond timeline to MIDI at 1 ms per tick through a fixed 1,000,000 us/quarter
  /// tempo and 1,000 ticks per quarter note.
  public static MidiFile ToMillisecondMidiFile(IEnumerable<MilliNote> notes, int velocity = 100)
  {
    var file = new MidiFile {
      TimeDivision = new TicksPerQuarterNoteTimeDivision((short)MillisecondTicksPerQuarterNote),
    };

    // Zero- and negative-length notes are dropped, and the rest form one track per staff, in
    // ascending staff order.
    var staves = notes.Where(n => n.EndMs > n.StartMs).GroupBy(n => n.Staff).OrderBy(g => g.Key).ToList();

    if (staves.Count <= 0) {
      throw new System.ArgumentException("[MIDI] nothing to render: no sounding notes");
    }

    foreach (var staff in staves) {
      // Each track opens with its own tempo event at tick 0, which fixes 1 ms per tick.
      List<Tuple<long, MidiEvent>> trackEvents = [new Tuple<long, MidiEvent>(0, new SetTempoEvent { MicrosecondsPerQuarterNote = MillisecondMicrosecondsPerQuarterNote })];

      // Notes are ordered by start, then by ascending pitch inside a chord.
      foreach (var note in staff.OrderBy(n => n.StartMs).ThenBy(n => n.Semitone)) {
        var semitone = (SevenBitNumber)(byte)note.Semitone;

        trackEvents.Add(new Tuple<long, MidiEvent>(note.StartMs, new NoteOnEvent(semitone, (SevenBitNumber)(byte)velocity)));
        // The note-off reuses the note-on velocity. Where one note ends on the tick another
        // starts, ToTrackChunk places the note-off first.
        trackEvents.Add(new Tuple<long, MidiEvent>(note.EndMs, new NoteOffEvent(semitone, (SevenBitNumber)(byte)velocity)));
      }

      file.Chunks.Add(ToTrackChunk(trackEvents));
    }

    return file;
  }
}
