/*
 * A note to be fingered, with settable markers for first, final and descending notes and its index
 * in a pattern.
 */
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Scores.Signatures;



namespace Veldetro.Core.Skills.Techniques {
  public interface IFingerableNote {
    NoteProperName Note { get; }
    bool IsFinalNote { get; set; }
    bool IsFirstNote { get; set; }
    bool IsDescending { get; set; }
    int PatternIndex { get; set; }
  }
}
