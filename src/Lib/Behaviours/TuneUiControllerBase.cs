using System;
using System.Collections.Generic;
using System.Linq;
using Audio;
using Audio.Midi.VirtualKeyboard;
using Components.Toasts;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Utils;
using IZ.Client.Queries;
using Lib.UI;
using Lib.Users;
using Veldetro.Core.Localization;
using UnityEngine;
using UnityEngine.UIElements;
using FenreVex.Data;

namespace Lib.Behaviours
{
  public abstract class TuneUiControllerBase : TransientObject, ITuneUi
  {
    TuneUnityNavigator? _nav;

    public abstract VisualElement RootElement { get; }

    public abstract void RenderData();

    public bool IsVisible
    {
      // Visible means display is anything but None, including an unset style.
      get => RootElement.style.display != DisplayStyle.None;
      set
      {
        VisualElements.SetDisplayVisible(RootElement, value);
        // Every assignment fires a hook, even without a change, so setting true re-renders.
        if (value) OnBecameVisible(); else OnBecameHidden();
      }
    }

    protected virtual void OnBecameVisible() => RenderData();

    protected virtual void OnBecameHidden() { }

    public TuneUnity Tune { get; private set; }

    // the context's navigator is resolved lazily
    protected TuneUnityNavigator Navigator => _nav ??= Context.GetRequiredService<TuneUnityNavigator>();

    protected AudioVideoManager AudioVideo => Tune.AudioVideo;

    protected SynthDefinitionCache SynthDefCache => Tune.Me.SynthDefCache;

    protected ToastManager Toasts => Tune.AppFlow.Toasts;

    protected VirtualKeyboardController VirtualKeyboard => Tune.AppFlow.VirtualKeyboard;

    // locale bindings; language-change hooks are attached on first bind
    private readonly LocaleTextBindings _locale = new();
    private bool _chromeHooked;
    private bool _prefsHooked;

    /// <summary>
    ///   Bind a TextElement's text to a locale catalogue key, re-applied on
    ///   language change (chrome language or the user's preferred display
    ///   language). Values are read when the key is resolved.
    /// </summary>
    protected void BindLocale(TextElement element, string key, params object[] args)
    {
      if (element == null || string.IsNullOrEmpty(key))
        return;
      HookLocale();
      // Args are captured once; a null args array is treated as no arguments.
      var copy = args ?? Array.Empty<object>();
      _locale.Bind(element, key, copy.Length == 0 ? null : () => copy,
        text => element.text = text);
      _locale.Refresh(ChromeLanguage());
    }

    /// <summary>Plural-aware form of <see cref="BindLocale"/>; count supplies the quantity.</summary>
    protected void BindLocalePlural(TextElement element, string key, Func<int> count)
    {
      if (element == null || count == null || string.IsNullOrEmpty(key))
        return;
      HookLocale();
      _locale.BindPlural(element, key, count, text => element.text = text);
      _locale.Refresh(ChromeLanguage());
    }

    /// <summary>Bind every static literal inside a template (labels, buttons), once.</summary>
    protected void BindTemplateLocale(VisualElement template)
    {
      if (template == null)
        return;
      try
      {
        var texts = template.Query<TextElement>().ToList();
        foreach (var te in texts)
        {
          // Text inside a TextField is user input and is never bound to a locale key.
          if (OwnsUserText(te))
            continue;
          var raw = te.text;
          if (LocaleTextBindings.IsStaticSourceKey(raw))
            BindLocale(te, raw);
        }
      }
      catch (Exception)
      {
        // e.g. template not attached for querying
      }
    }

    private static bool OwnsUserText(VisualElement element)
    {
      for (var current = element; current != null; current = current.parent)
      {
        if (current is TextField)
          return true;
      }
      return false;
    }

    /// <summary>Re-resolve all strings now (language changed).</summary>
    public void RefreshLocale()
    {
      _locale.Refresh(ChromeLanguage());
      RefreshLocaleChildren();
    }

    /// <summary>Override to refresh children not expressed as bindings.</summary>
    protected virtual void RefreshLocaleChildren() { }

    private string ChromeLanguage()
    {
      // Falls back to English when the navigator cannot be resolved.
      try { return Navigator.ChromeLanguage; } catch (Exception) { return "en"; }
    }

    // guards against a refresh re-raising the change event while refreshing
    private bool _localeRefreshing;

