using System;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// A user's onboarding, one row a user under the user's id: started, then completed.
    /// </summary>
    public class UserOnboarding : UserOneToOne
    {
        public DateTime StartedAt { get; set; }

        public DateTime? CompletedAt { get; set; }
    }
}
