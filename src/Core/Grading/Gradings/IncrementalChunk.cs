/*
 * Pairs a segment and one of its chunks with the graded marks and measures of an attempt that
 * belong to that chunk. WithAttempt empties both lists before refilling them, so calling it again
 * with another attempt replaces the contents instead of adding to them.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Songs.Scores.Segmentation;
using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Gradings;

internal class IncrementalChunk {
    public ScoreSegment Segment { get; }
    public ScoreChunk Chunk { get; }

    public List<GradedMark> GradedMarks { get; } = new();
    public List<GradedMeasure> GradedMeasures { get; } = new();

    public IncrementalChunk(ScoreSegment segment, ScoreChunk chunk) {
        this.Segment = segment;
        this.Chunk = chunk;
    }

    public IncrementalChunk WithAttempt(GradedAttempt attempt) {
        var chunkBeatRange = SongBeatSpans.GetBeatRange(this.Chunk);
        this.GradedMarks.Clear();
        // Marks are matched by chunk id.
        this.GradedMarks.AddRange(attempt.AllMarks.Where(gm => gm.ExpectedMark.ChunkId == this.Chunk.Id));
        this.GradedMeasures.Clear();
        // Measures are matched by beat overlap, so a measure only partly inside the chunk is still
        // included.
        this.GradedMeasures.AddRange(attempt.Staves
            .SelectMany(s => s.GradedMeasures)
            .Where(m => m.ExpectedMeasure.OverlapsWithBeatRange(chunkBeatRange)));
        return this;
    }
}
