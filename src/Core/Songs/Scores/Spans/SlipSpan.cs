using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
///     A slip is chords and notes for ties, repeats (quaver repeat), grace (misc. notes), and grand
/// </summary>
public class SlipSpan : ScorePartSpan, ISpanNotes
{

    [NotMapped]
    [OutputIgnore]
    public SlipType Slip
    {
        // The slip type lives in the shared SubType column.
        get => (SlipType)SubType;
        set => SubType = (uint)value;
    }

    /// <summary>
    /// Needs at least one staff; First throws on an empty list.
    /// </summary>
    public long StaffId => StaffIds.First();

    /// <summary>
    /// Named by the slip type rather than as "Slip".
    /// </summary>
    public override string TypeName => Slip.ToString();
}
