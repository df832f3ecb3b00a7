/*
 * Runs a multiple-choice onboarding quiz and then asks the server for a starting path, which it
 * shows. While _path is null, RenderData draws the current question, and Next moves forward until
 * the last question, where it calls Start. Start marks the controller busy and sends the answers,
 * the entry source and a request id. On success it stores _path and hands it to ShowPath, which
 * swaps the choices for result buttons. Each handler checks IsCurrent, so the controller stops
 * changing the UI once it is disposed or a different user is signed in. Focus requests wait in
 * _pendingFocus until the target button is laid out.
 */
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Engagement;
using Veldetro.Core.Lessons;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using UnityEngine.UIElements;
using Components.CardGrid;

namespace Pages.Home
{

    public class OnboardingController : TuneUiController
    {
        private readonly Label _progress;
        private readonly Label _question;
        private readonly Label _status;
        private readonly VisualElement _choices;
        private readonly VisualElement _result;
        private readonly Button _back;
        private readonly Button _next;
        private readonly Button _explore;
        /// <summary>
        /// One slot per question, indexed by question position. Start reads slot 0 as goal, 1 as
        /// level, 2 as interest and 3 as device.
        /// </summary>
        private readonly OnboardingAnswerChoice[] _answers = new OnboardingAnswerChoice[4];
        /// <summary>
        /// Captured once at construction; IsCurrent compares against it for the controller's whole
        /// lifetime.
        /// </summary>
        private readonly string _ownerUserId;
        /// <summary>
        /// Button waiting to be focused once it is attached, enabled and sized. It is cleared when
        /// focused, on keyboard navigation and on disposal.
        /// </summary>
        private Button _pendingFocus;
        private int _step;
        /// <summary>
        /// True while the path request is in flight. Buttons are disabled and clicks and navigation
        /// are ignored.
        /// </summary>
        private bool _busy;
        private bool _disposed;
        /// <summary>
        /// Request id sent with StartOnboarding. It is kept across retries with unchanged answers
        /// and reset to null whenever an answer is clicked.
        /// </summary>
        private string _startId;
        /// <summary>
        /// Non-null once the server returned a path. It switches RenderData and navigation from
        /// question mode to result mode.
        /// </summary>
        private OnboardingPath _path;
        private OnboardingSource _source;

        /// <summary>
        /// If no user is signed in at construction and none is signed in now, null equals null, so
        /// the controller still counts as current.
        /// </summary>
        private bool IsCurrent => !_disposed && _ownerUserId == Tune.Me.CurrentUser?.Id;

        public void SetEntrySource(OnboardingSource source)
        {
            // The source can only change before a request starts and before a path exists.
            // Non-intent sources become Home.
            if (IsCurrent && !_busy && _path == null)
            {
                _source = OnboardingPrompts.IsIntentSource(source)
                    ? source
                    : OnboardingSource.Home;
            }
        }

        public OnboardingController(IZContext context, VisualElement root,
            OnboardingSource source = OnboardingSource.Home) : base(context, root)
        {
            // Only Unknown maps to Home here, while SetEntrySource also replaces other non-intent
            // sources.
            _source = source == OnboardingSource.Unknown ? OnboardingSource.Home : source;
            _ownerUserId = Tune.Me.CurrentUser?.Id;
            Q<Label>("entry-title").text = "Start Learning Piano";
            Root.RegisterCallback<GeometryChangedEvent>(OnGeometry);
            Root.RegisterCallback<NavigationMoveEvent>(OnNavigationMove, TrickleDown.TrickleDown);
            _progress = Q<Label>("progress");
            _question = Q<Label>("question");
            _status = Q<Label>("status");
            _choices = Q<VisualElement>("choices");
            _result = Q<VisualElement>("result");
            _result.Clear();
            _back = Q<Button>("back");
            _next = Q<Button>("next");
            _explore = Q<Button>("explore");
            // ShowPath hides the choices and Next, so both start out visible here.
            VisualElements.SetDisplayVisible(_choices, true);
            VisualElements.SetDisplayVisible(_next, true);
            _status.text = "";
            // Each question starts with its first choice selected, so Start has an answer in every
            // slot even if the user only presses Next.
            for (var i = 0; i < _answers.Length; i++)
                _answers[i] = OnboardingQuestions.All[i].Choices[0];
            AddButtonCallback(_back, () => { if (!_busy && _step > 0) { _step--; RenderData(); } });
            AddButtonCallback(_next, () =>
            {
                if (_busy) return;
                // With four questions, Next moves from step 0 to 1, 2 and 3. On step 3 it calls
                // Start instead, which is also how a retry happens after a failure.
                if (_step < OnboardingQuestions.All.Count - 1) { _step++; RenderData(); }
                else Start().Forget();
            });
            AddButtonCallback(_explore, () => Tune.AppFlow.OpenLink(
                TuneDeepLink.FromPath(Context, "sheet-music")).Forget());
            RenderData();
        }

