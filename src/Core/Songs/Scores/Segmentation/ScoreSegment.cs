/*
 * Models a contiguous run of a score part as a playable segment made up of chunks ordered by beat.
 * During import, ForScorePart creates the segment and AddMarks is called once per beat in
 * ascending order. The first call opens a chunk and sets the measure range, and later calls extend
 * the durations and attach harmony spans. NormalizeChunks then re-cuts chunk boundaries and drops
 * chunks without marks. AssignParents and Validate relink and check the chunks after loading.
 */
namespace Veldetro.Core.Songs.Scores.Segmentation;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Api;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability;
using IZ.Core.Utils;
using Skills.Chords;
using Songs.Scores.Notations;
using Songs.Scores.Playables;
using Songs.Scores.Signatures;
using Songs.Scores.Spans;
using Time;

[ApiDocs("A conceptual group of contiguous notes within a staff (i.e., a melody, riff, etc.)")]
[Table("ScoreSegments")]
[ApiIndex("ScorePartId", "ScorePartScoreId")]
[ApiIndex("PlayableIndex")]
[ApiIndex("Slug")]
public class ScoreSegment : ModelId, IAmPlayable, IAutoUpdate, IUrlSlug
{
    public const int MaxSlugLength = 128;
    /// <summary>
    /// Beats already passed to AddMarks; used to reject a second call for the same beat.
    /// </summary>
    private HashSet<long> _beats = new HashSet<long>();

    [MaxLength(255)] [Key] public override string Id { get; set; }
    [MaxLength(16)] public string ScorePartId { get; set; }
    [JsonIgnore] public ScorePart? ScorePart { get; set; }
    public ScorePart PracticeScorePart => ScorePart;
    [Column("ScoreId")]
    [MaxLength(128)]
    [ApiDocs("[DB] topmost score ID")] public string ScorePartScoreId { get; set; }
    [JsonIgnore] public Score? ScorePartScore { get; set; }
    [ApiDocs("Arbitrary title for section, i.e., naming parts of exercises")]
    [MaxLength(255)]
    public string? Heading { get; set; }

    public string DisplayHeading => Heading ?? Section.ToProperTitle();
    public long BeatNumber { get; set; }
    public long BeatDuration { get; set; }

    [ApiDocs("Nonzero value adds to the chance this segment will be selected for random practice")]
    public short Popularity { get; set; }

    [ApiDocs("Maps onto SkillLevel based selection, esp. when choosing exercises/segments to practice")]
    public short Difficulty { get; set; }

    [ApiDocs("[DB] the first measure to be graded")]
    public long MeasureStart { get; set; }

    [MaxLength(MaxSlugLength)] public string Slug { get; set; } = string.Empty;

    [ApiDocs("[DB] the last measure to be graded")]
    public long MeasureStop { get; set; } = int.MaxValue;

    [ApiDocs("Verse, chorus, bridge, etc.")]
    public SongSection Section { get; set; } = SongSection.Melody;

