using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Lib.Users;
using Lib.Utils;

namespace Lib {

  /// <summary>
  /// Single entry point from page cards to actually open a page<para />
  /// - Spools the selected <c>TunePage</c>through to <c>AppFlow.OpenLink()</c>
  /// </summary>
  public class TuneUnityNavigator: TuneClientNavigator {

    public readonly Pages.AppFlow AppFlow;
    private bool _localePreferenceHooked;

    public TuneUnityNavigator(IZContext context, TuneSitemap sitemap, Pages.AppFlow flow): base(context, sitemap) {

      AppFlow = flow;
      // May do nothing if TuneMe is not ready yet. SetCurrentPage retries the hook.
      HookLocalePreference();
    }

    /// <summary>
    /// Re-apply the chrome language whenever the locale preference changes, so a language chosen
    /// during setup takes effect immediately rather than on the next navigation.
    /// </summary>
    private void HookLocalePreference() {
      // The flag makes sure the handler is attached only once, however many times this is retried.
      if (_localePreferenceHooked) return;
      try {
        TuneUnityPrefs prefs = TuneUnity.Singleton.Me?.Prefs;
        if (prefs is null) return;
        prefs.PreferenceChanged += OnLocalePreference;
        _localePreferenceHooked = true;
      }
      catch (Exception) { } // TuneMe not ready yet — retried when the current page changes
    }

    private void OnLocalePreference(object sender, EventArgs e) => ReapplyChromeLanguage();

    /// <summary>
    /// Hand a deep link to the one page-open path (<c>AppFlow.OpenLink</c> → <c>TunePage.OpenAsync</c>).
    /// </summary>
    public override void OpenDeepLink(TuneDeepLink deepLink) {
      AppFlow.OpenLink(deepLink).Forget();
    }

    public override void OpenPage(ISitePage content, params string[] paths) {
      // Pages that yield no TuneDeepLink cannot be opened and are only logged.
      if (content.GetDeepLink(paths) is TuneDeepLink tunePath) OpenDeepLink(tunePath);
      else ZContexts.Warning(Log, "[DL] no way to open {dl}", string.Join('/', paths));
    }

    public override void SetCurrentPage(TuneCurrentPage page, SetPageOptions opts) {
      // TuneMe may become ready after the first page opens — keep trying to hook the preference.
      HookLocalePreference();

      // The language is applied before CurrentPage changes, so the new page renders in the right
      // locale.
      ApplyChromeLanguage(page);

      CurrentPage = page;
      ZContexts.Information(Log, "[NAV] current {path}", page.Path);

      // Pages outside the sitemap are never saved as the restore link, even when opts.Save is set.
      if (page.DeepLink?.Page?.Path == null) {
        // This current page is NOT from the sitemap, so we can't get the DeepLink from it.
        ZContexts.Warning(Log, "[DL] current page '{page}' has no sitemapped deep link", page);
      }
      else if (opts.Save) {
        TuneUnity.Singleton.Me.Prefs.SaveRestoreLink(page.Path);
      }
      if (opts.ChangeUrl) {
        BlazorBridge.ChangeUrl("/" + page.Path);
      }
      if (opts.SendPageView) {
        page.SendPageView();
      }
    }

    /// <summary>The preferred locale the user picked (blank until the setup chooser sets one).</summary>
    protected override string StoredLocale() {
      // Returns null while TuneMe is unavailable, so the caller can fall back to the device
      // language.
      try { return TuneUnity.Singleton.Me?.Prefs?.Locale; } catch (Exception) { return null; }
    }

    /// <summary>The device language, normalised by the caller to a supported tag.</summary>
    protected override string DeviceLanguage() {
      try { return LocaleHelper.GetLanguageCode(); } catch (Exception) { return null; }
    }

    protected override void OpenWebUrl(string url) => BlazorBridge.OpenUrl(url);
  }
}
