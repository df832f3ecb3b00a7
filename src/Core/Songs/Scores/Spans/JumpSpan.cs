using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores.Segmentation;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Veldetro.Core.Songs.Scores.Spans;

/// <summary>
/// A repeat, ending, coda, segno or D.C./D.S. instruction; the kind is kept in SubType.
/// </summary>
public class JumpSpan : ScorePartSpan
{
    [OutputIgnore, NotMapped]
    public JumpType JumpType
    {
        get => (JumpType) SubType;
        set => SubType = (uint) value;
    }

    /// <summary>
    /// Coda and segno are drawn as glyphs; every other jump is written out.
    /// </summary>
    [InputIgnore, OutputIgnore, NotMapped, JsonIgnore]
    public bool ShouldEngraveText => JumpType.ToGlyphName() == null;

    public override string DisplayText => string.IsNullOrWhiteSpace(Text) ? JumpType.ToReadableString() : Text;
}
