/*
 * Keeps one UnityWebCam per Unity webcam device name, found on Startup and on Update(true) through
 * Refresh. Refresh pairs each device with the user's saved webcam of the same name and collects
 * the ones the user has no record for, or whose flags or resolutions grew. Register then sends
 * them in one request and merges the returned records back into the user's list. Update copies the
 * current camera's latest frame and raises OnWebCamData. Cameras report to OnStarting when they
 * start, which stops the previous current camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib;
using Veldetro.Core.Users.WebCams;
using UnityEngine;
using UnityEngine.Events;

namespace Audio.Video.UnityWebCams {
    public class UnityVideoManager : LogicBase, IVideoManager {
        public readonly AudioVideoManager AudioVideo;
        private Dictionary<string, UnityWebCam> _devices = new();
        public List<IWebCamDevice> AllDevices => _devices.Values.Cast<IWebCamDevice>().ToList();
        public UnityWebCam? Current { get; private set; }
        public IWebCamDevice? CurrentDevice => Current;
        public UnityEvent<IWebCamDevice> OnWebCamData { get; } = new();

        public UnityVideoManager(AudioVideoManager avManager) : base(avManager.Context) {
            AudioVideo = avManager;
        }

        /// <summary>
        /// A camera calls this at the end of Start, passing null when starting failed. Stopping
        /// with a null handle drops all of the previous camera's handles, and the new device name,
        /// or null, is saved to preferences.
        /// </summary>
        public void OnStarting(UnityWebCam cam) {
            if (cam == Current) return;
            Current?.Stop(null);
            Current = cam;
            AudioVideo.Prefs.CurrentWebCam = cam?.DeviceName;
        }

        public async UniTask Startup() {
            TuneUnity.Singleton.StartTaskTimer(GetType().Name);
            try {
                await Refresh();
            } catch (Exception ex) {
                ZContexts.Error(Log, ex, "[VID] failed to startup (refresh devices)");
            }
            TuneUnity.Singleton.StopTaskTimer(GetType().Name);
        }

        public async UniTask Update(bool refresh) {
            if (refresh) await Refresh();
            if (Current != null) {
                Current.GetCurrentFrame();
                OnWebCamData.Invoke(Current);
            }
        }
        
        private async UniTask Refresh() {
            var devices = new List<UnityWebCam>();
            foreach (var device in WebCamTexture.devices) {
                // With no user, webCam stays null, so every newly seen device is queued, but
                // Register is skipped below.
                var webCam = AudioVideo.User?.WebCams.FirstOrDefault(w => w.DeviceName == device.name);
                if (_devices.TryGetValue(device.name, out var cam)) {
                    cam.UserWebCam = webCam;
                    if (cam.HasChanged) devices.Add(cam);
                } else {
                    cam = new UnityWebCam(this, device, webCam);
                    _devices.Add(device.name, cam);
                    if (webCam == null) devices.Add(cam);
                }
            }
            
            if (devices.Any() && AudioVideo.User != null) {
                await Register(devices);
            }
        }

        private async UniTask Register(List<UnityWebCam> devices) {
            var regs = devices.Select(d => ((IWebCamDevice)d).ToRegistration()).ToList();
            var webCams = await ZContexts.BeginRequest<WebCamMutation>(Context).RegisterWebCams(TuneUnity.Singleton.Install, regs).Execute();
            foreach (var device in devices) {
                var webCam = webCams.FirstOrDefault(wc => wc.DeviceName == device.DeviceName);
                if (webCam == null) {
                    ZContexts.Warning(Log, "[VIDEO] failed to create cam {name}", device.DeviceName);
                    continue;
                }
                device.UserWebCam = webCam;
                // Any earlier record with the same Id is removed before adding, so the user's list
                // keeps one entry per webcam.
                AudioVideo.User!.WebCams.RemoveAll(wc => wc.Id == webCam.Id);
                AudioVideo.User!.WebCams.Add(webCam);
            }
            ZContexts.Information(Log, "[VIDEO] registered {cameras}", devices);
        }
    }
}
