using Veldetro.Core.Time;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A span tied to notes (slur, tie, tuplet): the score ids of its first and last note and the
/// staff it starts on.
/// </summary>
public interface ISpanNotes : IBeatSpan
{
    string StartId { get; }
    string StopId { get; }
    long StaffId { get; }
}
