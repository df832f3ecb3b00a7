/*
 * Shows a lesson step's challenges as numbered buttons with the stars earned so far, and suspends
 * the caller of Choose until one is picked. Choose stores the step and progress, shows the view,
 * creates a fresh completion source and renders. A challenge button completes it with that single
 * challenge, while Continue completes it with an empty array. The view is hidden again before the
 * result returns, and Continue appears only once the step's requirement is met.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Lessons;
using Veldetro.Core.Skills.Levels;
using UnityEngine.UIElements;

#nullable enable

namespace Pages.Lessons
{
    // Shown between lesson steps. Shows the choosable challenges with their
    // current star rating, and Continue once the requirement is met.
    // Returns the picked challenges.
    public class LessonChallengeController : TuneUiItemController<LessonStep>
    {
        private readonly Label _title;
        private readonly Label _subtitle;
        private readonly VisualElement _choices;
        private readonly Button _continueBtn;

        private LessonProgress? _progress;
        /// <summary>
        /// Completed by whichever button is pressed first; TrySetResult makes later presses no-ops
        /// until Choose replaces it.
        /// </summary>
        private UniTaskCompletionSource<LessonChallenge[]>? _pick;

        public LessonChallengeController(IZContext context, VisualElement root)
            : base(context, root)
        {
            _title = Q<Label>("challengeLabel");
            _subtitle = Q<Label>("challengeSubtitle");
            _choices = Q<VisualElement>("challengeChoices");
            _continueBtn = Q<Button>("challengeContinueBtn");
            AddButtonCallback(_continueBtn, OnContinue);
            IsVisible = false;
        }

        public async UniTask<LessonChallenge[]> Choose(LessonStep step, LessonProgress progress)
        {
            _progress = progress;
            ItemData = step;
            IsVisible = true;
            // A new source for each call, so a result already set for an earlier step cannot end
            // this wait.
            _pick = new UniTaskCompletionSource<LessonChallenge[]>();
            RenderData();
            ZContexts.Information(Log, "[CHALLENGE] choose {required} of {count} for {id}",
                StarRating.RequiredChallenges(step), step.Challenges.Count, step.Id);
            var picked = await _pick.Task;
            IsVisible = false;
            return picked;
        }

        private void OnContinue() => _pick?.TrySetResult(Array.Empty<LessonChallenge>());

        public override void RenderData()
        {
            base.RenderData();
            if (ItemData == null)
            {
                return;
            }

            var required = StarRating.RequiredChallenges(ItemData);
            var completed = LessonPath.CompletedChallengeCount(ItemData, _progress);

            // Example: 2 required out of 3 challenges gives "Choose 2 challenges"; when every
            // challenge is required the title is just "Challenge".
            _title.text = required < ItemData.Challenges.Count
                ? $"Choose {required} challenge{(required == 1 ? "" : "s")}"
                : "Challenge";
            _subtitle.text = $"Complete {completed}/{required} to continue";

            _continueBtn.SetDisplayVisible(LessonPath.HasMetRequirement(ItemData, _progress));
            _continueBtn.text = "Continue";

            _choices.Clear();
            var index = 0;
            foreach (var challenge in ItemData.Challenges)
            {
                // Incremented before use, so labels are 1-based while element names stay 0-based:
                // the first challenge reads "1. ..." and is named challenge-choice-0.
                index++;
                var progress = _progress?.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
                // Without progress for this challenge, a null best level is passed; a star count
                // of 0 adds no star text and no complete class.
                var stars = StarRating.Stars(challenge.PassingLevel, progress?.BestClearedLevel());
                var button = new Button() { name = $"challenge-choice-{index - 1}" };
                button.text = $"{index}. {SkillLevels.GetDescription(challenge.PassingLevel, challenge.PassingLevel.GetPlaySpeed())}"
                              + (stars > 0 ? $"  ({stars} star{(stars == 1 ? "" : "s")})" : "");
                button.AddToClassList("challenge-choice");
                button.EnableInClassList("complete", stars > 0);
                // Each handler completes the pick with just this one challenge.
                var picked = challenge;
                button.clicked += () => _pick?.TrySetResult(new[] { picked });
                _choices.Add(button);
            }
        }
    }
}
