/*
 * Runs the app's top-level flow: a pause state built from independent causes, the opening of deep
 * links and the startup page, and a launch-armed remote-control channel that drives visible UI for
 * automated checks. Awake arms the launch login input and the frame-capture session, and on a
 * remote launch starts a listener whose callbacks post work back onto Unity's main-thread
 * synchronization context. Remote links are parsed by RemoteControlLink and handled in
 * RunRemoteControlLink, which answers through optional callbacks that build the listener's reply.
 * Page opens go through OpenLink, which drops quick repeats, cancels the navigation before it and
 * falls back to the default link on failure; links that arrive before OpenStartupPage are held
 * until it runs. Zenject fills the UI managers through Constructor, and AwaitConstruction lets
 * callers wait for that to happen.
 */
namespace Pages {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Audio.Instruments;
    using Audio.Midi.Input;
    using Audio.Midi.VirtualKeyboard;
    using Audio.Wave.BassNet.Speakers;
    using Components;
    using Components.Pausing;
    using Components.Popups;
    using Components.Screens;
    using Components.SideMenu;
    using Components.Splash;
    using Components.Toasts;
    using Cysharp.Threading.Tasks;
    using IZ.Core.Api;
    using IZ.Core.Auth;
    using IZ.Core.Contexts;
    using IZ.Core.Json;
    using IZ.Core.Utils;
    using Lib;
    using Lib.Behaviours;
    using Lib.UI;
    using Lib.Users;
    using Pages.Auth;
    using Pages.Play;
    using Pages.Play.Prompts;
    using Pages.SheetMusic;
    using Pages.WebPages;
    using Veldetro.Client;
    using Veldetro.Core.Clients;
    using Veldetro.Core.Sitemap;
    using Veldetro.Core.Sitemap.Auths;
    using Veldetro.Core.Songs;
    using Veldetro.Core.Sounds.Notes;
    using Veldetro.Core.Users;
    using Veldetro.Core.WebPages;
    using Veldetro.Midi.Recording;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UIElements;
    using Zenject;
    using Object = UnityEngine.Object;

    // Toggling pause with multiple causes:
    // https://stackoverflow.com/questions/51348622/unity-pause-is-not-only-for-timescale/51348815

    public partial class AppFlow : TuneBehaviour {
        /// <summary>
        /// Awake switches the splash on; it is switched off once the startup page opens or a
        /// launched score preview is shown.
        /// </summary>
        [SerializeField] public SplashScreen SplashScreen;

        /// <summary>
        /// UXML template; SelectInstrument makes a new instance of it for each sound-check popup.
        /// </summary>
        public VisualTreeAsset SelectInstrumentPromptTemplate;

        /// <summary>
        /// Created only on a remote launch, and disposed in OnDestroy.
        /// </summary>
        private RemoteControlListener _remoteListener;
        /// <summary>
        /// Set in OnDestroy before the listener is disposed, so callbacks already posted to the
        /// main thread cancel or reject instead of touching a destroyed object.
        /// </summary>
        private bool _remoteDestroyed;

        /// <summary>
        /// Armed in Awake from the command line. TryBegin and End bracket each capture, and
        /// OnDestroy revokes it.
        /// </summary>
        private SmokeCaptureFrame.Session _captureInput;
        internal static string DescribeElementPath<T>(VisualElement element) where T : VisualElement {
            var chain = new List<string>();
            // The counter stops the walk after eight elements even when the chain is deeper.
            for (int i = 0; element is not null && i < 8; i++, element = element.parent) {
                var name = element.name ?? "";
                if (name.Length > 64) name = name.Substring(0, 64);
                name = name.Replace('\r', ' ').Replace('\n', ' ');
                chain.Add(element.GetType().Name + "#" + name);
            }

            return chain.Count == 0 ? "<none>" : string.Join(" > ", chain);
        }
        /// <summary>
        /// Milliseconds since Awake. The capture session judges the timing of each capture by this
        /// clock.
        /// </summary>
        private readonly Stopwatch _captureClock = new Stopwatch();
        /// <summary>
        /// A PauseSource flags value in which each bit is one cause of pausing. Several causes can
        /// hold the pause at once, and clearing one leaves the others in place.
        /// </summary>
        public PauseSource PauseState { get; private set; }
        /// <summary>
        /// HasFlag is true only when every bit of source is set, so a combined source asks whether
        /// all of its causes are active.
        /// </summary>
        public bool IsPausedBy(PauseSource source) {
            return PauseState.HasFlag(source);
        }

        /// <summary>
        /// Sets or clears only the bits of source. For example, with A already set, SetPausedBy(B,
        /// true) gives A|B, and then SetPausedBy(A, false) leaves B. The event fires on every call,
        /// even when nothing changed, but the log line is written only on a change.
        /// </summary>
        public void SetPausedBy(PauseSource source, bool isPaused) {
            var oldState = this.PauseState;
            if (isPaused) this.PauseState |= source;
            else this.PauseState &= ~source;

            // The app uptime stopwatch stops while paused and restarts when unpaused, so it counts
            // only unpaused time.
            var stopwatch = Tune.App.Uptimer;
            if (this.PauseState.IsPaused()) stopwatch.Stop();
            else if (!stopwatch.IsRunning) stopwatch.Start();

            // The log line is written only when the state changed, so repeated requests from the
            // same cause stay quiet.
            if (this.PauseState != oldState) Log.Information("[PAUSE] {state} by {source}", this.PauseState, source);
            this.PauseStateUpdate.Invoke(this.PauseState, source, oldState);
        }

        /// <summary>
        /// Listeners get (new state, the source that was set or cleared, the previous state).
        /// </summary>
        public UnityEvent<PauseSource, PauseSource, PauseSource> PauseStateUpdate = new UnityEvent<PauseSource, PauseSource, PauseSource>();
        /// <summary>
        /// Runs the launch setup. It shows the splash, subscribes to platform deep links, and arms
        /// the launch login and frame capture from the command-line arguments, each against its own
        /// stopwatch.
        /// </summary>
        private void Awake() {
            SplashScreen.gameObject.SetActive(true);

            Application.deepLinkActivated += this.OnDeepLinkActivated;
            // A lowercased environment name, passed both to the launch arming checks and to the
            // remote-launch check.
            var environment = Lib.TuneUnityApp.InferEnv().ToString().ToLowerInvariant();
            _loginClock.Start();
            // The login clock starts first so the arming time is measured from it. The result may
            // be null, and the code below treats null as "no launch login".
            _loginInput = SmokeLoginInput.ArmLoopback(System.Environment.GetCommandLineArgs(), environment,
                                                      true, false, _loginClock.ElapsedMilliseconds);
            // The listener exists only when this check accepts the command line and environment.
            // Otherwise no remote callbacks are ever wired.
            var remoteLaunch = RemoteControlLaunch.IsSmokeLaunch(System.Environment.GetCommandLineArgs(), environment);
            if (remoteLaunch) {
                // Awake runs on Unity's main thread, so this captures its context. Both callbacks
                // post their work here whatever thread they are invoked on.
                var unityContext = SynchronizationContext.Current
                    ?? throw new InvalidOperationException("Unity synchronization context unavailable.");
                // The login callback is passed only when a launch login was armed. Otherwise the
                // listener gets null for it.
                _remoteListener = RemoteControlListener.Start(System.Environment.GetCommandLineArgs(),
                    url => this.DispatchNativeLink(url, unityContext),
                    _loginInput is null ? null : (frame, count) => this.DispatchNativeLogin(frame, count, unityContext));
            }

            // The capture clock starts before Arm so that the armed time is read from it.
            _captureClock.Start();
            _captureInput = SmokeCaptureFrame.Session.Arm(
                System.Environment.GetCommandLineArgs(), Application.identifier, true, false,
                _captureClock.ElapsedMilliseconds, environment);
        }

        /// <summary>
        /// Returns a task that is finished on the main thread. RunContinuationsAsynchronously keeps
        /// the listener's continuation from running inline inside Unity's posted callback.
        /// </summary>
        private Task<string> DispatchNativeLink(string url, SynchronizationContext unityContext) {
            var completion = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            unityContext.Post(_ => {
                // After OnDestroy, posted work cancels the task instead of running.
                if (_remoteDestroyed) {
                    completion.TrySetCanceled();
                    return;
                }

                // The app-scheme prefix is cut off by its length. Remote-control paths are
                // answered once their action finishes; other paths are handed to normal deep-link
                // handling, and the task completes at once without waiting for the page.
                var path = url.Substring("chordzy://".Length);
                if (RemoteControlLink.IsRemoteControlPath(path)) {
                    this.CompleteNativeControl(path, completion).Forget();
                    return;
                }

                this.OnDeepLinkActivated(url);
                // LogPath gives the form of the path that is used in logs and replies.
                completion.TrySetResult("[NAV] dispatched " + RemoteControlLink.LogPath(path));
            }, null);
            return completion.Task;
        }

        /// <summary>
        /// For Tree and CaptureFrame, the reply is a JSON object holding the answer plus the tree
        /// or frame line. Every other action is answered with the plain answer string.
        /// </summary>
        private async UniTask CompleteNativeControl(string path, TaskCompletionSource<string> completion) {
            try {
                if (RemoteControlLink.Parse(path, out _)?.Action == RemoteControlLink.Actions.Tree) {
                    string answer = null, tree = null;
                    // The callbacks store the answer and the tree report in these locals, which
                    // are serialized once the run completes.
                    await this.RunRemoteControlLink(path, value => answer = value, value => tree = value);
                    completion.TrySetResult(ZJson.SerializeObject(new Dictionary<string, object> {
                        ["answer"] = answer, ["tree"] = tree }));
                }
                else if (RemoteControlLink.Parse(path, out _)?.Action == RemoteControlLink.Actions.CaptureFrame) {
                    string answer = null, frame = null;
                    // The tree callback is null here, so only the answer and the frame report are
                    // collected.
                    await this.RunRemoteControlLink(path, value => answer = value, null, value => frame = value);
                    completion.TrySetResult(ZJson.SerializeObject(new Dictionary<string, object> {
                        ["answer"] = answer, ["frame"] = frame }));
                }
                else
                    await this.RunRemoteControlLink(path, result => completion.TrySetResult(result));
            } catch {
                // Any failure reaches the caller as one generic exception, which carries no
                // details of the original error.
                completion.TrySetException(new InvalidOperationException("Remote control dispatch failed."));
            }
        }

