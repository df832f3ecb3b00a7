/*
 * Holds the state of one sheet-music import: the score being built, the segment and chunk markers
 * keyed by beat, the chords by beat, and the errors, warnings and details reported along the way.
 * Markers are stored once per beat and kept sorted, so a lookup can find the latest marker at or
 * before a beat. CheckEndChunk decides, mark by mark, whether the current chunk goes on or a new
 * one starts, using explicit chunk points from the reading options or size limits. FinishImport
 * ends the import by logging the collected messages or by throwing when there are errors.
 */
#define FIX_FORMAT
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Songs.Scores.Spans;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.Sounds;
using Veldetro.Core.Time;
using Veldetro.Core.Xml.MusicXml;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Songs.Scores;

public class SegmentEvent(long beatNumber, string reason = null) : IBeatNumber
{
    public long BeatNumber { get; } = beatNumber;
    public SongSection? Section { get; set; }
    public short? Difficulty { get; set; }
    public string Heading { get; set; }
    public string Reason { get; set; } = reason;
}

public class ChunkEvent(long beatNumber, string reason = null)
{
    public long BeatNumber { get; } = beatNumber;
    public string Reason { get; set; } = reason;
}

public class ScoreImport : TransientObject
{
    /// <summary>
    /// Carried between CheckEndChunk calls so that each newly created chunk inherits the most
    /// recent intro voice.
    /// </summary>
    private ushort? _lastChunkIntroVoice;

    [ApiFormat]
    public Score Score { get; }

    public Dictionary<string, int> UnsupportedCount { get; } = [];

    [ApiFormat]
    public List<ZError> Errors { get; set; } = [];

    [ApiFormat]
    public List<ZError> Warnings { get; set; } = [];
    
    [ApiFormat]
    public List<ZError> Details { get; set; } = [];

    public int SectionCount { get; set; }
    public int SegmentCount { get; set; }
    public int FingeringCount { get; set; }

    [ApiFormat]
    public ScoreVersion LastVersion { get; set; }
    [ApiFormat]
    public ScoreVersion CurrentVersion { get; set; }

    public SheetMusicReadingOptions ReadingOptions { get; }

    /// <summary>
    /// Returns the existing event at this beat if there is one, in which case the reason from the
    /// first call is kept. Re-sorting after each insert keeps GetSegment's last-at-or-before lookup
    /// correct.
    /// </summary>
    private SegmentEvent EnsureSegment(long beat, string reason = null)
    {
        var @event = SegmentEvents.FirstOrDefault(e => e.BeatNumber == beat);
        if (@event == null) {
            SegmentEvents.Add(@event = new SegmentEvent(beat, reason));
            SegmentEvents.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
        }
        return @event;
    }

