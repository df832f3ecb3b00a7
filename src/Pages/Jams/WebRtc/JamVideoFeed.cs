/*
 * Turns the webcam chosen in the user's preferences into a WebRTC video track for a jam, and
 * raises OnStreamChanged whenever the track is set or cleared. SetupWebCam starts the camera and
 * wraps its texture, and a change to the webcam preference reruns it with recreate. _setupVersion,
 * bumped by every Stop, lets a setup that finishes after a newer Stop or setup discard its result.
 */
using System.Linq;
using Audio.Video;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib;
using UnityEngine;
using UnityEngine.Events;
using Unity.WebRTC;

namespace Pages.Jams.WebRtc
{
	public class JamVideoFeed : TransientObject
	{
		public VideoStreamTrack Stream { get; private set; }
		public IWebCamDevice WebCam { get; private set; }

		public readonly UnityEvent OnStreamChanged = new();

		private readonly ActiveJamController _activeController;
		private bool _disabled;
		/// <summary>
		/// Incremented by each Stop; a setup compares it after the camera start to detect that it
		/// was superseded.
		/// </summary>
		private int _setupVersion;

		private TuneUnity Tune => _activeController.Tune;

		public JamVideoFeed(ActiveJamController controller, bool disabled) : base(controller.Context)
		{
			_activeController = controller;
			_disabled = disabled;
			Tune.Me.Prefs.OnValueChanged += OnPrefChanged;
		}

		private void Stop()
		{
			WebCam?.Stop(nameof(JamVideoFeed)); 
			WebCam = null;
			_setupVersion++;
			Stream?.Dispose();
			Stream = null;
		}

		public async UniTask SetupWebCam(bool recreate = false)
		{
			// A disabled feed never starts a camera, and without recreate an already running
			// camera is kept.
			if (_disabled || (!recreate && WebCam != null))
			{
				return;
			}

			// Stops the old camera before any early return, so a cleared or missing preference
			// leaves no stream and raises OnStreamChanged.
			Stop();
			var version = _setupVersion;
			ZContexts.Information(Log, "[VID] setting up video stream...");

			var webCamName = Tune.Me.Prefs.CurrentWebCam;
			if (string.IsNullOrWhiteSpace(webCamName))
			{
				OnStreamChanged.Invoke();
				return;
			}

			var webCam = Tune.AudioVideo.Video?.AllDevices.FirstOrDefault(d => d.DeviceName == webCamName);
			if (webCam == null)
			{
				OnStreamChanged.Invoke();
				return;
			}

			var webCamTexture = await webCam.Start(nameof(JamVideoFeed));
			// A newer Stop or setup ran during the await, so the camera just started is stopped
			// unless it is the one now held.
			if (version != _setupVersion)
			{
				if (webCamTexture != null && webCam != WebCam) webCam.Stop(nameof(JamVideoFeed));
				return;
			}
			if (webCamTexture == null)
			{
				OnStreamChanged.Invoke();
				return;
			}

			WebCam = webCam;
			Stream = new VideoStreamTrack(webCamTexture);
			OnStreamChanged.Invoke();
		}

		private void OnPrefChanged(object sender, string key)
		{
			if (key == nameof(Tune.Me.Prefs.CurrentWebCam))
			{
				SetupWebCam(true).Forget();
			}
		}

		public override void Dispose()
		{
			Stop();
			Tune.Me.Prefs.OnValueChanged -= OnPrefChanged;
			base.Dispose();
		}
	}
}
