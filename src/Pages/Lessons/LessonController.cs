/*
 * Drives one lesson page. It keeps the lesson's steps sorted by Order and the current step, and
 * shows a preview, a step's web page or the completion page. Moving forward always saves progress
 * to the server before local state changes, and a failed save leaves the page as it was. The next
 * and primary buttons go through Advance, which may draw challenges, open a reading page or play
 * piano rounds, then completes the lesson or loads the next step. _curStep is set only in
 * LoadStep, and each load redraws through RenderData. CaptureAttemptCtaOutcome snapshots the step,
 * lesson and user so a later graded attempt can be checked against them.
 */
using System;
using Pages.WebPages;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages;
using IZ.Core.Api;
using Veldetro.Core.Grading.Exercises;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;
using UnityEngine.UIElements;
using UnityEngine;
using IZ.Core.Observability;

namespace Pages.Lessons
{
    public class LessonController : TuneUiItemController<Lesson>
    {
        readonly WebPageController _webPageController;
        readonly LessonCompleteController _lessonCompleteController;
        readonly LessonChallengeController _lessonChallengeController;

        readonly LessonPathController _lessonPathController;

        readonly Button _prevBtn;
        readonly Button _nextBtn;
        readonly Button _joinBtn;

        readonly Label _lessonPreviewLbl;
        readonly VisualElement _lessonStepActions;
        readonly VisualElement _lessonProgress;

        LessonStep _curStep;
        /// <summary>
        /// -1 means no step is selected (preview); otherwise it is an index into the Order-sorted
        /// Steps list.
        /// </summary>
        int _curStepIdx;
        /// <summary>
        /// Set from the server's progress in UpdateUserData, or by LoadStep when it is called with
        /// firstLoad or setComplete.
        /// </summary>
        bool _isComplete;
        bool _choosing; // a round is being picked/chosen, so ItemData binding must not hide it
        int? _playStarsBefore; // stars before the round about to be played, for the CTA's level-up detection

        readonly LessonsScreen _lessonsScreen;
        readonly VisualElement _lessonControls;
        readonly VisualElement _lessonFooter;
        readonly Button _primaryBtn;

        public TuneDeepLink GetCurrentDeepLink()
            => _webPageController.GetCurrentDeepLink();

        /// <summary>
        /// Still true on the last step; there Advance completes the lesson instead of moving on.
        /// </summary>
        bool HasNext => !_isComplete && ItemData != null && _curStepIdx >= 0;
        bool NextIsChallenge => _curStep?.Challenges.Any() == true;
        /// <summary>
        /// With 4 steps, index 3 gives 3 &gt;= 3, so Advance completes rather than reading
        /// Steps[4]; an empty Steps gives Count - 1 = -1, which is also true.
        /// </summary>
        bool IsCompletion => _isComplete || _curStepIdx >= Steps.Count - 1;

        /// <summary>
        /// RenderLessonProgress sets this to null when the lesson is complete or the user has no
        /// record for it, so readers must tolerate null.
        /// </summary>
        LessonProgress Progress => _lessonPathController.ItemData;
        /// <summary>
        /// Starts empty so Count is valid before any lesson is bound; RenderData and LoadStep
        /// rebuild it from ItemData.Steps.
        /// </summary>
        List<LessonStep> Steps { get; set; } = new List<LessonStep>();

        public LessonController(LessonsScreen screen, VisualElement root)
            : base(screen.Context, root)
        {
            _lessonsScreen = screen;

            // The footer fields are assigned inside the argument list, so they are already set
            // when the constructor reaches _lessonControls.parent below.
            _webPageController = new WebPageController(screen,
                Q<VisualElement>("web"), 
                _lessonControls = Q<VisualElement>("lessonControls"),
                _lessonFooter = Q<VisualElement>("lessonFooter"));

            _primaryBtn = Q<Button>("primaryBtn");
            _lessonPreviewLbl = Q<Label>("lessonPreviewLbl");
            _lessonStepActions = Q<VisualElement>("lessonStepActions");
            _lessonProgress = Q<VisualElement>("lessonProgress");

            {
                _lessonControls.parent.style.flexShrink = 0; // fixes the footer being flattened by Scroll Content
            }

            _prevBtn = Q<Button>("prevBtn");
            _nextBtn = Q<Button>("nextBtn");
            _joinBtn = Q<Button>("joinBtn");

            _lessonCompleteController = new LessonCompleteController(Context,
                Q<VisualElement>("complete"));

            _lessonChallengeController = new LessonChallengeController(Context,
                Q<VisualElement>("challenge"));

            _lessonPathController = new LessonPathController(Context,
                Q<VisualElement>("lessonPath"));

            _lessonPathController.OnClickedLessonStep.AddListener(OnClickedLessonStep);

            AddButtonCallback(_prevBtn, OnClickPrevBtn);
            AddButtonCallback(_nextBtn, OnClickNextBtn);
            AddButtonCallback(_joinBtn, OnClickJoinBtn);
            // The primary button goes through Start, which picks joining or advancing from the
            // current state.
            AddButtonCallback(_primaryBtn, Start);

            // Unregistered in Dispose, together with the path listener.
            _lessonControls.RegisterCallback<GeometryChangedEvent>(OnControlsGeometry);
        }