        private void OnGeometry(GeometryChangedEvent evt)
        {
            // The narrow class applies when the width is above 0 and below 720. A zero-width rect,
            // before layout, removes it. Each geometry change also retries any pending focus.
            Root.EnableInClassList("onboarding-narrow",
                evt.newRect.width > 0 && evt.newRect.width < 720);
            TryFocus();
        }

        private void FocusWhenVisible(Button button)
        {
            _pendingFocus = button;
            // The focus attempt runs on the next scheduler tick. If the button is not ready yet,
            // OnGeometry retries later.
            Root.schedule.Execute(TryFocus);
        }

        private void TryFocus()
        {
            // It returns early unless the button is attached to a panel, enabled in the hierarchy
            // and has positive size. _pendingFocus stays set so a later call can finish the job.
            if (!IsCurrent || _pendingFocus is { panel: not null, enabledInHierarchy: true } == false
                || _pendingFocus.worldBound.width <= 0 || _pendingFocus.worldBound.height <= 0) return;
            var b = _pendingFocus;
            _pendingFocus = null;
            FocusButton(b);
        }

        private static void FocusButton(Button button)
        {
            button.Focus();
            // Scrolls the nearest enclosing ScrollView so the newly focused button is in view.
            button.GetFirstAncestorOfType<ScrollView>()?.ScrollTo(button);
        }

        private void OnNavigationMove(NavigationMoveEvent evt)
        {
            // Only up and down are handled. Other directions, and all moves while busy, keep their
            // default behaviour.
            if (!IsCurrent || _busy || (evt.direction != NavigationMoveEvent.Direction.Up
                && evt.direction != NavigationMoveEvent.Direction.Down)) return;
            // Builds one ordered list of the question choices (or the result buttons once _path is
            // set), then Back, Next and Explore, keeping only enabled, displayed and laid-out
            // buttons.
            var buttons = (_path == null
                ? _choices.Query<Button>().ToList()
                : _result.Query<Button>().ToList())
                .Concat(new[] { _back, _next, _explore })
                .Where(button => button.enabledInHierarchy && button.resolvedStyle.display != DisplayStyle.None
                    && button.worldBound.width > 0 && button.worldBound.height > 0).ToList();
            var current = buttons.FindIndex(button => button == Root.panel?.focusController.focusedElement);
            // If focus is on index 2 of five buttons, Down moves to 3 and Up moves to 1. If focus
            // is outside the list, either direction goes to index 0. Past either end the event is
            // left unhandled.
            var next = current < 0 ? 0 : current + (evt.direction == NavigationMoveEvent.Direction.Down ? 1 : -1);
            if (next < 0 || next >= buttons.Count) return;
            _pendingFocus = null;
            FocusButton(buttons[next]);
            evt.StopPropagation();
            // Both calls keep the panel's own focus navigation from moving focus a second time.
            Root.panel?.focusController.IgnoreEvent(evt);
        }

        private void RenderSelection()
        {
            if (!IsCurrent) return;
            var question = OnboardingQuestions.All[_step];
            var buttons = _choices.Query<Button>().ToList();
            for (var i = 0; i < buttons.Count; i++)
            {
                // Selection is compared by reference against the choice object stored in _answers.
                // It relies on button i having been built from choice i by RenderData.
                var selected = ReferenceEquals(_answers[_step], question.Choices[i]);
                buttons[i].EnableInClassList("selected", selected);
                buttons[i].tooltip = question.Choices[i].Label + (selected ? ", selected" : "");
            }
        }

