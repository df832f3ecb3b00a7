/*
 * Drives the account card, which covers the greeting, the daily goal bar, the next recommended
 * item, freeze purchase, practice targets, the music display choice, browser notifications and
 * shareable achievements. Most async actions call the server through Requests, store any failure
 * in _actionError and then call RenderData, which rebuilds the card from the current user, the
 * cached picks and the push flags. Becoming visible starts loading recommendations and push
 * status. Identity changes and music display changes also re-render the card. Dispose removes
 * those handlers and sets _targetsDisposed so that a target save still in flight stops touching
 * the UI.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Json;
using Lib.Behaviours;
using Lib.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Client;
using Veldetro.Core.Clients;
using Veldetro.Core.Engagement;
using Veldetro.Core.Engraving;
using Veldetro.Core.Notifications;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;
using UnityEngine.UIElements;

namespace Pages.Account.UserSettings
{
    public class CurrentUserCardController : TuneUiController
    {
        readonly Label _welcomeLbl, _todayLabel, _habitLabel, _nextReason;
        readonly ProgressBar _goalBar;
        readonly Button _nextBtn, _freezeBtn;
        readonly VisualElement _realUser, _virtualUser;
        /// <summary>
        /// Recommendation the next button opens. RenderData sets it from the first entry of the
        /// model's Next list, and a failed LoadNext clears it.
        /// </summary>
        Recommendation _next;
        /// <summary>
        /// Message from the last failed action. RenderData shows it in place of the recommendation
        /// reason until an action resets it to null.
        /// </summary>
        string _actionError;
        /// <summary>
        /// _pushBusy stops TogglePush from overlapping itself. _pushSupported stays false until
        /// LoadPush confirms browser support.
        /// </summary>
        bool _pushSupported, _pushSubscribed, _pushBusy;
        readonly IIdentityStore _identity;
        readonly DropdownField _musicDisplay;
        /// <summary>
        /// Set in Dispose so that the finally block of a pending SetTargets skips its UI updates
        /// and its render.
        /// </summary>
        bool _targetsDisposed;
        /// <summary>
        /// Recommendations from the last successful LoadNext, passed to the card model on every
        /// render.
        /// </summary>
        readonly List<Recommendation> _picks = new();
        /// <summary>
        /// Holds the edited minutes and days and the save state. Its Saving flag blocks further
        /// target edits.
        /// </summary>
        readonly AccountCardClient.TargetEdit _targets = new();
        /// <summary>
        /// Null unless the app settings are TuneClientAppSettings. When it is blank, LoadPush
        /// returns early and notifications stay unsupported.
        /// </summary>
        string VapidPublicKey => (Context.App.Settings as TuneClientAppSettings)?.VapidPublicKey;

        /// <summary>
        /// Looks up each element once and wires the buttons and fields. The music display and
        /// identity handlers attached here are detached in Dispose.
        /// </summary>
        public CurrentUserCardController(IZ.Core.Contexts.IZContext context, VisualElement root) : base(context, root)
        {
            _welcomeLbl = Q<Label>("welcomeLbl");
            _todayLabel = Q<Label>("todayLbl");
            _habitLabel = Q<Label>("habitLbl");
            _goalBar = Q<ProgressBar>("goalBar");
            _nextBtn = Q<Button>("nextBtn");
            _nextReason = Q<Label>("nextReason");
            _freezeBtn = Q<Button>("freezeBtn");
            _realUser = Q<VisualElement>("realUser");
            _virtualUser = Q<VisualElement>("virtualUser");
            AddButtonCallback(Q<Button>("logoutBtn"), () => Tune.Logout().Forget());
            AddButtonCallback(Q<Button>("changePasswordBtn"), ChangePassword);
            AddButtonCallback(Q<Button>("signupBtn"), Signup);
            AddButtonCallback(Q<Button>("loginBtn"), Login);
            AddButtonCallback(Q<Button>("subscribeBtn"), Subscribe);
            AddButtonCallback(Q<Button>("settingsBtn"), Settings);
            var privacyChoices = Q<Button>("privacyChoicesBtn");
            privacyChoices.text = "<u>Privacy Options</u>";
            AddButtonCallback(privacyChoices, OpenPrivacyChoices);
            AddButtonCallback(Q<Button>("contactBtn"), Contact);
            AddButtonCallback(_nextBtn, OpenNext);
            AddButtonCallback(_freezeBtn, () => BuyFreeze().Forget());
            AddButtonCallback(Q<Button>("browserPushBtn"), () => TogglePush().Forget());
            // Any value change in either target field starts a save. StepTarget assigns
            // field.value, which notifies, so stepping also goes through TargetsChanged.
            Q<IntegerField>("targetMinutes").RegisterValueChangedCallback(_ => TargetsChanged());
            Q<IntegerField>("targetDays").RegisterValueChangedCallback(_ => TargetsChanged());
            AddButtonCallback(Q<Button>("minutesLess"), () => StepTarget("targetMinutes", -1));
            AddButtonCallback(Q<Button>("minutesMore"), () => StepTarget("targetMinutes", 1));
            AddButtonCallback(Q<Button>("daysLess"), () => StepTarget("targetDays", -1));
            AddButtonCallback(Q<Button>("daysMore"), () => StepTarget("targetDays", 1));
            _musicDisplay = Q<DropdownField>("musicDisplay");
            Q<Label>("musicDisplayLabel").text = "Music display";
            _musicDisplay.choices = MusicDisplay.Choices.Select(c => MusicDisplay.Label(c)).ToList();
            // The dropdown holds labels, so the chosen label is mapped back to a visualization,
            // and a label with no match is ignored.
            _musicDisplay.RegisterValueChangedCallback(e =>
            { if (MusicDisplay.FromLabel(e.newValue) is { } v) ChooseDisplay(v).Forget(); });
            AddButtonCallback(Q<Button>("retryMusicDisplayBtn"), () => RetryDisplay().Forget());
            Requests.MusicDisplay.Changed += RenderData;
            _identity = IZ.Core.Contexts.ZContexts.GetRequiredService<IIdentityStore>(Context);
            _identity.OnUserIdentityChanged += OnIdentityChanged;
        }

        void OnIdentityChanged(object sender, IZIdentity identity) => RenderData();

        /// <summary>
        /// Marks target editing as disposed before disposing _targets, so a pending SetTargets sees
        /// the flag in its finally block.
        /// </summary>
        public override void Dispose()
        {
            _targetsDisposed = true;
            _targets.Dispose();
            Requests.MusicDisplay.Changed -= RenderData;
            _identity.OnUserIdentityChanged -= OnIdentityChanged;
            base.Dispose();
        }


        /// <summary>
        /// Fired with Forget, so errors are kept for display instead of being thrown. The card
        /// renders whether the request succeeds or fails.
        /// </summary>
        async UniTask ChooseDisplay(EngravingVisualization value)
        {
            try { await Requests.ChooseMusicDisplay(value); }
            catch (Exception e) { _actionError = FormatException(e); }
            RenderData();
        }

        async UniTask RetryDisplay()
        {
            try { await Requests.MusicDisplay.Retry(); }
            catch (Exception e) { _actionError = FormatException(e); }
            RenderData();
        }

        /// <summary>
        /// SetValueWithoutNotify keeps rendering from re-triggering ChooseDisplay. While a save is
        /// in progress the status reads "Saving…", otherwise it shows the message or stays empty.
        /// </summary>
        void RenderMusicDisplay()
        {
            var m = Requests.MusicDisplay;
            _musicDisplay.SetValueWithoutNotify(MusicDisplay.Label(m.Current));
            Q<Label>("musicDisplayStatus").text = m.Status == MusicDisplayStatus.Saving ? "Saving…" : m.Message ?? "";
            Q<Button>("retryMusicDisplayBtn").SetDisplayHidden(!m.CanRetry);
        }

        protected override void OnBecameVisible()
        {
            base.OnBecameVisible();
            LoadNext().Forget();
            LoadPush().Forget();
        }

        /// <summary>
        /// The browser side answers the literal string "true" when push is supported. Only then is
        /// the server asked about the subscription, and any error counts as unsupported.
        /// </summary>
        async UniTask LoadPush()
        {
            if (string.IsNullOrWhiteSpace(VapidPublicKey)) return;
            try
            {
                var supported = await BrowserPushInterop.Invoke("prepare", "");
                _pushSupported = supported == "true";
                if (_pushSupported) _pushSubscribed = (await Requests.PushStatus()).Subscribed;
            }
            catch { _pushSupported = false; }
            RenderData();
        }

        async UniTask TogglePush()
        {
            // Ignored while a toggle is running or when push was never confirmed. The button is
            // disabled until the finally block runs.
            if (_pushBusy || !_pushSupported) return;
            _pushBusy = true;
            _actionError = null;
            Q<Button>("browserPushBtn").SetEnabled(false);
            try
            {
                if (_pushSubscribed)
                {
                    // When unsubscribing, the server is updated first and the browser subscription
                    // is removed afterwards.
                    _pushSubscribed = (await Requests.UnsubscribePush()).Subscribed;
                    await BrowserPushInterop.Invoke("unsubscribe", "");
                }
                else
                {
                    // When subscribing, the browser subscribes first and its JSON registration
                    // goes to the server. If the server call fails, the browser subscription is
                    // undone and the exception is rethrown so that it gets recorded.
                    var json = await BrowserPushInterop.Invoke("subscribe", VapidPublicKey ?? "");
                    var registration = Context.DeserializeObject<BrowserPushRegistration>(json) ?? throw new InvalidOperationException("Browser notification registration failed.");
                    try { _pushSubscribed = (await Requests.SubscribePush(registration)).Subscribed; }
                    catch { await BrowserPushInterop.Invoke("unsubscribe", ""); throw; }
                }
            }
            catch (Exception e) { _actionError = FormatException(e); }
            finally { _pushBusy = false; Q<Button>("browserPushBtn").SetEnabled(true); RenderData(); }
        }

        /// <summary>
        /// On failure the picks and _next are cleared, so the render hides the next button. The
        /// failure is logged as a warning rather than shown as an action error.
        /// </summary>
        async UniTask LoadNext()
        {
            try
            {
                var recs = await Requests.LoadNext();
                _picks.Clear();
                _picks.AddRange(recs);
            }
            catch (Exception e)
            {
                IZ.Core.Contexts.ZContexts.Warning(Log, e, "[HOME] no recommendation");
                _picks.Clear();
                _next = null;
            }
            RenderData();
        }

        void OpenNext()
        {
            if (_next == null) return;
            Navigator.OpenRecommendation(_next);
        }

        /// <summary>
        /// The button stays disabled while the purchase request runs, which blocks repeated clicks.
        /// It is re-enabled in finally on both success and failure.
        /// </summary>
        async UniTask BuyFreeze()
        {
            _actionError = null;
            _freezeBtn.SetEnabled(false);
            try { await Requests.BuyFreeze(); }
            catch (Exception e) { _actionError = FormatException(e); }
            finally { _freezeBtn.SetEnabled(true); RenderData(); }
        }

        void Contact()
        {
            Tune.AppFlow.Contact();
        }

        void ChangePassword()
        {
            Lib.BlazorBridge.OpenUrl(Context.App.Url + "/auth/change-password");
        }

        void OpenPrivacyChoices()
        {
            Tune.AppFlow.OpenPrivacyChoices();
        }

        void Settings()
        {
            Navigator.OpenPage<AccountPage, InstrumentsAccountPage>();
        }

        void Subscribe()
        {
            Tune.Navigator.OpenPage<AuthPage, SubscribeAuthPage>();
        }

        void Signup()
        {
            Navigator.OpenPage<AuthPage, SignupAuthPage>();
        }

        void Login()
        {
            Navigator.OpenPage<AuthPage, LoginAuthPage>();
        }

        /// <summary>
        /// Creates a new client around Tune on each access, so nothing is cached here between
        /// calls.
        /// </summary>
        AccountCardClient Requests => new(Tune);

        bool _targetsBusy => _targets.Saving;

        /// <summary>
        /// Negative field values count as 0. Example: minutes showing 10 with delta -1 calls
        /// CanAdjustMinutes(10, -1). If that allows it, 9 is clamped and assigned, which fires
        /// TargetsChanged.
        /// </summary>
        void StepTarget(string name, int delta)
        {
            if (_targetsBusy) return;
            var field = Q<IntegerField>(name);
            var current = (uint)Math.Max(0, field.value);
            var can = name == "targetMinutes" ? PracticeTargets.CanAdjustMinutes(current, delta) : PracticeTargets.CanAdjustDays(current, delta);
            if (!can) return;
            // Math.Max stops the uint cast from wrapping when field.value + delta is below zero.
            // For example, -1 becomes 0 before clamping.
            var next = (uint)Math.Max(0, field.value + delta);
            field.value = (int)(name == "targetMinutes" ? PracticeTargets.ClampMinutes(next) : PracticeTargets.ClampDays(next));
        }

        /// <summary>
        /// Starts a save with the typed values. The fields are then rewritten, without notifying,
        /// to whatever _targets holds once SetTargets reaches its first await.
        /// </summary>
        void TargetsChanged()
        {
            if (_targetsBusy) return;
            SetTargets((uint)Math.Max(0, Q<IntegerField>("targetMinutes").value), (uint)Math.Max(0, Q<IntegerField>("targetDays").value)).Forget();
            Q<IntegerField>("targetMinutes").SetValueWithoutNotify((int)_targets.Minutes);
            Q<IntegerField>("targetDays").SetValueWithoutNotify((int)_targets.Days);
            RenderTargetControls();
        }

        /// <summary>
        /// Each step button is enabled only when no save is running and PracticeTargets allows that
        /// step from the current value.
        /// </summary>
        void RenderTargetControls()
        {
            var minutes = (uint)Math.Max(0, Q<IntegerField>("targetMinutes").value);
            var days = (uint)Math.Max(0, Q<IntegerField>("targetDays").value);
            Q<Button>("minutesLess").SetEnabled(!_targetsBusy && PracticeTargets.CanAdjustMinutes(minutes, -1));
            Q<Button>("minutesMore").SetEnabled(!_targetsBusy && PracticeTargets.CanAdjustMinutes(minutes, 1));
            Q<Button>("daysLess").SetEnabled(!_targetsBusy && PracticeTargets.CanAdjustDays(days, -1));
            Q<Button>("daysMore").SetEnabled(!_targetsBusy && PracticeTargets.CanAdjustDays(days, 1));
        }

        /// <summary>
        /// _targets.Change receives a 400 ms delay, the server save, and a callback that refreshes
        /// the step buttons, clears the error and locks both fields. In finally the fields are
        /// unlocked only if no save is still running, and this is skipped after Dispose.
        /// </summary>
        async UniTask SetTargets(uint minutes, uint days)
        {
            try
            {
                await _targets.Change(minutes, days, () => UniTask.Delay(400).AsTask(), async (m, d) => await Requests.SetTargets(m, d), () =>
                {
                    RenderTargetControls();
                    _actionError = null;
                    Q<IntegerField>("targetMinutes").SetEnabled(false);
                    Q<IntegerField>("targetDays").SetEnabled(false);
                });
            }
            catch (Exception e) { _actionError = FormatException(e); }
            finally
            {
                if (!_targetsDisposed)
                {
                    Q<IntegerField>("targetMinutes").SetEnabled(!_targetsBusy);
                    Q<IntegerField>("targetDays").SetEnabled(!_targetsBusy);
                    RenderData();
                }
            }
        }

        /// <summary>
        /// Opens the share URL the server returns for this achievement. Any failure is shown
        /// through _actionError.
        /// </summary>
        async UniTask Share(UserAchievement achievement)
        {
            _actionError = null;
            try { Lib.BlazorBridge.OpenUrl((await Requests.Share(achievement.Id)).ShareUrl); }
            catch (Exception e) { _actionError = FormatException(e); }
            RenderData();
        }

        /// <summary>
        /// The music display is rendered first, so it updates even when there is no user or no
        /// stats yet. In that case the rest of the card keeps its previous contents.
        /// </summary>
        public override void RenderData()
        {
            base.RenderData();
            RenderMusicDisplay();
            TuneUser user = Tune.Me.CurrentUser;
            if (user is null || user.Stats is null) return;
            var m = AccountCardModel.From(user, _picks, DateTime.UtcNow, Tune);
            Q<Button>("subscribeBtn").SetDisplayHidden(!m.ShowSubscription);
            Q<VisualElement>("browserPush").SetDisplayHidden(!m.ShowsNotifications(_pushSupported));
            Q<Label>("browserPushTitle").text = "Browser notifications";
            Q<Button>("browserPushBtn").text = AccountCardModel.NotificationsLabel(_pushSubscribed);
            Q<Button>("signupBtn").text = "Create an account";
            Q<Button>("loginBtn").text = "Login";
            _realUser.SetDisplayHidden(m.IsVirtual);
            _virtualUser.SetDisplayHidden(!m.IsVirtual);
            _welcomeLbl.text = m.Greeting;
            _todayLabel.text = m.Today;
            _habitLabel.text = m.Habit;
            // With a zero target the bar is hidden. Its highValue is kept at least 1, so a zero
            // target still gives a non-empty range.
            _goalBar.SetDisplayHidden(m.GoalTarget == 0);
            _goalBar.highValue = Math.Max(1, m.GoalTarget);
            _goalBar.value = (float)m.GoalMinutes;
            _goalBar.title = m.GoalTitle;
            _freezeBtn.SetDisplayHidden(!m.ShowFreeze);
            _next = m.Next.FirstOrDefault();
            _nextBtn.SetDisplayHidden(_next is null);
            _nextBtn.text = _next is null ? "" : "Next: " + _next.Title;
            // A recorded action error takes priority over the recommendation reason.
            _nextReason.text = _actionError ?? _next?.Reason ?? "";
            // Server targets are applied to _targets and copied into the fields without notifying,
            // so rendering does not start a save.
            _targets.Refresh(m.Targets.MinutesPerDay, m.Targets.DaysPerWeek);
            Q<IntegerField>("targetMinutes").SetValueWithoutNotify((int)_targets.Minutes);
            Q<IntegerField>("targetDays").SetValueWithoutNotify((int)_targets.Days);
            RenderTargetControls();
            var ach = Q<VisualElement>("achievements");
            // Achievements are rebuilt on every render. Each Share button captures its own
            // achievement from the loop variable.
            ach.Clear();
            foreach (var achievement in m.Achievements)
            {
                ach.Add(new Label(achievement.Title));
                var share = new Button(() => Share(achievement).Forget()) { text = "Share" };
                ach.Add(share);
            }
        }
    }
}
