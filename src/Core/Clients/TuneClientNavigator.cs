using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Game;
using IZ.Core.Navigation;
using IZ.Core.Observability.Analytics;
using JetBrains.Annotations;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Engagement;
using Veldetro.Core.Experiments;
using Veldetro.Core.Localization;
using Veldetro.Core.Payments;
using Veldetro.Core.Sitemap;
using Veldetro.Core.WebPages.Generators;

namespace Veldetro.Core.Clients {

  public class TuneClientAppSettings : TransientObject, IZAppSettings {

    private ApplicationStorage _dirs;

    /// <summary>
    /// The app's origin, its API origin and its GraphQL endpoint; the app reads them when it is built.
    /// </summary>
    public string Url { get; set; }

    public string ApiUrl { get; set; }

    public string Gql { get; set; }

    [Observable]
    public int SessionRenewalContract { get; set; }

    [Observable]
    public int NativeAnalyticsProtocolVersion { get; set; }

    [Observable]
    public bool DownloadSignupEnabled { get; set; }

    /// <summary>
    /// OS directory base paths to use.
    /// See <see cref="ApplicationStorage"/> for the categories the app uses within this base directory.
    /// </summary>
    [Observable]
    [ApiFormat]
    public DirOptions Dir { get; set; }

    /// <summary>
    /// Storage is derived from Dir, so it stays out of JSON.
    /// </summary>
    [JsonIgnore]
    public ApplicationStorage Storage {
      // The storage is built once from Dir and cached; a null Dir yields null and is retried on
      // the next read.
      get => _dirs ??= Dir?.ToZApplicationDirectories("Chordzy");
      set => _dirs = value;
    }

    [Observable]
    [ApiFormat]
    public AnalyticsOptions GoogleAnalytics { get; set; }

    [Observable]
    [ApiFormat]
    public StripeOptions Stripe { get; set; }

    [Observable]
    [ApiFormat]
    public ReCaptchaOptions ReCaptcha { get; set; }

    [Observable]
    [ApiFormat]
    public ZAuthOptions Auth { get; set; }

    [Observable]
    [ApiFormat]
    public UnityWebGLGameBuild WebGameBuild { get; set; }

    [Observable]
    public string TrafficType { get; set; }

    [Observable]
    public string TrafficStatus { get; set; } = "unknown";

    [Observable]
    [ApiFormat]
    public DownloadsOptions Downloads { get; set; } = new();

    [Observable]
    [ApiFormat]
    public List<ExperimentDefinition> Experiments { get; set; } = new();

    [Observable]
    [ApiFormat]
    public TrackingPolicy Tracking { get; set; } = new();

    [Observable]
    [ApiFormat]
    public TrackingPolicy NativeTracking { get; set; } = new();

    public TuneClientAppSettings() : base(null) {
    }

    [ApiFormat]
    public string VapidPublicKey { get; set; }
  }

  public class TuneClientBridgeOptions :
      global::IZ.Core.Data.TransientObject {
    public global::IZ.Core.Auth.Installation Install { get; set; }
    public global::IZ.Core.Auth.StoredSession Session { get; set; }
    public string Type { get; set; }

    public TuneClientBridgeOptions() : base(null) {
      // Type records the runtime class name, so derived options report their own name.
      Type = GetType().Name;
    }
  }

  /// <summary>
  /// Every flag defaults to true, so a default instance saves, updates the address and sends a page
  /// view.
  /// </summary>
  public class SetPageOptions {

    public bool Save { get; set; } = true;
    public bool ChangeUrl { get; set; } = true;
    public bool SendPageView { get; set; } = true;
  }

  //----------------------------------------------------------------------------

  public abstract class TuneClientNavigator : LogicBase {

    public TuneSitemap Sitemap { get; }

    public TuneCurrentPage CurrentPage { get; protected set; }

    public const string JoinLessonHash = "join";

    public const string LaunchSlug = "!";

    protected TuneClientNavigator(IZContext context, TuneSitemap sitemap) : base(context) {
      Sitemap = sitemap;
    }

    public event EventHandler<ISiteContent> ContentChanged;