        public override void RenderData()
        {
            if (!IsCurrent) return;
            base.RenderData();
            // In result mode this only restores focus when nothing inside Root has it, because
            // ShowPath builds the result content once.
            if (_path != null)
            {
                if (Root.panel?.focusController.focusedElement is not VisualElement focused
                    || !Root.Contains(focused))
                    FocusWhenVisible(_result.Query<Button>().First());
                return;
            }
            Root.EnableInClassList("onboarding-ready", false);
            var q = OnboardingQuestions.All[_step];
            _progress.text = $"Question {_step + 1} of {OnboardingQuestions.All.Count}";
            _question.text = q.Prompt;
            // Progress keys up to and including the current step are marked complete. On step 1,
            // key0 and key1 are complete.
            for (var i = 0; i < OnboardingQuestions.All.Count; i++)
                Q<VisualElement>("key" + i).EnableInClassList("complete", i <= _step);
            // Choice buttons are rebuilt on every render, and each click handler captures its own
            // answer object.
            _choices.Clear();
            for (var i = 0; i < q.Choices.Count; i++)
            {
                var answer = q.Choices[i];
                var button = new Button { name = "choice-" + i, text = answer.Label };
                button.AddToClassList("onboarding-choice");
                button.AddToClassList("btnTxt");
                button.SetEnabled(!_busy);
                button.clicked += () =>
                {
                    if (!IsCurrent || _busy) return;
                    _answers[_step] = answer;
                    // Changing an answer drops the request id, so the next Start generates a new
                    // one.
                    _startId = null;
                    RenderSelection();
                };
                _choices.Add(button);
            }
            RenderSelection();
            // Finds the stored answer among this question's choices and focuses its button, unless
            // a request is running.
            var selectedIndex = q.Choices.ToList().IndexOf(_answers[_step]);
            if (selectedIndex >= 0 && !_busy)
                FocusWhenVisible(_choices.Query<Button>().AtIndex(selectedIndex));
            VisualElements.SetDisplayVisible(_back, _step > 0);
            _back.SetEnabled(!_busy);
            _next.text = _busy ? "Building your path…" : _step == 3 ? "Build My Path" : "Continue";
            _next.SetEnabled(!_busy);
            VisualElements.SetDisplayVisible(_result, false);
        }

        private async UniTask Start()
        {
            if (!IsCurrent) return;
            // Busy is set before RenderData so the rerender disables the buttons and shows the
            // busy label on Next.
            _busy = true;
            _status.text = "Finding a starting point for you…";
            // Two GUIDs in "N" format are joined into a 64-character hex id. ??= keeps the
            // existing id on a retry.
            _startId ??= System.Guid.NewGuid().ToString("N") + System.Guid.NewGuid().ToString("N");
            RenderData();
            try
            {
                // The argument order differs from the slot order: device comes from slot 3 and is
                // passed before interest from slot 2.
                var path = await Context.BeginRequest<EngagementMutation>().StartOnboarding(
                    _answers[0].Goal.Value,
                    _answers[1].Level.Value,
                    _answers[3].StoredDevice.Value,
                    _answers[2].Interest.Value,
                    _source,
                    Tune.Events.SessionId,
                    _startId).Execute();
                // If the user changed or the controller was disposed during the await, the result
                // is dropped. The finally block still clears _busy.
                if (!IsCurrent) return;
                _path = path;
                var o = path.Onboarding;
                ZContexts.Information(Log, "[ONBOARDING] saved {goal} {level} {device} {interest} {source} session={session}",
                    o.Goal, o.Level, o.Device, o.Interest, o.Source, o.AnalyticsSessionId);
                TuneAnalytics.Emit("tutorial_begin", OnboardingParams.For(path.Onboarding));
                Tune.RefreshSession().Forget();
                await ShowPath(path);
            }
            catch (System.Exception e)
            {
                // After disposal nothing is touched. Otherwise the status shows a retry hint, and
                // the finally block rerenders the last question so Next reads "Build My Path"
                // again.
                if (_disposed) return;
                _status.text = "We couldn’t build your path. Choose Build My Path to retry.";
                ZContexts.Warning(Log, e, "[ONBOARDING] path request failed");
            }
            finally
            {
                _busy = false;
                // Question mode is redrawn only when no path was stored, because ShowPath owns the
                // UI once _path is set.
                if (!_disposed && _path == null) RenderData();
            }
        }

