/*
 * Hosts the client app inside Unity: one lazily created app instance starts native audio, hooks
 * Unity's threaded log stream, and runs an asynchronous startup in the background. That startup
 * first binds services into a Microsoft DI provider through BuildAsync, then waits until
 * InstallBindings has registered the scene context object before starting the client.
 * ZenjectServiceProvider bridges two containers: a fixed set of types is answered from live
 * singletons, most other types go to the Zenject container (scene or project), and anything that
 * fails or is listed in MicrosoftTypes goes to the built Microsoft provider. Every service lookup
 * throws until BuildAsync has bound that provider.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using AOT;
using Audio.Wave.Juce;
using Components.Theme;
using Cysharp.Threading.Tasks;
using IZ.Client;
using IZ.Client.Queries;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Fragments;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Navigation;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using IZ.Core.Observability.Metrics;
using IZ.Core.Utils;
using LORVOTIA.Logging.SerilogLogging;
using IZ.P2P.Packets;
using Lib.GraphQl;
using Lib.Networking.WebSockets;
using Lib.Users;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Events;
using Serilog.Formatting.Json;
using Serilog.Sinks.Unity3D;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Analytics;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Synths;
using Veldetro.Core.Xml;
using Veldetro.Midi;
using Veldetro.Midi.Synth;
using Veldetro.Midi.Synth.Sfizz;
using Unity.Profiling;
using UnityEngine;
using Zenject;
using LogType = UnityEngine.LogType;
using Application = UnityEngine.Application;

namespace Lib {
  /// <summary>
  /// Application entrypoint (native instance).
  /// Binds the services, starts the native JUCE audio layer and reports Unity-side errors.
  /// </summary>
  public class TuneUnityApp: TuneClientApp, IProvideRootContext {

    /// <summary>
    /// Guards creation of the one app instance. If Singleton is read again while the constructor is
    /// still running (for example from JuceLog during audio initialization), the latch calls
    /// OnReentered with the instance under construction and the caller, and this logs a warning.
    /// </summary>
    private static readonly SingleAppLatch<TuneUnityApp> Latch = new() {
      OnReentered = (app, caller) => ZContexts.Warning(app.Log, "[GAME] app requested during its own construction; using the app being built {caller}", caller),
    };

    /// <summary>
    /// Built on first access only, so the command line and environment are read once. A null state
    /// means a normal launch, and StorageDirectory then falls back to Unity's persistent data path.
    /// </summary>
    private static readonly Lazy<NativeSmokeState> SmokeStateOwner = new(() => NativeSmokeState.Open(Environment.GetCommandLineArgs(), InferEnv().ToString().ToLowerInvariant()));

    private TuneUnity _tuneUnity;
    /// <summary>
    /// Kept per thread because logMessageReceivedThreaded can fire on any thread. It stops
    /// HandleLog from re-entering itself when its own telemetry calls log an error on the same
    /// thread.
    /// </summary>
    [ThreadStatic]
    private static bool _handlingLog;
    public const string EditorEnvironmentPreference = "Calrotec.Smokescreen.Environment";
    public const string EditorOpenScorePreference = "Calrotec.OpenScore";
    public const string EditorPickScorePreference = "Calrotec.PickScore";

    /// <summary>
    /// Each access goes through the latch, so the constructor and its settings and log delegates
    /// run at most once for the instance the latch holds.
    /// </summary>
    public static TuneUnityApp Singleton => Latch.Get(() => new TuneUnityApp(InferEnv(), BuildAppSettings, GetLogBuilder, ZTarget.PublicApp));
    public static NativeSmokeState SmokeState => SmokeStateOwner.Value;
    private static string StorageDirectory => SmokeState?.DirectoryPath ?? Application.persistentDataPath;
    public List<CompatibilityNotice> CompatibilityNotices { get; } = new();
    public TuneUnity TuneUnity => _tuneUnity;
    public GameObject SceneContext { get; private set; }
    public ComponentTheme Theme { get; private set; }
    /// <summary>
    /// Once InstallBindings has set a scene object, services resolve from that scene's container
    /// through the registry. Before that, they resolve from the project-wide container.
    /// </summary>
    public DiContainer DiContainer => (SceneContext != null) ? ProjectContext.Instance.Container.Resolve<SceneContextRegistry>().GetContainerForScene(SceneContext.scene) : ProjectContext.Instance.Container;

    public override IDisposable Profile(string func) {
      // Markers are cached by function name. Auto begins a sample and ends it when the returned
      // scope is disposed, so callers wrap the profiled code in a using block.
      return _profilers.GetOrAdd(func, new ProfilerMarker(func)).Auto();
    }

    /// <summary>
    /// Profilers collection
    /// </summary>
    private ConcurrentDictionary<string, ProfilerMarker> _profilers = new();
    /// <summary>
    /// Static so that the same instance is handed to the base class, filled in BuildAsync and
    /// returned by CreateServices.
    /// </summary>
    private static ZenjectServiceProvider ZenjectServiceProvider { get; } = new();

    /// <summary>
    /// Constructor, which registers the audio library, starts native audio, hooks log handling
    /// and starts the application.
    /// </summary>
    private TuneUnityApp(ZEnvironment env, Func<IZContext, ZTask<TuneClientAppSettings>> appSettings, Func<ZLogBuilder> logFactory = null, ZTarget? target = null) : base("Calrotec", "tuneapp.example", appSettings, () => ZenjectServiceProvider, env, logFactory, target) {
      // Must run before anything else in the constructor so that reentrant Singleton reads find
      // this instance instead of building a second one.
      Latch.Constructing(this);

      ZContexts.Information(Log, "[GAME] entrypoint {env}", Env);
      // Prefers the install token from the bridge and uses the device identifier only when the
      // token is null.
      ClientId = BlazorBridge.GetInstallToken() ?? SystemInfo.deviceUniqueIdentifier;
      _tuneUnity = new TuneUnity(this, ZenjectServiceProvider);
      Application.targetFrameRate = 60;
      // Unity ignores targetFrameRate while vSync is on, so vSync is turned off here to let the 60
      // fps cap apply.
      QualitySettings.vSyncCount = 0;

      // Audio library registration
      Un4seen.Bass.BassNet.Registration("registered@tuneapp.example", "BASS_REGISTRATION_KEY");

      // Native audio
      CompatibilityNotice audioNotice = JuceAudioBridge.TryInitialize(JuceLog);
      // A null notice means audio started without issues. Otherwise the notice is kept so the app
      // can report the compatibility problem later.
      if (audioNotice != null) CompatibilityNotices.Add(audioNotice);

      ZQueries.SetSocketBuilder(UnityWebSocket.Create);

      // Catch Unity-side exceptions for health telemetry.
      Application.logMessageReceivedThreaded += HandleLog;

      // Fire-and-forget: the constructor returns before services are bound, so
      // ZenjectServiceProvider.GetService throws if it is called before BuildAsync has finished.
      Startup().Forget();
    }

    protected override async ZTask BuildAsync() {
      await base.BuildAsync();

      // Builds the Microsoft provider from these registrations and stores it in the shared bridge.
      // The provider is what GetService falls back to, and any type in MicrosoftTypes is resolved
      // only here.
      ZenjectServiceProvider.BindServices(new ServiceCollection()
        .AddSingletons<TunePrefs, TuneUnityPrefs>()
        .AddSingletons<TuneClientCache, TuneUnityClientCache>()
        .AddSingletons<IIdentityStore, TuneIdentityStore, UnityIdentityStore>()
        .AddTuneClient<TuneUnityApp, TuneUnity, TuneUnityNavigator>(this, TuneUnity)
        .AddTuneQueries<UnityHttpConnection>((sp) => new UnityHttpConnection(sp.GetRequiredService<IZContext>()))
        .AddTuneMidi()
        .AddSingleton<IZPacketSerializer, MessagePacketSerializer>());

      ZContexts.Information(Log, "[START] services bound");
    }

    public void Update() {
      _tuneUnity.Update();
    }

    /// <summary>
    /// The order matters: services are bound, then prepared, then the library stub is attached, and
    /// the client starts only after a scene context exists, because theme and visual assets come
    /// from the scene.
    /// </summary>
    private async UniTask Startup() {
      await BuildAsync();
      await PrepareAsync();
      TuneLib.StubClientLibrary(_tuneUnity);

      ZContexts.Information(Log, "[GAME] begin startup");

      // Wait for the scene-bound theme to exist before loading visual assets.
      await UniTask.WaitUntil(() => SceneContext != null);
      await _tuneUnity.Startup();
    }

    private void HandleLog(string logString, string stackTrace, LogType type) {
      // Only exceptions, errors and asserts are reported. Plain logs and warnings return
      // immediately.
      if (type != LogType.Exception && type != LogType.Error && type != LogType.Assert) return;

      if (_handlingLog) return;
      _handlingLog = true;
      try {
        string fingerprint = TuneExceptions.Fingerprint(logString, stackTrace);
        string description = TuneExceptions.Summarize(logString);
        // The fingerprint and summary use the full text, but the copy that is sent is truncated.
        // An 800-character message sends its first 500 characters, and a 3000-character stack
        // sends its first 2000.
        BlazorBridge.RumException(
          logString.Length > 500 ? logString[..500] : logString,
          stackTrace.Length > 2000 ? stackTrace[..2000] : stackTrace,
          fingerprint);
        TuneAnalytics.Emit("exception", new Veldetro.Core.Analytics.Events.HealthParams {
          Type = type.ToString(),
          Fingerprint = fingerprint,
          Description = description,
        });
      }
      finally { _handlingLog = false; }
    }

    /// <summary>
    /// Setting SceneContext releases the wait in Startup and switches DiContainer to the scene's
    /// container. Theme is null if the object carries no ComponentTheme.
    /// </summary>
    public TuneUnity InstallBindings(GameObject sceneContext) {
      SceneContext = sceneContext;
      Theme = sceneContext.GetComponent<ComponentTheme>();
      return _tuneUnity;
    }

    /// <summary>
    /// Awaited startup must return the same service provider that bound the tune services (otherwise
    /// Client.Startup loses its registry).
    /// </summary>
    public override IServiceProvider CreateServices() => ZenjectServiceProvider;

    public override bool HandleZException(ZException e) {

      if (e is GraphException gx) {
        // Collects the distinct, non-null reasons from all GraphQL errors, so a reason repeated
        // across several errors triggers its toast and link only once.
        foreach (string reason in gx.Errors.Select(gErrors => gErrors.Extensions.Reason).Distinct().Where(reason => reason is not null).ToArray()) {

          // A reason that does not parse to a known TuneErrorReason is skipped silently.
          if (Enum.TryParse(reason, out TuneErrorReason tuneErrorReason)) {

            // The warning tuple holds the toast's two strings, and a null tuple means this reason
            // shows no toast. The deep link is handled separately, so a reason can show a toast,
            // open a page, or do both.
            Tuple<string, string> warning = TuneErrorReasons.GetWarning(tuneErrorReason, e.Context);
            if (warning is not null) {
              _tuneUnity.Navigator.AppFlow.Toasts.ShowWarning(warning.Item1, warning.Item2);
            }

            TuneDeepLink deepLink = TuneErrorReasons.GetDeepLink(tuneErrorReason, e.Context);
            if (deepLink is not null) {
              ZContexts.Information(e.Log, "[EX] {reason} -> {dl}", tuneErrorReason, deepLink);
              _tuneUnity.AppFlow.OpenLink(deepLink).Forget();
            }
          }
        }
      }
      // The base handler runs for every exception, whether or not any reason matched above, and
      // its result is what gets returned.
      return base.HandleZException(e);
    }

    /// <summary>
    /// JUCE reports audio-initialization warnings through this callback. Routed into the
    /// real ZLog so they land in log.json and the central log stream instead of vanishing.
    /// </summary>
    [MonoPInvokeCallback(typeof(JuceAudioBridge.LogCallbackDelegate))]
    private static void JuceLog(string msg) {
      // Static because native code invokes it. It reaches the log through Singleton, which the
      // latch resolves even while the constructor is still running.
      ZContexts.Information(Singleton.Log, "[JUCE] {msg}", msg);
    }

    ///<summary>Which environment this game runs in.</summary>
    public static ZEnvironment InferEnv() {
      // Always reports Production. Both the settings and the smoke-state directory name depend on
      // this value.
      return ZEnvironment.Production;
    }

    public static string[] GetLaunchArguments()
    {
      // Returns the raw process arguments, including the executable path at index 0.
      return Environment.GetCommandLineArgs();
    }

    public static string[] GetPickArguments()
    {
      // Returns the same raw arguments as GetLaunchArguments.
      return Environment.GetCommandLineArgs();
    }

    /// <summary>
    /// Get the preset configuration for the app, loaded from the game resources.<para />
    /// You can set the configuration to <c>ClientAppSettings</c>
    /// </summary>
    /// <returns>A <c>ClientAppSettings</c> instance.</returns>
    private static ZTask<TuneClientAppSettings> BuildAppSettings(IZContext context) {

      string json = Resources.Load<TextAsset>("appsettings.game.json").text;

      // The JSON is deserialized with the given context, and Storage is then replaced, so any
      // storage entry in the resource file is overridden.
      TuneClientAppSettings settings = ZJson.DeserializeObject<TuneClientAppSettings>(context, json);

      // Storage root must be writable on every Unity platform — the streamingAssets path is
      // read-only on WebGL and unreliably writable on iOS/Android. A smoke launch owns its own
      // private directory and must not inherit stale state from installed Unity storage.
      settings.Storage = new ApplicationStorage("Calrotec", StorageDirectory, new UnityAssetProvider(), SmokeState is null ?
        Application.temporaryCachePath : Path.Combine(StorageDirectory, "cache"));
      // The settings are built synchronously and wrapped in an already completed task.
      return ZTask<TuneClientAppSettings>.FromResult(settings);
    }

    /// <summary>
    /// Configure logging: TuneMidi + TuneXml logging to the Unity console, plus all levels to a daily log.json.
    /// </summary>
    private static ZLogBuilder GetLogBuilder() {
      // Sends every level to the Unity console and writes JSON events to log.json under the
      // storage root. The file rolls daily and is capped at 1 GiB (1024³ bytes) per file.
      return SerilogZLogBuilder.GetDefault()
        .WithTuneMidiLogging()
        .WithTuneXmlLogging()
        .WriteTo((c) => c.Unity3D(LogEventLevel.Verbose, outputTemplate: "[{Level:u3}] {Message:lj}{NewLine}{Exception}"))
        .WriteTo((c) => c.File(new JsonFormatter(), Path.Combine(StorageDirectory, "log.json"), fileSizeLimitBytes: 1_073_741_824, rollingInterval: RollingInterval.Day));
    }

    /// <summary>
    /// Disposes the client first, then detaches the log hook so no error arriving during teardown
    /// is forwarded, and finally runs the base cleanup.
    /// </summary>
    public override void Dispose() {
      _tuneUnity.Dispose();
      Application.logMessageReceivedThreaded -= HandleLog;
      base.Dispose();
    }

    /// <summary>
    /// The root context is the client object itself, whatever provider is passed in.
    /// </summary>
    public IZRootContext GetRootContext(IServiceProvider sp) {
      return _tuneUnity;
    }
  }

  /// <summary>
  /// Bindings between Microsoft services and Zenject services.
  /// </summary>
  public class ZenjectServiceProvider : IServiceProvider {

    /// <summary>
    /// Read on every access, so lookups move to the scene container as soon as InstallBindings
    /// runs.
    /// </summary>
    private DiContainer Container => TuneUnityApp.Singleton.DiContainer;
    private IServiceProvider _provider;
    internal ZenjectServiceProvider() { }

    /// <summary>
    /// Types in this list skip Zenject entirely and are always resolved from the Microsoft
    /// provider.
    /// </summary>
    private static readonly List<Type> MicrosoftTypes = new() { typeof(IZDataRepository), typeof(ITuneQuery), typeof(IServerConnection), typeof(StrawberryShake.IHttpConnection), typeof(StrawberryShake.IOperationStore), typeof(IIdentityStore), typeof(TuneIdentityStore), typeof(TunePrefs), typeof(TuneUnityPrefs), typeof(TuneClientCache), typeof(TuneUnityClientCache), typeof(StrawberryShake.IResultPatcher<JsonDocument>), typeof(IFragmentProvider), typeof(IZAnalytics), typeof(IZAppSettings), typeof(IApiRequestFactory),
      typeof(IZPacketSerializer), typeof(TuneClientAppSettings), typeof(IZ.Core.Navigation.Sitemap), typeof(TuneSitemap), typeof(SynthManager), typeof(SfizzSynthEngine) };

    public IServiceProvider BindServices(IServiceCollection fromCollection) {

      // Replaces any previously built provider. It is normally called once, from BuildAsync.
      return _provider = fromCollection.BuildServiceProvider();
    }

    public object GetService(Type serviceType) {

      if (_provider == null) throw new ArgumentException("Zenject not bound");

      // These two service types are always reported as unavailable, without consulting either
      // container.
      if (serviceType == typeof(IParameterConverter)) return null;
      if (serviceType == typeof(IZMetrics)) return null;

      // The Server <c>GraphSingleton</c> resolves the service provider as a constructor
      // dependency; without returning this provider here it falls to the Zenject
      // container, which does not know it and fails the whole resolution.
      if (serviceType == typeof(IServiceProvider)) return this;

      // The cache, scope factory, synth definitions and navigators come straight from the live
      // client singleton instead of either container.
      if (serviceType == typeof(IZClientCache)) return TuneUnity.Singleton.Me.Cache;
      if (serviceType == typeof(IServiceScopeFactory)) return TuneUnity.Singleton;
      if (serviceType == typeof(IDefineSynths)) return TuneUnity.Singleton.Me.SynthDefCache;

      if (serviceType == typeof(IProvideRootContext)) return TuneUnityApp.Singleton;

      if (serviceType == typeof(TuneUnityNavigator) || serviceType == typeof(TuneClientNavigator)) return TuneUnity.Singleton.Navigator;

      // Zenject is tried for types whose full name does not contain "Microsoft" and which are not
      // in the list. A Zenject failure is only logged, and the lookup falls through to the
      // Microsoft provider. A null FullName counts as non-Microsoft.
      if (serviceType.FullName?.Contains("Microsoft") != true && !MicrosoftTypes.Contains(serviceType)) {
        try {
          return Container.Resolve(serviceType);
        }
        catch (Exception e) {
          ZContexts.Warning(TuneUnityApp.Singleton.Log, e, "[DI] Zenject {type} falling back on Microsoft.DI", serviceType.Name);
        }
      }

      if (_provider == null) throw new ArgumentException($"{serviceType.Name} not found in Zenject, and provider is not ready!");

      try {
        // The Microsoft provider returns null for a type it does not know. An exception thrown
        // during construction is logged and rethrown as an ArgumentException that carries the type
        // name and the original error.
        return _provider.GetService(serviceType);
      }
      catch (Exception e) {
        ZContexts.Error(TuneUnityApp.Singleton.Log, e, "[DI] Microsoft also failed for {type}", serviceType.Name);
        throw new ArgumentException(serviceType.Name, e);
      }
    }
  }
}
