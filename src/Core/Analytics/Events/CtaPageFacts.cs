namespace Veldetro.Core.Analytics.Events {
  /// <summary>What the shown page offers, where the path alone cannot say.</summary>
  public sealed class CtaPageFacts {
    public bool HasHeroVideo { get; set; }
    public bool HasPlay { get; set; }
  }
}
