/*
 * Connects the Unity app to the Blazor page that hosts it. The page calls the [Preserve] methods
 * with strings, and the static members handle prefs, URLs, the clipboard, downloads and the synth
 * hooks. Readiness lives in two static flags, and OnBothReady runs from whichever of OnUnityReady
 * or the BlazorReady topic finds the other flag already set. Zenject must call Constructor before
 * any instance handler runs, because they all reach app services through _tuneUnity. Synth loads
 * share _synthDevices: a load marks its device as pending, calls the matching hook, and waits for
 * OnSynthLoaded to write a status.
 */
using BrewedInk.MarkdownSupport;
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using Lib.GraphQl;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Clients;
using Veldetro.Core.Meta;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Synths;
using UnityEngine;
using UnityEngine.Scripting;
using Zenject;

namespace Lib
{
    public partial class BlazorBridge : MonoBehaviour
    {
        /// <summary>
        /// Set only by OnUnityReady. It is static, so every instance and IsUnityReady see the same
        /// value.
        /// </summary>
        static bool _isUnityReady;
        /// <summary>
        /// Set by the BlazorReady topic or latched from CheckBlazorReady; nothing here clears it
        /// once it is true.
        /// </summary>
        static bool _isBlazorReady;

        TuneUnity _tuneUnity;

        /// <summary>
        /// Maps a device name to its load status: null means pending, "failed" means failure, and
        /// any other value means success. LoadSynth, LoadSoundFont and LoadDrumKit remove their
        /// entry when done, but LoadEngine leaves it in place.
        /// </summary>
        readonly Dictionary<string, string> _synthDevices = new Dictionary<string, string>();

        public void SetOnboardingResultLayout(string resultId, Rect slot,
            Action<float> reserveSpace, Action continueFocus, Action layoutInvalidated) { }

        public void HideOnboardingResultLayout(string resultId) { }

        public static void RumException(string description, string stack, string fingerprint) { }

        #region Injected

        /// <summary>
        /// Reads through _tuneUnity, so it only works after Constructor has run.
        /// </summary>
        IZLogger Log => _tuneUnity.Log;

        /// <summary>
        /// Also stores this bridge on TuneUnity.Blazor, so code holding TuneUnity can reach it.
        /// </summary>
        [Inject]
        public void Constructor([Inject] TuneUnity tuneUnity)
        {
            _tuneUnity = tuneUnity;
            _tuneUnity.Blazor = this;
        }

        #endregion

        #region JS/Unity Interop

        /// <summary>
        /// MIDI startup waits until the page reports a user interaction. The startup task is not
        /// awaited, so this call returns at once.
        /// </summary>
        [Preserve]
        public void OnUserInteraction()
        {
            ZContexts.Information(_tuneUnity.Log, "[UNITY] interaction received; starting MIDI...");
            TuneUnity.Singleton.AudioVideo.Midi.Startup().Forget();
        }

        // The output switch changed: let the live Web MIDI session adopt it now.
        [Preserve]
        public void ReapplySoundOutput() => _tuneUnity.AudioVideo.Midi.ReapplyOutputPreferences();

        /// <summary>
        /// The message is a topic word followed by an optional text, e.g.
        /// "TrackingPermissionChanged granted now" gives topic "TrackingPermissionChanged" and
        /// message "granted now". Only that topic uses the text. For PageHidden, the session is
        /// ended with reason "hidden" and the remaining events are posted through
        /// UnityHttpConnection.PostKeepalive. OnboardingContext is accepted and ignored, and any
        /// other topic logs a warning.
        /// </summary>
        [Preserve]
        public void ReceiveBlazorMessage(string msg)
        {
            try
            {
                List<string> msgs = msg.Split(' ').ToList();
                string topic = msgs.First();
                msgs.RemoveAt(0);
                var message = string.Join(' ', msgs);
                ZContexts.Information(_tuneUnity.Log, "[UNITY] msg received {topic}", topic);

                if (topic == "BlazorReady")
                {
                    _isBlazorReady = true;
                    // If Unity reported first, OnBothReady runs here; otherwise OnUnityReady runs
                    // it later.
                    if (_isUnityReady) OnBothReady();
                }
                else if (topic == "BlazorLogin")
                    _tuneUnity.LoadNewUser().Forget();
                else if (topic == "TrackingPermissionChanged")
                    _tuneUnity.AppFlow.ReapplyTrackingPermission(message);
                else if (topic == "PageHidden")
                    _tuneUnity.Events.EndSessionForUnload("hidden", events =>
                        UnityHttpConnection.PostKeepalive<TrackEventsResult>(_tuneUnity.Context,
                            ZContexts.BeginRequest<AnalyticsMutation>(_tuneUnity.Context)
                                .TrackEvents(events)));
                else if (topic == "OnboardingContext") { }
                else ZContexts.Warning(Log, "[UNITY] unknown Blazor topic: {topic}", topic);
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from a handler is logged with the raw message and
                // not rethrown; for example, a null msg fails at Split and ends up here. Handlers
                // started with Forget do not report their failures here.
                ZContexts.Error(_tuneUnity.Log, ex,"[UNITY] blazor message deserialization error {msg}", msg);
            }
        }

