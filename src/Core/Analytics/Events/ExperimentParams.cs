using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>An experiment the client was shown, with the variant it holds.</summary>
  public sealed class ExperimentParams : BaseParams {
    public string Experiment { get; set; }
    public string Variant { get; set; }
  }
}
