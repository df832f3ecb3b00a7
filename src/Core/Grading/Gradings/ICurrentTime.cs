/*
 * Current position as a beat, a measure index and a decimal time.
 */
namespace Veldetro.Core.Grading.Gradings {
  public interface ICurrentTime {
    long CurrentBeat { get; }
    long CurrentMeasureIndex { get; }
    decimal CurrentTime { get; }
  }
}