        /// <summary>Validate a remote control request and send back a receipt
        /// for that request id.</summary>
        [Preserve]
        public void RemoteControl(string message)
        {
            // Null text or text over 1024 characters is dropped silently, with no receipt.
            // Otherwise the work continues asynchronously, and the caller gets no result.
            if (message == null || message.Length > 1024) return;
            ReceiveRemoteControl(message).Forget();
        }

        async UniTask ReceiveRemoteControl(string message)
        {
            try
            {
                // A request needs an Id of 1 or more and a non-null Path; anything else is ignored
                // without a receipt. The dispatch result gains an "id" key, which overwrites any
                // existing one, and is sent back as a RemoteControlReceipt. The call resolves to
                // the static SendMessage(BlazorMessage), not to MonoBehaviour.SendMessage.
                var request = _tuneUnity.Context.DeserializeObject<BrowserControlRequest>(message);
                if (request == null || request.Id < 1 || request.Path == null) return;
                var receipt = await _tuneUnity.AppFlow.DispatchBrowserControl(request.Path);
                receipt["id"] = request.Id;
                SendMessage(new BlazorMessage<Dictionary<string, object>>
                {
                    Topic = "RemoteControlReceipt",
                    Data = receipt
                });
            }
            catch
            {
                // Bad JSON and dispatch exceptions both end here. The warning carries no details,
                // and no receipt is sent.
                ZContexts.Warning(Log, "[REMOTE] browser control failed");
            }
        }

        /// <summary>
        /// Called from Blazor's JS Interop to set the Current Page shown to the User
        /// e.g. after browser history popstate event occurs
        /// </summary>
        [Preserve]
        public void SetCurrentPage(string path)
        {
            // FromPath returns null for paths it cannot route, and then nothing changes. Otherwise
            // the onboarding entry context is cleared before the route opens as web navigation.
            var route = TuneDeepLink.FromPath(_tuneUnity, path);
            if (route == null) return; // invalid or a path we don't own
            ZContexts.GetRequiredService<Components.Screens.ScreenManager>(_tuneUnity).Onboarding
                .SetEntryContext(null);

            _tuneUnity.AppFlow.OpenDeliveredLink(route, isWebNav: true);
        }

        /// <summary>
        /// The JSON shape that RemoteControl expects, e.g. {"Id":3,"Path":"..."}.
        /// </summary>
        public sealed class BrowserControlRequest
        {
            public int Id { get; set; }
            public string Path { get; set; }
        }

        public static bool IsUnityReady => _isUnityReady;
        /// <summary>
        /// Latches: once CheckBlazorReady returns true, the flag stays set and the check is not
        /// called again.
        /// </summary>
        public static bool IsBlazorReady => _isBlazorReady || (_isBlazorReady = CheckBlazorReady());

        /// <summary>
        /// Returns a completed task when Blazor is already ready. Otherwise it waits on
        /// IsBlazorReady, which also polls CheckBlazorReady, and no timeout is passed.
        /// </summary>
        public ZTask WaitForBlazor()
        {
            if (IsBlazorReady) return ZTask.CompletedTask;

            ZContexts.Information(Log, "[UNITY] waiting for blazor...");

            return ZTask.WaitUntil(() => IsBlazorReady);
        }


