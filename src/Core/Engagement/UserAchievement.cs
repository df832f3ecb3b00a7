using System;
using Veldetro.Core.Auth;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// Something a user achieved, which the user may share.
    /// </summary>
    public class UserAchievement : UserModelId
    {
        public string Title { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? SharedAt { get; set; }
    }
}
