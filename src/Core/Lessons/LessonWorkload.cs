using System;
using System.Collections.Generic;
using System.Text;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Time;

namespace Veldetro.Core.Lessons
{
    /// <summary>
    /// The time a lesson's challenges take to play, for the course workload of its page.
    /// </summary>
    public static class LessonWorkload
    {
        public static LessonWorkloadResult Compute(IEnumerable<LessonWorkloadChallenge> challenges)
        {
            var result = new LessonWorkloadResult();
            foreach (var challenge in challenges)
            {
                if (!challenge.IsResolved)
                {
                    result.UnresolvedChallenges.Add(challenge);
                    continue;
                }
                var playable = challenge.Playable;
                var seconds = challenge.Timer.GetTimeOfBeatNumber(playable.GetBeatEndNumber())
                              - challenge.Timer.GetTimeOfBeatNumber(playable.BeatNumber);
                // Below full speed a play takes longer; a level without a speed plays at full speed.
                var speed = challenge.PassingLevel.GetPlaySpeed();
                if (speed > 0) seconds = seconds * 100m / speed;
                result.Plays.Add(new LessonWorkloadPlay { Challenge = challenge, Seconds = Math.Max(0, seconds) });
            }
            return result;
        }

        /// <summary>
        /// An ISO 8601 duration, whole seconds rounded up: 95.2 seconds is "PT1M36S".
        /// </summary>
        public static string ToIsoDuration(decimal seconds)
        {
            var total = (long)Math.Ceiling(Math.Max(0, seconds));
            var hours = total / 3600;
            var minutes = total % 3600 / 60;
            var secs = total % 60;
            var iso = new StringBuilder("PT");
            if (hours > 0) iso.Append(hours).Append('H');
            if (minutes > 0) iso.Append(minutes).Append('M');
            if (secs > 0 || total == 0) iso.Append(secs).Append('S');
            return iso.ToString();
        }
    }
}