        public void OnLoginState(TuneClientBridgeOptions opts)
        {
            OnUnityLoginState(opts.SerializeObject());
        }

        /// <summary>
        /// The Unity flag is set before the Blazor check, so a BlazorReady message handled
        /// afterwards also sees Unity as ready. The bridge options go to the page as JSON.
        /// </summary>
        public void OnUnityReady()
        {
            _isUnityReady = true;
            UnityReady(_tuneUnity.Me.GetBridgeOptions().SerializeObject());
            _isBlazorReady = _isBlazorReady || CheckBlazorReady();
            if (IsBlazorReady) OnBothReady();
        }


        #endregion

        #region Socket Messages

        private void OnBothReady()
        {
            ZContexts.Information(Log, "[START] Unity & Blazor both ready");
        }


        public static void SendMessage(BlazorMessage obj) { }

        #endregion

        #region Browser Interop
        public static void SendBlazorToast(ToastMessage obj) { }

        public static void ChangeUrl(string url) { }
        /// <summary>
        /// In a sandboxed run, where either a test install or smoke state is present, the URL is
        /// only logged as a receipt and never opened.
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (SmokeExternalUrl.Sandboxed(TuneUnity.Singleton.IsTestInstall, TuneUnityApp.SmokeState != null))
            {
                Debug.Log(SmokeExternalUrl.Receipt(url));
                return;
            }
            OpenBrowserUrl(url);
        }

        // Installation preferences are synchronous because they are read before
        // the exercise loads; static test storage never enters PlayerPrefs.
        public static string GetPref(string key) =>
            TuneUnityApp.SmokeState?.Get(key) ?? PlayerPrefs.GetString(key);
        /// <summary>
        /// The ?? only falls back to PlayerPrefs when SmokeState is null, because a non-null
        /// SmokeState always gives a Contains result.
        /// </summary>
        public static bool HasPref(string key) =>
            TuneUnityApp.SmokeState?.Contains(key) ?? PlayerPrefs.HasKey(key);
        /// <summary>
        /// SetPref, DelPref and SavePrefs below follow one rule: when smoke state exists it gets
        /// the call, and PlayerPrefs is not touched.
        /// </summary>
        public static void SetPref(string key, string value)
        {
            var s = TuneUnityApp.SmokeState;
            if (s != null)
            {
                s.Set(key, value);
                return;
            }
            PlayerPrefs.SetString(key, value);
        }
        public static void DelPref(string key)
        {
            var s = TuneUnityApp.SmokeState;
            if (s != null)
            {
                s.Delete(key);
                return;
            }
            PlayerPrefs.DeleteKey(key);
        }

        public static void CopyToClipboard(string text) => GUIUtility.systemCopyBuffer = text;

        // Markdown copy buttons use the same clipboard path.
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
        static void RouteMarkdownCopyButtons()
        {
            // SubsystemRegistration runs before the first scene loads, so markdown copy buttons
            // are routed before any markdown UI exists.
            UMarkdownConverter.CopyToClipboard = CopyToClipboard;
        }

        // A false here tells the caller this runtime lacks the browser integration.
        public static bool PostKeepalive(string url, string headersJson, string body) => false;
        public static void DownloadText(string fileName, string text) { }
        public static bool DownloadBytes(string fileName, string bodyBase64, string contentType) => false;

