namespace Veldetro.Core.Notifications {
  /// <summary>
  /// The marketing opt-in as first offered: ticked only where the rule permits opting out.
  /// </summary>
  public static class MarketingConsent {
    public static bool DefaultChecked(MarketingConsentRule rule) => rule == MarketingConsentRule.OptOutPermitted;
  }
}
