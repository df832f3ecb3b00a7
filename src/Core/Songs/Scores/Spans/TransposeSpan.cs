/*
 * Keeps a span's transposition and mirrors its value into Val1, treating a zero transposition as
 * none at all.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Spans;

public class TransposeSpan : ScorePartSpan
{
    private Transposition _transpositionChange;

    [OutputIgnore]
    [NotMapped]
    [JsonIgnore]
    public Transposition TranspositionChange
    {
        get => _transpositionChange;
        // Setting a transposition whose Value is 0 clears both the field and Val1, so the getter
        // then returns null.
        set
        {
            _transpositionChange = value;
            Val1 = _transpositionChange?.Value;
            if (Val1 == 0)
            {
                _transpositionChange = null;
                Val1 = null;
            }
        }
    }
}
