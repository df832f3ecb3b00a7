using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A measure style over one or more measures (multi-measure rest, repeat signs, slashes), kept in
/// SubType.
/// </summary>
public class MeasureSpan : ScorePartSpan
{
    [OutputIgnore, NotMapped]
    public MeasureStyleType StyleType
    {
        get => (MeasureStyleType) SubType;
        set => SubType = (uint) value;
    }

    internal override bool FixedSize => true;
}