    /// <summary>
    /// Returns either the given chunk or a new one started at the mark's beat. An explicit chunk
    /// point for the mark wins and returns early. Otherwise a new chunk starts when any one of the
    /// measure, beat-duration or mark-count limits is reached.
    /// </summary>
    public ScoreChunk CheckEndChunk(ScoreChunk chunk, Mark mark, Func<long, ScoreChunk> creator)
    {
        // Wraps the caller's factory so every new chunk gets the current _lastChunkIntroVoice.
        var create = new Func<long, ScoreChunk>(m => {
            var chunk = creator(m);
            chunk.IntroVoice = _lastChunkIntroVoice;
            return chunk;
        });

        // The chunk point label is the 1-based measure number, plus the mark's 1-based position
        // among same-voice marks when it is not the first. For example, MeasureId 4 with the
        // second mark of its voice gives "5-2".
        var chunkPoint = $"{mark.MeasureId + 1}";
        var idx = mark.Measure.Marks
                      .Where(m => m.Voice == mark.Voice)
                      .ToList()
                      .IndexOf(mark);

        if (idx > 0)
            chunkPoint += $"-{idx + 1}";
        // A configured default melody voice always overrides the chunk's intro voice; without one,
        // only the first chunk gets it (null).
        if (_lastChunkIntroVoice == null || ReadingOptions.DefaultMelodyVoice != null)
            chunk.IntroVoice = _lastChunkIntroVoice = ReadingOptions.DefaultMelodyVoice;
        if (mark.Voice == chunk.MelodyIntroVoice) {
            // A raw entry matches either exactly or as the label followed by ":". Its modifiers
            // are read from the ChunkPoints entry at the same index.
            var ix = ReadingOptions.RawChunkPoints.FindIndex(c => c == chunkPoint || c.StartsWith(chunkPoint + ":"));
            if (ix >= 0) {
                var raw = ReadingOptions.ChunkPoints[ix];
                // A leading "+" keeps the current chunk and applies the modifiers to it rather
                // than starting a new chunk.
                if (raw.StartsWith("+"))
                    raw = raw.TrimStart('+');
                else
                    chunk = create(mark.BeatNumber);
                if (raw.EndsWith("!")) {
                    chunk.Flags |= ChunkFlags.MelodyIntro;
                    raw = raw.TrimEnd('!');
                }
                // After "!" is trimmed, the fields are label:harmony-root:intro-voice. For
                // example, "5-2:C:3" sets a C root on a harmony span at this beat and switches the
                // intro voice to 3. Empty fields are skipped.
                var parts = raw.Split(":");
                if (parts.Length > 1 && parts[1].Length > 0)
                    mark.MeasureStaffScorePart.EnsureSpanType<HarmonySpan>(mark.BeatNumber).Root = new(parts[1], mark.KeySignature);
                if (parts.Length > 2 && parts[2].Length > 0)
                    chunk.IntroVoice = _lastChunkIntroVoice = ushort.Parse(parts[2]);
                return chunk;
            }
        }

        var make = false;
        // With no explicit limit, a chunk spans 5 measures when chunk points exist and 3
        // otherwise. For example, with a limit of 3, an earliest mark in measure 2 and this mark
        // in measure 5: 5 - 2 = 3 reaches the limit.
        var maxLen = ReadingOptions.MaxChunkMeasures ?? (ReadingOptions.ChunkPoints.Any() ? 5 : 3);
        if (chunk.Marks.Any()
            && (mark.MeasureId - chunk.Marks.Min(c => c.MeasureId) >= maxLen))
            make = true;
        if (ReadingOptions.MaxChunkBeatDuration != null
            && chunk.BeatDuration >= ReadingOptions.MaxChunkBeatDuration)
            make = true;
        if (ReadingOptions.MaxChunkMarks != null
            && chunk.Marks.Count >= ReadingOptions.MaxChunkMarks)
            make = true;

        return make ? create(mark.BeatNumber) : chunk;
    }

    public void AddSection(long beat, SongSection section, short? diff)
    {
        var s = EnsureSegment(beat, "SongSection");
        s.Section    = section;
        s.Difficulty = diff;
    }

    public void AddHeading(long beat, string heading) => EnsureSegment(beat, "Heading").Heading = heading;

    public void AddSegment(long beat, string reason) => EnsureSegment(beat, reason);

    public readonly List<SegmentEvent> SegmentEvents = [];

    public List<long> SegmentBeats =>
        SegmentEvents.Select(e => e.BeatNumber).Distinct().ToList();
    /// <summary>
    /// Returns the latest segment starting at or before the beat, or null when the beat comes
    /// before every segment.
    /// </summary>
    public SegmentEvent GetSegment(long beat) =>
        SegmentEvents.LastOrDefault(se => se.BeatNumber <= beat);

    public readonly List<ChunkEvent> ChunkEvents = [];

    public Dictionary<long, KeyedHarmony> Harmonies = [];

    private ChunkEvent EnsureChunk(long beat, string reason = null)
    {
        var @event = ChunkEvents.FirstOrDefault(e => e.BeatNumber == beat);
        if (@event == null) {
            ChunkEvents.Add(@event = new ChunkEvent(beat, reason));
            ChunkEvents.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
        }
        return @event;
    }
    
