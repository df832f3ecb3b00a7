/*
 * Kinds of reading target; Note is an alias sharing PitchSpelling's value.
 */
namespace Veldetro.Core.Grading.Exercises {
  public enum NoteReadingTargetKind {
    PitchSpelling,
    ChordQuality,
    ChordTone,
    Note = PitchSpelling,
  }
}
