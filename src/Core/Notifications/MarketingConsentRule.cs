/*
 * Whether marketing needs prior consent or only allows opting out.
 */
namespace Veldetro.Core.Notifications {
  public enum MarketingConsentRule {
    ConsentRequired,
    OptOutPermitted
  }
}
