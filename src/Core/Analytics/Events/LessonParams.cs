using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A lesson started, a step of it completed with the stars it holds, or the lesson completed.</summary>
  public sealed class LessonParams : BaseParams {
    public string LessonId { get; set; }
    public string StepId { get; set; }
    public int StepOrder { get; set; }
    public int Stars { get; set; }
  }
}