        void OnControlsGeometry(GeometryChangedEvent evt)
        {
            // on a narrow layout the join button stretches across the controls
            bool narrow = evt.newRect.width > 0 && evt.newRect.width < 600f;
            // A zero width, as reported before the first layout pass, counts as wide, so the
            // button stays centered until a real size is known.
            _joinBtn.style.alignSelf = narrow ? Align.Stretch : Align.Center;
        }

        // NAV: [EVENT] HANDLERS

        void OnClickedLessonStep(LessonStep step)
        {
            // No saved flag is passed, so LoadStep saves the jump on the server first; if that
            // save fails the shown step does not change.
            LoadStep(step.Id).Forget();
        }

        public void Start()
        {
            // A complete lesson has no primary action, so this only logs.
            if (_isComplete)
            {
                ZContexts.Warning(Log, "NO COMPLETE ACTION BTN");
                return;
            }

            if (_curStep == null)
            {
                OnClickJoinBtn();
                return;
            }

            OnClickNextBtn();
        }

        public void OnClickJoinBtn()
        {
            // The begin step is chosen from the current user's progress record for this lesson,
            // which is null when there is no user or no record.
            var stepId = ItemData
                ?.GetBeginStep(Tune.Me.CurrentUser
                    ?.Lessons
                    .FirstOrDefault(l => l.LessonId == ItemData?.Id))
                ?.Id;
            if (stepId == null)
            {
                ZContexts.Warning(Log, "[JOIN] lesson {id} has no published steps", ItemData?.Id);
                return;
            }

            ZContexts.Information(Log, "[JOIN] beginning {id} at step {step}", ItemData?.Id, stepId);
            // Restarts the clock that RenderData later hands to the completion view.
            _beganAt = DateTime.UtcNow;
            LoadStep(stepId).Forget();
        }

        void OnClickPrevBtn()
        {
            // From the first step, or from the preview, going back returns to the lesson's own
            // preview page.
            if (_curStepIdx <= 0)
            {
                _curStepIdx = -1;
                LoadStep(null).Forget();
                return;
            }

            _curStepIdx--;
            LoadStep(Steps[_curStepIdx].Id).Forget();
        }

        async UniTask SetComplete()
        {
            // Nothing changes locally unless the server accepts completion; errors go through
            // OnApiException.
            if (!await TrySaveComplete())
                return;

            _isComplete = true;
            TuneAnalytics.Emit("lesson_complete",
                new LessonParams
                {
                    LessonId = ItemData.Id,
                    StepOrder = Steps.Count,
                });
            // setComplete makes LoadStep drop the step id and show the lesson's completion page.
            await LoadStep(null, setComplete: true);
        }

        async UniTask Advance()
        {
            ZContexts.Information(Log, "[STEP] advance {idx}++ ({id}) with {count} challenges",
                _curStepIdx, _curStep?.Id, _curStep?.Challenges.Count);

            //
            // choose round from the step
            //
            if (NextIsChallenge)
            {
                // Null means the chooser was abandoned; an empty array means there is nothing to
                // play, and the flow goes on to completion or the next step.
                var drawn = await PickChallenges();
                if (drawn == null)
                    return; // abandoned the chooser; keep the current step

                if (drawn.Length > 0)
                {
                    if (TryOpenReading(drawn))
                        return; // reading round: opened as its own page

                    ZContexts.Information(Log, "[CHALLENGE] challenges {id} ",
                        drawn);

                    // remember the step's stars before the round is played
                    _playStarsBefore = StepStars();
                    bool played;
                    try
                    {
                        // Rounds that are all reading already returned above, so only mixed rounds
                        // reach here, with their reading drills removed.
                        played = await _lessonsScreen.PlayChallenges(PianoChallenges(drawn));
                    }
                    finally
                    {
                        _playStarsBefore = null;
                    }

                    RenderData(); // redraw the step's star ribbon with the round just played

                    if (!played)
                        return;
                }
            }

            //
            // complete when finishing the step
            //
            if (IsCompletion)
            {
                await SetComplete();
                return;
            }

            //
            // otherwise move to the next step
            //
            var nextStepId = Steps[_curStepIdx + 1].Id;
            if (!await TrySaveStep(nextStepId))
                return;

            // The index moves only after the save succeeds, and saved: true stops LoadStep from
            // saving the same step a second time.
            _curStepIdx++;
            await LoadStep(nextStepId, saved: true);
        }

