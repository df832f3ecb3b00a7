/*
 * Runs the Unity side of the client context: startup, readiness, per-frame work, logout and
 * shutdown, on top of the shared client base class. Startup builds an Installation record from
 * device info and launch count, then hands off to the base startup. After that it wires analytics,
 * input and the first page. The audio, asset, network and navigator helpers are created lazily on
 * first access and shared through properties. Their startup and ready tasks are merged into the
 * base lists, and Dispose tears down what was created. A browser bridge, when set, is told about
 * readiness and login changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Geo;
using IZ.Core.Json;
using IZ.Core.Observability.Logging;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib;
using Audio;
using Lib.Behaviours;
using Components.Pausing;
using Lib.Networking;
using Lib.Users;
using Lib.Utils;
using Serilog;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Client;
using Veldetro.Client.Analytics;
using Veldetro.Core;
using Veldetro.Core.Clients;
using Veldetro.Core.Grading.Exercises;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.Networking;
using Device = UnityEngine.Device.Application;
using DeviceType = IZ.Core.Auth.DeviceType;

namespace Lib
{
	public class TuneUnity : TuneClientContext<UnityIdentityStore>
	{
		private AudioVideoManager _audio;
		private AssetFactory _assetFactory;
		private NetworkMonitor _network;
		private TuneUnityNavigator _nav;

		/// <summary>
		/// Reports running only while the Unity player is playing and the base context also reports
		/// running.
		/// </summary>
		public override bool IsRunning => Device.isPlaying && base.IsRunning;

		/// Verdicts are not inherited from the appsettings contract; the
		/// default false wins.
		protected override bool SettingsCarryTrafficVerdict => false;

		/// <summary>
		/// Polls the appsettings endpoint under the default transfer policy. Each attempt number n
		/// builds and disposes its own GET request. A null failure from SendAsync yields the
		/// response text, and any other result marks the attempt failed. Waits between attempts use
		/// UniTask.Delay. The final body is handed to ParseSessionRenewalContract.
		/// </summary>
		protected override async ZTask<int> FetchSessionRenewalContract() {
            string url = $"{Context.App.ApiUrl}/appsettings";
            string body = await TransferPolicy.Default.RunAsync(
                url, poll: true,
                attempt: async n => {
                    using var req = UnityWebRequest.Get(url);

                    var failure = await UnityTransfer.SendAsync(
                        req, TransferPolicy.Default, Log, "SessionRenewalContract", n);
                    return failure == null
                        ? TransferAttempt<string>.Ok(req.downloadHandler.text)
                        : TransferAttempt<string>.Failed(failure);
                },
                Log,
                wait: wait => (ZTask)UniTask.Delay(wait));
            return ParseSessionRenewalContract(body);
        }

        public AudioVideoManager AudioVideo => _audio ??= new AudioVideoManager(this);

		public AssetFactory Assets => _assetFactory ??= new AssetFactory(this);

		public NetworkMonitor Network => _network ??= new NetworkMonitor(this);

		public TuneUnityNavigator Navigator {
			get {
				// The navigator pulls the sitemap and app flow from required services on first
				// access, so Sitemap and AppFlow below also force its creation.
				return _nav ??= new TuneUnityNavigator(
					this,
					this.GetRequiredService<TuneSitemap>(),
					this.GetRequiredService<Pages.AppFlow>());
			}
		}

		public override TuneClientNavigator ClientNavigator => Navigator;

		public TuneSitemap  Sitemap => Navigator.Sitemap;

		public Pages.AppFlow AppFlow => Navigator.AppFlow;

		/// <summary>
		/// Calls CreateServices on every read of this property rather than holding a provider.
		/// </summary>
		public override IServiceProvider ServiceProvider => (App as TuneUnityApp).CreateServices();

		public override TunePrefs Preferences => Me.Prefs;

		/// <summary>
		/// Returns null when the app's ClientId is null, empty or whitespace, so no visitor
		/// identity exists before one is assigned.
		/// </summary>
		protected override ZVisitorIdentity GetVisitorIdentity() {
            if (!string.IsNullOrWhiteSpace(TuneUnityApp.Singleton.ClientId)) {
                return new ZVisitorIdentity(
                    context: Context,
                    clientId: TuneUnityApp.Singleton.ClientId
                );
            }
            return null;
        }

        public BlazorBridge Blazor { get; set; }

		public static TuneUnity Singleton => (TuneUnity)Building.Latest(TuneUnityApp.Singleton.TuneUnity);

		public TuneUnity(TuneUnityApp app, ZenjectServiceProvider zsp) : base(app, zsp) {
		}

        /// <summary>
        /// Maps Unity's Handheld to Mobile and Desktop to Desktop. Every other Unity device type,
        /// such as Console, stays Unknown.
        /// </summary>
        private DeviceType GetDeviceType() {
            var result = DeviceType.Unknown;

            if (SystemInfo.deviceType == UnityEngine.DeviceType.Handheld)
                result = DeviceType.Mobile;
            else if (SystemInfo.deviceType == UnityEngine.DeviceType.Desktop)
                result = DeviceType.Desktop;

            return result;
        }

        /// <summary>
        /// Clears cached prefs before refreshing the session, and opens the account page only after
        /// the refresh completes.
        /// </summary>
        public async UniTask LoadNewUser() {
            Me.Prefs.ClearCache();
            Log.Information("[UNITY] blazor login received");
            await RefreshSession();
            Navigator.OpenPage<AccountPage, MyAccountPage>();
        }

        public async UniTask Startup() {
            var id = Device.identifier;
			var editor = Device.isEditor;
			var debugVers = Debug.isDebugBuild;
			var args = Environment.GetCommandLineArgs();
			MarkTestInstall(id, editor, debugVers, args, App.Env.ToString().ToLowerInvariant());
            var version = LoadSemver();

            var o = Me.Prefs.Install;
            // The launch number is one more than the stored install's, or is 0 on first run.
            // CreateInstall stores it unchanged.
            var launchNum = o == null ? 0 : o.LaunchNumber + 1;

			// Subscribes before the install and base startup run, so any identity change during
			// startup reaches the bridge.
			Me.OnUserIdentityChanged += OnSessionChange;

            var smoke = NativeSmokeState.Open(
                Environment.GetCommandLineArgs(),
                App.Env.ToString().ToLowerInvariant());
            if (smoke != null) {
                // When command-line args and environment open a smoke state, it picks the
                // ClientId, given the previous install's ClientId, or null on first run.
                TuneUnityApp.Singleton.ClientId = smoke.InstallationClientId(o?.ClientId);
            }

			Me.Prefs.Install = CreateInstall(
                clientId: TuneUnityApp.Singleton.ClientId,
                semver: version,
                launchNum: launchNum);
			var inst = Me.Prefs.Install;
            // A blank ClientId here aborts startup with an exception before logging, base startup
            // or any analytics.
            if (inst == null || string.IsNullOrWhiteSpace(inst.ClientId)) {
                throw new InvalidOperationException("Installation.ClientId must be nonempty before startup");
            }

			Log.Information(
				"[GAME] {env} v{version} {app}#{sessionNum} (persistant: {path}).",
				App.Env,
				version,
				App,
				inst.LaunchNumber,
				Device.persistentDataPath);

            await Startup(inst, StartupAnalyticsSink());
            // If the base startup did not mark the context started, input hooks and the startup
            // page are skipped.
            if (!IsStarted) return;
            // Only Mobile and Desktop installs prepare the native first page, syncing tracking
            // control first; Unknown devices skip it.
            if (inst.DeviceType is DeviceType.Mobile or DeviceType.Desktop) {
                await NativeAnalyticsSink.PrepareFirstPageAsync(Events, async () => {
                    await SyncTrackingControl();
                    return true;
                });
            }
            InputSystem.onEvent += OnAnyInteraction;

            await AppFlow.OpenStartupPage();
            Blazor?.OnUnityReady();
        }

        /// <summary>
        /// Snapshots device, OS, graphics and screen facts at launch. OsFamily maps iPhone to "iOS"
        /// and Android to "Android", and otherwise uses the family enum's name, e.g. "Windows".
        /// ScreenDpi truncates to short, so 326.4 becomes 326; Unity reports 0 when dpi is unknown.
        /// </summary>
        private Installation CreateInstall(string clientId, SemVersion semver, uint launchNum) {
            var result = new Installation {
				Context = Context,
				ClientId = clientId,
                LaunchNumber = launchNum,
				DeviceType = GetDeviceType(),
				TimeZone = DateTimeUtils.GetTimeZoneString(TimeZoneInfo.Local),
                Language = LocaleHelper.GetLanguageCode(),
                Name = SystemInfo.deviceName,
                Os = SystemInfo.operatingSystem,
                OsFamily = Device.platform switch {
                    RuntimePlatform.IPhonePlayer => "iOS",
                    RuntimePlatform.Android => "Android",
                    _ => SystemInfo.operatingSystemFamily.ToString()
                },
				Model = SystemInfo.deviceModel,
                Processor = SystemInfo.processorType,
                ProcessorCount = SystemInfo.processorCount,
                Memory = SystemInfo.systemMemorySize,
                GraphicsName = SystemInfo.graphicsDeviceName,
				GraphicsType = SystemInfo.graphicsDeviceType.ToString(),
                GraphicsMemory = SystemInfo.graphicsMemorySize,
                ScreenWidth = Screen.currentResolution.width,
                ScreenHeight = Screen.currentResolution.height,
                ScreenDpi = (short)Screen.dpi,
                SemVer = semver
            };
            return result;
        }

        private UniTask FinalizeReadiness() {
            // Restore the persisted timing calibration.
            var calibrationJson = BlazorBridge.GetPref(
                "chordzy-timing-calibration") ?? "";
            // An empty or whitespace pref, or JSON that deserializes to null, leaves the current
            // calibration in place.
            if (!string.IsNullOrWhiteSpace(calibrationJson)) {
                var persisted = ZJson.DeserializeObject<TimingCalibration>(calibrationJson);
                if (persisted != null)
                    TimingCalibration.Current = persisted;
            }
            // Bind the calibration to the app's output sample rate after the
            // restore above.
            TimingCalibration.Current.NoteSampleRate(
                AudioVideo.Prefs.SampleRate);
            // All work above is synchronous, so an already completed task is returned.
            return UniTask.CompletedTask;
		}

		/// <summary>
		/// Union merges these with the base list and drops duplicates by the tasks' equality. Each
		/// helper is created by the property access here if it does not exist yet.
		/// </summary>
		protected override List<ZTask> GetStartupTasks() => base
            .GetStartupTasks()
            .Union(new List<ZTask> {
                Me.Startup(),
                Network.Startup(),
                AudioVideo.Startup(),
                Assets.Startup()
            })
			.ToList();

		protected override List<ZTask> GetReadyTasks() => base
			.GetReadyTasks()
            .Union(new List<ZTask> {
                AudioVideo.Ready(),
                Navigator.AppFlow.Ready(),
                FinalizeReadiness()
            })
			.ToList();

		/// <summary>
		/// Runs every frame: audio first, then the prefs auto-save check.
		/// </summary>
		public void Update() {
			AudioVideo.Update();
			Me.Prefs.AutoSave();
		}

		public override void Dispose() {
			// Repeated calls after shutdown return at once.
			if (IsShutDown) return;
			
			// The audio field is disposed only if it was ever created, while the Assets property
			// creates the factory if needed before disposing it.
			_audio?.Dispose();
			Assets.Dispose();
            InputSystem.onEvent -= OnAnyInteraction;
			MonoBehaviourExtensions.Shutdown();
            base.Dispose();
		}

		/// <summary>
		/// Counts every input event as user engagement unless the app flow is paused.
		/// </summary>
		void OnAnyInteraction(InputEventPtr eventPtr, InputDevice device) {
            if (AppFlow.PauseState.IsPaused()) return;
            Analytics.UserEngagement();
		}

		void OnSessionChange(object sender, IZIdentity session) {
            Blazor?.OnLoginState(Me.GetBridgeOptions());
		}

		protected override bool DrawsEmailConfirmation => true;

		/// <summary>
		/// Instruments are reset before and after the base logout. The bridge then gets the new
		/// login state, and the login page opens.
		/// </summary>
		public override async ZTask Logout() {
			AudioVideo.Instruments.Reset();
			await base.Logout();
			AudioVideo.Instruments.Reset();
            Blazor?.OnLoginState(Me.GetBridgeOptions());
			Log.Information("[DL] opening login page...");
			Navigator.OpenPage<AuthPage, LoginAuthPage>();
		}

        protected override async ZTask<IZSession> RestoreUserSession() {
            var session = await base.RestoreUserSession();
            return session;
        }

        public override void ShowToast(
			string message,
			ZEventLevel level = ZEventLevel.Information) {
            AppFlow.Toasts.ShowToast(level, title: message);
		}

		SemVersion LoadSemver() {
            // An empty or whitespace semver resource falls back on the player's
            // Application.version.
            var text = Resources.Load<TextAsset>("semver").text.Trim();
            var verString = string.IsNullOrWhiteSpace(text) ? Device.version : text;

            try {
                return SemVersion.Parse(verString);
			} catch {
                Log.Warning("[VER] semver {orig} falling back on Application.version={version}", text, Device.version);
                return SemVersion.Parse(Device.version);
            }
        }
	}
}
