using Veldetro.Core.Time;

namespace Veldetro.Core.Grading.Graded {
  /// <summary>
  /// Find a MeasureRange within the song that should be looped for training.
  /// Track it's MeasureRange and MakeupTime.
  /// </summary>
  public interface IGradedRange : IGradedObject {
    /// <summary>
    /// The range to loop is kept both as beats and as measures, and the difficulty is scaled by
    /// DifficultyMult.
    /// </summary>
    BeatRange BeatRange { get; }
    MeasureRange MeasureRange { get; }
    double DifficultyMult { get; }
  }
}