    [ApiDocs("Get all versions of song")]
    [ApiFormat(nameof(Score))]
    public async Task<ScoreChunk[]> GetChunks()
    {
        var c = (await ResolveArray<ScoreChunk>(Id, nameof(Chunks), nameof(ScoreChunk.SegmentId))).ToList();
        c.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));

        return c.ToArray();
    }

    public List<ScoreChunk> Chunks { get; set; } = new List<ScoreChunk>();
    [NotMapped] public List<Mark> Marks => Chunks.SelectMany(c => c.Marks).ToList();
    public long PlayableIndex { get; set; }

    [JsonIgnore]
    public string PlayableId => Id;

    [JsonIgnore]
    public int ChunkCount => Chunks.Count;

    public void OnSavingData(DataState state) => AssignPlayableHash();

    /// <summary>
    /// Segment index 0 gives PlayableIndex −1, index 1 gives −2, and so on, matching the negative
    /// index that ForScorePart puts into the Id. This runs on every save and throws for a negative
    /// SegmentIdx.
    /// </summary>
    internal bool AssignPlayableHash()
    {
        if (SegmentIdx < 0)
        {
            throw new SystemException($"Invalid segment id: {Id}");
        }

        PlayableIndex = -(SegmentIdx + 1);

        return true;
    }

    [JsonIgnore]
    [NotMapped]
    public List<KeySignature> PracticeKeySignatures =>
        ScorePart.GetKeySignatures(this.GetBeatRange());

    public string PlayableHeading => Heading ?? Section.ToString();

    [JsonIgnore]
    public MeasureRange MeasureRange =>
        new(MeasureStart, MeasureStop);

    [NotMapped]
    [OutputIgnore]
    public int SegmentIdx { get; set; }

    public override string ToString() =>
        $"<Seg {ScorePartId}-{ScorePartScoreId}:[{MeasureStart}-{MeasureStop}]{this.GetBeatRange()} />";

    /// <summary>
    /// Reuses a chunk already starting at this beat. Otherwise it creates one and closes the
    /// previous last chunk so that it ends where the new one starts; a last chunk at beat 8 gets
    /// duration 4 when a chunk opens at 12. A chunk at beat 0 gets an Id with no index, because
    /// GetPlayableUuid drops zero.
    /// </summary>
    public ScoreChunk EnsureChunk(long beatNumber)
    {
        if (Chunks.FirstOrDefault(c => c.BeatNumber == beatNumber) is { } found)
        {
            return found;
        }

        var last = Chunks.LastOrDefault();

        var chunk = new ScoreChunk
        {
            Context = Context,
            Id = PlayableIdentifier.GetPlayableUuid(ScorePartScoreId, ScorePartId, beatNumber)
        };

        chunk.BeatNumber = beatNumber;
        chunk.Segment = this;
        chunk.SegmentId = Id;

        if (last != null)
        {
            last.BeatDuration = beatNumber - last.BeatNumber;
        }

        Chunks.Add(chunk);

        return chunk;
    }

    /// <summary>
    /// A part that already has 2 segments yields SegmentIdx 2 and Id "-3_partId_scoreId".
    /// </summary>
    public static ScoreSegment ForScorePart(ScorePart scorePart) =>
        new()
        {
            Context = scorePart.Context,
            Id = PlayableIdentifier.GetPlayableUuid(scorePart.ScoreId, scorePart.Id, -(scorePart.Segments.Count + 1)),
            SegmentIdx = scorePart.Segments.Count,
            ScorePart = scorePart,
            ScorePartId = scorePart.Id,
            ScorePartScore = scorePart.Score,
            ScorePartScoreId = scorePart.Score.Id
        };

    /// <summary>
    /// Moves to a new chunk only when the current one has marks and all of them lie before the
    /// event's beat; an empty chunk keeps collecting.
    /// </summary>
    private ScoreChunk HandleChunkEvent(ScoreChunk chunk, ChunkEvent chunkEvent)
    {
        if (chunk.Marks.Any()
            && chunk.Marks.All(m => m.BeatNumber < chunkEvent.BeatNumber))
        {
            chunk = EnsureChunk(chunkEvent.BeatNumber);
        }

        return chunk;
    }

    /// <summary>
    /// Requires at least one chunk; Last throws on an empty list.
    /// </summary>
    internal void SetEndBeat(long beat)
    {
        BeatDuration = beat - BeatNumber;
        Chunks.Last().BeatDuration = beat - Chunks.Last().BeatNumber;
    }

    /// <summary>
    /// All marks must share one beat, and each beat may be added only once. The first call also
    /// opens the segment's first chunk at that beat.
    /// </summary>
    internal void AddMarks(ScoreImport import, params Mark[] marks)
    {
        var chunk = Chunks.LastOrDefault();

        var m0 = marks.First();
        var beat = m0.BeatNumber;

        if (marks.Any(m => m.BeatNumber != beat))
        {
            throw new SystemException("Beat mismatch");
        }

        if (!_beats.Add(beat))
        {
            throw new SystemException($"Double add {beat}");
        }

        // With no chunk yet, lastBeat is beat−1, so only a harmony exactly on this beat is picked
        // up.
        var lastBeat = chunk != null
            ? chunk.GetBeatEndNumber()
            : beat - 1;

        if (chunk == null)
        {
            MeasureStart = MeasureStop = marks.Min(m => m.MeasureId);
            chunk = EnsureChunk(beat);
        }

        // Each harmony in the window (lastBeat, beat] becomes a HarmonySpan on the part.
        foreach (var h in import.Harmonies.Keys)
        {
            if (h > lastBeat && h <= beat)
            {
                var span = m0.MeasureStaffScorePart.EnsureSpanType<HarmonySpan>(h);
                span.Root = import.Harmonies[h].Root;
                span.Bass = import.Harmonies[h].Bass;
                span.HarmonicAlterations = [..import.Harmonies[h].HarmonicAlterations];
            }
        }

        // Stretches the current chunk to this beat before CheckEndChunk decides whether the marks
        // go into a new chunk.
        chunk.BeatDuration = m0.BeatNumber - chunk.BeatNumber;
        chunk = import.CheckEndChunk(chunk, m0, EnsureChunk);
        MeasureStop = Math.Max(MeasureStop, marks.Max(m => m.MeasureId));
        BeatDuration = Math.Max(BeatDuration, beat - BeatNumber);

        if (marks.Any(m => m.BeatNumber != beat))
        {
            throw new ArgumentException("Beat mismatch");
        }

        foreach (var m in marks)
        {
            chunk.Marks.Add(m);

            // A mark may belong to only one chunk; one that already carries a ChunkId throws.
            if (!string.IsNullOrWhiteSpace(m.ChunkId))
            {
                throw new SystemException("Mark double-chunk");
            }

            m.Chunk = chunk;
            m.ChunkId = chunk.Id;
        }
    }

    /// <summary>
    /// Marks must come in ascending beat order, because the chunk cursor only moves forward and
    /// throws once it passes the last chunk. Chunks left without marks are dropped, and their span
    /// is merged into the previous kept chunk.
    /// </summary>
    internal void NormalizeChunks(List<Mark> marks)
    {
        Chunks.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));

        // Pins the first chunk to the segment's start so that every mark from BeatNumber onward
        // falls into some chunk.
        if (Chunks.First().BeatNumber != BeatNumber)
        {
            Chunks.First().BeatNumber = BeatNumber;
        }

        // Makes the chunks back to back: each chunk runs until the next one starts.
        for (var i = 1; i < Chunks.Count; i++)
        {
            Chunks[i - 1].BeatDuration = Chunks[i].BeatNumber - Chunks[i - 1].BeatNumber;
        }

        Chunks.Last().BeatDuration = this.GetBeatEndNumber() - Chunks.Last().BeatNumber;

        var c = 0;
        var newValids = new List<ScoreChunk>();

        foreach (var m in marks)
        {
            while (!Chunks[c].ContainsBeatNumber(m.BeatNumber))
            {
                if (Chunks[c].Marks.Any())
                {
                    newValids.Add(Chunks[c]);
                }
                else
                {
                    newValids.Last().BeatDuration = Chunks[c].GetBeatEndNumber() - newValids.Last().BeatNumber;
                }

                c++;

                if (c >= Chunks.Count)
                {
                    throw new SystemException("[CHUNK] out of range");
                }
            }

            Chunks[c].AddMarks(m);
        }

        // Keeps the chunk that received the final marks, since the loop only keeps a chunk when it
        // moves past it.
        if (c < Chunks.Count && !newValids.Contains(Chunks[c]) && Chunks[c].Marks.Any())
        {
            newValids.Add(Chunks[c]);
        }

        // The last kept chunk runs to the segment's end, which covers any dropped trailing chunks.
        newValids.Last().BeatDuration = this.GetBeatEndNumber() - newValids.Last().BeatNumber;

        Chunks = newValids;
    }

    /// <summary>
    /// Relinks every chunk to this segment and lets each chunk attach its own marks, then restores
    /// beat order.
    /// </summary>
    internal void AssignParents(List<Mark> allMarks)
    {
        foreach (var c in Chunks)
        {
            c.Segment = this;
            c.SegmentId = Id;
            c.AssignParents(allMarks);
        }

        Chunks.Sort((a, b) => a.BeatNumber.CompareTo(b.BeatNumber));
    }

    /// <summary>
    /// Checks every chunk without stopping at the first failure, so each chunk's Validate runs.
    /// Returns false if any chunk fails.
    /// </summary>
    internal bool Validate()
    {
        var result = true;

        foreach (var c in Chunks)
        {
            if (!c.Validate())
            {
                result = false;
            }
        }

        return result;
    }
}