        /// <summary>
        /// Waits 250 ms of real time, which ignores timeScale, so the "quitting" reply can be sent
        /// before the app exits.
        /// </summary>
        private static async UniTask QuitAfterReply() {
            await UniTask.Delay(250, DelayType.Realtime);
            Application.Quit();
        }

        /// <summary>
        /// The result stays "rejected" unless every condition below holds. The finally block
        /// revokes the launch login in all cases, so exactly one attempt uses it up, whether that
        /// attempt succeeds, is refused or throws.
        /// </summary>
        private Task<string> DispatchNativeLogin(byte[] frame, int count, SynchronizationContext unityContext) {
            var completion = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            unityContext.Post(_ => {
                string result = "[REMOTE] rejected login-submit";
                try {
                    // TryConsume is given the current login-clock time. A destroyed object or a
                    // missing login input rejects without consuming.
                    if (!_remoteDestroyed && _loginInput is { } input
                        && input.TryConsume(_loginClock.ElapsedMilliseconds))
                        using (var credentials = SmokeLoginCredentials.Parse(frame, count)) {
                            // Submission needs parsed credentials, an AuthScreen as the current
                            // screen, and a LoginController on its LoginAuthPage that accepts the
                            // input. The credentials are disposed when the using block ends.
                            if (credentials is not null
                                && this.Screens.CurrentScreen is AuthScreen auth
                                && auth.GetSubPageController<LoginAuthPage>() is LoginController controller
                                && controller.SubmitLaunchInput(credentials))
                                result = "[REMOTE] login-submit submitted";
                        }
                } catch {
                } finally {
                    // Exceptions are swallowed, so they also leave the "rejected" result.
                    ClearLaunchLoginInput();
                }

                // The task is always completed, on the main thread, after the login input has been
                // cleared.
                completion.TrySetResult(result);
            }, null);
            return completion.Task;
        }

        /// <summary>
        /// Unsubscribing first stops new platform links from arriving. The destroyed flag is set
        /// before the listener is disposed, so callbacks already posted are refused.
        /// </summary>
        private void OnDestroy() {
            Application.deepLinkActivated -= this.OnDeepLinkActivated;
            // Read by the posted callbacks in DispatchNativeLink and DispatchNativeLogin.
            _remoteDestroyed = true;
            _remoteListener?.Dispose();
            _remoteListener = null;
            _captureInput?.Revoke();
            this.ClearLaunchLoginInput();
        }

        /// <summary>
        /// Checked every frame, so an expired launch login is revoked even when no login attempt
        /// ever arrives.
        /// </summary>
        private void Update() {
            if (_loginInput is not null && _loginInput.Expired(_loginClock.ElapsedMilliseconds))
                this.ClearLaunchLoginInput();
        }

        /// <summary>
        /// Starts the launch login's lifetime, measured on the login clock. OpenStartupPage calls
        /// this before opening the first page.
        /// </summary>
        private void BeginLaunchLoginLifetime() {
            _loginInput?.BeginLifetime(_loginClock.ElapsedMilliseconds);
        }

        /// <summary>
        /// Revoking and then dropping the reference makes every later check see "no launch login".
        /// </summary>
        private void ClearLaunchLoginInput() {
            _loginInput?.Revoke();
            _loginInput = null;
        }

        /// <summary>
        /// Stores the refusal category and returns null, so "return this.Refuse(...)" in
        /// CapturePrivateFrame ends the capture with no result. RunRemoteControlLink then appends
        /// the category to its rejection.
        /// </summary>
        private string Refuse(string category) {
            _captureRefusal = category;
            return null;
        }

