using System;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// Which numbers (or note types) a tuplet shows: the actual count, the normal count, both or neither.
/// </summary>
[Flags]
public enum ShowTuplet
{
    None = 0,
    Actual = 1 << 0,
    Normal = 1 << 1
}
