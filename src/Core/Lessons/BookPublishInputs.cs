using System;
using System.Collections.Generic;
using Veldetro.Core.Files;

namespace Veldetro.Core.Lessons;

/// The composed inputs one book generation uses: the loaded lesson, its
/// accepted-challenge workload, the pinned page and score revisions, the data-file
/// snapshot, the per-score rights evidence, and the generation clock.
public class BookPublishInputs
{
    public Lesson? Lesson { get; set; }
    public LessonWorkloadResult Workload { get; set; } = new();
    /// <summary>
    /// Ordinal keys, matching the ordinal score ids Check looks up.
    /// </summary>
    public Dictionary<string, BookScoreRights> Rights { get; set; } = new(StringComparer.Ordinal);
    public List<BookPageRevision> Pages { get; set; } = new();
    public List<BookScoreRevision> Scores { get; set; } = new();
    public Dictionary<string, DataFileVersion> Files { get; set; } = new(StringComparer.Ordinal);
    /// <summary>
    /// Passed as Check's clock, so publication is judged at this instant rather than the current
    /// time.
    /// </summary>
    public DateTime Now { get; set; }
    public List<string> Problems { get; set; } = new();
}