        /// <summary>
        /// Looks through each distinct active panel for a DropdownField named "musicDisplay". It
        /// uses the first one that is on screen and enabled, has a non-zero size, has no
        /// near-transparent ancestor, is hit by a pick at its centre, and offers the choice's
        /// label. That dropdown is focused and set. Returns false if none qualifies.
        /// </summary>
        private static bool SubmitMusicDisplay(Veldetro.Core.Engraving.EngravingVisualization choice) {
            foreach (var panel in FindObjectsByType<UIDocument>().Where(d => d.isActiveAndEnabled && d.rootVisualElement?.panel != null).Select(d => d.rootVisualElement.panel).Distinct()) {
                foreach (var dropdown in panel.visualTree.Query<DropdownField>("musicDisplay").ToList()) {
                    if (!dropdown.IsOnScreenAndEnabled() || dropdown.worldBound.width <= 0 || dropdown.worldBound.height <= 0) continue;
                    // Opacity at or below 0.01 on the element or any ancestor counts as invisible.
                    bool transparent = false; for (VisualElement v = dropdown; v is not null; v = v.parent) if (v.resolvedStyle.opacity <= 0.01f) transparent = true;
                    if (transparent) continue;
                    // Pick returns the topmost element at the point. Walking up from it reaches
                    // the dropdown only if the hit is the dropdown or one of its children;
                    // anything else means the dropdown is covered.
                    var visible = panel.Pick(dropdown.worldBound.center);
                    while (visible is not null && visible != dropdown) visible = visible.parent;
                    if (visible != dropdown) continue;
                    var label = Veldetro.Core.Engraving.MusicDisplay.Label(choice);
                    // A dropdown that does not offer this label is skipped.
                    if (!dropdown.choices.Contains(label)) continue;
                    dropdown.Focus();
                    // The value is set through the field itself, so the change reaches its
                    // listeners as if chosen by a user.
                    dropdown.value = label;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Types text into the visible "query" field of an inflated, visible SheetMusicScreen and
        /// then sends Return to it. Each guard returns false: a missing, password or read-only
        /// field, one off screen or disabled, one under a near-transparent ancestor, one with zero
        /// size, or one covered at its centre.
        /// </summary>
        private bool SubmitSheetMusicSearch(string text) {
            // Only the current screen is searched, and only once it is inflated and visible.
            if (this.Screens.CurrentScreen is not SheetMusicScreen screen || !screen.IsInflated || !screen.IsVisible) return false;
            var query = screen.Root.Q<TextField>("query");
            // Password and read-only fields are refused, so no text is written into them.
            if (query is null || query.isPasswordField || query.isReadOnly || !query.IsOnScreenAndEnabled()) return false;
            for (VisualElement candidate = query; candidate is not null; candidate = candidate.parent)
                if (candidate.resolvedStyle.opacity <= 0.01f) return false;
            // A field without a panel cannot be picked, and a zero-size box has no centre to test.
            if (query.panel is null || query.worldBound.width <= 0 || query.worldBound.height <= 0) return false;
            var visible = query.panel.Pick(query.worldBound.center);
            while (visible is not null && visible != query) visible = visible.parent;
            if (visible != query) return false;
            query.Focus();
            query.value = text;
            // A pooled KeyDownEvent with '\n' and KeyCode.Return is aimed at the field. The using
            // block returns it to the pool.
            using (var submit = KeyDownEvent.GetPooled('\n', KeyCode.Return)) {
                submit.target = query;
                query.SendEvent(submit);
            }
            return true;
        }

        /// <summary>
        /// Captures one rendered frame and writes a PNG, plus a geometry JSON beside it, next to
        /// the console log. Private UI boxes go to SmokeCaptureFrame.Encode along with the pixels.
        /// Every failure records a refusal category and returns null. The finally block clears the
        /// pixel buffers, destroys the textures, deletes leftover files and ends the capture
        /// session.
        /// </summary>
        private async UniTask<string> CapturePrivateFrame(Action<string> reportFrame) {
            // A refusal here returns before the try, so the finally block, and with it End, runs
            // only after TryBegin has succeeded.
            if (_captureInput is null || !_captureInput.TryBegin(_captureClock.ElapsedMilliseconds, out var id))
                return this.Refuse("busy-or-spent");
            bool captured = false;
            Texture2D source = null, safe = null;
            Color32[] colors = null;
            byte[] rgba = null, png = null;
            string output = null, partial = null;
            string geometry = null, geometryPartial = null;
            try {
                using (var cancellation = CancellationTokenSource.CreateLinkedTokenSource(this.GetCancellationTokenOnDestroy())) {
                    // The 30-second deadline is linked to the destroy token, so either one cancels
                    // the waits.
                    cancellation.CancelAfter(30000);
                    // Waits for the end of the frame so the screenshot shows a finished render.
                    // The frame number and screen size recorded now are checked again later to
                    // catch a frame that moved on.
                    await UniTask.WaitForEndOfFrame(this, cancellation.Token);
                    var frame = Time.renderedFrameCount;
                    var width = Screen.width;
                    var height = Screen.height;
                    // The 8192 cap keeps width*height*4 at or below 268,435,456, which fits in an
                    // int.
                    if (width <= 0 || height <= 0 || width > 8192 || height > 8192)
                        return this.Refuse("screen-size");
                    // A screenshot whose size differs from the recorded screen size cannot be
                    // matched to the UI geometry.
                    source = ScreenCapture.CaptureScreenshotAsTexture();
                    if (source == null || source.width != width || source.height != height)
                        return this.Refuse("screenshot-size");

                    // Every active document with a panel must have a finite, positive layout. A
                    // single unlaid panel refuses the whole capture, and having no panels refuses
                    // it too.
                    var panels = 0;
                    List<UiTreeReport.Element> inventory;
                    SmokeCaptureFrame.PrivateBox[] boxes;
                    foreach (var document in FindObjectsByType<UIDocument>()) {
                        if (!document.isActiveAndEnabled) continue;
                        var root = document.rootVisualElement;
                        if (root?.panel == null) continue;
                        panels++;
                        var visualTree = root.panel.visualTree;
                        // The constant patterns catch zero or negative sizes, NaN and positive
                        // infinity.
                        if (visualTree.layout.width is <= 0f or float.NaN or float.PositiveInfinity ||
                            visualTree.layout.height is <= 0f or float.NaN or float.PositiveInfinity)
                            return this.Refuse("panel-unlaid");
                    }
                    if (panels == 0) return this.Refuse("no-panel");
                    // The inventory is capped at 16384. Reaching the cap is refused, because a
                    // cut-off list could leave private elements out of the redaction boxes.
                    inventory = UiTreeReport.Build(new Vector2(width, height), 16384);
                    if (inventory.Count >= 16384) return this.Refuse("tree-bound");
                    // Building the tree may cross a frame. A changed frame count or screen size
                    // would put the boxes out of line with the screenshot.
                    if (Time.renderedFrameCount != frame || Screen.width != width || Screen.height != height)
                        return this.Refuse("frame-advanced");
                    // Only elements marked Private become boxes, with their x, y, width and height
                    // copied.
                    boxes = inventory.Where(e => e.Private)
                        .Select(e => new SmokeCaptureFrame.PrivateBox(e.Box.x, e.Box.y, e.Box.width, e.Box.height)).ToArray();
                    colors = source.GetPixels32();
                    // checked turns an overflow into an OverflowException, which ends up in the
                    // "exception" refusal.
                    rgba = new byte[checked(width * height * 4)];
                    if (colors.Length != width * height) return this.Refuse("pixel-count");
                    // Each pixel takes four bytes in r, g, b, a order. For example, pixel 2 fills
                    // bytes 8 through 11.
                    for (int i = 0; i < colors.Length; i++) {
                        rgba[i * 4] = colors[i].r;
                        rgba[i * 4 + 1] = colors[i].g;
                        rgba[i * 4 + 2] = colors[i].b;
                        rgba[i * 4 + 3] = colors[i].a;
                    }

                    // Encode gets the raw RGBA bytes, the size, the private boxes and a callback.
                    // The callback loads the w×h RGBA32 buffer it is given into a new texture and
                    // encodes it as PNG. That texture is kept in a field of this method so the
                    // finally block can destroy it.
                    png = SmokeCaptureFrame.Encode(rgba, width, height, boxes, (pixels, w, h) => {
                        safe = new Texture2D(w, h, TextureFormat.RGBA32, false);
                        safe.LoadRawTextureData(pixels);
                        safe.Apply();
                        return safe.EncodeToPNG();
                    });
                    // Encoding does not watch the token, so the deadline and the frame are checked
                    // again afterwards.
                    if (cancellation.IsCancellationRequested) return this.Refuse("deadline");
                    if (Time.renderedFrameCount != frame || Screen.width != width || Screen.height != height)
                        return this.Refuse("frame-advanced");
                    var logPath = Application.consoleLogPath;
                    // The output files sit beside the console log, so a missing or relative log
                    // path is refused.
                    if (string.IsNullOrEmpty(logPath) || !Path.IsPathRooted(logPath)) return this.Refuse("log-path");
                    // The id is padded to six digits. For example, id 7 gives "<log
                    // path>.frame-000007.png".
                    output = logPath + ".frame-" + id.ToString("D6", CultureInfo.InvariantCulture) + ".png";
                    partial = output + ".partial";
                    geometry = output + ".geometry.json";
                    geometryPartial = geometry + ".partial";
                    // Each file is written under a ".partial" name and then moved, so a final name
                    // never points at a half-written file. The geometry file is moved before the
                    // PNG is written.
                    File.WriteAllText(geometryPartial,
                        UiTreeReport.PrivateGeometryJson(new Vector2(width, height), inventory, id, frame));
                    File.Move(geometryPartial, geometry);
                    File.WriteAllBytes(partial, png);
                    File.Move(partial, output);
                    Log.Information("[FRAME] complete id={id} frame={frame} width={width} height={height} redacted={count}",
                        id, frame, width, height, boxes.Length);
                    // Clearing these two paths keeps the finally block from deleting the finished
                    // files. The partial paths no longer exist after the moves, and File.Delete
                    // does not throw for a missing file.
                    output = null;
                    geometry = null;
                    reportFrame?.Invoke(FormattableString.Invariant(
                        $"[FRAME] complete id={id} frame={frame} width={width} height={height} redacted={boxes.Length}"));
                    captured = true;
                    return "captured";
                }
            } catch (OperationCanceledException) {
                // Both the 30-second deadline and destroying this behaviour end up here.
                return this.Refuse("deadline");
            } catch {
                // Any other failure, such as a file error or the checked overflow, is reported
                // only as "exception".
                return this.Refuse("exception");
            } finally {
                // The cleared colour array is written back into the screenshot texture, so its
                // pixel data is overwritten before the texture is destroyed. Errors while doing so
                // are ignored.
                if (colors != null) {
                    Array.Clear(colors, 0, colors.Length);
                    if (source != null)
                        try { source.SetPixels32(colors); source.Apply(); } catch { }
                }
                // The byte buffers are zeroed in place, even on success, after the files have been
                // written.
                if (rgba != null) Array.Clear(rgba, 0, rgba.Length);
                if (png != null) Array.Clear(png, 0, png.Length);
                if (source != null) Destroy(source);
                if (safe != null) Destroy(safe);
                if (partial != null) try { File.Delete(partial); } catch { }
                if (output != null) try { File.Delete(output); } catch { }
                if (geometryPartial != null) try { File.Delete(geometryPartial); } catch { }
                if (geometry != null) try { File.Delete(geometry); } catch { }
                // Tells the session whether this attempt produced files.
                _captureInput.End(captured);
            }
        }
        /// <summary>
        /// Waits 250 ms of real time so the remote reply goes out before any permission dialog.
        /// Then it requests only the microphone, or all permissions, and logs the outcome. A
        /// failure is logged by exception type only and is not rethrown.
        /// </summary>
        private async UniTask RequestPermissionsAfterReply(bool microphoneOnly = false) {
            await UniTask.Delay(250, DelayType.Realtime);
            try {
                var permissions = TuneUnity.Singleton.Me.Permissions;
                if (microphoneOnly) {
                    await permissions.EnsureMicPermissionAsync();
                    Log.Information("[PERMISSIONS] microphone {Microphone}",
                        permissions.HasMicPermission ? "allowed" : "not allowed");
                    return;
                }

                await permissions.EnsureAllPermissionsAsync();
                Log.Information("[PERMISSIONS] microphone {Microphone}; camera {Camera}",
                    permissions.HasMicPermission ? "allowed" : "not allowed",
                    permissions.HasWebCamPermission ? "allowed" : "not allowed");
            } catch (Exception error) {
                // Only the type name is logged, so the message and stack trace do not appear.
                Log.Warning("[PERMISSIONS] request failed: {Type}", error.GetType().Name);
            }
        }
        /// <summary>
        /// The fields below are set by the Zenject Constructor. _appBar being non-null is the
        /// signal that construction has happened.
        /// </summary>
        private Components.AppBar.AppBarUI _appBar;
        private SideMenuController _sideMenu;
        public PopupManager Popups { get; private set; }
        public ScreenManager Screens { get; private set; }
        public LoadingScreen LoadingScreen { get; private set; }
        public ToastManager Toasts { get; private set; }
        private TuneSitemap Sitemap { get { return Tune.Navigator.Sitemap; } }
        public PlayBehaviour Play;
        private VirtualKeyboardUI _virtualKeyboard;
        /// <summary>
        /// Throws ArgumentNullException when the keyboard UI, or its keyboard, has not been drawn.
        /// </summary>
        public VirtualKeyboardController VirtualKeyboard =>
            _virtualKeyboard?.Keyboard ?? throw new ArgumentNullException(nameof(VirtualKeyboard));

        /// <summary>
        /// While Play is active and enabled it is the content; otherwise the current screen is.
        /// </summary>
        public MonoBehaviour CurrentContent => this.Play.isActiveAndEnabled ? this.Play : Screens.CurrentScreen;

        /// <summary>
        /// Null when no launch login was armed, or once it has been consumed, has expired or has
        /// been revoked.
        /// </summary>
        private SmokeLoginInput _loginInput;
        private readonly Stopwatch _loginClock = new Stopwatch();

        /// <summary>
        /// The last refusal category from CapturePrivateFrame. RunRemoteControlLink resets it
        /// before each capture.
        /// </summary>
        private string _captureRefusal;

        /// <summary>
        /// Once set, TryPromptForAccount never prompts again for this instance.
        /// </summary>
        private bool _askedForAccount;

        /// <summary>
        /// The Zenject injection point. Assigning _appBar completes construction for
        /// AwaitConstruction.
        /// </summary>
        [Inject]
        public void Constructor(
            Components.AppBar.AppBarUI appBarUI,
            LoadingScreen loadingScreen,
            PopupManager popupManager,
            SideMenuController sideMenu,
            ToastManager toastManager,
            PlayBehaviour playBehaviour,
            VirtualKeyboardUI virtualKeyboard,
            ScreenManager screenManager) {
            _appBar = appBarUI;
            this.Popups = popupManager;
            _sideMenu = sideMenu;
            this.Play = playBehaviour;
            this.Screens = screenManager;
            this.LoadingScreen = loadingScreen;
            this.Toasts = toastManager;
            _virtualKeyboard = virtualKeyboard;
        }

        /// <summary>
        /// Completes at once when already injected. Otherwise it polls each frame until _appBar is
        /// set.
        /// </summary>
        public UniTask AwaitConstruction() {
            if (_appBar != null) return UniTask.CompletedTask;
            Log.Information("[AF] awaiting construction...");
            return UniTask.WaitUntil(() => _appBar != null);
        }

        /// <summary>
        /// Called with Forget, so a failing prompt is logged here instead of being lost.
        /// </summary>
        private async UniTask ShowAfterPlayCard() {
            try {
                if (await this.TryPromptForAccount()) return;
            } catch (Exception error) {
                Log.Warning(error, "[PLAY] no post-attempt card");
            }
        }

        /// <summary>
        /// Offers to keep progress with an account, at most once per instance, to a virtual user
        /// whose first onboarding is complete. Returns true once the prompt has been shown,
        /// whatever the answer; it opens signup only on yes.
        /// </summary>
        private async UniTask<bool> TryPromptForAccount() {
            if (_askedForAccount) return false;
            // A missing user counts as Visitor, so whether an anonymous user gets past this check
            // depends on ZRoles.IsVirtualUser.
            if (!ZRoles.IsVirtualUser(this.Tune.Me.CurrentUser?.Role ?? ZUserRole.Visitor)) return false;
            await this.Tune.RefreshSession();
            var user = this.Tune.Me.CurrentUser;
            if (user == null || !ZRoles.IsVirtualUser(user.Role)) return false;
            var onboarding = user.Onboardings.FirstOrDefault();
            if (onboarding == null || !onboarding.CompletedAt.HasValue) return false;
            // Marked before the popup, so a popup that fails or is dismissed still counts as
            // asked.
            _askedForAccount = true;
            if (!await this.Popups.ShowYesNoPopupAsync("Keep what you just did",
                "That is your first session done. Your streak, your skills and your minutes live on this device only — a free account keeps them if you switch browsers, or lose this one."))
                return true;
            // Opens the signup sub-page of the auth page.
            this.Tune.Navigator.OpenPage<AuthPage, SignupAuthPage>();
            return true;
        }

        /// <summary>
        /// A public entry point that goes through the same path as platform deep links.
        /// </summary>
        public void ActivateDeepLink(string url) {
            this.OnDeepLinkActivated(url);
        }

        /// <summary>
        /// Ignores URLs without the app scheme, compared case-insensitively. Remote-control paths
        /// run with nobody to answer; other paths become a TuneDeepLink.
        /// </summary>
        private void OnDeepLinkActivated(string url) {
            if (!url.StartsWith("chordzy://", StringComparison.OrdinalIgnoreCase)) return;
            var path = url.Substring("chordzy://".Length);
            Log.Information("[DL] activated {url}", "chordzy://" + RemoteControlLink.LogPath(path));
            if (RemoteControlLink.IsRemoteControlPath(path)) {
                this.RunRemoteControlLink(path).Forget();
                return;
            }
            // Goes through OpenDeliveredLink with isWebNav false, so a link that arrives before
            // the startup page is held until then.
            this.OpenDeliveredLink(TuneDeepLink.FromPath(this.Context, path), false);
        }

        /// <summary>
        /// Browser control accepts only the Tree, Press, Reveal, Choose and Perform actions;
        /// anything else gets a fixed rejection. "tree" stays null unless the action is Tree.
        /// </summary>
        public async UniTask<Dictionary<string, object>> DispatchBrowserControl(string path) {
            var link = RemoteControlLink.Parse(path, out _);
            if (link is null || (link.Action != RemoteControlLink.Actions.Tree &&
                link.Action != RemoteControlLink.Actions.Press && link.Action != RemoteControlLink.Actions.Reveal &&
                link.Action != RemoteControlLink.Actions.Choose && link.Action != RemoteControlLink.Actions.Perform))
                return new Dictionary<string, object> { ["answer"] = "[REMOTE] rejected browser control" };
            string answer = null, tree = null;
            await this.RunRemoteControlLink(path, value => answer = value, value => tree = value);
            return new Dictionary<string, object> { ["answer"] = answer, ["tree"] = tree };
        }

        /// <summary>
        /// Only reports of these five documents get the current user id and the event session id.
        /// </summary>
        private void AddTreeCorrelation(Dictionary<string, object> report, string document) {
            if (document is not ("Onboarding" or "BeginPlayPrompt" or "InfiniteScroll" or "CreateMusic" or "Account")) return;
            report["userId"] = this.Tune.Me.CurrentUser?.Id;
            report["sessionId"] = this.Tune.Events.SessionId;
        }

        /// <summary>
        /// Each branch sets result on success or leaves a rejection reason. A null link keeps the
        /// reason from Parse. At the end, a null link or null result is logged as a warning and
        /// answered as rejected; otherwise the action, the query and the result are logged and
        /// answered.
        /// </summary>
        private async UniTask RunRemoteControlLink(string path, Action<string> respond = null,
            Action<string> reportTree = null, Action<string> reportFrame = null) {
            var link = RemoteControlLink.Parse(path, out var rejection);
            string result = null;
            // The rejection is set first, so any condition that fails below falls through with
            // this reason.
            if (link?.Action == RemoteControlLink.Actions.Synth) {
                rejection = "catalog synth diagnostic requires a test install and a drawn instrument";
                if (Lib.TuneUnity.Singleton.IsTestInstall && _virtualKeyboard?.Keyboard?.SelectedDevice is { } instrument
                    && instrument.UsesSynth) {
                    var cache = Lib.TuneUnity.Singleton.Me.SynthDefCache;
                    await cache.WaitUntilSynthsLoaded();
                    var synth = cache.PublicSynthesizers.FirstOrDefault(s => s.Id == link.SynthId);
                    if (synth is null) rejection = "synth id is not in the public catalog";
                    else try {
                        await instrument.ChangeSynth(synth);
                        // ChangeSynth may return before loading ends, so this waits for the flag
                        // to clear. A non-null Synth afterwards counts as loaded.
                        await UniTask.WaitUntil(() => !instrument.IsLoadingSynth);
                        if (instrument.Synth is not null) result = "loaded synth " + synth.Id;
                        else rejection = "catalog synth could not load";
                    } catch {
                        rejection = "catalog synth could not load";
                    }
                }
            } else if (link?.Action == RemoteControlLink.Actions.CaptureFrame) {
                // Reset so the appended category belongs to this capture only. The rejection text
                // is always built but is used only when result is null. For example, "screen-size"
                // gives "… unavailable (screen-size)".
                _captureRefusal = null;
                result = await this.CapturePrivateFrame(reportFrame);
                rejection = "launch-armed same-frame diagnostic unavailable" + (_captureRefusal == null ? "" : " (" + _captureRefusal + ")");
            } else if (link?.Action == RemoteControlLink.Actions.LoginSubmit) {
                // This action always ends rejected here. Login submission happens only through the
                // listener's login callback, in DispatchNativeLogin.
                rejection = "launch login input or visible enabled login form unavailable";
            } else if (link?.Action == RemoteControlLink.Actions.Audio) {
                // Only a BASS-backed current speaker can capture output, and it returns both the
                // result and the rejection.
                if (TuneUnity.Singleton.AudioVideo.Speakers?.CurrentDevice is BassNetSpeaker speakers)
                    (result, rejection) = await speakers.CaptureOutput(link.AudioStart);
                else rejection = "the current speaker has no native BASS output";
            } else if (link?.Action == RemoteControlLink.Actions.Fault) {
                if (!Lib.TuneUnity.Singleton.IsTestInstall) rejection = "playback fault requires a test install";
                else {
                    PlaybackFaultLatch.Arm(link.FaultKind);
                    result = "armed " + link.FaultKind.ToString().ToLowerInvariant();
                }
            } else if (link?.Action == RemoteControlLink.Actions.Listen) {
                if (!Lib.TuneUnity.Singleton.IsTestInstall) rejection = "measure listen requires a test install";
                else (result, rejection) = this.Play.ListenMeasures(link.FirstMeasureId, link.LastMeasureId);
            } else if (link?.Action == RemoteControlLink.Actions.Permissions) {
                // The full permission request needs no test install, unlike the microphone-only
                // variant below. It runs after a delay so this reply is sent first.
                this.RequestPermissionsAfterReply().Forget();
                result = "requesting microphone and camera";
            } else if (link?.Action == RemoteControlLink.Actions.MicrophonePermission) {
                if (!Lib.TuneUnity.Singleton.IsTestInstall) rejection = "microphone permission request requires a test install";
                else {
                    this.RequestPermissionsAfterReply(true).Forget();
                    result = "requesting microphone";
                }
            } else if (link?.Action == RemoteControlLink.Actions.Perform) {
                (result, rejection) = this.Play.PerformGradeScript();
            } else if (link?.Action == RemoteControlLink.Actions.Output) {
                // Select returns false when the named MIDI output is not available.
                if (Lib.TuneUnity.Singleton.AudioVideo.Midi.Output.Select(link.OutputDevice)) result = "output " + link.OutputDevice;
                else rejection = "the MIDI output is not available";
            } else if (link?.Action == RemoteControlLink.Actions.Menu) {
                // The button is pressed for Toggle, or when the requested state differs from the
                // current one. For example, Open with the menu hidden gives (true == true) and
                // presses it; any other state with the menu hidden gives false and answers
                // "already closed".
                var currentlyHidden = _sideMenu.IsHidden;
                if ((link.MenuState == RemoteControlLink.MenuStates.Toggle) ||
                    ((link.MenuState == RemoteControlLink.MenuStates.Open) == currentlyHidden)) {
                    if (_appBar.PressMenuButton()) result = _sideMenu.IsHidden ? "closed" : "open";
                    else rejection = "the menu button is not on screen and enabled";
                } else {
                    result = currentlyHidden ? "already closed" : "already open";
                }
            } else if (link?.Action == RemoteControlLink.Actions.CompositionCleanup) {
                // The cleanup is tried only on a test install with the chord finder shown.
                var editor = Lib.TuneUnity.Singleton.IsTestInstall ? PianoChordFinderController.Shown : null;
                if (editor != null && await editor.CleanupSmokeDraft()) result = "owned composition tombstoned";
                else rejection = "run-owned composition cleanup refused";
            } else if (link?.Action == RemoteControlLink.Actions.CompositionTitle) {
                // pickedThroughChildren lets the field pass even though its own picking mode is
                // not Position. The link's SearchText becomes the title text.
                var title = ShownNamedControl<TextField>("composition-title", "composition title unavailable", out rejection, true);
                if (title is not null && !title.isPasswordField && !title.isReadOnly) {
                    title.Focus();
                    title.value = link.SearchText;
                    result = "entered visible composition title";
                }
            } else if (link?.Action == RemoteControlLink.Actions.SheetMusicSearch) {
                // Typing and submitting happen in SubmitSheetMusicSearch. Every way it can fail
                // shares one reason here.
                if (this.SubmitSheetMusicSearch(link.SearchText)) result = "submitted visible sheet-music query through Return";
                else rejection = "the sheet-music query is not visible, enabled and pickable on the current screen";
            } else if (link?.Action == RemoteControlLink.Actions.MusicDisplay) {
                if (SubmitMusicDisplay(link.MusicVisualization)) result = "selected visible Music display " + Veldetro.Core.Engraving.MusicDisplay.Slug(link.MusicVisualization);
                else rejection = "Music display is not visible, enabled and pickable";
            } else if (link?.Action == RemoteControlLink.Actions.Midi) {
                // Needs the smoke MIDI device to be armed and registered. A missing pitch, or a
                // Play that returns false, gives the busy reason.
                var keyboard = Lib.TuneUnity.Singleton.AudioVideo.Midi.Input.AllDevices.OfType<SmokeMidiInputDevice>().FirstOrDefault();
                if (!SmokeMidiInputDevice.Armed || keyboard is null)
                    rejection = "midi requires a test install launched with the smoke keyboard";
                else if (link.Pitch is not null && await keyboard.Play(link.Pitch.ToSemitoneNumber(), link.HoldMilliseconds.Value, link.Velocity))
                    result = "smoke keyboard played " + link.Pitch;
                else rejection = "smoke keyboard is busy or not registered";
            } else if (link?.Action == RemoteControlLink.Actions.Press) {
                // A named button takes priority. Otherwise a held press needs a test install, and
                // a plain tap goes to the on-screen piano.
                if (link.ButtonName is not null) {
                    if (SubmitShownButton(link.ButtonName, out rejection)) result = "submitted visible button " + link.ButtonName;
                } else if (link.HoldMilliseconds.HasValue && !Lib.TuneUnity.Singleton.IsTestInstall) {
                    rejection = "held press requires a test install";
                } else {
                    // TapKey returns (pitch, reason). With no keyboard drawn, the fallback tuple
                    // has no pitch and a reason saying so.
                    var key = _virtualKeyboard?.Keyboard?.TapKey(link.KeyChoice, link.Pitch, link.HoldMilliseconds)
                        ?? (default(NotePitch), "the on-screen piano is not drawn");
                    // With no pitch from the main keyboard, the chord finder's keyboard is tried
                    // if it is shown. Its reason then replaces the first.
                    if (key.Item1 is null) {
                        var shownKeyboard = PianoChordFinderController.ShownKeyboard;
                        if (shownKeyboard is not null)
                            key = shownKeyboard.TapKey(link.KeyChoice, link.Pitch, link.HoldMilliseconds);
                    }
                    if (key.Item1 is not null) result = "pressed " + key.Item1 + (link.HoldMilliseconds.HasValue ? " held " + link.HoldMilliseconds.Value : "");
                    else rejection = key.Item2;
                }
            } else if (link?.Action == RemoteControlLink.Actions.Choose) {
                // The index means a dropdown row, a slider value or a list row, depending on which
                // control ChooseShownDropdown finds.
                if (ChooseShownDropdown(link.ControlName, link.ChoiceIndex, out var choiceRejection)) result = "chose " + link.ControlName + " row " + link.ChoiceIndex;
                else rejection = choiceRejection;
            } else if (link?.Action == RemoteControlLink.Actions.Reveal) {
                if (RevealNamedControl(link.ControlName, out var revealRejection)) result = "revealed " + link.ControlName;
                else rejection = revealRejection;
            } else if (link?.Action == RemoteControlLink.Actions.Page) {
                (var page, rejection) = this.Play.PressPreviewPager(link.PageTo);
                if (page is not null) result = "page " + page;
            } else if (link?.Action == RemoteControlLink.Actions.Links) {
                // Counts the markdown links on screen and logs a warning for each one that reports
                // a fault.
                var reports = BrewedInk.MarkdownSupport.LinkElement.InspectShown();
                int off = 0;
                foreach (var (title, fault) in reports) {
                    if (fault is null) continue;
                    off++;
                    Log.Warning("[LINKS] off \"{title}\": {fault}", title, fault);
                }
                result = $"{reports.Count} link(s) on screen, {off} off";
            } else if (link?.Action == RemoteControlLink.Actions.Inspect) {
                // Asking for 2001 elements makes a count above 2000 mean the list was cut off, and
                // such a list is refused. Complete lists are logged as JSON.
                var inspect_size = new Vector2(Screen.width, Screen.height);
                var inspected = UiTreeReport.Build(inspect_size, 2001);
                if (inspected.Count > 2000) rejection = "visible inventory exceeds its complete-report bound";
                else {
                    Log.Information("[INSPECT] {json:l}", UiTreeReport.ReportJson(inspect_size, inspected));
                    result = $"{inspected.Count} element(s)";
                }
            } else if (link?.Action == RemoteControlLink.Actions.Tree) {
                // The tree is built with the link's cap, document filter and hidden flag.
                // Correlation ids are added, and the report is logged and handed to reportTree.
                var size = new Vector2(Screen.width, Screen.height);
                var elements = UiTreeReport.Build(size, link.TreeMax, link.TreeDoc, link.TreeIncludeHidden);
                var internalReport = UiTreeReport.Report(size, elements);
                this.AddTreeCorrelation(internalReport, link.TreeDoc);
                // Defaults and nulls are kept, so every field appears in the JSON even when empty.
                var reported = ZJson.SerializeObject(internalReport, new ZJsonSerializationOpts {
                    IgnoreDefaults = false, IgnoreNull = false
                });
                Log.Information("[TREE] {json:l}", reported);
                reportTree?.Invoke(reported);
                result = $"{elements.Count} element(s)";
            } else if (link?.Action == RemoteControlLink.Actions.Resize) {
                // Requests a windowed resolution. The reply reports the request; it is not a
                // measured window size.
                if (Lib.TuneUnity.Singleton.IsTestInstall) {
                    Screen.SetResolution(link.WindowWidth, link.WindowHeight, FullScreenMode.Windowed);
                    result = "requested window " + link.WindowWidth + "x" + link.WindowHeight;
                } else rejection = "window resize requires a standalone test install";
            } else if (link?.Action == RemoteControlLink.Actions.Quit) {
                if (Lib.TuneUnity.Singleton.IsTestInstall) { QuitAfterReply().Forget(); result = "quitting"; }
                else rejection = "quit requires a standalone test install";
            } else if (link?.Action == RemoteControlLink.Actions.AnchorRevert) {
                if (Lib.TuneUnity.Singleton.IsTestInstall) {
                    WebPageController.RevertSectionStart = true;
                    result = "section start reverted to bring-into-view for this player";
                } else rejection = "the section-start control requires a test install";
            } else if (link?.Action == RemoteControlLink.Actions.Anchor || link?.Action == RemoteControlLink.Actions.Wheel) {
                // Only web-page and sheet-music screens have a content document for Anchor and
                // Wheel.
                var current = this.Screens.CurrentScreen switch {
                    WebPageScreen content => content.CurrentWebPageController,
                    SheetMusicScreen listening => listening.CurrentWebPageController,
                    _ => null
                };
                if (current == null) rejection = "the current screen has no content document";
                else (result, rejection) = link.Action == RemoteControlLink.Actions.Anchor
                    ? current.InspectAnchor() : current.WheelDocument();
            } else if (link?.Action == RemoteControlLink.Actions.Scroll) {
                var current = this.Screens.CurrentScreen switch {
                    WebPageScreen content => content.CurrentWebPageController,
                    SheetMusicScreen sheetMusic => sheetMusic.CurrentWebPageController,
                    _ => null
                };
                if (current == null) rejection = "the current screen has no content document";
                else (result, rejection) = current.ScrollDocument(link);
            } else if (link?.Action == RemoteControlLink.Actions.Hover) {
                // HoverLink sends a pointer move and returns the element. For named buttons, one
                // frame is awaited so the hover styles have applied before the colours are read.
                var hovered = HoverLink(link.HoverTarget);
                if (hovered is not null) {
                    result = "hovered " + link.HoverTarget + " \"" + hovered.text + "\"";
                    if (RemoteControlLink.HoverButtonName(link.HoverTarget) is not null) {
                        // Without this wait the colours could still show the state from before the
                        // hover.
                        await UniTask.NextFrame();
                        result += " " + HoverColours(hovered);
                    }
                } else
                    rejection = "no " + link.HoverTarget + " is visible, enabled and under the panel pointer on screen";
            }
            // The log and the reply spell LoginSubmit as "login-submit" and CaptureFrame as
            // "capture-frame"; every other action is its lowercased enum name.
            if (link is null || result is null) Log.Warning("[REMOTE] rejected {path}: {why}", RemoteControlLink.LogPath(path), rejection);
            else Log.Information("[REMOTE] {action} {query} → {result}", link.Action == RemoteControlLink.Actions.LoginSubmit ? "login-submit" : link.Action == RemoteControlLink.Actions.CaptureFrame ? "capture-frame" : link.Action.ToString().ToLowerInvariant(), link.Query, result);
            // Called once, at the end, with either the rejection or the success line. A caller
            // that passed no callback gets only the log.
            respond?.Invoke(link is null || result is null ? "[REMOTE] rejected " + RemoteControlLink.LogPath(path) + ": " + rejection : "[REMOTE] " + (link.Action == RemoteControlLink.Actions.LoginSubmit ? "login-submit" : link.Action == RemoteControlLink.Actions.CaptureFrame ? "capture-frame" : link.Action.ToString().ToLowerInvariant()) + " " + link.Query + " → " + result);
        }

        /// <summary>
        /// Finds a visible Button, or failing that any visible element with the name that can take
        /// focus. It focuses it and sends a NavigationSubmitEvent, which acts as activating it from
        /// the keyboard.
        /// </summary>
        private static bool SubmitShownButton(string name, out string rejection) {
            VisualElement button = ShownNamedControl<Button>(name, "the named button is not visible, enabled and pickable on the current panel", out rejection);
            // The fallback is tried only when no Button with this name exists anywhere. A Button
            // that exists but fails a visibility guard keeps that guard's reason.
            if (button is null && rejection.EndsWith("guard=no-named-button", StringComparison.Ordinal)) {
                var custom = ShownNamedControl<VisualElement>(name,
                    "the named button is not visible, enabled and pickable on the current panel", out rejection);
                // A non-button element passes only if it is focusable and can grab focus.
                if (custom is not null && custom.focusable && custom.canGrabFocus) button = custom;
                else if (custom is not null) rejection = "the named button is not visible, enabled and pickable on the current panel; guard=not-a-button-or-focusable";
            }
            if (button is null) return false;
            button.Focus();
            using (var navigation = NavigationSubmitEvent.GetPooled()) {
                navigation.target = button;
                button.SendEvent(navigation);
            }
            return true;
        }

        /// <summary>
        /// Tries a DropdownField, then a SliderInt, then a ListView with the name. The index picks
        /// the dropdown row, becomes the slider value, or selects the list row.
        /// </summary>
        private static bool ChooseShownDropdown(string name, int index, out string rejection) {
            var dropdown = ShownNamedControl<DropdownField>(name, "the named dropdown is not visible, enabled and pickable on the current panel", out rejection);
            if (dropdown is null) {
                // The slider's rejection is kept in silence, and is used only if no list is found
                // either.
                var slider = ShownNamedControl<SliderInt>(name, "the named slider is not visible, enabled and pickable on the current panel", out var silence, true);
                if (slider is not null) {
                    // Bounds are ordered first, so a slider with low above high still works. For
                    // example, with 1..5, index 7 is rejected as "takes 1..5, not 7".
                    int low = Math.Min(slider.lowValue, slider.highValue), high = Math.Max(slider.lowValue, slider.highValue);
                    if (index < low || index > high) { rejection = "the named slider takes " + low + ".." + high + ", not " + index; return false; }
                    slider.value = index;
                    return true;
                }
                var list = ShownNamedControl<ListView>(name, "the named list is not visible, enabled and pickable on the current panel", out rejection, true);
                if (list is null) {
                    // The slider's reason replaces the list's only when a slider with the name
                    // existed but failed a guard. When no slider was found at all, the list's
                    // reason stands.
                    if (!silence.EndsWith("guard=no-named-button", StringComparison.Ordinal)) rejection = silence;
                    return false;
                }
                // A list without a source, or with too few rows, has no such row.
                if (list.itemsSource == null || index >= list.itemsSource.Count) { rejection = "the named list has no such row"; return false; }
                list.SetSelection(index);
                return true;
            }
            // Setting index selects that row through the dropdown itself.
            if (index >= dropdown.choices.Count) { rejection = $"the named dropdown has {dropdown.choices.Count} row(s), not row {index}"; return false; }
            dropdown.index = index;
            return true;
        }

        /// <summary>
        /// Takes the first control with the name that is on screen and enabled inside a ScrollView
        /// whose picking mode is Position. It scrolls every enclosing ScrollView, innermost first,
        /// until the control is in view.
        /// </summary>
        private static bool RevealNamedControl(string name, out string rejection) {
            rejection = "the named control is not displayed and enabled inside an on-screen scroll view";
            foreach (var panel in ShownPanels()) {
                foreach (var control in panel.visualTree.Query<VisualElement>(name).ToList()) {
                    var scrollView = control.GetFirstAncestorOfType<ScrollView>();
                    if (scrollView is null || !control.IsOnScreenAndEnabled() || scrollView.pickingMode != PickingMode.Position) continue;
                    // Nested scroll views each have to bring the control into their own viewport.
                    for (ScrollView current = scrollView; current is not null; current = current.GetFirstAncestorOfType<ScrollView>()) current.ScrollTo(control);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the active panels with the highest panel-settings sorting order first, then the
        /// highest document sorting order, so the topmost panels are searched first. Distinct drops
        /// panels shared by several documents.
        /// </summary>
        private static IEnumerable<IPanel> ShownPanels() =>
            FindObjectsByType<UIDocument>()
                .Where(document => document.isActiveAndEnabled && document.rootVisualElement?.panel != null)
                .OrderByDescending(document => document.panelSettings != null ? document.panelSettings.sortingOrder : 0f)
                .ThenByDescending(document => document.sortingOrder)
                .Select(document => document.rootVisualElement.panel)
                .Distinct();

        /// <summary>
        /// Returns the first control of type T with the name that passes every visibility guard,
        /// searching panels topmost first. When nothing passes, rejection describes the last
        /// candidate that failed.
        /// </summary>
        private static T ShownNamedControl<T>(string name, string refused, out string rejection,
            bool pickedThroughChildren = false) where T : VisualElement {
            // This suffix remains only if no control of T with the name exists on any panel.
            // Callers test for it.
            rejection = refused + "; guard=no-named-button";
            foreach (var panel in ShownPanels()) {
                var matches = panel.visualTree.Query<T>(name);
                foreach (var control in matches.ToList()) {
                    // pickedThroughChildren skips the picking-mode requirement for controls whose
                    // own element does not take picks.
                    if (!control.IsOnScreenAndEnabled() || (control.pickingMode != PickingMode.Position && !pickedThroughChildren)) {
                        rejection = refused + $"; guard=on-screen-enabled-or-picking-mode; attached={control.panel != null}; enabled={control.enabledInHierarchy}; picking={control.pickingMode}; button={DescribeElementPath<T>(control)}";
                        continue;
                    }
                    bool transparent = false;
                    // The whole ancestor chain is checked; any opacity at or below 0.01 makes the
                    // control count as invisible.
                    for (VisualElement current = control; current is not null; current = current.parent)
                        if (current.resolvedStyle.opacity <= 0.01f) transparent = true;
                    if (transparent || control.worldBound.width <= 0 || control.worldBound.height <= 0) {
                        rejection = refused + $"; guard=opacity-or-bounds; transparent={transparent}; width={control.worldBound.width}; height={control.worldBound.height}; button={DescribeElementPath<T>(control)}";
                        continue;
                    }
                    // The control passes only if the pick at its centre lands on it or on one of
                    // its children. Otherwise the reason names both the control and what was hit.
                    var hit = panel.Pick(control.worldBound.center);
                    var visible = hit;
                    while (visible is not null && visible != control) visible = visible.parent;
                    if (visible != control) rejection = refused + "; guard=pick-center; button=" + DescribeElementPath<T>(control) + "; picked=" + DescribeElementPath<T>(hit);
                    else return control;
                }
            }
            return default;
        }

        /// <summary>
        /// Finds a visible hover target and sends it a pointer move at its centre. A name from
        /// HoverButtonName means a Button with that name; "toc-link" means a Label with the
        /// "toc-entry" class; any other target means a markdown link element. Returns the element,
        /// or null if none qualifies.
        /// </summary>
        private static TextElement HoverLink(string target)
        {
            var panels = FindObjectsByType<UIDocument>()
                .Where(document => document.isActiveAndEnabled && document.rootVisualElement?.panel != null)
                .OrderByDescending(document => document.panelSettings != null ? document.panelSettings.sortingOrder : 0f)
                .ThenByDescending(document => document.sortingOrder)
                .Select(document => document.rootVisualElement.panel)
                .Distinct();
            var hoverButtonName = RemoteControlLink.HoverButtonName(target);
            foreach (var panel in panels)
            {
                var panelRoot = panel.visualTree;
                // The Query results are materialized with ToList and cast to TextElement, so all
                // three kinds share one loop.
                IEnumerable<TextElement> label_matches = hoverButtonName is null
                    ? target == "toc-link" ? panelRoot.Query<Label>(null, "toc-entry").ToList().Cast<TextElement>()
                    : panelRoot.Query<BrewedInk.MarkdownSupport.LinkElement>().ToList().Cast<TextElement>()
                    : panelRoot.Query<Button>(hoverButtonName).ToList().Cast<TextElement>();
                // Non-button targets must sit under an ancestor named "toc" (for toc-link),
                // "related" (for related-link) or "body" (for anything else). Button targets need
                // no particular ancestor.
                var expectedParent = hoverButtonName != null ? null
                    : target == "toc-link" ? "toc" : target == "related-link" ? "related" : "body";
                foreach (var label in label_matches)
                {
                    // The candidate must be on screen, enabled and set to Position picking.
                    if (!label.IsOnScreenAndEnabled() || label.pickingMode != PickingMode.Position) continue;
                    bool parentMatches = expectedParent == null;
                    bool transparent = false;
                    for (var ancestor = label.parent; ancestor is not null; ancestor = ancestor.parent)
                    {
                        if (ancestor.name == expectedParent) parentMatches = true;
                        if (ancestor.resolvedStyle.opacity <= 0.01f) transparent = true;
                    }
                    if (!parentMatches || transparent) continue;
                    var bounds = label.worldBound;
                    if (bounds.width <= 0 || bounds.height <= 0) continue;
                    var centre = bounds.center;
                    var panelArea = new Rect(0f, 0f, panelRoot.layout.width, panelRoot.layout.height);
                    // The centre must lie inside the panel root's layout rectangle; otherwise it
                    // is skipped.
                    if (!panelArea.Contains(centre)) continue;
                    var covering = panel.Pick(centre);
                    // A label must be the picked element itself. A button may also be the parent
                    // of the picked element, since its text child can take the pick.
                    if (covering != label && (hoverButtonName == null || covering?.parent != label)) continue;
                    // The pooled move event is built from an IMGUI MouseMove at the centre and
                    // sent to the panel root. The using declaration releases it when the method
                    // returns.
                    using var move = PointerMoveEvent.GetPooled(new Event { type = EventType.MouseMove, mousePosition = centre });
                    panelRoot.SendEvent(move);
                    return label;
                }
            }
            return null;
        }

        /// <summary>
        /// Reports the text colour and the effective background colour as RGB hex. The backgrounds
        /// on the way up from the control are stacked until one with alpha of at least 0.99 is
        /// found. For example, a half-transparent black over opaque white blends to mid grey.
        /// </summary>
        private static string HoverColours(TextElement control)
        {
            // The foreground is taken from the first TextElement child if there is one, as a
            // button's text may sit in a child; otherwise from the control.
            var own = (control.Children().OfType<TextElement>().FirstOrDefault() ?? (VisualElement)control).resolvedStyle.color;
            var chain = new List<Color>();
            for (VisualElement element = control; element is not null; element = element.parent)
            {
                var background = element.resolvedStyle.backgroundColor;
                // Fully transparent backgrounds add nothing and are skipped.
                if (background.a <= 0f) continue;
                chain.Add(background);
                if (background.a >= 0.99f) break;
            }
            // With no nearly opaque layer there is no known base to blend onto, so the background
            // is reported as unresolved.
            if (chain.Count == 0 || chain[^1].a < 0.99f) return "fg=#" + ColorUtility.ToHtmlStringRGB(own) + " bg=unresolved";
            var result = chain[^1];
            // Blends from the opaque base back towards the control, each layer weighted by its own
            // alpha.
            for (int i = chain.Count - 2; i >= 0; i--) result = Color.Lerp(result, chain[i], chain[i].a);
            return "fg=#" + ColorUtility.ToHtmlStringRGB(own) + " bg=#" + ColorUtility.ToHtmlStringRGB(result);
        }

        /// <summary>
        /// Restores the screen Play left without changing the URL, resets the app-bar title, and
        /// may offer the account prompt.
        /// </summary>
        public void OnReturnedToScreenAfterPlaying(TuneScreen screen) {
            screen.IsVisible = true;
            this.Screens.SetCurrentScreen(screen, changeUrl: false);
            _appBar.RestoreDefaultTitle();
            this.ShowAfterPlayCard().Forget();
        }

        /// <summary>
        /// Fire-and-forget; ContactAsync reports the outcome through a toast.
        /// </summary>
        public void Contact() {
            this.ContactAsync().Forget();
        }

        // Sends the recent log files to support, so a contact request arrives with what happened.
        private async UniTask ContactAsync() {
            var sent = await this.Tune.Me.SubmitLogFiles(tag: "[CONTACT]");
            Log.Information("[CONTACT] {count} log file(s) sent", sent);
            this.Toasts.ShowInfo("Contact", sent > 0 ? "Your recent logs were sent to support." : "There were no recent logs to send.");
        }

        /// <summary>
        /// Builds an "&amp;name=value" query fragment from the devices' non-empty display names,
        /// comma-joined and cut to 500 characters before encoding. It returns "" when no names are
        /// left.
        /// </summary>
        private static string ContactDevices(string name, IEnumerable<InstrumentDevice> devices) {
            var names = string.Join(", ", devices.Select(d => d.Instrument.DisplayName).Where(n => !string.IsNullOrEmpty(n)));
            if (names.Length == 0) return "";
            if (names.Length > 500) names = names.Substring(0, 500);
            // HttpUtility.UrlEncode turns spaces into '+' and commas into %2c. For example,
            // "Piano, Synth" becomes "Piano%2c+Synth".
            return "&" + name + "=" + System.Web.HttpUtility.UrlEncode(names);
        }

        /// <summary>
        /// Submits the log files tagged "[CONTACT]", calling progress as it goes. The task gives
        /// the count of files sent.
        /// </summary>
        private ZTask<int> SubmitContactLogs(Action progress) {
            return this.Tune.Me.SubmitLogFiles(null, "[CONTACT]", progress);
        }

        /// <summary>
        /// Play stays active only for sheet-music pages.
        /// </summary>
        private void HideOtherPages(TuneSiteCategory category, bool isWebView) {
            if (category != TuneSiteCategory.SheetMusic) this.Play.gameObject.SetActive(false);
        }

        /// <summary>
        /// Closing the menu moves focus back to the menu button.
        /// </summary>
        public void ToggleSideMenu() {
            _sideMenu.IsHidden = !_sideMenu.IsHidden;
            if (_sideMenu.IsHidden) _appBar.FocusMenuButton();
        }

        public void OpenPrivacyChoices() {
            _appBar.OpenPrivacyChoices();
        }

        /// <summary>
        /// Regaining focus reapplies tracking permission, but only after injection and while Tune
        /// is running.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus) {
            if (hasFocus && _appBar != null && this.Tune.IsRunning) this.ReapplyTrackingPermission();
        }

        /// <summary>
        /// A host-given permission value takes precedence over the app's own one. The two try
        /// blocks are separate, so the privacy refresh still runs when reapplying fails.
        /// </summary>
        public void ReapplyTrackingPermission(string hostPermission = null) {
            try {
                if (hostPermission != null) this.Tune.ApplyHostTrackingPermission(hostPermission);
                else this.Tune.ApplyTrackingPermission();
                Log.Information("[EVENT] tracking permission reapplied: optional collection {allowed}",
                    this.Tune.Events.OptionalCollectionAllowed);
            } catch (Exception error) {
                Log.Warning(error, "[EVENT] could not re-apply the tracking permission");
            }
            // The app bar may not be injected yet, and Tune may not be running.
            try {
                if (_appBar != null && this.Tune.IsRunning) _appBar.RefreshPrivacy();
            } catch (Exception error) {
                Log.Warning(error, "[EVENT] could not refresh the privacy verdict");
            }
        }

        /// <summary>
        /// Returns the current instrument's input without prompting when one exists and virtual
        /// input is not allowed. Otherwise it shows the sound-check popup, awaits the choice, calls
        /// onJustListen if that was requested, and closes the popup.
        /// </summary>
        public async UniTask<IRecordingInputDevice> SelectInstrument(
            bool allowVirtual,
            InstrumentType type = InstrumentType.Piano,
            Action onJustListen = null) {
            var current = this.Tune.AudioVideo.Instruments.CurrentInstrument;
            // When allowVirtual is true the prompt always shows, and it starts from the current
            // device, if any.
            if (current is not null && !allowVirtual) {
                return current.MidiInputDevice;
            }

            var prompt = this.SelectInstrumentPromptTemplate.Instantiate();
            var controller = new SelectInstrumentController(this.Context, prompt);
            var popup = this.Popups.ShowPopup("sound-check", controller, heading: "Sound check");
            var device = await controller.SelectInstrument(allowVirtual, current?.MidiInputDevice);
            // onJustListen runs before the popup closes, and only when the controller recorded
            // that request.
            if (controller.JustListenRequested) onJustListen?.Invoke();

            this.Popups.ClosePopup(popup);
            return device;
        }

        public void ClosePopups() {
            this.Popups.CloseAllPopups();
        }

        /// <summary>
        /// Precedence is: a forced link (email confirmation), then the saved restore link, then the
        /// empty-path fallback.
        /// </summary>
        private TuneDeepLink DefaultStartupLink => this.GetForcedStartupLink() ?? this.Tune.Me.Prefs.RestoreLink ?? this.GetFallbackStartupLink();

        /// <summary>
        /// An absolute URL with the app scheme, compared case-insensitively, takes precedence over
        /// DefaultStartupLink.
        /// </summary>
        private TuneDeepLink StartupLink {
            get {
                var link = Application.absoluteURL.StartsWith("chordzy://", StringComparison.OrdinalIgnoreCase) ? TuneDeepLink.FromPath(this.Context, Application.absoluteURL.Substring("chordzy://".Length)) : null;
                return link ?? this.DefaultStartupLink;
            }
        }

        /// <summary>
        /// The fallback is the link for the empty path. OpenLinkCore also uses it after a failed
        /// open.
        /// </summary>
        public TuneDeepLink GetFallbackStartupLink() => TuneDeepLink.FromPath(this.Context, "");

        /// <summary>The origin of the app's url, without the mount point a mobile build serves it under.</summary>
        public string WebApiHost => Uri.TryCreate(this.Context.App.Url, UriKind.Absolute, out var url) ? url.GetLeftPart(UriPartial.Authority) : this.Context.App.Url;
        /// <summary>
        /// Always complete; kept so callers have something to await.
        /// </summary>
        public UniTask Ready() => UniTask.CompletedTask;

        /// <summary>
        /// Returns the confirm-email sub-page link while the user is unconfirmed, and null
        /// otherwise.
        /// </summary>
        private TuneDeepLink GetForcedStartupLink()
        {
            if (!EmailConfirmationRequired) return null;
            return this.Sitemap.GetPage<AuthPage>().GetSubPage<ConfirmEmailAuthPage>().GetTuneDeepLink();
        }

        /// <summary>
        /// Starts the launch login lifetime and marks the start page opened, so later deliveries
        /// open directly. It opens a launched score preview or the held link or startup link, then
        /// hides the splash and shows the email warning and compatibility notices.
        /// </summary>
        public async UniTask OpenStartupPage() {
            Log.Information("[DL] opening start page...");
            this.BeginLaunchLoginLifetime();
            _startPageOpened = true;
            // A link delivered before startup takes precedence over StartupLink, and is cleared so
            // it opens only once.
            var (start, from_web) = _deliveredBeforeStart ?? (StartupLink, StartupIsWebNav);
            _deliveredBeforeStart = null;
            if (!await this.OpenScorePreviewIfLaunched()) await this.OpenLink(start, from_web);
            this.SplashScreen.gameObject.SetActive(false);
            if (EmailConfirmationRequired)
                this.Toasts.ShowWarning("Confirm Email", "Please confirm your email address.");
            this.ShowCompatibilityNotices().Forget();
        }

        /// <summary>
        /// Until this is set, delivered links are held and not opened.
        /// </summary>
        private bool _startPageOpened;
        /// <summary>
        /// Only the latest link delivered before startup is kept, along with its web-nav flag.
        /// </summary>
        private (TuneDeepLink link, bool isWebNav)? _deliveredBeforeStart;
        private const bool StartupIsWebNav = false;

        /// <summary>
        /// Before the start page opens, each delivered link replaces the one held; afterwards each
        /// one is opened at once.
        /// </summary>
        public void OpenDeliveredLink(TuneDeepLink link, bool isWebNav) {
            if (link == null) return;
            if (!_startPageOpened) {
                _deliveredBeforeStart = (link, isWebNav);
                return;
            }
            this.OpenLink(link, isWebNav).Forget();
        }

        /// <summary>
        /// Returns false when no open-score argument is present, or when parsing, import or preview
        /// fails; the caller then opens the normal startup link. On success it hides the splash and
        /// returns true.
        /// </summary>
        private async UniTask<bool> OpenScorePreviewIfLaunched() {
            var launch_args = Lib.TuneUnityApp.GetLaunchArguments();
            var launch_path = OpenScoreLaunch.FindArgument(launch_args);
            if (launch_path is null) return false;
            // Parse runs only when FindArgument found a path. A failed parse is logged with that
            // path.
            var launch = OpenScoreLaunch.Parse(launch_args, out var rejection);
            if (launch is null) {
                Log.Warning("[OPEN-SCORE] rejected {file}: {why}", launch_path, rejection);
                return false;
            }
            try {
                var score = await launch.Import(this.Context);
                // A preview that is declined returns false without logging.
                if (!await this.Play.PreviewScore(score, launch.Path)) return false;
                this.SplashScreen.gameObject.SetActive(false);
                return true;
            } catch (Exception error) {
                Log.Warning(error, "[OPEN-SCORE] rejected {file}: {why}", launch.Path, error.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows each compatibility notice in order. A failure is logged and does not stop the
        /// remaining notices.
        /// </summary>
        private async UniTask ShowCompatibilityNotices() {
            foreach (var notice in TuneUnityApp.Singleton.CompatibilityNotices) {
                try {
                    var controller = new CompatibilityNoticeController(this.Context, notice);
                    var popup = await this.Popups.ShowPopupWhenReady(notice.Title, controller, controller.Footer);
                    // The controller's continue action closes the popup.
                    controller.OnContinue = popup.OnClickedClose;
                    Log.Information("[COMPAT] {key} notice shown", notice.Key);
                } catch (Exception error) {
                    Log.Warning(error, "[COMPAT] {key} notice could not be shown", notice.Key);
                }
            }
        }

        /// <summary>
        /// True only for the Unconfirmed role. A missing user gives false.
        /// </summary>
        private bool EmailConfirmationRequired => this.Tune.Me.CurrentUser?.Role == ZUserRole.Unconfirmed;

        /// <summary>
        /// Holds the URL and realtime start of the last open. OpenLink passes it each request with
        /// a 5-second window, the real open action and a duplicate callback that only logs.
        /// </summary>
        private readonly NavigationOpen _navigationOpen = new NavigationOpen();
        private CancellationTokenSource _navigationCancellation;
        /// <summary>
        /// Seconds, measured against Time.realtimeSinceStartup.
        /// </summary>
        private const float DuplicateLinkSeconds = 5f;

        private string _lastOpenedUrl => this._navigationOpen.Url;
        private float _lastOpenedAt => this._navigationOpen.StartedAt;

        /// <summary>
        /// A null link completes at once. Otherwise NavigationOpen decides whether OpenLinkCore
        /// runs or the duplicate is logged.
        /// </summary>
        public UniTask OpenLink(TuneDeepLink deepLink = null, bool isWebNav = false) {
            if (deepLink == null) return UniTask.CompletedTask;
            return this._navigationOpen.Open(deepLink.ToDeepLinkUrl(), Time.realtimeSinceStartup, DuplicateLinkSeconds,
                                             () => this.OpenLinkCore(deepLink, isWebNav).AsTask(),
                                             () => Log.Information(
                                                 "[FLOW] ignoring duplicate open of {dl} (web nav: {web})",
                                                 deepLink, isWebNav)).AsUniTask();
        }

        /// <summary>
        /// Closes the recommendation client and cancels the navigation before this one. It runs the
        /// open under a token tied to destroy. A failure that was not cancelled falls back to the
        /// fallback link, unless the failed link is that fallback.
        /// </summary>
        private async UniTask OpenLinkCore(TuneDeepLink deepLink, bool isWebNav) {
            Log.Information("[FLOW] open {category}", deepLink.Category);
            AttemptRecommendationClient.For(this.Tune).Close();
            // Cancelling first means an older open stops at its next cancellation check.
            this._navigationCancellation?.Cancel();
            using var navigation = CancellationTokenSource.CreateLinkedTokenSource(this.GetCancellationTokenOnDestroy());
            this._navigationCancellation = navigation;
            try {
                await this.OpenDeepLink(deepLink, isWebNav, navigation.Token);
            } catch (OperationCanceledException) when (navigation.IsCancellationRequested) {
                // A newer open superseded this navigation; do not repair or
                // replace that newer navigation with this old link's fallback.
            } catch (Exception error) {
                // An open that has since been superseded or destroyed does not start a fallback.
                if (navigation.IsCancellationRequested) return;
                var restoreLink = "(startup link)";
                // Comparing against the fallback, by Equals or by URL, stops a failing fallback
                // from opening itself again and again.
                var fallback = this.GetFallbackStartupLink();
                if (fallback == null) Log.Error(error, "[FLOW] failed to open {dl}, and no fallback resolves for {path}", deepLink, restoreLink);
                else if (deepLink.Equals(fallback)) Log.Error(error, "[FLOW] fallback deep-link failed! {dl}", deepLink);
                else if (deepLink.ToDeepLinkUrl() == fallback.ToDeepLinkUrl()) Log.Error(error, "[FLOW] failed to open {dl}, which is the default {fb}", deepLink, fallback);
                else {
                    // A retired lesson is an expected outcome, not a fault: log it without a stack trace.
                    if (Veldetro.Core.Lessons.Seed.PracticeLessons.IsRetiredRefusal(error)) Log.Information("[FLOW] {dl} is retired: {reason} falling back on {fb}", deepLink, error.Message, fallback);
                    else Log.Warning(error, "[FLOW] failed to open {dl}, falling back on {fb}", deepLink, fallback);
                    // Saved first, so a later start restores the fallback instead of the failed
                    // link.
                    this.Tune.Me.Prefs.SaveRestoreLink(fallback.Path);
                    await this.OpenLink(fallback, isWebNav);
                }
            } finally {
                // Cleared only if no newer navigation has replaced this one in the meantime.
                if (ReferenceEquals(this._navigationCancellation, navigation)) this._navigationCancellation = null;
            }
        }

        /// <summary>
        /// Asks Play to quit, and aborts if it refuses. Each await is followed by a cancellation
        /// check. Admin-only screens are routed first, and a different route is opened in this
        /// call's place. The screen handles the link and becomes current; the install category
        /// shows a notice instead, and other categories clear the screen.
        /// </summary>
        private async UniTask OpenDeepLink(TuneDeepLink deepLink, bool isWebNav, CancellationToken cancellation) {
            // The last URL and start time are taken before any await, so the admin check can tell
            // whether a newer open has happened since.
            var requestedUrl = this._lastOpenedUrl;
            var requestedAt = this._lastOpenedAt;
            await this.Tune.AwaitStart();
            cancellation.ThrowIfCancellationRequested();
            if (deepLink.Page == null) Log.Warning("[DL] unknown page in {dl} ({cat})", deepLink, deepLink.Category);

            // A false answer from RequestQuit ends the open quietly, leaving the current page as
            // it is.
            if (!await this.Play.RequestQuit("Open page " + (deepLink.Page?.Title ?? deepLink.Path))) return;
            cancellation.ThrowIfCancellationRequested();
            var screen = this.Screens.GetScreenByCategory(deepLink.Category);
            if (screen != null) {
                if (screen.AdminRequired) {
                var navigationPage = this.Tune.Navigator.CurrentPage;
                // The last delegate approves the result only while this open is uncancelled, is
                // still the latest open and is on the same page. A null result abandons the open.
                var routed = await TuneEditorAccess.ResolveAdminRouteAsync(
                    deepLink.Path, this.Tune.Me.Prefs.Session,
                    async () => await this.Tune.BeginRequest<WebPageQuery>().WebPageEditorAccess().Execute(),
                    () => !cancellation.IsCancellationRequested
                          && requestedUrl == this._lastOpenedUrl
                          && requestedAt == this._lastOpenedAt
                          && navigationPage?.Path == this.Tune.Navigator.CurrentPage?.Path);
                // Null means the route was refused or the result no longer applies.
                if (routed is null) return;
                // A different route is opened through a recursive call with the same token. The
                // original link is then dropped.
                if (routed != deepLink.Path) {
                    await this.OpenDeepLink(TuneDeepLink.FromPath(this.Context, routed), isWebNav, cancellation);
                    return;
                }
                }
                // SelectAfter is given the screen's HandleDeepLink, the token and an action that
                // makes the screen current, changing the URL only for web navigations.
                await NavigationOpen.SelectAfter(() => screen.HandleDeepLink(deepLink, isWebNav).AsTask(), cancellation, () => {
                    this.Screens.SetCurrentScreen(screen, changeUrl: isWebNav);
                }).AsUniTask();
            }
            else if (deepLink.Category == TuneSiteCategory.Install) {
                // The install category has no screen. It shows a notice and sets the navigator
                // page without saving it.
                await this.Popups.ShowPopupWhenReady(
                    "Chordzy App",
                    "You're already using the Chordzy app!",
                    null);
                cancellation.ThrowIfCancellationRequested();
                this.Tune.Navigator.SetCurrentPage(deepLink, new SetPageOptions {
                    Save = false
                });
            }
            else {
                // Unknown categories clear the current screen, and the link is only logged.
                this.Screens.SetCurrentScreen(null, changeUrl: false);
                Log.Information("[DL] unhandled category: {cat} :: {parts}", deepLink.Category, deepLink.Parts);
            }

            // The closing steps hide Play, unless it is a sheet-music page, and close the side
            // menu. They run only if this open was not cancelled in the meantime.
            cancellation.ThrowIfCancellationRequested();
            if (deepLink.Category != TuneSiteCategory.SheetMusic)
                this.Play.gameObject.SetActive(false);
            _sideMenu.IsHidden = true;
        }

        /// <summary>
        /// Returns true when logged in. Otherwise it switches to the auth screen without changing
        /// the URL and returns false.
        /// </summary>
        public bool RequireLogin() {
            if (IZ.Core.Contexts.ZContexts.IsLoggedIn(this.Tune)) return true;
            this.Screens.SetCurrentScreen(this.Screens.Auth, changeUrl: false);
            return false;
        }
    }
}
