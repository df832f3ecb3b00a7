using System;
using System.Threading.Tasks;

namespace Veldetro.Core.Grading.Training
{
	/// <summary>
	/// Play-session lifecycle: a single id per session, checked before each
	/// step, so exactly one session is ever active and quitting stops further play.
	/// </summary>
	internal sealed class PlayLifecycle
	{
		private long _nextId;
		private long _activeId;
		private bool _quitRequested;
		private TaskCompletionSource<bool> _ended;

		/// <summary>True while a session is running and not yet finished.</summary>
		public bool IsActive => _activeId != 0;

		/// <summary>Completes when the active session finishes; completed if none active.</summary>
		public Task WhenEnded => _ended?.Task ?? Task.CompletedTask;

		/// <summary>False while a session is active.</summary>
		public bool MayReturnToScreen => !IsActive;

		public bool TryStart(out long id)
		{
			if (IsActive) { id = 0; return false; }
			// Ids start at 1, so 0 always means no active session.
			id = ++_nextId;
			_activeId = id;
			_quitRequested = false;
			// Each session gets a fresh completion source, so a finished session's WhenEnded stays
			// completed and is never reused.
			_ended = new TaskCompletionSource<bool>();
			return true;
		}

		/// <summary>Stops further play. No-op (idempotent) if nothing active.</summary>
		public void RequestQuit()
		{
			if (IsActive) _quitRequested = true;
		}

		/// <summary>Gate for the session loop: must be the active session and not quitting.</summary>
		public bool CanContinue(long id) => _activeId == id && !_quitRequested;

		/// <summary>Ends the session: runs teardown, clears state, signals WhenEnded. Returns false if stale.</summary>
		public bool Finish(long id, System.Action teardown = null)
		{
			// A stale id from an earlier session cannot end the current one.
			if (_activeId != id) return false;
			// Captured before teardown so the session being ended is the one signalled.
			var ended = _ended;
			try { teardown?.Invoke(); }
			finally
			{
				// Cleared in finally so a throwing teardown still ends the session and releases
				// waiters.
				_activeId = 0;
				_quitRequested = false;
				ended?.TrySetResult(true);
			}
			return true;
		}
	}
}
