/*
 * Shows a loading overlay while any loading handle is held, with its label showing the oldest
 * remaining handle's text. AddLoadingText pushes a handle and SetLoadingText replaces all of them.
 * Hide removes one handle or all of them, and the screen hides once none remain. RunLoadingTask
 * and RunLoadingActionAsync wrap work so that its handle is removed even if the work throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Splash
{
	public class LoadingHandle
	{
		public string Text { get; }

		public LoadingHandle(string text)
		{
			Text = text;
		}
	}

	public class LoadingScreen : TuneUiBehaviour
	{
		private Label _label;
		private readonly List<LoadingHandle> _handles = new List<LoadingHandle>();

		/// <summary>
		/// The screen is hidden by default only while no handle is held.
		/// </summary>
		protected override bool DefaultHidden => _handles.Count == 0;
		protected override void RenderData()
		{
			var handle = _handles.FirstOrDefault();
			if ( _label != null && handle != null ) _label.text = handle.Text;
		}

		protected override void InflateUI()
		{
			_label = Q<Label>("label");
		}

		/// <summary>
		/// Yielding null defers the callback to the next frame, after the loading text has been
		/// applied.
		/// </summary>
		IEnumerator OnNextFrame(Action nextFrame)
		{
			yield return null;
			nextFrame();
		}

		public void Hide(LoadingHandle handle = null)
		{
			if ( handle == null )
				_handles.Clear();
			else
				_handles.Remove(handle);
			UpdateHandle();
		}

		void UpdateHandle()
		{
			var handle = _handles.FirstOrDefault();
			var before = IsHidden;
			if ( handle != null )
			{
				// _label is null until InflateUI runs; RenderData later copies the first handle's
				// text.
				if ( _label == null ) IsHidden = false;
				if ( _label != null ) _label.text = handle.Text;
				IsHidden = false;
			}
			else
				IsHidden = true;

			// Logs only when visibility changes, so adding a second handle while shown logs
			// nothing.
			if ( before != IsHidden )
				ZContexts.Information(Log, "[LOADING] {state} {owner}", IsHidden ? "off" : "on", "screen");
		}

		public LoadingHandle AddLoadingText(string text = null, Action nextFrame = null)
		{
			var handle = new LoadingHandle(text ?? "");
			_handles.Add(handle);
			UpdateHandle();
			if ( nextFrame != null ) StartCoroutine(OnNextFrame(nextFrame));
			return handle;
		}

		public LoadingHandle SetLoadingText(string text = null, Action nextFrame = null)
		{
			_handles.Clear();
			return AddLoadingText(text, nextFrame);
		}

		public async UniTask RunLoadingTask(string text, Func<UniTask> task)
		{
			var handle = AddLoadingText(text);
			try
			{
				await task();
			}
			finally
			{
				Hide(handle);
			}
		}

		public UniTask RunLoadingActionAsync(string text, Action action, int minimumMs = 100)
		{
			return RunLoadingTask(text, async () =>
			{
				// Yielding first lets the text appear, and a short action is padded to minimumMs,
				// e.g. 30 ms of work waits 70 ms more at the default 100.
				var st = ZEnv.Now;
				await UniTask.Yield();
				action();
				var d = ZEnv.Now - st;
				if ( d.TotalMilliseconds < minimumMs )
					await UniTask.Delay(minimumMs - (int)d.TotalMilliseconds);
				else
					await UniTask.Yield();
			});
		}
	}
}
