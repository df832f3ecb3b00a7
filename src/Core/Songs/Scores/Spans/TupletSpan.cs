/*
 * Keeps a tuplet's normal and actual note lengths in Val1 and Val2, building each one from its
 * stored number on first read and caching it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Spans;

public class TupletSpan : ScorePartSpan, ISpanNotes
{
    /// <summary>
    /// First throws when the span has no staff ids.
    /// </summary>
    public long StaffId => StaffIds.First();

    private NoteLength _normal;

    [OutputIgnore]
    [NotMapped]
    public NoteLength Normal
    {
        // The stored long is cast to int; when Val1 is null, nothing is cached and the getter
        // returns null.
        get => _normal ??= Val1.HasValue ? new NoteLength((int)Val1.Value) : null;
        set
        {
            // Setting null clears Val1 as well, so the span saves no normal length.
            _normal = value;
            Val1 = value?.Value;
        }
    }

    private NoteLength _actual;

    [OutputIgnore]
    [NotMapped]
    public NoteLength Actual
    {
        get => _actual ??= Val2.HasValue ? new NoteLength((int)Val2.Value) : null;
        set
        {
            _actual = value;
            Val2 = value?.Value;
        }
    }
}
