/*
 * Writes the current transfer notice to the splash label each frame, falling back to a loading
 * text when there is none. It also logs when the splash is enabled or disabled.
 */
using IZ.Core.Contexts;
using IZ.Core.Utils.Http;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Splash
{
	public class SplashScreen : TuneUiBehaviour
	{
		private const string Loading = "Loading...";

		public const string ShownLine = "[SPLASH] retry notice shown: {notice}";

		/// <summary>
		/// While set, the label is rewritten even if the notice is unchanged. Each enable sets it
		/// again.
		/// </summary>
		private bool _stale = true;
		private string _shown;

		protected override void InflateUI()
		{
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			_stale = true;
			ZContexts.Information(Log, "[LOADING] {state} {owner}", "on", "splash");
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			ZContexts.Information(Log, "[LOADING] {state} {owner}", "off", "splash");
		}

		protected override void Update()
		{
			base.Update();
			ShowTransport(TransferStatus.Notice);
		}

		void ShowTransport(string notice)
		{
			if ( !_stale && notice == _shown ) return;
			// If the label is not found, _stale stays set so a later frame retries.
			if ( !(Root?.Q<Label>("label") is Label label) ) return;
			_stale = false;
			_shown = notice;
			label.text = notice ?? Loading;
			if ( notice != null ) ZContexts.Information(Log, ShownLine, notice);
		}
	}
}