    private void HookLocale()
    {
      if (!_chromeHooked)
      {
        try
        {
          // Hook failures are swallowed and the flag stays false, so the next bind retries.
          Navigator.ChromeLanguageChanged += OnLocaleChanged;
          _chromeHooked = true;
        }
        catch (Exception) { }
      }
      if (!_prefsHooked)
      {
        try
        {
          var prefs = Tune?.Me?.Prefs;
          if (prefs != null)
          {
            // Prefs may not exist yet; the next bind retries until they do.
            prefs.PreferenceChanged += OnLocaleChanged;
            _prefsHooked = true;
          }
        }
        catch (Exception) { }
      }
    }

    private void OnLocaleChanged(object sender, EventArgs e)
    {
      if (_localeRefreshing)
        return;
      // Prevents re-entry when reapplying the language raises the change event again.
      _localeRefreshing = true;
      try
      {
        // reapply the chrome language before re-resolving text
        try { Navigator.ReapplyChromeLanguage(); } catch (Exception) { }
        RefreshLocale();
      }
      finally
      {
        _localeRefreshing = false;
      }
    }

    private void UnhookLocale()
    {
      if (_chromeHooked)
      {
        // Flags clear before detaching, so a failed unsubscribe is not retried.
        _chromeHooked = false;
        try { Navigator.ChromeLanguageChanged -= OnLocaleChanged; } catch (Exception) { }
      }
      if (_prefsHooked)
      {
        _prefsHooked = false;
        try
        {
          var prefs = Tune?.Me?.Prefs;
          if (prefs != null)
            prefs.PreferenceChanged -= OnLocaleChanged;
        }
        catch (Exception) { }
      }
    }

    #region API Forms

    private readonly List<ApiFormController> _formControllers = new();

    #endregion

    protected TuneUiControllerBase(IZContext context) : base(context)
    {
      // Controllers need a TuneUnity root context; any other root throws on construction.
      Tune = context.Root as TuneUnity ?? throw new SystemException("Root is a " + context.GetType().Name + " rather than TuneUnity");
    }

    protected string FormatException(Exception ex)
    {
      var msg = ex.Message.Replace("\n", "<br>");
      // Appends the operation id only when the exception carries one.
      if (ex is GraphException {OperationId: not null} graph)
        msg += " (" + graph.OperationId + ")";
      return msg;
    }

    /// <summary>
    ///   Download an image with caching, to avoid repeated downloads of the same image.
    /// </summary>
    /// <returns>A UniTask that resolves to the cached Texture2D.</returns>
    protected UniTask<Texture2D?> DownloadCachedImage(string url) =>
      UnityImageCache.GetTexture(Context, url);

    /// <summary>
    ///   Set an image for a card and download it (with caching).
    /// </summary>
    protected UniTask SetCardImage(Image image, ICardItem? card) =>
      SetCachedImage(image, card?.GetCoverImageUrlForHost(Context.App.Url));

    /// <summary>
    ///   Set an image to a specific URL and download it (with caching).
    ///   The element's userData takes the most recent url, and only if it matches the current one is the image applied.
    /// </summary>
    protected async UniTask SetCachedImage(Image image, string? url)
    {
      // Stored before awaiting; a later call with another url overwrites it, and this result is
      // then dropped.
      image.userData = url;
      var tex = url == null ? null : await DownloadCachedImage(url);
      if (!Equals(image.userData, url))
        return;
      // A null texture also clears the image, but leaves its background and display unchanged.
      image.image = tex;
      if (tex != null)
      {
        image.style.backgroundImage = null;
        VisualElements.SetDisplayVisible(image, true);
      }
    }

    // API form helpers

    public virtual bool OnApiError(string msg)
    {
      Tune.AppFlow.Toasts.ShowError("Server Error", msg);
      // Returns true to signal the error was handled by showing a toast.
      return true;
    }

    public virtual bool OnApiException(Exception ex) => OnApiError(FormatException(ex));

    public virtual UniTask<bool> SubmitForm(ApiFormController apiForm) => UniTask.FromResult(true);

    public void AddApiForm(ApiFormController form) => _formControllers.Add(form);

    /// <inheritdoc />
    public override void Dispose()
    {
      UnhookLocale();
      _formControllers.ForEach(f => f.Dispose());
      _formControllers.Clear();

      base.Dispose();
    }
  }

}