    //--------------------------------------------------------------------------
    // Chrome language — the locale for UI text.

    public event EventHandler ChromeLanguageChanged;

    /// <summary>
    /// Language for chrome UI text. Starts as English. Resolution goes through
    /// LocaleResolver: page locale, then stored locale, then device language.
    /// </summary>
    public string ChromeLanguage { get; private set; } = "en";

    /// <summary>
    /// Stored or account-fetched locale. Each runtime may override with its own source.
    /// </summary>
    protected virtual string StoredLocale() { return null; }

    /// <summary>
    /// Device language for the first-visit fallback.
    /// </summary>
    protected virtual string DeviceLanguage() { return null; }

    protected void ApplyChromeLanguage(TuneCurrentPage page) {
      string chrome = LocaleResolver.Resolve(
        page.Path,
        StoredLocale(),
        DeviceLanguage());
      // ChromeLanguageChanged fires only when the resolved language differs, so re-resolving to
      // the same value stays silent.
      if (chrome == ChromeLanguage) return;
      ChromeLanguage = chrome;
      ChromeLanguageChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Re-resolves the page's chrome locale against a changed stored locale,
    /// without touching the page/URL and without firing ContentChanged.
    /// </summary>
    public void ReapplyChromeLanguage() {
      // Before any page exists there is no path to resolve against, so ChromeLanguage keeps its
      // current value.
      if (CurrentPage == null) return;
      ApplyChromeLanguage(CurrentPage);
    }

    //--------------------------------------------------------------------------

    public void OpenRecommendation(Recommendation rec) {
      TuneAnalytics.Emit("content_open", new ContentOpenParams {
        ContentType = rec.Kind.ToString(), ContentId = rec.ContentId,
        Source = "recommendation", Slot = rec.Slot,
        PolicyVersion = rec.PolicyVersion });
      // A path that yields no deep link is skipped silently, though the open event was already
      // emitted.
      TuneDeepLink link = TuneDeepLink.FromPath(Context, rec.Path);
      if (link != null) OpenDeepLink(link);
    }

    public void SetCurrentPageContent(ISiteContent sitePage) {
      // The first content set creates the current page from the content's canonical path, so later
      // calls only replace its content.
      if(CurrentPage == null) {
        CurrentPage = new TuneCurrentPage(
          Context, new TuneDeepLink(Context, sitePage.CanonicalPath), Sitemap);
      }

      // Content is set on the current page before ContentChanged fires, so handlers read the new
      // content from CurrentPage.
      CurrentPage.SetContent(sitePage, false);
      TuneAnalytics.Current?.CtaArmPage(sitePage.CanonicalPath);

      ContentChanged?.Invoke(this, sitePage);
    }

    //--------------------------------------------------------------------------
    // Site pages, lessons and profiles.

    public void OpenPage<TPage>() where TPage : TuneSitePage {
      // Lookup failures are logged rather than rethrown, so a missing page leaves navigation where
      // it was.
      try {
        OpenPage(Sitemap.GetPage<TPage>());
      }
      catch (Exception e) {
        ZContexts.Error(Log, e, "[NAV] failed to get page {type}", typeof(TPage));
      }
    }

    public void OpenPage<TPage, TSubPage>(params string[] paths) where TPage : TuneSitePage where TSubPage : TuneSubPage {
      try {
        List<TuneSubPage> subPages = Sitemap.GetPage<TPage>().GetSubPages(typeof(TSubPage));
        // An empty match only logs; nothing opens.
        if (!subPages.Any()) {
          ZContexts.Error(
            Log,
            "[NAV] failed to get sub page {type}.{page}",
            typeof(TPage),
            typeof(TSubPage));
        } else if (!paths.Any()) {
          // With no paths and several matches, the first sub-page opens after a warning.
          if (subPages.Count > 1) {
            ZContexts.Warning(Log, "[NAV] OpenPage {sub} on {parent} has {cnt} matches", typeof(TSubPage).Name, this, subPages.Count);
          }
          OpenPage(subPages.First(), paths);
        } else {
          // The first path picks the sub-page by its path component and the rest pass on; no match
          // throws and is logged by the catch below.
          TuneSubPage subPage = subPages.FirstOrDefault(p => p.PathComponent == paths[0])
              ?? throw new ArgumentException("Missing sub page " + paths[0] + " among " + string.Join(", ", subPages.Select(p => p.PathComponent)));
          OpenPage(subPage, paths.Skip(1).ToArray());
        }
      }
      catch (Exception e) {
        ZContexts.Error(
          Log,
          e,
          "[NAV] failed to get sub page {type}.{page}",
          typeof(TPage),
          typeof(TSubPage));
      }
    }

    [UsedImplicitly]
    public void SetCurrentPage(TuneDeepLink deepLink, SetPageOptions opts = null) {
      // Every link passes through KeepLocalePath before becoming the current page, and null
      // options fall back to saving, changing the URL and sending a page view.
      SetCurrentPage(
        new TuneCurrentPage(Context, KeepLocalePath(deepLink), Sitemap),
        opts ?? new SetPageOptions());
    }

    /// <summary>
    /// When switching to the same page with the same sub-path, a derived link that
    /// lost the current page's Spanish locale segment keeps the current link, so the
    /// address doesn't claim English over Spanish content. A link that already
    /// carries the Spanish segment, or differs in page or sub-path, is used as is.
    /// </summary>
    public TuneDeepLink KeepLocalePath(TuneDeepLink derived) {
      // Each guard below returns the derived link unchanged; only a same page, same sub-path
      // switch that drops an existing Spanish segment keeps the current link.
      TuneDeepLink current = CurrentPage?.DeepLink;
      // Pages are compared by reference, so two sitemap page objects with equal content still
      // count as different pages.
      if (current?.Page == null
        || !ReferenceEquals(current.Page, derived.Page)
        || current.SubPaths.Length == 0) {
        return derived;
      }
      // Parts are joined with "/" so the Spanish check sees the whole path; a derived link that
      // already carries the Spanish segment wins.
      if (!LocaleTwins.IsSpanish(string.Join("/", current.Parts))
        || LocaleTwins.IsSpanish(string.Join("/", derived.Parts))) {
        return derived;
      }
      // SequenceEqual compares sub-paths in order, so a reordered sub-path is treated as a
      // different address.
      if (!current.SubPaths.SequenceEqual(derived.SubPaths)) {
        return derived;
      }
      return current;
    }

    /// <summary>
    /// Opens a <see cref="TuneDeepLink"/>.
    /// </summary>
    public abstract void OpenDeepLink(TuneDeepLink deepLink);

    /// <summary>
    /// Opens the given path (coerced to be absolute if it's not). Can navigate to anywhere, even outside the site.
    /// </summary>
    [UsedImplicitly]
    public virtual void OpenWebPage(string path) {
      // Accepts either a full URL or a path for the site.
      if (path.Contains("://")) {
        OpenWebUrl(path);
      } else {
        // Outer slashes are trimmed so the join adds exactly one slash, e.g. "/help/" becomes Url
        // + "/help".
        path = path.Trim('/');
        OpenWebUrl(Context.App.Url + "/" + path);
      }
    }

    protected abstract void OpenWebUrl(string url);

    /// <summary>
    /// Navigates to the about page with given token path components.
    /// </summary>
    [UsedImplicitly]
    public void OpenAboutPage(params string[] components) {
      // With no components the path ends in a slash, e.g. "about/".
      OpenDeepLink(TuneDeepLink.FromPath(Context, "about/" + string.Join("/", components)));
    }

    [UsedImplicitly]
    public void OpenHelpPage(params string[] components) {
      OpenDeepLink(TuneDeepLink.FromPath(Context, "help/" + string.Join("/", components)));
    }

    /// <summary>
    /// Opens the given sitemap page.
    /// </summary>
    public abstract void OpenPage(ISitePage sitePage, params string[] paths);

    /// <summary>
    /// Assigns current sitemap page based on route path (which can be different on other runtimes).
    /// </summary>
    public abstract void SetCurrentPage(TuneCurrentPage page, SetPageOptions opts);
  }
}