        async UniTask<LessonChallenge[]> PickChallenges()
        {
            if (_curStep == null)
                return System.Array.Empty<LessonChallenge>();

            // Zero or less means the step has no round that must be played.
            var required = StarRating.RequiredChallenges(_curStep);
            if (required <= 0)
                return System.Array.Empty<LessonChallenge>();

            // If the requirement is already met, playing again needs the user's consent; declining
            // returns empty, so Advance moves on.
            if (LessonPath.HasMetRequirement(_curStep, Progress))
            {
                var replay = await Tune.AppFlow.Popups.ShowYesNoPopupAsync("Play Again?",
                    "You've already completed this challenge. Do you want to play it again?");
                if (!replay)
                    return System.Array.Empty<LessonChallenge>();
            }

            // When fewer rounds are required than the step offers (for example 2 of 3), the user
            // picks them; _choosing stops RenderData from hiding the chooser meanwhile.
            if (required < _curStep.Challenges.Count)
            {
                _choosing = true;
                RenderData();

                var picks = await _lessonChallengeController.Choose(_curStep, Progress);

                _choosing = false;
                RenderData();

                return picks;
            }

            var missing = LessonPath.UnmetChallenges(_curStep, Progress);
            // Otherwise the unmet rounds are played, or every round when none are unmet, as in a
            // replay.
            return missing.Count > 0 ? missing.ToArray() : _curStep.Challenges.ToArray();
        }

        // When every drawn round is a reading drill, the first one's reading page is opened as a deep link.
        bool TryOpenReading(LessonChallenge[] challenges)
        {
            // A single piano round among them means the whole set is played in place.
            if (challenges.Any(c => !LessonSightReading.IsReading(c)))
                return false; // not a reading step: play in place

            // Only the first drawn challenge decides which reading page opens.
            var deepLink = TuneDeepLink.FromPath(Context, LessonSightReading.Path(challenges[0]));
            if (deepLink == null)
            {
                ZContexts.Warning(Log, "[CHALLENGE] reading round did not resolve {id}", challenges[0].Id);
                return true; // never strand the student on the current page
            }

            Navigator.OpenDeepLink(deepLink);
            return true;
        }

        // the rounds that are played on the piano
        static LessonChallenge[] PianoChallenges(LessonChallenge[] challenges)
            => challenges.Where(c => !LessonSightReading.IsReading(c)).ToArray();

        void OnClickNextBtn()
        {
            Advance().Forget();
        }

        /// <summary>
        /// Zero when there is no step or no progress record.
        /// </summary>
        int StepStars() => _curStep != null ? Progress?.GetStepStars(_curStep) ?? 0 : 0;

        /// <summary>
        /// Returns null for sessions that are not lesson rounds; otherwise returns a callback that
        /// the grader runs after the attempt, using values captured now.
        /// </summary>
        public Func<GradedAttempt, IZ.Core.Utils.ZTask<string>> CaptureAttemptCtaOutcome(
            UserScoreSession session)
        {
            var challengeId = session.LessonChallengeId;
            if (challengeId == null)
                return null; // not a lesson round

            var step = _curStep;
            var lesson = ItemData;
            var owner = Tune.Me.CurrentUser?.Id;
            // Consumes the stored value so a second capture falls back to the live star count.
            var starsBefore = _playStarsBefore ?? StepStars();
            _playStarsBefore = null;

            return async attempt =>
            {
                // The attempt counts only if the same user is still on the same lesson and step,
                // and the challenge belongs to that step.
                if (step == null || lesson == null || owner == null || 
                    Tune.Me.CurrentUser?.Id != owner ||
                    _curStep != step || ItemData != lesson || 
                    !step.Challenges.Any(c => c.Id == challengeId))
                {
                    return "owner_unavailable"; // owner/page changed
                }

                // Saving refreshes the user's progress record through UpdateUserData, so StepStars
                // reads the stars after the attempt.
                if (!await TrySaveStep(step.Id))
                {
                    return "owner_unavailable";
                }

                // The save awaited, so the user or page may have changed in the meantime; check
                // again.
                if (Tune.Me.CurrentUser?.Id != owner ||
                    _curStep != step || ItemData != lesson)
                {
                    return "owner_unavailable"; // owner changed after save
                }

                var challenge = step.Challenges.First(c => c.Id == challengeId);
                
                return OnChallengeFinished(starsBefore, attempt, challenge);
            };
        }

