/*
 * Keeps a stack of popups inside a shared mask and wrapper, and hides the layer whenever the stack
 * is empty. Requests made before the shell is inflated and has its template and wrapper are
 * queued, then shown in order from Update or when the layer becomes visible. ShowPopupWhenReady
 * instead awaits inflation and throws if the shell still cannot show the popup. The Yes/No helpers
 * take their answer from a footer button or from the close callback.
 */
using Lib.Behaviours;
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.UI;
using Pages;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Components.Popups
{
    public class PopupManager : TuneUiBehaviour
    {
        protected override bool DefaultHidden => true;

        /// <summary>
        /// Oldest to newest; the last entry is the topmost popup and the default target of
        /// ClosePopup.
        /// </summary>
        private List<Popup> _popups = new();

        // Popups requested before this shell is ready, shown in order once it is.
        private readonly List<(string Title, TuneUiController Content, VisualElement footer, Action onClose, string heading)>
            _pending = new();

        private VisualElement _mask, _wrapper;
        private AppFlow _appFlow;
        public VisualTreeAsset PopupTemplate, YesNoFooterTemplate;

        [Inject]
        public void Constructor([Inject] AppFlow flow)
        {
            _appFlow = flow;
            // Activates the game object once AppFlow is injected; the layer's visibility is
            // handled separately through IsHidden.
            gameObject.SetActive(true);
        }

        public Popup ClosePopup(Popup popup = null)
        {
            // With no argument the topmost popup closes; with an empty stack nothing happens and
            // null is returned.
            if (popup == null) popup = _popups.LastOrDefault();
            if (popup == null) return null;
            // The root is detached and the popup leaves the stack before OnClosed and Dispose run,
            // and IsHidden is recomputed last.
            popup.Root.RemoveFromHierarchy();
            _popups.Remove(popup);
            ZContexts.Information(Log, "[POPUP] {state} {title}", "closed", popup.Title);
            popup.OnClosed();
            popup.Dispose();
            IsHidden = !_popups.Any();
            return popup;
        }

        public void CloseAllPopups()
        {
            while (_popups.Any()) ClosePopup();
        }

        private void OnClickedMask(ClickEvent clickEvent)
        {
            // Only clicks directly on the wrapper or mask close the topmost popup, not clicks
            // inside a popup; stopping propagation keeps the click from reaching anything behind.
            if (clickEvent.target == _wrapper || clickEvent.target == _mask)
            {
                ClosePopup();
                clickEvent.StopPropagation();
            }
        }

        public override void OnBecameVisible()
        {
            base.OnBecameVisible();
            _mask.SetDisplayVisible(true);
            // Becoming visible is one of two points, with Update, where queued requests are shown.
            PresentDeferred();
        }

        /// <summary>
        /// Presenting needs InflateUI to have run and both the template and the wrapper to exist.
        /// </summary>
        private bool ShellReady => IsInflated && PopupTemplate != null && _wrapper != null;

        /// <summary>Shows a popup, or defers it until this shell is ready. Deferred popups are
        /// shown in the same order once the shell can display them.</summary>
        public Popup ShowPopup(string title, TuneUiController content, VisualElement footer = null,
            Action onClose = null, string heading = null)
        {
            if (!ShellReady)
            {
                // A deferred request returns null, so a caller that needs the Popup must use
                // ShowPopupWhenReady.
                _pending.Add((title, content, footer, onClose, heading));
                ZContexts.Information(Log, "[POPUP] {state} {title}", "deferred", title);
                return null;
            }

            return Present(title, content, footer, onClose, heading);
        }

        /// <summary>Shows a popup, waiting for this shell to inflate if it is not ready yet.
        /// Unlike <see cref="ShowPopup"/> this always returns the popup. Throws if the shell is
        /// destroyed, or is inflated but still cannot show the popup.</summary>
        public async UniTask<Popup> ShowPopupWhenReady(string title, TuneUiController content,
            VisualElement footer = null, Action onClose = null)
        {
            if (ShellReady) return Present(title, content, footer, onClose);

            // A destroyed component (Unity's null comparison) or an inflated but unready shell
            // gets nothing from waiting, since the wait below ends only on inflation or
            // destruction.
            if (this == null || IsInflated) throw NotReady(title);

            ZContexts.Information(Log, "[POPUP] {state} {title}", "waiting", title);
            // Destruction also ends the wait; the ShellReady check then turns that case into an
            // exception.
            await UniTask.WaitUntil(() => this == null || IsInflated);
            if (!ShellReady) throw NotReady(title);
            return Present(title, content, footer, onClose);
        }

        /// <summary>Shows a body-text popup, waiting for the shell like
        /// <see cref="ShowPopupWhenReady(string, Lib.Behaviours.TuneUiController, UnityEngine.UIElements.VisualElement, System.Action)"/>.</summary>
        public UniTask<Popup> ShowPopupWhenReady(string title, string body, VisualElement footer = null)
            => ShowPopupWhenReady(title, new TuneUiPopupLabelController(Context, body), footer);

        /// <summary>
        /// The message reports the first failing condition, checked in the order destroyed, not
        /// inflated, template missing, wrapper missing.
        /// </summary>
        private InvalidOperationException NotReady(string title)
        {
            if (this == null)
                return new InvalidOperationException($"The popup shell was destroyed before \"{title}\" could be shown.");
            if (!IsInflated)
                return new InvalidOperationException($"The popup shell is not inflated, so \"{title}\" was not shown.");
            return PopupTemplate == null
                ? new InvalidOperationException($"PopupTemplate is missing, so \"{title}\" was not shown.")
                : new InvalidOperationException($"The popup wrapper is missing, so \"{title}\" was not shown.");
        }

        private Popup Present(string title, TuneUiController content, VisualElement footer,
            Action onClose, string heading = null)
        {
            // Each popup gets its own copy of the template and is added last to both the wrapper
            // and the stack.
            var popupTemplate = PopupTemplate.Instantiate();
            var popup = new Popup(this, popupTemplate, title, content, footer, onClose, heading);
            _wrapper.Add(popup.Root);
            _popups.Add(popup);
            IsHidden = false;
            ZContexts.Information(Log, "[POPUP] {state} {title}", "shown", title);
            // Analytics may be absent; when present it records the title and the content
            // controller's type name.
            Context.Analytics?.ScreenView(title, content.GetType().Name);
            return popup;
        }

        private bool _presenting;

        private void PresentDeferred()
        {
            // The flag blocks re-entry if showing a queued popup leads back here.
            if (_presenting || !ShellReady || _pending.Count == 0) return;
            _presenting = true;
            try
            {
                // The queue is copied and cleared before it is shown, so requests added meanwhile
                // wait for the next flush.
                var queued = _pending.ToList();
                _pending.Clear();
                foreach (var (title, content, footer, onClose, heading) in queued)
                    Present(title, content, footer, onClose, heading);
            }
            finally
            {
                _presenting = false;
            }
        }

        public Popup ShowPopup(string title, string body, VisualElement footer = null)
        {
            return ShowPopup(title, new TuneUiPopupLabelController(Context, body), footer);
        }

        /// <summary>Presents <paramref name="content"/> with Yes/No buttons and completes with the
        /// user's choice when either button is pressed. If the popup is closed any other way the
        /// answer is No.</summary>
        public async UniTask<bool> ShowYesNoPopupAsync(string title, TuneUiController content)
        {
            // Stays null until answered; the close callback sets false only when no button has
            // answered yet.
            bool? result = null;
            var footer = YesNoFooterTemplate.Instantiate();
            footer.Q<Button>("yes").clicked += () => result = true;
            footer.Q<Button>("no").clicked += () => result = false;

            var popup = await ShowPopupWhenReady(title, content, footer,
                onClose: () => result ??= false);

            // Waits until a button or the close path sets an answer, then closes the popup through
            // OnClickedClose before returning it.
            await UniTask.WaitUntil(() => result != null);
            popup.OnClickedClose();
            return result.Value;
        }

        public UniTask<bool> ShowYesNoPopupAsync(string title, string body)
        {
            return ShowYesNoPopupAsync(title, new TuneUiPopupLabelController(Context, body));
        }

        protected override void InflateUI()
        {
            _mask = Q<VisualElement>("mask");
            _wrapper = Q<VisualElement>("wrapper");
            _mask.RegisterCallback<ClickEvent>(OnClickedMask);
        }

        protected override void Update()
        {
            // Retried every frame, so queued popups appear as soon as the shell becomes ready.
            PresentDeferred();
            base.Update();
        }

        public override void Dispose()
        {
            _mask.UnregisterCallback<ClickEvent>(OnClickedMask);
            base.Dispose();
        }
    }
}
