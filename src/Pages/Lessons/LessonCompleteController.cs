/*
 * Shows the summary for a finished lesson: stars out of the maximum, coins summed over the user's
 * challenge progress, the streak, achievements earned since the lesson began, and a button to a
 * recommended next playable. ShowComplete records the start time and lesson and makes the view
 * visible. Becoming visible starts an asynchronous fetch of one recommendation, which renders
 * again when it ends, so the next button stays hidden until a recommendation arrives.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Engagement;
using Veldetro.Core.Lessons;
using UnityEngine.UIElements;

#nullable enable

namespace Pages.Lessons
{
    // Shown after the final lesson step: stars earned, coins, streak, any
    // achievements unlocked, and the next recommended playable to open.
    public class LessonCompleteController : TuneUiItemController<Lesson>
    {
        private readonly Label _stars;
        private readonly Label _coins;
        private readonly Label _streak;
        private readonly VisualElement _achievements;
        private readonly Button _nextBtn;

        private Recommendation? _next;

        /// <summary>
        /// Achievements created at or after this time are listed as unlocked during the lesson.
        /// </summary>
        public DateTime BeganAt { get; set; }

        public LessonCompleteController(IZContext context, VisualElement root)
            : base(context, root)
        {
            _stars = Q<Label>("completeStars");
            _coins = Q<Label>("completeCoins");
            _streak = Q<Label>("completeStreak");
            _achievements = Q<VisualElement>("completeAchievements");
            _nextBtn = Q<Button>("completeNextBtn");
            AddButtonCallback(_nextBtn, OpenNext);
        }

        public void ShowComplete(Lesson lesson, DateTime beganAt)
        {
            BeganAt = beganAt;
            ItemData = lesson;
            IsVisible = true;
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            LoadNext().Forget();
        }

        private async UniTask LoadNext()
        {
            try
            {
                // Asks for a single recommendation; an empty result leaves no next target.
                var recs = await Context.BeginRequest<EngagementQuery>().RecommendedPlayables(1).Execute();
                _next = recs.FirstOrDefault();
            }
            catch (Exception e)
            {
                // Any failure is logged and treated as having no recommendation, so the next
                // button is hidden instead of the page failing.
                ZContexts.Warning(Log, e, "[LESSON] no recommendation on complete");
                _next = null;
            }

            RenderData();
        }

        private void OpenNext()
        {
            if (_next == null)
            {
                return;
            }

            Navigator.OpenRecommendation(_next);
        }

        public override void RenderData()
        {
            base.RenderData();
            if (ItemData == null)
            {
                return;
            }

            var user = Tune.Me.CurrentUser;
            var progress = user?.Lessons.FirstOrDefault(l => l.LessonId == ItemData.Id);
            // A user with no progress entry for this lesson shows 0 stars.
            var stars = progress?.GetLessonStars(ItemData) ?? 0;
            var maxStars = StarRating.MaxLessonStars(ItemData.Steps);
            _stars.text = $"{stars} / {maxStars} stars";

            // Summed as unsigned; rewards of 5 and 10 give "15 coins earned", while a total of 0
            // leaves the label empty.
            var coins = 0u;
            if (progress != null)
            {
                foreach (var c in progress.Challenges)
                {
                    coins += c.CoinReward;
                }
            }

            _coins.text = coins > 0 ? $"{coins} coin{(coins == 1 ? "" : "s")} earned" : "";

            var stats = user?.Stats;
            // Shown only when StreakDay is above zero; the number of days displayed comes from
            // StreakRules.
            _streak.text = stats is { StreakDay: > 0 }
                ? $"{StreakRules.StreakDays(stats.StreakDay)}-day streak"
                : "";

            _achievements.Clear();
            if (user?.Achievements != null)
            {
                foreach (var a in user.Achievements.Where(a => a.CreatedAt >= BeganAt))
                {
                    var chip = new Label(AchievementRules.Title(a.Kind));
                    chip.AddToClassList("subtitle");
                    _achievements.Add(chip);
                }
            }

            // _next is null before the fetch finishes and after a failed fetch, which hides the
            // button.
            if (_next != null)
            {
                _nextBtn.SetDisplayVisible(true);
                _nextBtn.text = "Next: " + _next.Title;
            }
            else
            {
                _nextBtn.SetDisplayVisible(false);
            }
        }
    }
}
