using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Notations;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A sung syllable. The song section it starts is kept in SubType, an elision character in
/// Val2.
/// </summary>
public class LyricSpan : ScorePartSpan, ISpanNotes
{
    [OutputIgnore, NotMapped]
    public SongSection Section
    {
        get => (SongSection) SubType;
        set => SubType = (uint) value;
    }

    [OutputIgnore, NotMapped]
    public char? Elision
    {
        get => Val2 is { } v ? (char) v : null;
        set => Val2 = value;
    }

    [InputIgnore, OutputIgnore, NotMapped, JsonIgnore]
    public long StaffId => StaffIds.FirstOrDefault();

    internal override bool SplitLines => false;
}