    /// <summary>
    /// TryAdd keeps the first chord recorded at a beat and ignores later ones.
    /// </summary>
    public void AddChord(long beat, KeyedHarmony chord) => Harmonies.TryAdd(beat, chord);
    public void AddChunk(long beat, string reason = null) => EnsureChunk(beat, reason);
    public List<long> ChunkBeats =>
        ChunkEvents.Select(e => e.BeatNumber).Distinct().ToList();
    public ChunkEvent GetChunk(long beat) =>
        ChunkEvents.LastOrDefault(se => se.BeatNumber <= beat);
    
    public ScoreImport(IZContext context, Score score, SheetMusicReadingOptions opts) : base(context)
    {
        ReadingOptions = opts;
        // A null score is replaced by a newly created model. A configured Id then overrides
        // whatever id the score had, and each genre from the options is ORed into the score's
        // flags.
        Score = score ?? context.CreateModelId<Score>();
        if (opts.Id != null)
            Score.Id = opts.Id;
        foreach (var genre in opts.Genres)
            Score.Genres |= genre;
    }

    /// <summary>
    /// Parts are always re-pointed at the score. Span endpoint ids are rewritten only when the id
    /// actually changes.
    /// </summary>
    public void RenameScore(string scoreId)
    {
        var old = Score.Id;
        Score.Id = scoreId;

        foreach (var part in Score.Parts) {
            part.Score   = Score;
            part.ScoreId = scoreId;
        }

        if (string.Equals(old, scoreId, StringComparison.Ordinal))
            return;

        foreach (var part in Score.Parts) {
            // Span ids end in "-{partId}-{scoreId}". For example, "n12-p1-old" with the new id
            // "new" becomes "n12-p1-new".
            var oldSuffix = $"-{part.Id}-{old}";
            var newSuffix = $"-{part.Id}-{scoreId}";
            foreach (var span in part.Spans) {
                span.StartId = Rekey(span.StartId, oldSuffix, newSuffix);
                span.StopId  = Rekey(span.StopId,  oldSuffix, newSuffix);
            }
        }
    }

    /// <summary>
    /// Null ids, and ids without the old suffix, pass through unchanged.
    /// </summary>
    private static string Rekey(string noteUuid, string from, string to) =>
        noteUuid is not null && noteUuid.EndsWith(from, StringComparison.Ordinal)
            ? noteUuid[..^from.Length] + to
            : noteUuid;

    public void AddWarning(string name, string msg, Exception ex = null)
    {
        var warn = new ZError(name, msg, Context, ex);
        // Warnings are deduplicated by their text, so repeating the same name and message adds
        // only one entry.
        if (Warnings.All(w => w.ToString() != warn.ToString()))
            Warnings.Add(warn);
    }
    public void AddUnsupported(string feature)
    {
        // Only the first report of a feature adds a warning. The counter starts at 0 and is then
        // incremented, so the first report gives a count of 1.
        if (UnsupportedCount.TryAdd(feature, 0))
            AddWarning("Unsupported", feature);

        UnsupportedCount[feature]++;
    }

    public void AddError(string name, string msg, Exception ex = null)
    {
        Errors.Add(new ZError(name, msg, Context, ex));
    }

    public void AddDetails(string name, string msg)
    {
        Details.Add(new ZError(name, msg, Context));
    }

    /// <summary>
    /// With the Exceptions flag set, any errors are thrown instead of logged; the return also skips
    /// the Error-flag logging.
    /// </summary>
    public void FinishImport(LoggingFlags flags)
    {
        if (flags.HasFlag(LoggingFlags.Warning) && Warnings.Any())
            Log.Warning("[IMPORT] '{title}':\n--------\n{warnings}\n--------", Score.Title, string.Join("\n", Warnings));
        if (flags.HasFlag(LoggingFlags.Exceptions)) {
            EnsureValid();
            return;
        }
        if (flags.HasFlag(LoggingFlags.Error) && Errors.Any())
            Log.Error("[IMPORT] '{title}':\n--------\n{errors}\n--------", Score.Title, string.Join("\n", Errors));
    }
    
    /// <summary>
    /// Throws one ValidationException that lists every collected error; with no errors it returns
    /// normally.
    /// </summary>
    public void EnsureValid()
    {
        if (!Errors.Any())
            return;
        throw new ValidationException($"Failed to import '{Score.Title}' because:\n" + string.Join("\n", Errors));
    }
}
