/*
 * Shows the result of the last graded practice attempt and sets up the next attempt. LoadPrompt
 * stores the next attempt in _currentAttempt and builds its skill/speed selector, progress bar and
 * metronome count-in. ShowPrompt then sets the Grader, renders both sections, starts the animated
 * result reveal with note sounds and a recommendation panel, and waits. The wait ends when the
 * prompt is hidden or the virtual keyboard reports that the next prompt was passed. Update
 * advances the reveal each frame. HidePrompt, Dispose and OnDisable cancel the result sounds and
 * remove the recommendation panel.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Audio.Synths;
using Components.Skills;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Lib.Behaviours;
using Lib.UI;
using Pages.Skills;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Engagement;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Grading.Prompts;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Lessons;
using Veldetro.Core.Recording.KeyLights;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Sounds.Backing;
using Veldetro.Core.Sounds.Metronome;
using Veldetro.Core.Time;
using Veldetro.Core.Users;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Play.Prompts
{
    public partial class BeginPlayPrompt : TuneUiBehaviour, IPlayPrompt
    {

        /// <summary>
        /// Grader is only assigned in ShowPrompt, so until then RenderData returns right after the
        /// base call.
        /// </summary>
        public override bool IsReady => base.IsReady && Grader != null;

        public string ScreenName => "Begin Play";
        
        /// <summary>
        /// Assigned on each ShowPrompt and read again when the skill or speed changes, to rebuild
        /// the progress bar.
        /// </summary>
        public Grader Grader { get; private set; }
        
        /// <summary>User chose to leave the practice loop.</summary>
        public bool Leaving { get; private set; }
        
        private VisualElement _skill;
        private Label _outcomeTitle;
        private Label _outcomeStars;
        private Label _scoreHeadline;
        private Label _skillLine;
        private Label _dimensions;
        private Label _counts;
        private Label _pointsLine;
        private VisualElement _actions;
        private Button _continueBtn;
        private Button _returnBtn;
        private VisualElement _skillLevel;
        private Label _subtitle;
        private VisualElement _last;
        private AttemptScoreController _lastAttemptScoreController;
        private VisualElement _next;
        private Label _nextHeader;
        private ScorePartProgressBarController _skillBar;
        private SkillLevelSelector _skillLevelSelector;
        /// <summary>
        /// The attempt that will be played next. It is set by LoadPrompt and then changed in place
        /// by the skill/speed selector, LoadMetronome and the practice options popup.
        /// </summary>
        private GradedAttempt _currentAttempt;
        private AttemptResultController _result;
        /// <summary>
        /// The attempt whose result is being revealed. Update only ticks the result controller
        /// while this is non-null. HidePrompt, OnDisable and the no-result branch of ShowPrompt
        /// clear it.
        /// </summary>
        private GradedAttempt _revealedAttempt;
        /// <summary>
        /// ShowPrompt replaces this token source each time, and it is set to null when the prompt
        /// hides. The note callback built in InflateUI plays nothing while it is null or cancelled.
        /// </summary>
        private CancellationTokenSource _resultSounds;
        private NextUpController _recommendation;
        /// <summary>
        /// Fetched through AttemptRecommendationClient.For(Tune) on every access rather than stored
        /// in a field.
        /// </summary>
        private AttemptRecommendationClient Recommendation => AttemptRecommendationClient.For(Tune);
        private Button _metronomeOptions;
        private Button _keyLightsOff;
        
        /// <summary>
        /// Returns true only when the attempt is neither a drill-down nor a resumed drill-down, as
        /// the final line computes.
        /// </summary>
        public async UniTask<bool> LoadPrompt(Grader grader, GradedAttempt attempt)
        {
            HideOnboardingResult();
            await Activate(false);
            
            _currentAttempt = attempt;
            // For lesson challenges, the challenge's passing level is copied onto the attempt as
            // its feedback passing level.
            if (grader.Trainer is LessonChallengeTrainer lessonChallengeTrainer) {
                attempt.FeedbackPassingLevel = lessonChallengeTrainer.Challenge.PassingLevel;
            }
            
            LoadProgressBar(grader, attempt);
            // The previous selector is disposed before a new one is built for this attempt, so
            // each load leaves exactly one selector in place.
            _skillLevelSelector?.Dispose();
            // The tempo at the attempt's first beat becomes the selector's bpm, cast to ushort.
            var tempo = BeatToTime.GetTempoAtBeatNumber(grader.ScorePart, attempt.BeatRange.BeatNumber);
            _skillLevelSelector = new SkillLevelSelector(Context, this.Q<VisualElement>("skillLevel"), attempt.Options.Skill, (ushort)tempo.Bpm, grader.ScorePart.IntroLevels);
            _skillLevelSelector.OnSkillSpeedChange.AddListener(OnChangedSkillSpeed);
            
            LoadMetronome(attempt);

            // The attempt is a plain attempt only if it has no DrillDown and is not resuming one.
            return attempt.DrillDown == null && !attempt.Options.IsDrillDownResume;
        }

        private void LoadMetronome(GradedAttempt attempt)
        {
            var metronome = ReadMetronome();
            // With WaitForMe there is no count-in, so the bar count is 0. Otherwise the bar count
            // comes from the saved metronome preference through MetronomeCountIn.Bars.
            attempt.Options.CountInBars = attempt.Options.WaitForMe ? 0 : MetronomeCountIn.Bars(metronome.CountInBars);
            // The Practice options button is hidden under WaitForMe. Its click handler also
            // returns early in that case.
            VisualElements.SetDisplayVisible(_metronomeOptions, !attempt.Options.WaitForMe);
        }

        private MetronomeSettings ReadMetronome() => Tune.Me.Prefs.Metronome;

        private void LoadProgressBar(Grader grader, GradedAttempt attempt)
        {
            _skillBar?.Dispose();
            _skillBar = new ScorePartProgressBarController(grader.Trainer.CreateSkillMap(), attempt, _skill);
        }

        /// <summary>
        /// Applies the skill level, then re-derives the count-in and progress bar and re-renders. A
        /// speed of 0 is ignored for improv attempts, so they keep their previous speed. A
        /// non-improv attempt takes any speed, 0 included.
        /// </summary>
        private void OnChangedSkillSpeed(SkillLevel skillLevel, int speed)
        {
            _currentAttempt.Options.WithSkillLevel(skillLevel);
            if (speed > 0 || !_currentAttempt.Options.IsImprov)
            {
                _currentAttempt.Options.Speed = speed;
            }
            LoadMetronome(_currentAttempt);
            LoadProgressBar(Grader, _currentAttempt);
            RenderData();
        }

        protected override void RenderData()
        {
            base.RenderData();
            if (!IsReady)
                return;

            // Any existing element named backingDefaults is removed before backing controls are
            // added again. Each render therefore rebuilds them against the current attempt instead
            // of adding to them.
            _next.Q("backingDefaults")?.RemoveFromHierarchy();
            if (_currentAttempt != null)
                _next.Add(BackingControls.Create(Context, _currentAttempt, true, UpdateImprovHeader));

            var nextAttempt = _currentAttempt;
            var lastAttempt = Grader?.LastAttempt;
            if (nextAttempt != null)
            {
                // The prefix depends on whether the last attempt was a repeat. UpdateImprovHeader
                // then overwrites the whole header for improv attempts.
                _nextHeader.text = (lastAttempt?.IsRepeat == true ? "Re-Play: " : "Next Up: ") + nextAttempt.AttemptText;
                UpdateImprovHeader();
                _subtitle.text = nextAttempt.SubHeadingText;
                _next.visible = true;
            }
            else
            {
                _next.visible = false;
            }

            var isLesson = Grader?.Trainer is LessonChallengeTrainer;
            VisualElements.SetDisplayVisible(_skill, isLesson);
            // The skill level row is shown for lesson challenges and for improv attempts. The
            // skill progress bar is shown only for lessons.
            VisualElements.SetDisplayVisible(_skillLevel, isLesson || (nextAttempt?.Options.IsImprov ?? false));
            // The result section needs a last attempt and a next attempt that is not a drill-down.
            // If there is no next attempt, the null-conditional yields null, so the section still
            // shows.
            if (lastAttempt != null && nextAttempt?.Options.DrillDownAttempt == null)
            {
                var leveledUp = lastAttempt.IsLevelUp;
                var newStar = isLesson && NewerLessonStar(lastAttempt);
                // All outcome copy lives in one place (PracticeResultText) so Play Again
                // and Return to Lesson can never disagree.
                var copy = PracticeResultText.Describe(lastAttempt, leveledUp, lastAttempt.IsLevelDown, newStar, isLesson);
                _scoreHeadline.text = copy.Headline;
                if (copy.Celebrate) _scoreHeadline.AddToClassList("celebrate");
                else _scoreHeadline.RemoveFromClassList("celebrate");
                _outcomeTitle.text = copy.Outcome;
                _skillLine.text = copy.SkillLine;
                _dimensions.text = copy.Dimensions;
                _counts.text = copy.Counts;
                // A null PointsLine both empties the label and hides it.
                _pointsLine.text = copy.PointsLine ?? "";
                VisualElements.SetDisplayVisible(_pointsLine, copy.PointsLine != null);
                _continueBtn.text = copy.ContinueLabel;
                _returnBtn.text = copy.ReturnLabel;
                _lastAttemptScoreController.ItemData = lastAttempt;
                _outcomeStars.text = OutcomeStarsText(lastAttempt);
                _last.visible = true;
                VisualElements.SetDisplayVisible(_actions, true);
            }
            else
            {
                // With nothing to report, every outcome field is blanked and the celebrate class
                // is removed. This keeps text from an earlier attempt from staying on screen.
                _scoreHeadline.text = "";
                _scoreHeadline.RemoveFromClassList("celebrate");
                _outcomeTitle.text = "";
                _skillLine.text = "";
                _dimensions.text = "";
                _counts.text = "";
                _pointsLine.text = "";
                VisualElements.SetDisplayVisible(_pointsLine, false);
                _outcomeStars.text = "";
                _last.visible = false;
                VisualElements.SetDisplayVisible(_actions, false);
            }
        }

        /// <summary>
        /// Falls back to the attempt text when the expected part has no score. Otherwise it joins
        /// title and subtitle. For example, Title "Blues" with Subtitle "in F" gives "Blues in F",
        /// and a blank subtitle gives just "Blues".
        /// </summary>
        private static string ImprovTitle(GradedAttempt attempt)
        {
            var score = attempt.ExpectedScorePart.Score;
            if (score == null)
                return attempt.AttemptText;
            if (!string.IsNullOrWhiteSpace(score.Subtitle))
                return $"{score.Title} {score.Subtitle}";
            return score.Title;
        }

        /// <summary>
        /// Runs only for improv attempts. The backing style name is appended after " · " when the
        /// saved style id resolves, and left off when it does not.
        /// </summary>
        private void UpdateImprovHeader()
        {
            if (_currentAttempt?.Options.IsImprov != true)
                return;
            var backing = BackingStyles.ById(Tune.Me.Prefs.Backing.StyleId);
            _nextHeader.text = $"Improvise over {ImprovTitle(_currentAttempt)}{(backing != null ? $" · {backing.Name}" : "")}";
        }

        /// <summary>
        /// Ends the result reveal and shows the next section. Passing the keyboard's next prompt
        /// ends the wait at the end of ShowPrompt, which then hides the prompt.
        /// </summary>
        private void OnContinue()
        {
            HideOnboardingResult();
            _result.Finish();
            VisualElements.SetDisplayVisible(_next, true);
            Tune.AppFlow.VirtualKeyboard.PassNextPrompt();
        }

        /// <summary>
        /// Sets Leaving before hiding so callers can tell this apart from continuing. A lesson
        /// challenge with LessonId "abc" links to "lessons/abc". With no lesson id the path is
        /// empty. If no deep link results, the home page opens.
        /// </summary>
        private void OnReturn()
        {
            Leaving = true;
            HidePrompt();
            var lessonChallengeTrainer = Grader?.Trainer as LessonChallengeTrainer;
            var lessonId = lessonChallengeTrainer?.Challenge.LessonId;
            var returnTo = string.IsNullOrEmpty(lessonId) ? string.Empty : $"lessons/{lessonId}";
            var link = TuneDeepLink.FromPath(Context, returnTo);
            if (link != null)
                Navigator.AppFlow.OpenLink(link).Forget();
            else
                Navigator.OpenPage<HomePage>();
        }

        /// <summary>True when this try set a first or new best-star level for the lesson.</summary>
        private bool NewerLessonStar(GradedAttempt lastAttempt)
        {
            // Only a level-up in a lesson challenge can earn a new star.
            if (Grader?.Trainer is not LessonChallengeTrainer trainer || !lastAttempt.IsLevelUp)
                return false;
            var challenge = trainer.Challenge;
            var stars = lastAttempt.Stars;
            var progress = Tune.Me.CurrentUser?.Lessons.FirstOrDefault(l => l.LessonId == challenge.LessonId);
            var progressChallenge = progress?.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
            // The prior rating comes from the best cleared level in the user's saved progress.
            // With no progress record, null is passed.
            var prior = StarRating.Stars(challenge.PassingLevel,
                progressChallenge?.BestClearedLevel());
            return stars > prior;
        }

        private string OutcomeStarsText(GradedAttempt lastAttempt)
        {
            // Non-lesson attempts show no star line.
            if (Grader?.Trainer is not LessonChallengeTrainer trainer)
                return "";
            var challenge = trainer.Challenge;
            var stars = lastAttempt.Stars;
            var progress = Tune.Me.CurrentUser?.Lessons.FirstOrDefault(l => l.LessonId == challenge.LessonId);
            var progressChallenge = progress?.Challenges.FirstOrDefault(c => c.ChallengeId == challenge.Id);
            // Best is the larger of the saved rating and this try. For example, a saved 1 with
            // this try at 2 gives best 2 and the text "This try: 2 stars · best: 2".
            var best = StarRating.Stars(challenge.PassingLevel,
                progressChallenge?.BestClearedLevel());
            if (stars > best)
                best = stars;
            // When the challenge belongs to a lesson step with challenges and the user has
            // progress, the star count for the whole step is shown instead.
            if (challenge.LessonStep is { Challenges: { Count: > 0 } } step && progress != null)
                return $"This Try: {stars} · Step Best: {progress.GetStepStars(step)} stars";
            // A try with zero stars shows only the best, with singular "star" when best is 1.
            if (stars <= 0)
                return $"Best: {best} star{(best == 1 ? "" : "s")}";
            return $"This try: {stars} star{(stars == 1 ? "" : "s")} · best: {best}";
        }

        protected override void InflateUI()
        {
            _outcomeTitle = this.Q<Label>("outcomeTitle");
            _outcomeStars = this.Q<Label>("outcomeStars");
            _scoreHeadline = this.Q<Label>("scoreHeadline");
            _skillLine = this.Q<Label>("skillLine");
            _dimensions = this.Q<Label>("dimensions");
            _counts = this.Q<Label>("counts");
            _pointsLine = this.Q<Label>("pointsLine");
            // The result controller calls back with a pitch and volume for each note, and each
            // note plays for 120 ms. The callback does nothing once the sound token is null or
            // cancelled, so notes stop as soon as the prompt hides.
            _result = new AttemptResultController(
                this.Q<VisualElement>("attemptResult"),
                _scoreHeadline,
                (pitch, volume) =>
                {
                    if (_resultSounds == null || _resultSounds.IsCancellationRequested)
                        return;
                    var prompt = Tune.AudioVideo.Prompt;
                    if (prompt == null)
                        return;
                    prompt.PlayMidiAsync(pitch, TimeSpan.FromMilliseconds(120), volume, _resultSounds.Token).Forget();
                });
            _actions = this.Q<VisualElement>("actions");
            _continueBtn = this.Q<Button>("continueBtn");
            _returnBtn = this.Q<Button>("returnBtn");
            AddButtonCallback(_continueBtn, OnContinue);
            AddButtonCallback(_returnBtn, OnReturn);
            _last = this.Q<VisualElement>("last");
            _lastAttemptScoreController = new AttemptScoreController(Context, this.Q("lastAttemptScore"));
            _next = this.Q<VisualElement>("next");
            _nextHeader = this.Q<Label>("nextText");
            _subtitle = this.Q<Label>("subtitle");
            _skill = this.Q<VisualElement>("skill");
            _skillLevel = this.Q<VisualElement>("skillLevel");
            // The Practice options button is built in code, not queried from the layout, and is
            // appended to the next section. LoadMetronome sets whether it is visible.
            _metronomeOptions = new Button { name = "practiceOptions", text = "Practice options" };
            _metronomeOptions.AddToClassList("marginTopMd");
            AddButtonCallback(_metronomeOptions, () =>
            {
                if (_currentAttempt == null) return;
                if (_currentAttempt.Options.WaitForMe) return;
                Tune.AppFlow.Popups.ShowPopup("Practice options", MetronomeOptions(Context, _currentAttempt));
            });
            _next.Add(_metronomeOptions);

            // Turns key lights off in the saved prefs and hides itself. ShowPrompt shows it again
            // only while key lights are on.
            _keyLightsOff = new Button { name = "keyLightsOff", text = "Key lights off" };
            _keyLightsOff.AddToClassList("marginTopMd");
            AddButtonCallback(_keyLightsOff, () =>
            {
                Tune.Me.Prefs.KeyLights = KeyLightSettings.Off();
                _keyLightsOff.style.display = DisplayStyle.None;
            });
            _next.Add(_keyLightsOff);
        }
        
        public static TuneUiController MetronomeOptions(IZContext context, GradedAttempt attempt)
        {
            return new PlayMetronomeOptions(context, attempt);
        }

        private sealed partial class PlayMetronomeOptions : TuneUiController
        {
            private GradedAttempt _attempt;
            private MetronomeSettings _settings;
            private Slider _volume;
            private DropdownField _subdivision;
            private SliderInt _step;
            private SliderInt _bars;
            private DropdownField _count;

            /// <summary>
            /// Normalizes and saves the settings, notifies listeners, and logs the change receipt.
            /// It then copies the count-in onto the attempt and enables only the controls whose
            /// feature is turned on.
            /// </summary>
            private void ApplySettings()
            {
                _settings.Normalized();
                Tune.Me.Prefs.Metronome = _settings;
                _settings.EmitChange();
                ZContexts.Information(Log, "{receipt:l}", new object[] { _settings.ChangeReceipt() });
                _attempt.Options.CountInBars = _settings.CountInBars;
                _volume.SetEnabled(_settings.Enabled);
                _subdivision.SetEnabled(_settings.Enabled);
                _step.SetEnabled(_settings.TrainerEnabled);
                _bars.SetEnabled(_settings.TrainerEnabled);
            }

            private void OnEnabledChanged(ChangeEvent<bool> e)
            {
                _settings.Enabled = e.newValue;
                ApplySettings();
            }

            private void OnVolumeChanged(ChangeEvent<float> e)
            {
                // The slider value is divided by 100, so 75 is stored as 0.75.
                _settings.Volume = e.newValue / 100d;
                ApplySettings();
            }

            private void OnCountChanged(ChangeEvent<string> e)
            {
                // The count-in is the position of the chosen label in the choices list. A label
                // that is not in the list gives -1.
                _settings.CountInBars = _count.choices.IndexOf(e.newValue);
                ApplySettings();
            }

            private void OnSubdivisionChanged(ChangeEvent<string> e)
            {
                // The subdivision is read from the list position, so the choices must be in the
                // same order as the MetronomeSubdivision values.
                _settings.Subdivision = (MetronomeSubdivision)_subdivision.choices.IndexOf(e.newValue);
                ApplySettings();
            }

            private void OnTrainerEnabledChanged(ChangeEvent<bool> e)
            {
                _settings.TrainerEnabled = e.newValue;
                ApplySettings();
            }

            private void OnTrainerStepChanged(ChangeEvent<int> e)
            {
                _settings.TrainerStep = e.newValue;
                ApplySettings();
            }

            private void OnTrainerBarsChanged(ChangeEvent<int> e)
            {
                _settings.TrainerBars = e.newValue;
                ApplySettings();
            }
        }

        /// <summary>
        /// The Grader must be set before RenderData, because IsReady depends on it. The previous
        /// sound token is cancelled and disposed before a new one is made, so no earlier note keeps
        /// playing.
        /// </summary>
        public async Task ShowPrompt(Grader grader)
        {
            HideOnboardingResult();
            Leaving = false;
            Grader = grader;
            gameObject.SetActive(true);
            IsHidden = false;
            _keyLightsOff.style.display = Tune.Me.Prefs.KeyLights.IsOn ? DisplayStyle.Flex : DisplayStyle.None;
            RenderData();
            _resultSounds?.Cancel();
            _resultSounds?.Dispose();
            _resultSounds = new CancellationTokenSource();
            var lastAttempt = grader.LastAttempt;
            // The result is revealed when there is a last attempt and the next attempt is not a
            // drill-down. With no next attempt at all, the result is also revealed.
            if (lastAttempt != null && (_currentAttempt == null || !_currentAttempt.Options.DrillDownAttempt.HasValue))
            {
                _recommendation?.Dispose();
                // The previous recommendation panel is disposed and detached before a new one is
                // added, so only one panel is ever in the next section.
                _recommendation?.Root.RemoveFromHierarchy();
                _recommendation = new NextUpController(Context, Recommendation);
                _recommendation.OnOpened = OnReturnFromRecommendation;
                _next.Add(_recommendation.Root);
                Recommendation.Load(lastAttempt.Id).Forget();
                _revealedAttempt = lastAttempt;
                // The callback passed to Show finishes the reveal, shows the next section and
                // rebuilds the progress bar. It shows the 1-based bar number, so MeasureStart 0
                // reads "Practice bar 1", and relabels the button "Play Again".
                _result.Show(lastAttempt, _currentAttempt, () =>
                {
                    _result.Finish();
                    VisualElements.SetDisplayVisible(_next, true);
                    LoadProgressBar(grader, _currentAttempt);
                    _nextHeader.text = $"Practice bar {_currentAttempt.Options.MeasureStart + 1}";
                    _continueBtn.text = "Play Again";
                });
                _continueBtn.text = lastAttempt.IsRepeat ? "Play Again" : $"Next Up: {_currentAttempt?.AttemptText}";
                // Results stay until Play Again, Return to Lesson, or navigation away.
                VisualElements.SetDisplayVisible(_next, false);
                Context.Analytics?.ScreenView("Attempt Result", GetType().Name);
            }
            else
            {
                _revealedAttempt = null;
                _result.Hide();
                VisualElements.SetDisplayVisible(_next, true);
            }
            Tune.AppFlow.VirtualKeyboard.ShowNextPrompt().Forget();
            // The wait ends when IsHidden is set by HidePrompt, through OnReturn or opening a
            // recommendation, or when OnContinue passes the keyboard prompt. In either case
            // HidePrompt then runs.
            await UniTask.WaitUntil(() => IsHidden || Tune.AppFlow.VirtualKeyboard.NextPromptPassed).AsTask();
            HidePrompt();
        }

        /// <summary>
        /// Setting IsHidden here is what releases the wait in ShowPrompt.
        /// </summary>
        public void HidePrompt()
        {
            HideOnboardingResult();
            StopRecommendations();
            _resultSounds?.Cancel();
            _resultSounds?.Dispose();
            _resultSounds = null;
            _result.Hide();
            _revealedAttempt = null;
            IsHidden = true;

            Tune.AppFlow.VirtualKeyboard.Close();
        }

        protected override void Update()
        {
            base.Update();
            // Ticking uses unscaled time, so the reveal runs at the same pace whatever the time
            // scale is. Once the reveal is complete, the next section is shown.
            if (IsHidden || !IsInflated || _revealedAttempt == null)
                return;
            _result.Tick(UnityEngine.Time.unscaledDeltaTime);
            if (_result.Complete)
                VisualElements.SetDisplayVisible(_next, true);
            UpdateOnboardingResult();
        }

        public override void Dispose()
        {
            HideOnboardingResult();
            StopRecommendations();
            _resultSounds?.Cancel();
            _resultSounds?.Dispose();
            _resultSounds = null;
            base.Dispose();
        }

        /// <summary>
        /// Does the same teardown as Dispose and also clears the revealed attempt, so Update stops
        /// ticking if the object is enabled again.
        /// </summary>
        protected override void OnDisable()
        {
            HideOnboardingResult();
            StopRecommendations();
            _resultSounds?.Cancel();
            _resultSounds?.Dispose();
            _resultSounds = null;
            _revealedAttempt = null;
            base.OnDisable();
        }

        /// <summary>Cancels on-demand lesson outcome loads when leaving results.</summary>
        private void StopRecommendations()
        {
            // The client is closed before the panel is disposed and detached, and the field is
            // nulled so a later ShowPrompt starts fresh.
            Recommendation.Close();
            _recommendation?.Dispose();
            _recommendation?.Root.RemoveFromHierarchy();
            _recommendation = null;
        }

        /// <summary>
        /// Opening a recommendation counts as leaving the practice loop, the same as Return.
        /// </summary>
        private void OnReturnFromRecommendation()
        {
            Leaving = true;
            HidePrompt();
        }

        private void UpdateOnboardingResult()
        {
        }

        public void OnAttemptAccepted(Grader grader, GradingResult result)
        {
        }

        private void HideOnboardingResult()
        {
        }
    }
}
