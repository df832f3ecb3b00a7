using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Components.AppBar;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

using Lib.UI;

using Veldetro.Core.Sitemap;

using UnityEngine;
using UnityEngine.UIElements;
using VisualElements = Lib.UI.VisualElements;

namespace Lib.Behaviours
{
  [RequireComponent(typeof(UIDocument))]
  public abstract class TuneUiBehaviour : TuneBehaviour
  {
    UIDocument? _uiDocument;
    TuneUnityNavigator? _nav;
    private bool _isInflated;
    private readonly UiRootBinding<VisualElement> _rootBinding = new();
    internal readonly UiInflationDiagnostic DiagnosticInflation = new();
    protected readonly List<TuneUiControllerBase> _controllers = new();

    protected abstract void InflateUI();

    protected UIDocument UI => EnsureUI();

    UIDocument EnsureUI()
    {
      if (_uiDocument == null)
      {
        // The ?? guards a missing component; RequireComponent normally ensures one exists.
        var doc = GetComponent<UIDocument>() ?? throw new InternalZException(Context, "No UI Document on " + GetType().Name);
        _uiDocument = doc;
        return doc;
      }

      return _uiDocument;
    }

    internal VisualElement Root => UI.rootVisualElement;

    protected TuneUnityNavigator Navigator => _nav ??= Context.GetRequiredService<TuneUnityNavigator>();

    public bool IsInflated
    {
      // A behaviour can be enabled before TuneUnity has finished starting, and on
      // some frames a disabled/enabled behaviour can briefly not have its document
      // bound. Do not turn that absence of UI into a permanent inflated state.
      get => _isInflated && _uiDocument != null && (!RebindReplacedRoot || _rootBinding.IsBound(Root));
    }

    protected virtual bool RebindReplacedRoot => false;

    /// <summary>
    /// Diagnostic flags compare the current root by reference with the last inflated root.
    /// </summary>
    internal bool DiagnosticBoundRootEqualsCurrent => _isInflated && Root == _inflatedRoot;
    internal bool DiagnosticStarted => IsStarted;
    internal bool DiagnosticRootReplaced => _inflatedRoot != null && Root != _inflatedRoot;

    public virtual bool IsReady => IsInflated; // by default just check if IsInflated, subclasses can override

    /// <summary>
    ///   Whether this UI starts hidden when inflated (false = visible).
    ///   Behaviours that rebind a replaced root apply it only on the first
    ///   inflation, and only if visibility wasn't assigned explicitly before.
    /// </summary>
    protected virtual bool DefaultHidden => false;

    protected virtual void RenderData()
    {
      foreach (var controllerBase in _controllers)
        controllerBase.RenderData();
    }

    protected TE? Q<TE>(string? n = null, string? className = null) where TE : VisualElement =>
      VisualElements.TuneQuery<TE>(Root, Context, n, className);

    protected VisualElement? Q(string? n = null, string? className = null) => Q<VisualElement>(n, className);

    protected TC? GetController<TC>() where TC : TuneUiControllerBase => _controllers.FirstOrDefault(c => c is TC) as TC;

    protected List<TC> GetControllers<TC>() where TC : TuneUiControllerBase =>
      _controllers.Where(c => c is TC).Cast<TC>().ToList();

    /// <summary>
    /// Returns the existing controller of that type when present; the factory runs only when none
    /// exists.
    /// </summary>
    protected TC EnsureController<TC>(Func<TC> factory) where TC : TuneUiControllerBase =>
      GetController<TC>() ?? AddController(factory());

    /// <summary>
    /// The controller renders as soon as it is added, even while the screen is hidden.
    /// </summary>
    protected TC AddController<TC>(TC controller) where TC : TuneUiControllerBase
    {
      _controllers.Add(controller);
      controller.RenderData();

      return controller;
    }

    /// <summary>
    /// Always returns null so callers can clear their field in one assignment.
    /// </summary>
    protected TC? RemoveController<TC>(TC? controller) where TC : TuneUiControllerBase
    {
      if (controller != null)
      {
        _controllers.Remove(controller);
        controller.Dispose();
      }

      return null;
    }

    protected void AddButtonCallback(Button btn, Action callback)
    {
      btn.clicked += callback;
      _buttonClickHandlers.Add(btn, callback);
    }

    protected async UniTask Activate(bool show = true)
    {
      // Returns early when already active, inflated, and either showing is not requested or the
      // screen is already visible.
      if (gameObject.activeSelf && (!show || !IsHidden) && IsInflated)
        return;

      // Activate the screen instead of enabling its component directly: the
      // component is enabled when its GameObject becomes active, and inflates
      // once its UI document is available.
      gameObject.SetActive(true);
      // Polls each frame until inflation finishes; never completes if inflation keeps failing.
      await UniTask.WaitUntil(() => IsInflated);
      if (show)
        IsHidden = false;
    }

    private bool _isHidden;

    private bool _visibilityAssigned;

