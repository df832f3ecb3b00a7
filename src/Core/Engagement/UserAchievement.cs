/*
 * Holds one achievement a user earned, with its share fields, and awards a batch of kinds at once.
 * AwardAllAsync creates each achievement through the context and links it to the user by both id
 * and reference. It takes the title from AchievementRules, stamps the current time and adds the
 * achievement to the user's collection. The whole batch is then stored in a single AddAsync call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Core.Engagement
{
    /// <summary>
    /// Something a user achieved, which the user may share.
    /// </summary>
    public class UserAchievement : UserModelId
    {
        public AchievementKind Kind { get; set; }

        public string Title { get; set; }

        public DateTime CreatedAt { get; set; }

        public DateTime? SharedAt { get; set; }

        private string _shareText;

        /// <summary>
        /// The words of the share card; the kind's own line unless set.
        /// </summary>
        [ApiFormat(null, "Full", "Me")]
        [InputIgnore]
        public string ShareText
        {
            // A null backing field falls back to the kind's default line, so setting null restores
            // the default.
            get => _shareText ?? AchievementRules.ShareText(Kind);
            set => _shareText = value;
        }

        [ApiFormat(null, "Full", "Me")]
        [InputIgnore]
        public string ShareUrl { get; set; }

        [ApiFormat(null, "Full", "Me")]
        [InputIgnore]
        public string ShareImageUrl { get; set; }

        [ApiFormat(null, "Full", "Me")]
        [InputIgnore]
        public string SharePinImageUrl { get; set; }

        /// <summary>Adds one achievement of each kind to the user and stores them.</summary>
        public static async Task<List<UserAchievement>> AwardAllAsync(IZContext context, TuneUser user, IEnumerable<AchievementKind> kinds)
        {
            var awarded = new List<UserAchievement>();
            foreach (AchievementKind kind in kinds)
            {
                UserAchievement achievement = context.CreateModelId<UserAchievement>();
                achievement.UserId = user.Id;
                achievement.User = user;
                achievement.Kind = kind;
                achievement.Title = AchievementRules.Title(kind);
                achievement.CreatedAt = ZEnv.Now;
                user.Achievements.Add(achievement);
                awarded.Add(achievement);
            }
            // With no kinds, nothing is stored and the empty list is returned, leaving the user's
            // collection as it was.
            if (awarded.Count == 0) return awarded;
            // Storing happens only after every achievement has been added to the user in memory.
            await context.Data.AddAsync(awarded.ToArray());
            return awarded;
        }
    }
}
