using IZ.Core.Observability.Analytics;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A patch engine in use: which engine and patch generation, where, and how it went.</summary>
  public sealed class SynthEngineParams : BaseParams {
    public string Engine { get; set; }
    public int SchemaVersion { get; set; }
    public string Outcome { get; set; }
    public string Surface { get; set; }

    public static SynthEngineParams For(SynthEngineDescriptor descriptor, string outcome, string surface) =>
      new SynthEngineParams {
        Engine = descriptor.Kind.ToString().ToLowerInvariant(),
        SchemaVersion = descriptor.SchemaVersion,
        Outcome = outcome,
        Surface = surface,
      };
  }
}
