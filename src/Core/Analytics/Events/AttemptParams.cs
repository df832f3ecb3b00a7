using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>An attempt at a piece: started, abandoned or completed, with its grade once there is one.</summary>
  public sealed class AttemptParams : BaseParams {
    public string ContentType { get; set; }
    public string ContentId { get; set; }
    public int SkillLevel { get; set; }
    public string Chunk { get; set; }
    public string MusicDisplay { get; set; }
    public double Score { get; set; }
    public double Accuracy { get; set; }
    public double Timing { get; set; }
    public string TimingQuality { get; set; }
    public long NotesHit { get; set; }
    public long NotesCount { get; set; }
    public double Minutes { get; set; }
    public string ExerciseKind { get; set; }
    public string PracticeDomain { get; set; }
    public string CtaOutcome { get; set; }
  }
}