        string OnChallengeFinished(int starsBefore, GradedAttempt attempt, LessonChallenge challenge)
        {
            var stars = StepStars();
            // Given the stars before and after, level-up, and whether the skill reached the
            // passing level; a non-null result is returned and no step-complete event is sent.
            string copy = CtaAttemptOutcomes.LessonRefusal(starsBefore, attempt.IsLevelUp,
                attempt.Options.Skill >= challenge.PassingLevel, stars);
            if (copy != null) return copy;

            TuneAnalytics.Emit("lesson_step_complete",
                new LessonParams
                {
                    LessonId = ItemData.Id,
                    StepId = _curStep.Id,
                    StepOrder = _curStepIdx,
                    Stars = stars,
                });

            // Falls back to "owner_unavailable" when no analytics instance is current.
            return TuneAnalytics.Current?.CtaLessonStepCompletionOutcome(ItemData.Id)
                   ?? "owner_unavailable";
        }

        void UpdateUserData(TuneUser user, LessonProgress lp)
        {
            // Replaces any earlier record for this lesson, so the user keeps one entry per
            // LessonId.
            user.Lessons.RemoveAll((l) => l.LessonId == lp.LessonId);
            user.Lessons.Add(lp);

            // Completion follows the server's record, not local guesses.
            _isComplete = lp.IsComplete;
            RenderData();
        }

        async UniTask<bool> TrySaveStep(string stepId)
        {
            try
            {
                LessonProgress up = await Context.BeginRequest<LessonMutation>()
                    .SetLessonProgressStep(stepId).Execute();
                if (Tune.Me.CurrentUser != null)
                    UpdateUserData(Tune.Me.CurrentUser, up);
                return true;
            }
            catch (Exception ex)
            {
                // Callers stop on false, so local state is only advanced after a successful save.
                OnApiException(ex);
                return false;
            }
        }

        async UniTask<bool> TrySaveComplete()
        {
            try
            {
                LessonProgress up = await Context.BeginRequest<LessonMutation>()
                    .SetLessonComplete(ItemData.Id).Execute();

                if (Tune.Me.CurrentUser != null)
                    UpdateUserData(Tune.Me.CurrentUser, up);
                return true;
            }
            catch (Exception ex)
            {
                OnApiException(ex);
                return false;
            }
        }

        // IO Handlers    

        void RenderControls()
        {
            // Preview means a lesson is bound but no step is open and it is not complete.
            var isPreview = _curStep == null && !_isComplete;

            _nextBtn.text = NextIsChallenge ? "play!" : "next";
            _nextBtn.SetDisplayVisible(HasNext);
            _prevBtn.SetDisplayVisible(!_isComplete && ItemData != null && _curStepIdx >= 0);

            // the join/preview card must not sit on a complete lesson
            _joinBtn.SetDisplayVisible(isPreview);
            _lessonProgress.SetDisplayVisible(!_isComplete);
            _lessonStepActions.SetDisplayVisible(!isPreview && !_isComplete);

            _lessonControls.EnableInClassList("lesson-controls-preview", isPreview);

            // With no step, "Begin Lesson"; on a step with challenges, the play label; otherwise
            // "Continue Lesson".
            _primaryBtn.text = (_curStep == null ? "Begin Lesson" :
                NextIsChallenge ? "Play with Chordzy!" : "Continue Lesson").ToUpperInvariant();
            _primaryBtn.SetDisplayVisible(!isPreview && !_isComplete);
        }

