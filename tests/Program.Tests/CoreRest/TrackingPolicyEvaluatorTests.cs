/*
 * Checks that TrackingPolicyEvaluator picks a consent policy from the country and surface, or from
 * a stored verdict, and stamps it with CurrentVersion.
 */
using Veldetro.Core.Analytics;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class TrackingPolicyEvaluatorTests
    {
        /// <summary>
        /// Country codes match in either case; a null country falls back to asking for consent, and
        /// here only US permits no prompt.
        /// </summary>
        [Theory]
        [InlineData("de", TrackingPolicyKind.ConsentRequired)]
        [InlineData("GB", TrackingPolicyKind.ConsentRequired)]
        [InlineData("US", TrackingPolicyKind.NoPromptPermitted)]
        [InlineData(null, TrackingPolicyKind.ConsentRequired)]
        public void CountryDecidesWhetherConsentIsAsked(string country, TrackingPolicyKind kind)
        {
            var policy = TrackingPolicyEvaluator.Evaluate(country, null, TrackingSurface.Browser);
            Assert.Equal(kind, policy.Kind);
            // Every row, including the no-prompt country, still offers an optional purpose.
            Assert.True(policy.HasOptionalPurpose);
            Assert.Equal(TrackingPolicyEvaluator.CurrentVersion, policy.Version);
        }

        [Fact]
        public void AnAppStoreVerdictGrantsNoPurpose()
        {
            // The verdict lists Analytics, yet the app-store policy comes back with no purposes.
            var verdict = new TrackingVerdict { Policy = TrackingPolicyKind.AppStoreIos, PolicyVersion = 0 };
            verdict.Purposes.Add(TrackingPurpose.Analytics);
            var policy = TrackingPolicyEvaluator.ForVerdict(verdict, TrackingSurface.Native);
            Assert.Equal(TrackingPolicyKind.AppStoreIos, policy.Kind);
            Assert.Empty(policy.Purposes);
            // Without a verdict, the policy falls back to asking for consent.
            Assert.Equal(TrackingPolicyKind.ConsentRequired, TrackingPolicyEvaluator.ForVerdict(null, TrackingSurface.Browser).Kind);
        }
    }
}
