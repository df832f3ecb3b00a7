using System;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Notifications
{
    /// <summary>
    /// A user's notification choices, one row a user under the user's id.
    /// </summary>
    public class UserNotificationSettings : UserOneToOne
    {
        /// <summary>
        /// Marketing mail may go out: nothing suppresses it, and the user opted in or the rule
        /// the user signed up under permits opting out.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public bool IsMarketingAllowed => !IsMarketingSuppressed &&
            (MarketingOptInAt != null || MarketingOptInDefault == MarketingConsentRule.OptOutPermitted);

        /// <summary>
        /// The user unsubscribed, or mail to the user bounced or was marked as spam.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public bool IsMarketingSuppressed => UnsubscribedAt != null || BouncedAt != null || ComplainedAt != null;

        [InputIgnore, OutputIgnore]
        public DateTime? MarketingOptInAt { get; set; }

        /// <summary>
        /// The version of the consent text the user opted in under.
        /// </summary>
        [InputIgnore, OutputIgnore]
        public string MarketingOptInVersion { get; set; }

        [InputIgnore, OutputIgnore]
        public MarketingConsentRule? MarketingOptInDefault { get; set; }

        [InputIgnore, OutputIgnore]
        public string UnsubscribeToken { get; set; }

        public DateTime? UnsubscribedAt { get; set; }

        public DateTime? BouncedAt { get; set; }

        public DateTime? ComplainedAt { get; set; }

        public uint? UtcHourPracticeNotify { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? UpdatedAt { get; set; }
    }
}
