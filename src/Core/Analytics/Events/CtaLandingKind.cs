namespace Veldetro.Core.Analytics.Events {
  /// <summary>What a landing path is for the call-to-action funnel.</summary>
  public enum CtaLandingKind {
    None,
    Hub,
    Content,
    Tool,
    Page,
  }
}
