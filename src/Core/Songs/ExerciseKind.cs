/*
 * Exercise kinds; Piano and Regular alias None, and MusicSightReading aliases NoteReading.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Songs {
  public enum ExerciseKind {
    None = 0,
    NoteReading = 1,
    EarTraining = 2,
    RhythmTraining = 3,
    Piano = None,
    Regular = None,
    MusicSightReading = NoteReading,
    MusicWriting = 4,
  }
}
