/*
 * Drives one toast: it fills in the title and message labels, styles the toast by event level, and
 * works out its own expiry from how many words it shows. Closing always goes back through the
 * ToastManager, which calls OnClosed to run the caller's callback. Dispose unhooks the close
 * button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using IZ.Core;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.UIElements;

namespace Components.Toasts
{
	public class Toast : TuneUiController
	{
		private readonly ToastManager _manager; // needed to close, but shouldnt take element?
		private readonly VisualElement _toast;
		private readonly Button _closeButton;
		private readonly Label _titleLabel;
		private readonly Label _msgLabel;
		private readonly Action? _onClose;
		private readonly ZEventLevel _level;

		public DateTime CreatedAt { get; }
		public TimeSpan Age => ZEnv.Now - CreatedAt;
		/// <summary>
		/// Example: title "Saved" and message "All changes stored" make four words, so the toast
		/// lasts 3 + 4/4 = 4 seconds.
		/// </summary>
		public TimeSpan Duration => TimeSpan.FromSeconds(3 + (NumWords / 4.0));
		public bool IsExpired => Age >= Duration;
		/// <summary>
		/// An empty message still leaves a trailing space, so "Saved " splits into two parts and
		/// lasts 3.5 seconds.
		/// </summary>
		private int NumWords => $"{_titleLabel.text} {_msgLabel.text}".Split(" ").Length;

		/// <summary>
		/// Lists all six levels; a level not in this map would throw KeyNotFoundException in the
		/// constructor.
		/// </summary>
		private Dictionary<ZEventLevel, string> LevelClassMap = new Dictionary<ZEventLevel, string>()
		{
			{ZEventLevel.Verbose, "secondaryOutlined"},
			{ZEventLevel.Debug, "secondaryOutlined"},
			{ZEventLevel.Information, "secondaryOutlined"},
			{ZEventLevel.Warning, "warnOutlined"},
			{ZEventLevel.Error, "errorOutlined"},
			{ZEventLevel.Fatal, "errorOutlined"},
		};
		
		public Toast(ToastManager manager, ZEventLevel level, VisualElement root, string title, string? message = default, Action? onClose = default) : base(manager.Context, root)
		{
			CreatedAt = ZEnv.Now;
			_level = level;
			_manager = manager;
			_onClose = onClose;
			
			_closeButton = Q<Button>("closeBtn");
			_closeButton.clicked += OnClickedClose;
			
			_titleLabel = Q<Label>("titleLbl");
			_titleLabel.text = title ?? "";
			// Blank or whitespace-only text hides the label entirely instead of leaving an empty
			// line.
			VisualElements.SetDisplayHidden(_titleLabel, string.IsNullOrWhiteSpace(title));
			
			_msgLabel = Q<Label>("msgLbl");
			_msgLabel.text = message ?? "";
			VisualElements.SetDisplayHidden(_msgLabel, string.IsNullOrWhiteSpace(message));
			
			_toast = Q<VisualElement>("toast");
			// Passes every distinct level class along with the chosen one, so the extension can
			// work with the whole set of level styles.
			_toast.SetActiveClass(true, LevelClassMap[_level], default,  LevelClassMap.Values.Distinct().ToArray());
		}
		
		public void OnClosed()
		{
			_onClose?.Invoke();
		}
		
		private void OnClickedClose()
		{
			_manager.CloseToast(this);
		}

		public override void Dispose()
		{
			_closeButton.clicked -= OnClickedClose;
			
			base.Dispose();
		}
	}
}