    public bool IsHidden
    {
      get => _isHidden;
      set
      {
        // Any explicit assignment counts, so a later rebind does not overwrite it with
        // DefaultHidden.
        _visibilityAssigned = true;
        // Holds the previous value, so OnBecameHidden fires only on a visible-to-hidden change,
        // while OnBecameVisible fires on every assignment of false.
        var changing = _isHidden;
        _isHidden = value;
        if (!_isHidden && !gameObject.activeSelf)
          gameObject.SetActive(true);

        // Before inflation only the flag is stored; InflateCurrentRoot applies it later.
        if (IsInflated)
        {
          if (_isHidden && !changing)
            OnBecameHidden();

          if (!_isHidden)
            OnBecameVisible();

          UpdateVisibility();
        }
      }
    }

    public bool IsVisible
    {
      get => !IsHidden;
      set => IsHidden = !value;
    }

    protected virtual void UpdateVisibility() =>
      UI.rootVisualElement.style.display = IsHidden ? DisplayStyle.None : DisplayStyle.Flex;

    /// <summary>
    ///   Inset the root by the screen's safe area, keeping the status bar,
    ///   gesture bar and display cutout clear. Applied once the UI is
    ///   inflated and re-applied whenever Screen.safeArea changes.
    ///   <para>
    ///   Unity's Screen.safeArea is bottom-left-origin (y from the bottom);
    ///   UIToolkit margins are top-left-origin, so top/bottom are flipped.
    ///   </para>
    /// </summary>
    protected virtual void ApplySafeArea(Rect safeArea)
    {
      Root.style.marginLeft = VisualElements.PixelsToPoints(safeArea.xMin);
      // Example: height 2400, safe area yMax 2310 gives a 90 pixel top margin before conversion to
      // points.
      Root.style.marginTop = VisualElements.PixelsToPoints(Screen.height - safeArea.yMax);
      Root.style.marginRight = VisualElements.PixelsToPoints(Screen.width - safeArea.xMax);
      Root.style.marginBottom = VisualElements.PixelsToPoints(safeArea.yMin);
    }

    /// <summary>
    ///   The safe area is global per process even though each behaviour
    ///   inflates its own UI root. The static value only limits logging;
    ///   each instance tracks the area it applied itself.
    /// </summary>
    private static Rect _safeArea;

    private Rect _lastSafeArea;

    private void ApplySafeArea()
    {
      var safeArea = Screen.safeArea;

      // Re-applies only when the area changed; resetting _lastSafeArea forces it after a new root.
      if (_lastSafeArea != safeArea)
      {
        ApplySafeArea(safeArea);

        // log global and per instance separately
        if (_safeArea != safeArea)
        {
          ZContexts.Debug(Log, "[SAFE] {w}x{h} @{dpi} - {area} = {left} {top} {right} {bottom}",
            Screen.width, Screen.height, Screen.dpi, safeArea,
            Root.style.marginLeft, Root.style.marginTop, Root.style.marginRight, Root.style.marginBottom);
          _safeArea = safeArea;
        }

        _lastSafeArea = safeArea;
      }
    }

    /// <summary>
    ///   Give a panel without its own text settings a fallback to the
    ///   bundled music font.
    /// </summary>
    private static void UseMusicFallback(PanelSettings? panel)
    {
      // A panel that already has text settings is left alone; the fallback is built once per
      // panel.
      if (panel == null || panel.textSettings != null)
        return;

      var font = Resources.Load<Font>("themes/music/default/fonts/NotoMusic");
      if (font == null)
        return;

      var settings = ScriptableObject.CreateInstance<PanelTextSettings>();
      // DontSave keeps the runtime-created settings out of saved scenes and assets.
      settings.hideFlags = HideFlags.DontSave;
      settings.fallbackFontAssets = new() { UnityEngine.TextCore.Text.FontAsset.CreateFontAsset(font) };
      panel.textSettings = settings;
    }

    private int _inflatedRootId;

    private VisualElement? _inflatedRoot;

    void DoInflate()
    {
      if (IsInflated)
        return;

      // a rebinding behaviour waits until its root exists
      if (RebindReplacedRoot && Root == null)
        return;

      // Failures are recorded and rethrown; IsInflated stays false so a later call retries.
      DiagnosticInflation.Run(InflateUnboundRoot);
    }

    private void InflateUnboundRoot()
    {
      if (RebindReplacedRoot)
      {
        // Releases the old root's controllers and handlers before inflating the new root, and only
        // when the root object changed.
        _rootBinding.Ensure(Root, ReleaseUI, InflateCurrentRoot);
        return;
      }

      if (_inflatedRoot != null)
        ReleaseUI();
      InflateCurrentRoot();
    }

