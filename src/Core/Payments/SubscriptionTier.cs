/*
 * Tiers use spaced values 0, 50 and 100, so Teacher compares above Student.
 */
namespace Veldetro.Core.Payments {
  public enum SubscriptionTier {
    None = 0,
    Student = 50,
    Teacher = 100,
  }
}