        private async UniTask ShowPath(OnboardingPath path)
        {
            if (!IsCurrent) return;
            VisualElements.SetDisplayVisible(_choices, false);
            VisualElements.SetDisplayVisible(_back, false);
            VisualElements.SetDisplayVisible(_next, false);
            _result.Clear();
            VisualElements.SetDisplayVisible(_result, true);
            // The preview is fetched only for a non-blank LessonId. A failed fetch adds a notice,
            // and the step buttons below are still built.
            if (!string.IsNullOrWhiteSpace(path.LessonId))
            {
                try
                {
                    var lesson = await Context.BeginRequest<LessonQuery>().GetLesson(path.LessonId).Execute("Lite");
                    if (!IsCurrent) return;
                    var card = AddController(new CardItemController<Lesson>(Context, lesson, item =>
                        Tune.AppFlow.OpenLink(TuneDeepLink.FromPath(Context, item.GetPath())).Forget()));
                    _result.Add(card.Root);
                    card.RenderData();
                }
                catch (System.Exception e)
                {
                    ZContexts.Warning(Log, e, "[ONBOARDING] lesson preview unavailable");
                    _result.Add(new Label("The lesson preview is unavailable. You can still open your starting point."));
                }
            }
            for (var i = 0; i < path.Steps.Count; i++)
            {
                var destination = path.Steps[i];
                var button = new Button { name = "destination-" + i,
                    text = path.LessonId != null && ReferenceEquals(destination, path.Steps.FirstOrDefault())
                        ? "Start Lesson"
                        : destination.Title };
                button.AddToClassList("btnTxt");
                // The first step gets the primary style and the rest are styled as alternatives.
                button.AddToClassList(i == 0 ? "primaryMedBk" : "onboarding-alternative");
                AddButtonCallback(button, () => Tune.AppFlow.OpenLink(
                    TuneDeepLink.FromPath(Context, destination.Path)).Forget());
                _result.Add(button);
                if (!string.IsNullOrWhiteSpace(destination.Reason))
                    _result.Add(new Label(destination.Reason));
            }
            // These three library links are always added after the steps, each opening its name as
            // a deep-link path.
            foreach (var destination in new[] { "sheet-music", "exercises", "tools" })
            {
                var button = new Button { name = "explore-" + destination,
                    text = destination == "sheet-music" ? "Sheet Music"
                        : destination == "exercises" ? "Exercises" : "Tools" };
                button.AddToClassList("btnTxt");
                AddButtonCallback(button, () => Tune.AppFlow.OpenLink(
                    TuneDeepLink.FromPath(Context, destination)).Forget());
                _result.Add(button);
            }
            Root.EnableInClassList("onboarding-ready", path.Steps.Count > 0);
            _question.text = "Your first piano session";
            _progress.text = "Ready to play";
            // With no steps the status points to the library. Otherwise it shows Tomorrow, with a
            // generic prompt when Tomorrow is null.
            _status.text = path.Steps.Count == 0
                ? "We couldn’t find a released starting point for these answers. You can explore the library below."
                : path.Tomorrow ?? "Choose a starting point below.";
            if (path.Steps.Count > 0)
                TuneAnalytics.Emit("onboarding_recommendation", OnboardingParams.For(path.Onboarding));
            // Focuses the first button in the result area once it has been laid out.
            FocusWhenVisible(_result.Query<Button>().First());
        }

        public override void Dispose()
        {
            // _disposed is set first so in-flight awaits and scheduled TryFocus calls see
            // IsCurrent as false.
            _disposed = true;
            Root.UnregisterCallback<GeometryChangedEvent>(OnGeometry);
            Root.UnregisterCallback<NavigationMoveEvent>(OnNavigationMove, TrickleDown.TrickleDown);
            _pendingFocus = null;
            base.Dispose();
        }
    }
}
