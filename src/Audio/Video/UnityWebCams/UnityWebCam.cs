/*
 * Wraps one Unity WebCamDevice as a capture source shared through handle strings. Only the first
 * handle opens a WebCamTexture; later handles wait for that start. Capture is torn down when the
 * last handle is released or Stop receives null. Capabilities come from the device kind and its
 * reported resolutions, can be filled from the saved UserWebCam, or are found by ProbeResolutions
 * opening the camera at fixed sizes. GetCurrentFrame copies pixels into a Texture2D that exists
 * only while capture runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Users.WebCams;
using UnityEngine;

namespace Audio.Video.UnityWebCams {
    public class UnityWebCam : TransientObject, IWebCamDevice {
        private UserWebCam? _userWebCam;
        public UserWebCam? UserWebCam {
            get => _userWebCam;
            // Saved resolutions are merged only when the local list is empty, so device-reported
            // sizes take precedence. A saved Resolution replaces the current one even when it is
            // not in the list, and in that case Start falls back to another size.
            set {
                _userWebCam = value;
                if (_userWebCam?.Resolutions != null && !Resolutions.Any()) {
                    Resolutions.AddRange(_userWebCam.Resolutions);
                }

                if (_userWebCam?.Resolution != null) {
                    CurrentResolution = _userWebCam.Resolution;
                }
            }
        }
        
        public readonly UnityVideoManager UnityVideo;
        private readonly WebCamDevice _webCam;
        private bool _probed;
        private WebCamTexture? _webCamTexture;
        private Texture2D? _frameTexture;
        private bool _isStarted;
        private bool _isStarting;

        private readonly int _fps = 30;
        public List<WebCamResolution> Resolutions { get; } = [];
        private readonly HashSet<string> _handles = [];
        public bool IsCapturing => _webCamTexture && _webCamTexture.isPlaying;
        public string DeviceName => _webCam.name;
        public WebCamFlags Flags {get;}
        public WebCamResolution CurrentResolution { get; private set; }
        public Texture2D? Preview => _frameTexture;

        public UnityWebCam(UnityVideoManager mgr, WebCamDevice webCam, UserWebCam? userWebCam) : base(mgr.Context) {
            UnityVideo = mgr;
            _webCam = webCam;
            if (webCam.kind == WebCamKind.WideAngle) Flags |= WebCamFlags.WideAngle;
            if (webCam.kind == WebCamKind.UltraWideAngle) Flags |= WebCamFlags.UltraWideAngle;
            if (webCam.kind == WebCamKind.Telephoto) Flags |= WebCamFlags.Telephoto;
            if (webCam.kind == WebCamKind.ColorAndDepth) Flags |= WebCamFlags.ColorAndDepth;
            if (webCam.isAutoFocusPointSupported) Flags |= WebCamFlags.IsAutoFocusSupported;
            if (webCam.isFrontFacing) Flags |= WebCamFlags.IsFrontFacing;
            if (webCam.availableResolutions != null) {
                foreach (var w in webCam.availableResolutions) {
                    Resolutions.Add(new WebCamResolution {
                        Context = Context,
                        Width = w.width, Height = w.height, 
                        RefreshNumerator = w.refreshRateRatio.numerator,
                        RefreshDenominator = w.refreshRateRatio.denominator
                    });
                }
            }
        }

        /// <summary>
        /// Without a saved record the comparison is against null, so a change is always reported.
        /// Example: 3 known resolutions against 2 saved, with equal flags, gives true.
        /// </summary>
        public bool HasChanged => Flags != UserWebCam?.Flags || Resolutions.Count > (UserWebCam?.Resolutions?.Count ?? 0);

        /// <summary>
        /// A null handle drops every handle and forces teardown. A named handle only tears down
        /// capture when it was the last one.
        /// </summary>
        public void Stop(string? handle) {
            if (handle == null) _handles.Clear();
            else _handles.Remove(handle);
            if (_handles.Any()) return;
            ZContexts.Debug(Log, "[CAM] stop {handle}...", handle);
            if (_webCamTexture != null) {
                _webCamTexture.Stop();
                UnityEngine.Object.Destroy(_webCamTexture);
                _webCamTexture = null;
            }
            if (_frameTexture) {
                UnityEngine.Object.Destroy(_frameTexture);
                _frameTexture = null;
            }
            _isStarted = false;
        }
        
        public Texture2D? GetCurrentFrame() {
            // Returns null while not playing or before the frame texture exists. Otherwise it
            // overwrites the same texture on each call, so a returned texture always shows the
            // most recently copied frame.
            if (_webCamTexture == null || !_webCamTexture.isPlaying || _frameTexture == null) {
                return null;
            }
            _frameTexture.SetPixels32(_webCamTexture.GetPixels32());
            _frameTexture.Apply();
            return _frameTexture;
        }

        public async UniTask<WebCamTexture?> Start(string handle) {
            _handles.Add(handle);
            // Later handles do not start the device again. They wait for any start in progress and
            // return whatever texture exists, which is null if that start failed.
            if (_handles.Count > 1) {
                ZContexts.Debug(Log, "[CAM] await {handle}...", handle);
                await UniTask.WaitUntil(() => !_isStarting);
                ZContexts.Debug(Log, "[CAM] awaited {handle} ? {tex}...", handle, _isStarted);
                return _webCamTexture;
            }

            _isStarting = true;
            _isStarted = false;
            ZContexts.Debug(Log, "[CAM] start {handle}...", handle);
            try {
                // The current resolution is kept only when the list contains it. Otherwise the
                // last listed size is used, or 1280x720 when no sizes are known.
                var res = CurrentResolution != null && Resolutions.Contains(CurrentResolution)
                    ? CurrentResolution
                    : Resolutions.LastOrDefault() ?? new WebCamResolution {Context = Context, Width = 1280, Height = 720};
                CurrentResolution = res;
                _isStarted = await StartCapturing(CurrentResolution.Width, CurrentResolution.Height);
                if (!_isStarted) return null;
                // The frame buffer uses the size the texture actually reports, which can differ
                // from the requested size.
                _frameTexture = new Texture2D(_webCamTexture!.width, _webCamTexture!.height, TextureFormat.RGB24, false);
            } finally {
                // Runs on success, failure or exception, so the manager always learns the outcome
                // and waiting handles are released.
                UnityVideo.OnStarting(_isStarted ? this : null);
                _isStarting = false;
            }

            ZContexts.Debug(Log, "[CAM] started {handle} ? {tex}...", handle, _isStarted);
            return _webCamTexture;
        }
        
        private async UniTask<bool> StartCapturing(int w, int h) {
            _webCamTexture = new WebCamTexture(DeviceName, w, h, _fps);
            _webCamTexture.Play();
            var texture = _webCamTexture;
            // Waits up to 2000 ms for a first frame. Index 0 means a frame arrived or the texture
            // was destroyed. Success also requires the field to still hold this texture, because a
            // Stop or another start during the wait changes it. On timeout the camera is stopped
            // only if no newer texture took its place.
            if (await UniTask.WhenAny(
                    UniTask.WaitUntil(() => texture == null || texture.didUpdateThisFrame),
                    UniTask.Delay(2000)
                ) == 0) { return ReferenceEquals(_webCamTexture, texture); }
            if (ReferenceEquals(_webCamTexture, texture)) Stop(null);
            return false;
        }

        private async UniTask<bool> ProbeResolution(int w, int h) {
            if (!await StartCapturing(w, h)) return false;
            // Reported widths of 16 or less are skipped, and a size is added only if it is not
            // already listed.
            if (_webCamTexture!.width > 16) {
                var resolution = new WebCamResolution {Context = Context, Width = _webCamTexture.width, Height = _webCamTexture.height};
                if (!Resolutions.Contains(resolution)) {
                    Resolutions.Add(resolution);
                }
            }
            Stop(null);
            return true;
        }

        public async UniTask ProbeResolutions() {  // slow
            // Runs at most once per instance and not at all when resolutions are already known.
            // Each size opens and closes the camera in turn, waiting up to 2 s per size.
            if (_probed || Resolutions.Any()) return;
            var resolutions = new List<Tuple<int, int>> {
                new(640, 480), new(800, 600), new(1024, 768),
                new(1280, 720), new(1920, 1080), new(2560, 1440),
            };
            _probed = true;
            foreach (var res in resolutions) {
                await ProbeResolution(res.Item1, res.Item2);
            }
            ZContexts.Information(Log, "[CAM] probed {name}", this);
        }
        
        public override string ToString() => $"<WebCam {DeviceName}#{UserWebCam?.Index} @{CurrentResolution?.Width}x{CurrentResolution?.Height} [{string.Join(",", Resolutions)}] {Flags} />";

        public override void Dispose() {
            Stop(null);
            base.Dispose();
        }
    }
}
