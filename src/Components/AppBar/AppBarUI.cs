/*
 * Drives the in-game app bar. After injection it listens for identity changes and re-renders which
 * of the user and visitor buttons is shown. InflateUI finds the named buttons, wires their clicks
 * to navigator calls, binds the section links to localized labels and starts the bar hidden. Link
 * labels follow the chrome language through events that HookChrome subscribes to once and Dispose
 * unsubscribes. The static ApplyHeaderGeometry resizes header elements on phone-width screens and
 * caches the sizes per root so repeated calls with unchanged sizes do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Lib.UI;
using Lib.Behaviours;
using Lib.Users;
using Veldetro.Core.Localization;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Components.AppBar
{
    /// <summary>
    /// In-game navigation toolbar with user/visitor buttons, title, section links and hamburger menu.
    /// </summary>
    public class AppBarUI : TuneUiBehaviour
    {
        /// <summary>
        /// Screen width in pixels at or below which the phone geometry applies.
        /// </summary>
        private const int PhoneHeaderWidth = 600;
        private const float PhoneHeaderHeight = 58f;
        private const float HeaderHitSize = 48f;
        private const float HeaderArtworkSize = 38f;
        private const float HeaderVerticalInset = 5f;
        /// <summary>
        /// Inset that centers the artwork inside the hit area: (48 - 38) / 2 = 5 pixels on each
        /// side.
        /// </summary>
        private const float HeaderArtworkInset = (HeaderHitSize - HeaderArtworkSize) / 2f;

        /// <summary>
        /// Applies a 58px header on phones (screen width up to 600px),
        /// with controls sized in screen pixels converted to panel units.
        /// Wider screens keep the stylesheet values.
        /// </summary>
        internal static void ApplyHeaderGeometry(VisualElement root, bool force = false)
        {
            // Measure against the panel's visual tree;
            // skip until it and the screen have a size.
            var visual = root.panel?.visualTree;
            // Returns before anything is cached, so a call made before layout does not stop a
            // later call from applying the geometry.
            if (visual == null || visual.layout.width <= 0 || visual.layout.height <= 0
                || Screen.width <= 0 || Screen.height <= 0)
                return;
            // Cache per root on screen and panel size,
            // so unchanged geometry is not reapplied.
            var panelSize = visual.layout.size;
            // A fresh entry has zero sizes, so the first call that gets past the layout check
            // always applies the geometry.
            var geometry = HeaderLayouts.GetValue(root, _ => new HeaderGeometry());
            // Passing force reapplies the styles even when the screen and panel sizes match the
            // cached ones.
            if (!force && geometry.Width == Screen.width && geometry.Height == Screen.height && geometry.PanelSize == panelSize) return;
            geometry.Width = Screen.width;
            geometry.Height = Screen.height;
            geometry.PanelSize = panelSize;
            var phone = Screen.width <= PhoneHeaderWidth;
            // These factors convert screen pixels to panel units. With a 400-pixel-wide screen and
            // an 800-unit-wide panel, scaleX is 0.5, so the 6-pixel side padding becomes 12 panel
            // units.
            var scaleX = Screen.width / panelSize.x;
            var scaleY = Screen.height / panelSize.y;
            // On wider screens StyleKeyword.Null clears the inline value so the stylesheet applies
            // again, which undoes earlier phone sizing when the screen widens.
            var headerHeight = phone
                ? new StyleLength(PhoneHeaderHeight / scaleY)
                : new StyleLength(StyleKeyword.Null);
            root.Query(classes: "appBar").ForEach(bar =>
            {
                bar.style.height = headerHeight;
                bar.style.paddingLeft = phone ? new StyleLength(6f / scaleX) : new StyleLength(StyleKeyword.Null);
                bar.style.paddingRight = phone ? new StyleLength(6f / scaleX) : new StyleLength(StyleKeyword.Null);
                bar.style.paddingTop = phone ? new StyleLength(HeaderVerticalInset / scaleY) : new StyleLength(StyleKeyword.Null);
                bar.style.paddingBottom = phone ? new StyleLength(HeaderVerticalInset / scaleY) : new StyleLength(StyleKeyword.Null);
            });
            // Keep the sections, the content below and the drawer aligned to the header height.
            root.Query(classes: "appBarLeftRight").ForEach<StyleLength>(e => e.style.height = headerHeight);
            // Content below the bar is pushed down by the header height so the bar does not cover
            // it.
            root.Query(classes: "underAppBar").ForEach<StyleLength>(e => e.style.marginTop = headerHeight);
            root.Query(classes: "drawerLeft").ForEach<StyleLength>(e => e.style.top = headerHeight);
            // The section links are hidden on phones and take no space.
            root.Query(classes: "appBarLinks").ForEach(e =>
                e.style.display = phone ? new StyleEnum<DisplayStyle>(DisplayStyle.None) : new StyleEnum<DisplayStyle>(StyleKeyword.Null));
            root.Query<Button>(classes: "appBarIcon").ForEach(button =>
            {
                button.style.width = phone ? new StyleLength(HeaderHitSize / scaleX) : new StyleLength(StyleKeyword.Null);
                button.style.height = phone ? new StyleLength(HeaderHitSize / scaleY) : new StyleLength(StyleKeyword.Null);
                button.style.paddingLeft = phone ? new StyleLength(HeaderArtworkInset / scaleX) : new StyleLength(StyleKeyword.Null);
                button.style.paddingRight = phone ? new StyleLength(HeaderArtworkInset / scaleX) : new StyleLength(StyleKeyword.Null);
                button.style.paddingTop = phone ? new StyleLength(HeaderArtworkInset / scaleY) : new StyleLength(StyleKeyword.Null);
                button.style.paddingBottom = phone ? new StyleLength(HeaderArtworkInset / scaleY) : new StyleLength(StyleKeyword.Null);
                // Size the icon images to the artwork size.
                button.Query(classes: "unity-image").ForEach(image =>
                {
                    image.style.width = phone ? new StyleLength(HeaderArtworkSize / scaleX) : new StyleLength(StyleKeyword.Null);
                    image.style.height = phone ? new StyleLength(HeaderArtworkSize / scaleY) : new StyleLength(StyleKeyword.Null);
                });
            });
        }
        /// <summary>
        /// The keys are held weakly, so a cache entry does not keep its root element alive.
        /// </summary>
        private static readonly ConditionalWeakTable<VisualElement, HeaderGeometry> HeaderLayouts = new();

        private sealed class HeaderGeometry
        {
            public int Width;
            public int Height;
            public Vector2 PanelSize;
        }

        /// <summary>
        /// Holds the localized label bindings for the section links; RefreshChrome re-applies them
        /// for a language.
        /// </summary>
        private readonly LocaleTextBindings _chrome = new();

        /// <summary>
        /// Initializes the controller after DI injection.
        /// Subscribes to session changes.
        /// </summary>
        [Inject]
        public void Constructor()
        {
            // Identity changes reach OnSessionChange from the moment of injection, which can be
            // before the UI is inflated.
            ZContexts.GetRequiredService<IZ.Core.Auth.IIdentityStore>(Context).OnUserIdentityChanged += OnSessionChange;
        }
        
        /// <summary>
        /// The IsInflated check matters because RenderData reads buttons that are only assigned in
        /// InflateUI.
        /// </summary>
        private void OnSessionChange(object sender, IZ.Core.Auth.IZIdentity session) { if (IsInflated) RenderData(); }
        private void OnOpenUser() => Navigator.OpenPage<Veldetro.Core.Sitemap.Account.AccountPage, Veldetro.Core.Sitemap.Account.MyAccountPage>();
        private void OnClickTitle() => Navigator.OpenPage<Veldetro.Core.Sitemap.Home.HomePage>();
        private void OpenSection(string path) =>
            Navigator.AppFlow.OpenLink(Veldetro.Core.Sitemap.TuneDeepLink.FromPath(Context, path), false).Forget();

        /// <summary>
        /// For each link, the language events are hooked (at most once), a click opens the path as
        /// a deep link, and the label is bound to the localization key.
        /// </summary>
        private void BindChrome(Button button, string key, string path)
        {
            HookChrome();
            AddButtonCallback(button, () => OpenSection(path));
            _chrome.Bind(button, key, null, text => button.text = text);
        }

        /// <summary>
        /// Lets the four BindChrome calls subscribe only once, and lets UnhookChrome do nothing
        /// when no hook was made.
        /// </summary>
        private bool _chromeHooked;

        private void HookChrome()
        {
            if (_chromeHooked) return;
            _chromeHooked = true;
            // Each subscription swallows its own exception, so a failure here does not prevent the
            // preference subscription below.
            try { Navigator.ChromeLanguageChanged += OnChromeLanguage; }
            catch (Exception) { }
            try
            {
                var prefs = Tune?.Me?.Prefs;
                if (prefs != null) prefs.PreferenceChanged += OnChromeLanguage;
            }
            catch (Exception) { }
        }

        private void OnChromeLanguage(object sender, EventArgs e) => RefreshChrome();

        private void RefreshChrome()
        {
            // Falls back to "en" when reading the chrome language or refreshing with it throws.
            try { _chrome.Refresh(Navigator.ChromeLanguage); }
            catch (Exception) { _chrome.Refresh("en"); }
        }

        private void UnhookChrome()
        {
            if (!_chromeHooked) return;
            _chromeHooked = false;
            try { Navigator.ChromeLanguageChanged -= OnChromeLanguage; } catch (Exception) { }
            try
            {
                var prefs = Tune?.Me?.Prefs;
                if (prefs != null) prefs.PreferenceChanged -= OnChromeLanguage;
            }
            catch (Exception) { }
        }

        public override void Dispose()
        {
            // The language and preference handlers are removed before the base disposal runs.
            UnhookChrome();
            base.Dispose();
        }
        private void ToggleSideMenu() => Navigator.AppFlow.ToggleSideMenu();

        /// <summary>
        /// Moves keyboard focus to the app bar menu button.
        /// </summary>
        public void FocusMenuButton() => _hamburgerBtn?.Focus();

        /// <summary>
        /// Invokes the visible app bar menu button through its existing click path.
        /// </summary>
        public bool PressMenuButton()
        {
            // Returns false without sending anything when the button is off-screen or disabled.
            if (!Lib.UI.VisualElements.IsOnScreenAndEnabled(_hamburgerBtn)) return false;
            // A navigation submit takes the same path as keyboard activation; the pooled event is
            // released when the using scope ends.
            using var submit = NavigationSubmitEvent.GetPooled();
            submit.target = _hamburgerBtn;
            _hamburgerBtn.SendEvent(submit);
            return true;
        }

        /// <summary>
        /// Title in the app bar center.
        /// </summary>
        public void SetTitle(string title) => _title.text = title;
        /// <summary>
        /// Resets the title to the default rich-text markup.
        /// </summary>
        public void RestoreDefaultTitle() => _title.text = "Calrotec <sup>beta</sup>";

        /// <summary>
        /// Opens the privacy settings panel.
        /// </summary>
        public void OpenPrivacyChoices()
        {
            this.GetController<Components.Privacy.PrivacyChoicesController>()?.OpenSettings();
        }

        /// <summary>
        /// Refreshes the privacy settings panel.
        /// </summary>
        public void RefreshPrivacy()
        {
            this.GetController<Components.Privacy.PrivacyChoicesController>()?.Refresh();
        }

        Button _userBtn, _visitorBtn, _hamburgerBtn, _title;

        protected override void RenderData()
        {
            base.RenderData();
            // Counts as signed in only when a session exists and its role is a real user; a
            // missing session shows the visitor button.
            var authed = Context.GetRequiredService<Veldetro.Core.TunePrefs>().Session?.UserRole.IsRealUser() == true;
            // Exactly one of the user and visitor buttons is displayed at a time.
            _userBtn.SetDisplayVisible(authed);
            _visitorBtn.SetDisplayVisible(!authed);
        }

        protected override void InflateUI()
        {
            _title = Q<Button>("title");
            _userBtn = Q<Button>("userBtn");
            _visitorBtn = Q<Button>("visitorBtn");
            _hamburgerBtn = Q<Button>("hamburgerBtn");
            // The user and visitor buttons both open the account page.
            AddButtonCallback(_title, OnClickTitle);
            AddButtonCallback(_userBtn, OnOpenUser);
            AddButtonCallback(_visitorBtn, OnOpenUser);
            AddButtonCallback(_hamburgerBtn, ToggleSideMenu);
            // The arguments are the localization key used for the label and the section path
            // opened on click.
            BindChrome(Q<Button>("lessonsLink"), "Lessons", "lessons");
            BindChrome(Q<Button>("sheetMusicLink"), "Sheet Music", "sheet-music");
            BindChrome(Q<Button>("exercisesLink"), "Exercises", "exercises");
            BindChrome(Q<Button>("toolsLink"), "Tools", "tools");
            // Applies the current language immediately, before any language-change event has
            // fired.
            RefreshChrome();
            // Registers the privacy controller on Root so that the later GetController calls can
            // find it.
            AddController(new Components.Privacy.PrivacyChoicesController(Context, Root));
            // The bar starts hidden after inflation.
            Root.SetDisplayHidden(true);
        }
    }
}
