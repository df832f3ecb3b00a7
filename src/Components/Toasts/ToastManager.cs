/*
 * Owns the stack of on-screen toasts. Requests made before the UI is inflated are queued and
 * replayed in InflateUI. Each toast is built from ToastTemplate, added to the container, and
 * removed either by its close button or when Update finds it expired. The behaviour stays hidden
 * while no toasts are showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Observability.Logging;
using Lib.Behaviours;
using Lib.UI;
using Pages;
using Serilog.Events;
using Veldetro.Core;
using UnityEngine;
using UnityEngine.UIElements;

namespace Components.Toasts
{
	public class ToastManager : TuneUiBehaviour
	{
        public VisualTreeAsset ToastTemplate;

        /// <summary>
        /// Zenject injection stores the app flow and activates the GameObject so Unity's update
        /// loop runs.
        /// </summary>
        [Zenject.Inject]
        public void Constructor([Zenject.Inject] AppFlow flow)
        {
            _appFlow = flow;
            gameObject.SetActive(true);
        }
        
        private VisualElement _container;
        private readonly List<Toast> _toasts = new();

        private Pages.AppFlow _appFlow;

        protected override bool DefaultHidden => true;
        private readonly List<(ZEventLevel level, string title, string? msg, Action? onClose)> _pending = new();

        public void ShowToast(ZEventLevel level, string title, string? msg = null, Action? onClose = null)
        {
            // Before inflation there is no container, so the request is kept with its callback and
            // shown later.
            if (!IsInflated)
            {
                _pending.Add((level, title, msg, onClose));
                return;
            }
            
            var toast = new Toast(this, level, ToastTemplate.Instantiate(), title, msg, onClose);
            _toasts.Add(toast);
            _container.Add(toast.Root);
            // Showing any toast makes the hidden manager visible.
            IsHidden = false;
        }
        public void ShowError(string title, string? msg = null, Action? onClose = null) => ShowToast(ZEventLevel.Error, title, msg, onClose);
        public void ShowWarning(string title, string? msg = null, Action? onClose = null) => ShowToast(ZEventLevel.Warning, title, msg, onClose);
        public void ShowInfo(string title, string? msg = null, Action? onClose = null) => ShowToast(ZEventLevel.Information, title, msg, onClose);
        
        public void ShowFtui(TuneFtuiFlags flag, string title, string msg)
        {
            // Only want to show once
            var flags = Tune.Preferences.FtuiFlags;
            if (flags.HasFlag(flag))
                return;

            // The flag is saved before showing, so a first-use hint appears once even if the toast
            // is dismissed straight away.
            Tune.Preferences.FtuiFlags = flags | flag;
            ShowInfo(title, msg);
        }

        public void CloseToast(Toast toast)
        {
            _toasts.Remove(toast);
            toast.Root.RemoveFromHierarchy();
            toast.OnClosed();
            // Hides the manager only after the last toast is gone.
            IsHidden = _toasts.Count == 0;
        }
        
        // View Impl

        protected override void InflateUI()
        {
            _container = Q<VisualElement>("container");

            if (_pending.Count <= 0)
                return;

            // Copies the queue and clears it first, so anything ShowToast queues again goes into
            // an empty list rather than the one being looped over.
            var toShow = _pending.ToList();
            _pending.Clear();
            foreach (var (level, title, msg, onClose) in toShow)
                ShowToast(level, title, msg, onClose);
        }

        protected override void Update()
        {
            base.Update();
            
            // Loops over a copy because CloseToast removes from _toasts.
            foreach (var toast in _toasts.ToList())
            {
                if (toast.IsExpired)
                {
                    CloseToast(toast);
                }
            }
        }
    }
}
