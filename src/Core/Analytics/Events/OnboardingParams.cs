/*
 * Carries an onboarding's answers as string event fields, built from a UserOnboarding by For.
 */
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Veldetro.Core.Engagement;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>An onboarding's answers and the path they led to.</summary>
  public sealed class OnboardingParams : BaseParams {
    public string Goal { get; set; }
    public string Level { get; set; }
    public string Device { get; set; }
    public string Interest { get; set; }
    public string Source { get; set; }
    public string Path { get; set; }
    public string PolicyVersion { get; set; }

    /// <summary>
    /// A null onboarding gives all-null fields. Otherwise each enum answer is sent as its name
    /// passed through ToSnakeCase, while Path and PolicyVersion are copied as they stand.
    /// </summary>
    public static OnboardingParams For(UserOnboarding onboarding) =>
      onboarding == null ? new OnboardingParams() : new OnboardingParams {
        Goal = onboarding.Goal.ToString().ToSnakeCase(),
        Level = onboarding.Level.ToString().ToSnakeCase(),
        Device = onboarding.Device.ToString().ToSnakeCase(),
        Interest = onboarding.Interest.ToString().ToSnakeCase(),
        Source = onboarding.Source.ToString().ToSnakeCase(),
        Path = onboarding.Path,
        PolicyVersion = onboarding.PolicyVersion,
      };
  }
}