        void RenderLessonProgress()
        {
            _lessonPathController.Lesson = ItemData;
            // The path shows no progress once the lesson is complete.
            _lessonPathController.ItemData = ItemData == null || _isComplete ? null :
                Tune.Me.CurrentUser?.Lessons.FirstOrDefault(l => l.LessonId == ItemData.Id);

            // The preview label appears when a step is open but the user has no progress record
            // for the lesson.
            _lessonPreviewLbl.SetDisplayVisible(_curStep != null && _lessonPathController.ItemData == null && !_isComplete);
        }

        public async UniTask LoadStep(string stepId, 
            bool firstLoad = false,
            bool setComplete = false,
            bool saved = false)
        {
            if (ItemData == null)
                return; // nothing to load

            // Other calls keep the current completion flag.
            if (firstLoad || setComplete)
                _isComplete = setComplete;

            if (setComplete)
                stepId = null;

            WebPageContent wp = ItemData.WebPageContent;

            if (stepId != null)
            {
                Steps = ItemData.Steps.ToList();
                Steps.Sort((a, b) => a.Order.CompareTo(b.Order));
                // -1 when the id is not among the lesson's steps, which falls back to preview
                // below.
                int stepIdx = Steps.FindIndex(s => s.Id == stepId);
                if (stepIdx >= 0)
                {
                    // A page load restores a saved position and an already-saved step needs no
                    // second save; a failed save aborts before any state changes.
                    if (!firstLoad && !saved && !await TrySaveStep(stepId))
                        return;

                    _curStepIdx = stepIdx;
                    _curStep = Steps[_curStepIdx];
                    wp = _curStep.WebPageContent;
                    ZContexts.Information(Log, "[STEP] loaded step# {idx} = {id}",
                        _curStepIdx, stepId);

                    // lesson_start fires only when the user navigates to the first step, not when
                    // a page load restores it.
                    if (!firstLoad && _curStepIdx == 0)
                    {
                        // first navigation step (not page load)
                        TuneAnalytics.Emit("lesson_start",
                            new LessonParams
                            {
                                LessonId = ItemData.Id,
                                StepId = stepId,
                                StepOrder = _curStepIdx,
                            });

                        TuneAnalytics.Current?.CtaLessonStarted(ItemData.Id);
                    }
                }
                else
                {
                    ZContexts.Warning(Log, "[STEP] could not find {val}; falling back on preview", stepId);
                    _curStep = null;
                }
            }
            else if (_isComplete)
            {
                _curStep = null;
                wp = ItemData.CompletePageContent;
            }
            else
            {
                _curStepIdx = -1;
                _curStep = null;
                ZContexts.Information(Log, "[STEP] no step selected for {stepId} - {page}", stepId, wp);
            }

            // Drawn before and after the page loads, so the controls match the new state while the
            // content is still loading.
            RenderData();
            await _webPageController.ShowWebPage(wp);
            RenderData();
        }

        public override void RenderData()
        {
            base.RenderData();

            // The chooser stays visible only while PickChallenges is waiting on it.
            if (!_choosing)
                _lessonChallengeController.IsVisible = false;

            // The completion view gets the join time and lesson, and is only switched on if it is
            // hidden.
            if (_isComplete && ItemData != null)
            {
                _lessonCompleteController.BeganAt = _beganAt;
                _lessonCompleteController.ItemData = ItemData;
                if (!_lessonCompleteController.IsVisible)
                    _lessonCompleteController.IsVisible = true;
                _webPageController.IsVisible = true;

                Steps = ItemData.Steps.ToList();
                Steps.Sort((a, b) => a.Order.CompareTo(b.Order));
            }
            else
            {
                _lessonCompleteController.IsVisible = false;

                if (ItemData != null)
                {
                    Steps = ItemData.Steps.ToList();
                    Steps.Sort((a, b) => a.Order.CompareTo(b.Order));
                    _webPageController.IsVisible = true;
                }
                else
                {
                    _webPageController.IsVisible = false;
                }
            }

            RenderControls();
            RenderLessonProgress();
        }

        /// <summary>
        /// Starts at construction and is reset on each join.
        /// </summary>
        DateTime _beganAt = DateTime.UtcNow;

        public override void Dispose()
        {
            // Detaches both handlers attached in the constructor before the base teardown.
            _lessonPathController.OnClickedLessonStep.RemoveListener(OnClickedLessonStep);
            _lessonControls.UnregisterCallback<GeometryChangedEvent>(OnControlsGeometry);
            base.Dispose();
        }
    }
}
