using System;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Notifications
{
    /// <summary>
    /// A user's notification choices, one row a user under the user's id.
    /// </summary>
    public class UserNotificationSettings : UserOneToOne
    {
        public bool IsMarketingAllowed { get; set; }

        public uint? UtcHourPracticeNotify { get; set; }
    }
}