        public static void SavePrefs() {
            var s = TuneUnityApp.SmokeState;
            if (s != null)
            {
                s.Save();
                return;
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Goes through OpenUrl, so the sandbox check applies here too.
        /// </summary>
        public static void OpenExternalUrl(string url) { OpenUrl(url); }

        /// <summary>
        /// Resolves at once: to null when InstallIdentityFailure reports a non-empty failure, and
        /// otherwise to whatever GetInstallToken returns right now.
        /// </summary>
        public static UniTask<string> WaitForInstallToken(int timeoutMs = 8000)
        {
            var failure = InstallIdentityFailure();
            if (!String.IsNullOrEmpty(failure)) return UniTask.FromResult<string>(null);
            var immediate = GetInstallToken();
            return UniTask.FromResult(immediate);
        }
        #endregion

        #region Synth Engine Interop

        /// <summary>
        /// Waits with no timeout until OnSynthLoaded writes a status for this device. Loads for the
        /// same device must not overlap, because each one resets the shared entry at the start and
        /// removes it at the end. A "failed" status throws.
        /// </summary>
        public async UniTask LoadSynth(string device, string synthFileId)
        {
            _synthDevices[device] = null;
            SynthLoadInstrument(device, synthFileId);
            await UniTask.WaitUntil(() => _synthDevices[device] != null);
            var loaded = _synthDevices[device] != "failed";
            _synthDevices.Remove(device);
            if (!loaded) throw new InvalidOperationException("Sound could not load.");
        }

        public async UniTask LoadSoundFont(string device, byte[] bytes, int bank, int program)
        {
            _synthDevices[device] = null;
            // The byte count travels next to the array, so a null array fails here before the hook
            // is reached.
            SynthLoadSoundFont(device, bytes, bytes.Length, bank, program);
            await UniTask.WaitUntil(() => _synthDevices[device] != null);
            var loaded = _synthDevices[device] != "failed";
            _synthDevices.Remove(device);
            if (!loaded) throw new InvalidOperationException("Sound could not load.");
        }

        /// <summary>
        /// Unlike the other loads, this one reports failure as false instead of throwing and keeps
        /// its dictionary entry. The kind goes as its enum member name, and the values go
        /// serialized as a list.
        /// </summary>
        public async UniTask<bool> LoadEngine(string device, SynthEngineKind kind, IReadOnlyList<int> values,
            int maxVoices = 16)
        {
            _synthDevices[device] = null;
            SynthLoadEngine(device, kind.ToString(), values.ToList().SerializeObject(), maxVoices);
            await UniTask.WaitUntil(() => _synthDevices[device] != null);
            return _synthDevices[device] != "failed";
        }

        public async UniTask LoadDrumKit(string device, string font, int[] notes)
        {
            _synthDevices[device] = null;
            // Notes are sent comma-joined, e.g. {36, 38, 42} becomes "36,38,42".
            SynthLoadDrumKit(device, font, string.Join(",", notes));
            await UniTask.WaitUntil(() => _synthDevices[device] != null);
            var loaded = _synthDevices[device] != "failed";
            _synthDevices.Remove(device);
            // A failed drum kit does not throw: it logs a warning and emits a playback_failed
            // analytics event with Failure "soundfont_load".
            if (!loaded)
            {
                ZContexts.Warning(Log, "[BACKING] drum kit loaded only some notes");
                TuneAnalytics.Emit("playback_failed", new PlaybackParams { Failure = "soundfont_load" });
            }
        }

        // Payload is "device||status".
        [Preserve]
        public void OnSynthLoaded(string payload)
        {
            // For example, "piano||ok" sets device "piano" to status "ok". The payload must
            // contain "||", and any parts after the second are ignored.
            var parts = payload.Split("||");
            _synthDevices[parts[0]] = parts[1];
        }

        static void SynthLoadInstrument(string device, string synthFileId) { }

        static void SynthLoadSoundFont(string device, byte[] bytes, int length, int bank, int program) { }

        public static void SynthUnloadSoundFont(string device) { }

        static void SynthLoadDrumKit(string device, string font, string notes) { }

        public static string GetInstallToken()
        {
            return null;
        }
        public static string InstallIdentityFailure()
        {
            return null;
        }

        public static void SynthPressNote(string device, int semitone, int velocity) { }

        public static bool SynthScheduleNote(string device, int semitone, double playhead, double delay, double duration, int velocity) =>
            false;

        public static void SynthCancel(string device) { }

        public static void SynthReleaseNote(string device, int semitone) { }

        static void SynthLoadEngine(string device, string kind, string valuesJson, int maxVoices) { }

        public static void SynthEngineParam(string device, int index, int value) { }
        public static void SynthEngineBend(string device, int value) { }
        public static void SynthEngineGain(string device, float gain) { }
        public static void SynthUnloadEngine(string device) { }
        public static void SynthEngineExcite(string device, string sourceDevice) { }
        #endregion
    }
}
