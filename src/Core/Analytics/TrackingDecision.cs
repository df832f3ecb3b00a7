using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Users;
using IZ.Core.Auth;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics
{
    public class TrackingControlInput : TransientObject
    {
        public const int MaxOperationIdLength = 64;
        [MaxLength(MaxOperationIdLength)]
        public string OperationId { get; set; }
        public long ExpectedRevision { get; set; }
        public TrackingChoice Choice { get; set; }
        [ApiFormat(new string[] { })]
        public TrackingPreference Preference { get; set; }
    }

    public class TrackingControlReceipt : TransientObject
    {
        [MaxLength(48)]
        public string OriginInstallId { get; set; }
        public long Revision { get; set; }
        public TrackingChoice Choice { get; set; }
        public DateTime? ExpiresAt { get; set; }
        public int PolicyVersion { get; set; }
        public TrackingPolicyKind PolicyKind { get; set; }
        public string OperationId { get; set; }
        public bool Conflict { get; set; }
    }
    /// <summary>
    ///     Converts service-owned privacy facts into the one rule the implementations consult. Display-only state can
    ///     cause an ask but can never by itself become a permit to emit an optional event.
    /// </summary>
    public static class TrackingDecision
    {
        /// <summary>
        /// The bundle id for release builds. Any id that extends it with a further dot-segment
        /// counts as a test install.
        /// </summary>
        public const string ShippedApplicationIdentifier = "com.gartevel.chordzy.app";

        public static bool AllowsOptionalAnalytics(TrackingPolicy policy, TrackingPreference preference,
                                                   bool internalOrUnknownTraffic, DateTime utcNow)
        {
            // Internal or unclassified traffic is refused before policy or consent are consulted.
            if (internalOrUnknownTraffic)
            {
                return false;
            }

            // No resolved policy and no optional purpose is fail-closed.
            if (policy.Kind == TrackingPolicyKind.Unspecified || !policy.HasOptionalPurpose)
            {
                return false;
            }

            // A stored answer that is present but invalid for this policy refuses outright, even
            // under a no-prompt policy.
            if (preference != null && !preference.IsValid(policy, utcNow))
            {
                return false;
            }

            // A no-prompt jurisdiction permits first-party analytics unless a valid stored answer refuses it. Every
            // other policy needs a valid stored answer that grants it.
            if (policy.Kind == TrackingPolicyKind.NoPromptPermitted)
            {
                // The IsValid check here repeats the one above; only a valid stored refusal
                // reaches this point.
                if (preference != null && preference.IsValid(policy, utcNow) && !preference.Grants(TrackingPurpose.Analytics))
                {
                    return false;
                }

                return true;
            }

            return preference != null && preference.IsValid(policy, utcNow) && preference.Grants(TrackingPurpose.Analytics);
        }

        /// <summary>
        ///     True when a stored answer exists and does not grant analytics.
        /// </summary>
        public static bool RefusesWithoutAVerdict(TrackingPreference preference)
        {
            // Unlike AllowsOptionalAnalytics, validity and expiry are not checked, so a stale
            // refusal still counts.
            return preference != null && !preference.Grants(TrackingPurpose.Analytics);
        }

        public static bool ShouldShowAutomaticPanel(TrackingPolicy policy, TrackingPreference preference,
                                                    bool internalOrUnknownTraffic, bool signedInOrUnresolvedHint, DateTime utcNow)
        {
            // Signed-in or unresolved visitors never get the automatic panel.
            if (internalOrUnknownTraffic || signedInOrUnresolvedHint)
            {
                return false;
            }

            // Only consent-required policies prompt. Every other kind, including no-prompt,
            // returns false here.
            if (policy.Kind != TrackingPolicyKind.ConsentRequired
                || !policy.HasOptionalPurpose)
            {
                return false;
            }

            // Shown when there is no answer yet, or the stored one no longer validates, for
            // example after it expires.
            return preference == null || !preference.IsValid(policy, utcNow);
        }

        public static bool ShouldOfferRetry(TrackingPolicy policy)
        {
            return policy.Kind == TrackingPolicyKind.Unavailable;
        }

        /// <summary>
        ///     An editor or development build, or a bundle whose identifier extends the shipped one (such as a smoke
        ///     app), is a test install. Such a process has no business emitting first-party analytics.
        /// </summary>
        public static bool IsTestInstall(string applicationIdentifier, bool isEditor, bool isDevelopmentBuild)
        {
            return isEditor
                || isDevelopmentBuild
                || (applicationIdentifier != null
                    && applicationIdentifier.StartsWith(ShippedApplicationIdentifier + ".", StringComparison.Ordinal));
        }

        /// <summary>
        ///     <see cref="IsTestInstall(string,bool,bool)" />, or a launch whose arguments or environment name it as an
        ///     automation-driven smoke run.
        /// </summary>
        public static bool IsTestInstall(string applicationIdentifier, bool isEditor, bool isDevelopmentBuild,
                                         string[] launchArguments, string environment)
        {
            return IsTestInstall(applicationIdentifier, isEditor, isDevelopmentBuild)
                || RemoteControlLaunch.IsSmokeLaunch(launchArguments, environment);
        }

        /// <summary>
        ///     The User-Agent a test launch sends, so the backend can tell its traffic apart. A blank version becomes
        ///     0.0.0.
        /// </summary>
        public static string TestInstallUserAgent(string version)
        {
            return "Chordzy/" + (string.IsNullOrWhiteSpace(version) ? "0.0.0" : version.Trim()) + " ChordzySmokescreen/1";
        }

        /// <summary>True for a staff account: a high enough role, or the internal flag bit set.</summary>
        public static bool IsInternalAccount(TuneUser user)
        {
            // Either test alone makes an account internal. A null user is never internal.
            return user != null && ((int)user.Role >= 99 || (user.FlagVal & 32UL) != 0);
        }

        /// <summary>
        ///     True while a signed-in ordinary account is not the one whose classification is already known, so its
        ///     traffic cannot yet be told internal or external.
        /// </summary>
        public static bool AccountPending(TuneUser user, string knownAccountId)
        {
            return user != null
                && user.Role != ZUserRole.Virtual
                && !IsInternalAccount(user)
                && user.Id != knownAccountId;
        }

        /// <summary>
        ///     A stored local flag is authoritative. Otherwise the server's verdict decides; a pending account or a
        ///     missing verdict is withheld as unknown rather than guessed.
        /// </summary>
        public static AnalyticsTrafficStatus TrafficStatus(bool storedInternal, string serverVerdict, bool accountPending = false)
        {
            if (storedInternal)
            {
                return AnalyticsTrafficStatus.Internal;
            }

            // A pending account overrides whatever the server said, so its traffic stays unknown.
            if (accountPending || serverVerdict == null)
            {
                return AnalyticsTrafficStatus.Unknown;
            }

            string verdict = serverVerdict.Trim();
            // Any verdict other than "internal", matched case-insensitively after trimming, is
            // external. That includes an empty string.
            if (!string.Equals(verdict, "internal", StringComparison.OrdinalIgnoreCase))
            {
                return AnalyticsTrafficStatus.External;
            }

            return AnalyticsTrafficStatus.Internal;
        }
    }

    public class TrackingEvidence : TransientObject
    {
        [MaxLength(48)]
        public string OriginInstallId { get; set; }
        public long Revision { get; set; }
        [ApiFormat(new string[] { })]
        public TrackingPreference Preference { get; set; }
    }
}