    private void InflateCurrentRoot()
    {
      var hadPrevious = _inflatedRoot != null;
      // Kept false during inflation so IsHidden assignments inside InflateUI store the flag
      // without firing visibility hooks.
      _isInflated = false;
      _lastSafeArea = default;
      // set the music font fallback on the UI's own panel before inflating
      UseMusicFallback(UI.panelSettings);
      InflateUI();

      if (Root == null)
        throw new NullReferenceException($"Root is null on {GetType().Name} with {UI}"); // never happens after inflate

      ApplySafeArea();
      VisualElements.SetDpiClass(Root);
      AppBarUI.ApplyHeaderGeometry(Root, force: true);
      Root.pickingMode = PickingMode.Ignore; // let clicks pass through elements that don't capture them (else the UI covers the entire screen)

      EnsureUI(); // (re-)resolve active document

      // Non-rebinding behaviours reset to DefaultHidden on every inflation; rebinding ones keep
      // the current state after the first.
      if (!RebindReplacedRoot)
        IsHidden = DefaultHidden;
      else if (!hadPrevious && !_visibilityAssigned)
        _isHidden = DefaultHidden;
      if (IsVisible)
        RenderData();

      UpdateVisibility();

      _inflatedRootId = RuntimeHelpers.GetHashCode(Root);
      _inflatedRoot = Root;
      // Set last, so IsInflated is true only after a complete inflation.
      _isInflated = true;
    }

    private void ResetUI()
    {
      _uiDocument = null;
      _isInflated = false;
      DoInflate();
    }

    protected override IEnumerator Start()
    {
      yield return base.Start();

      var sw = Stopwatch.StartNew();
      ZContexts.Information(Log, "[UI] starting {type}", GetType().Name);

      if (!IsInflated)
        DoInflate();

      if (sw.ElapsedMilliseconds > 50)
        ZContexts.Warning(Log, "[UI] starting {type} took {ms}ms (visible={vis})", GetType().Name,
          sw.ElapsedMilliseconds, IsVisible);

      ZContexts.Information(Log, "[UI] started {type}", GetType().Name);
    }

    public virtual void OnBecameVisible() => RenderData();

    public virtual void OnBecameHidden()
    {
    }

    protected virtual void OnDisable()
    {
      // An explicit rebinding controller owns _isInflated via UiRootBinding.
      if (!RebindReplacedRoot)
        _isInflated = false;
    }

    private readonly Dictionary<Button, Action> _buttonClickHandlers = new();

    protected virtual void OnEnable()
    {
      var root = Root;
      var rootId = root == null ? 0 : RuntimeHelpers.GetHashCode(root);
      ZContexts.Information(Log, "[UI] enabled {type} started={started} inflated={inflated} root={root} boundRoot={boundRoot} sameRootId={sameRootId}",
        GetType().Name, IsStarted, IsInflated, rootId, _inflatedRootId, rootId == _inflatedRootId);

      // Inflation may start once either this component or the app has started.
      if (UiRootBinding<VisualElement>.StartupReady(IsStarted, TuneUnity.Singleton.IsStarted) && !IsInflated)
        DoInflate();
    }

    protected virtual void Update()
    {
      // Only rebinding behaviours re-inflate here, picking up a root replaced while enabled.
      if (RebindReplacedRoot && UiRootBinding<VisualElement>.StartupReady(IsStarted, TuneUnity.Singleton.IsStarted) && !IsInflated)
        DoInflate();

      // skip safe area while hidden or not inflated
      if (IsHidden || !IsInflated)
        return;
      ApplySafeArea();

      VisualElements.SetDpiClass(Root);
      AppBarUI.ApplyHeaderGeometry(Root);
    }

    private void ReleaseUI()
    {
      // Iterates a copy because disposing a controller may modify the list.
      foreach (var controller in _controllers.ToList())
        controller.Dispose();
      _controllers.Clear();

      // Handlers are copied and cleared before detaching, so the dictionary is empty even if
      // detaching throws.
      var buttons = _buttonClickHandlers.ToList();
      _buttonClickHandlers.Clear();
      foreach (var (button, handler) in buttons)
        button.clicked -= handler;
    }

    public override void Dispose()
    {
      _rootBinding.Clear();
      _isInflated = false;
      ReleaseUI();
      base.Dispose();
    }
  }

  internal sealed class UiRootBinding<T> where T : class
  {
    private T? _bound;

    /// <summary>
    /// True when either flag is set.
    /// </summary>
    public static bool StartupReady(bool componentStarted, bool appStarted)
      => componentStarted || appStarted;

    public bool IsBound(T? root) => root != null && ReferenceEquals(root, _bound);

    public void Ensure(T? root, Action release, Action bind)
    {
      // A null root or the already bound root does nothing, so each root object binds at most
      // once.
      if (root == null || IsBound(root))
        return;

      // Clear before teardown so a nested access sees the replacement state,
      // not the old bound root being disposed.
      _bound = null;
      release();
      bind();
      _bound = root;
    }

    public void Clear() => _bound = null;
  }

  internal sealed class UiInflationDiagnostic
  {
    internal enum Phase
    {
      Idle,
      Inflating,
      Inflated,
      Failed
    }

    public Phase State { get; private set; }
    public int Attempts { get; private set; }
    public string ExceptionType { get; private set; } = "none";

    public void Run(Action inflate)
    {
      // Counter saturates at int.MaxValue instead of overflowing.
      if (Attempts < int.MaxValue)
        Attempts++;
      State = Phase.Inflating;
      ExceptionType = "none";

      try
      {
        inflate();
        State = Phase.Inflated;
      }
      catch (Exception ex)
      {
        State = Phase.Failed;
        ExceptionType = ex.GetType().Name;
        throw;
      }
    }
  }
}
