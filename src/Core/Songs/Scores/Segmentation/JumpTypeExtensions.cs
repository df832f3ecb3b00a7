/*
 * Maps jump types to display data: only Coda and Segno yield an engraving glyph and every other
 * value gives null. Fixed labels cover the Al Fine, D.C., D.S. and To Coda directions, and any
 * other value falls back to ToTitleWords.
 */
using IZ.Core.Utils;
using Veldetro.Core.Engraving.Engravings;

namespace Veldetro.Core.Songs.Scores.Segmentation
{
  public static class JumpTypeExtensions
  {
    public static GlyphName? ToGlyphName(this JumpType jt) => jt switch
    {
      JumpType.Coda => GlyphName.Coda,
      JumpType.Segno => GlyphName.Segno,
      _ => (GlyphName?) null
    };

    public static string ToReadableString(this JumpType jt) => jt switch
    {
      JumpType.AlFine => "Al Fine",
      JumpType.DcAlCoda => "D.C. Al Coda",
      JumpType.DcAlFine => "D.C. Al Fine",
      JumpType.ToCoda => "to Coda",
      JumpType.DsAlCoda => "D.S. Al Coda",
      JumpType.DsAlFine => "D.S. Al Fine",
      _ => jt.ToTitleWords()
    };
    
  }
}
