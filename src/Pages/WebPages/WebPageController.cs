/*
 * Shows one fetched web page in a UI Toolkit view and lands the scroll view on the section named
 * by the URL's #fragment. LoadWebPage splits the id from its hash and reuses the page on screen
 * when the id matches; otherwise it fetches through the cache and hands the result to ShowWebPage.
 * ShowWebPage records history, saves the restore link, renders through ShowContent and RenderData,
 * resets the scroll and calls HandleHash. HandleHash stores a landing closure, which
 * geometry-change callbacks run again until a wheel, a pointer press or a detach clears it.
 * InspectAnchor, WheelDocument and ScrollDocument each return either metadata or a reason string,
 * never both. ItemData, _fragment, _history and _isLoading are shared by most methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Components;
using Components.CardGrid;
using Components.Social;
using Cysharp.Threading.Tasks;
using BrewedInk.MarkdownSupport;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.Sitemap;
using UnityEngine;
using UnityEngine.UIElements;
using UnityEngine.Video;
using Zenject;

namespace Pages.WebPages {
    /// <summary>
    /// Also acts as the card grid's controller factory, so every card it builds reports selection
    /// back to OnSelectedCard.
    /// </summary>
    public class WebPageController
        : TuneUiItemController<WebPageContent>, IDataControllerFactory<WebPageCard, CardItemController<WebPageCard>> {
        private readonly WebPageContentController _web;
        private readonly CardGridController<WebPageCard> _cardGrid;
        /// <summary>
        /// Built here rather than queried from the root; RenderCards moves it under a host section
        /// or detaches it.
        /// </summary>
        private readonly ListView _cards = new() { name = "cards" };
        private readonly ScrollView _content;

        private readonly VisualElement _loading;
        private readonly VisualElement _missing;
        private readonly Label _missingLbl;
        private readonly Button _backBtn;
        private readonly Label _title;
        private readonly Label _subtitle;
        /// <summary>
        /// Rebuilt on every render and inserted just after the title; null when the page offers no
        /// languages.
        /// </summary>
        private VisualElement _languageSwitch;
        private readonly VisualElement _arrangements;
        private readonly WebPageHeroController _hero;
        private string _fragment; // the #fragment in the web page's URL, if any
        private Action _pendingAnchorScroll; // anchor landing that waits for layout
        private readonly VisualElement _toc;
        private readonly BreadcrumbsController _breadcrumbs;
        private readonly VisualElement _related;
        private SocialShareController _share;
        /// <summary>
        /// Receive the optional header and footer elements passed to the constructor.
        /// </summary>
        private readonly VisualElement HeaderBox;
        private readonly VisualElement FooterBox;

        public CardItemController<WebPageCard> CreateController(WebPageCard data)
            => new(Context, data, OnSelectedCard);

        private void OnSelectedCard(WebPageCard card) {
            // Analytics is optional here: with no current instance only the navigation happens.
            TuneAnalytics.Current?.CtaSelect(card.Path);
            OpenPath(card.Path);
        }

        // Opens a path that's in the web; a path that's not one of ours is fetched as such.
        private void OpenPath(string path) {
            // A null link means the path is not a known deep link, so it is loaded as a web page
            // id with history and restore link saved.
            var link = TuneDeepLink.FromPath(Context, path);
            if (link == null) {
                LoadWebPage(path).Forget();
                return;
            }

            Tune.Navigator.OpenDeepLink(link);
        }

        // When enabled, bring the section into view with the built-in scroll
        // instead of placing its top at the top of the viewport.
        public static bool RevertSectionStart { get; set; }

        /// <summary>
        /// Used only when RevertSectionStart is set; otherwise the landing computes the offset
        /// itself.
        /// </summary>
        private void BringIntoViewForControl(VisualElement section) {
            _content.ScrollTo(section);
        }

        /// <summary>
        /// Null with no page shown, and follows the current fragment, so it changes whenever
        /// HandleHash updates _fragment.
        /// </summary>
        public PdfOffer PdfOffer => ItemData?.GetPdfOffer(_fragment);

        // The deep link for the page showing.
        public TuneDeepLink GetCurrentDeepLink() {
            if (ItemData == null) {
                return null;
            };

            // Built from the page's CanonicalPath, not from the id that LoadWebPage was given.
            return TuneDeepLink.FromPath(Context, ItemData.CanonicalPath);
        }

        public WebPageController(
            IWebPageControllerDelegate del,
            VisualElement root,
            VisualElement header = null,
            VisualElement footer = null,
            ScrollView scroll = null)
            : base(del.Context, root)
        {
            Delegate = del;
            _web = new WebPageContentController(this, this.Q("pageWrapper"));
            // A scroll view supplied by the caller replaces the "content" view found under the
            // root.
            _content = scroll ?? this.Q<ScrollView>("content");
            // Any ancestor can grow between measurements and move the section.
            _content.contentContainer.RegisterCallback<GeometryChangedEvent>(_ => _pendingAnchorScroll?.Invoke());
            // The viewport is watched too, because resizing it changes the scroll range even when
            // the content stays put.
            _content.contentViewport.RegisterCallback<GeometryChangedEvent>(_ => _pendingAnchorScroll?.Invoke());
            // A user input takes over from a pending landing.
            _content.RegisterCallback<DetachFromPanelEvent>(_ => _pendingAnchorScroll = null);
            // Registered for the trickle-down phase so the landing is dropped before any child
            // handles the input, and no later layout pass snaps the view back.
            _content.RegisterCallback<WheelEvent>(_ => _pendingAnchorScroll = null, TrickleDown.TrickleDown);
            _content.RegisterCallback<PointerDownEvent>(_ => _pendingAnchorScroll = null, TrickleDown.TrickleDown);
            _loading = this.Q("loading");
            _missing = this.Q("missing");
            HeaderBox = this.Q("headerBox");
            FooterBox = this.Q("footerBox");
            _missingLbl = this.Q<Label>("missingLbl");
            _backBtn = this.Q<Button>("backBtn");
            AddButtonCallback(_backBtn, GoBack);
            _title = this.Q<Label>("title");
            _subtitle = this.Q<Label>("subtitle");
            _arrangements = this.Q("arrangements");
            _hero = new WebPageHeroController(this, this.Q("hero"));
            _toc = this.Q("toc");
            _related = this.Q("related");
            // The grid is bound to _cards, the list view created above, not to an element from the
            // root.
            _cardGrid = new CardGridController<WebPageCard>(this, _cards) { FitsContent = true };
            _share = new SocialShareController(Context, this.Q("social"));
            _breadcrumbs = new BreadcrumbsController(Context, this.Q("breadcrumbs"), OnClickBreadcrumb);
            if (header != null) {
                HeaderBox.Add(header);
            }

            if (footer != null) {
                FooterBox.Add(footer);
            }
        }

        public readonly IWebPageControllerDelegate Delegate;
        private readonly List<string> _history = new(); // the page ids visited, in order, for back
        /// <summary>
        /// True between SetLoading(true) and SetLoading(false); the diagnostic methods refuse to
        /// answer while it is set.
        /// </summary>
        private bool _isLoading;

        // Renders an already fetched page's sections into a host owned by another view.
        public void ShowEmbeddedSections(WebPageContent page, VisualElement host) {
            ItemData = page;
            _web.HasHeroVideo = false; // no hero when embedded
            _web.ClearItems();
            _web.SetItems(page.GetOrderedSections().ToArray());
            // Runs after SetItems so the host section controller already exists when the contents
            // are placed.
            RenderTableOfContents();
            PlaceTableOfContents();
            RenderCards();
            RenderFooter();
            host.Clear();
            host.Add(_web.Root);
            host.Add(_share.Root);
            host.Add(_related);
            _web.Root.SetDisplayVisible(true);
        }

        private void OnClickBreadcrumb(Breadcrumb breadcrumb) {
            // A crumb without a path does nothing when clicked.
            if (breadcrumb.Path == null) {
                return;
            }

            OpenPath(breadcrumb.Path);
        }

        private void GoBack() {
            // The last entry is the page on screen, so going back needs two entries. For [a, b, c]
            // it drops c and loads b without adding it again, leaving [a, b].
            if (_history.Count > 1) {
                _history.RemoveAt(_history.Count - 1);
                var prevPageId = _history.Last();
                UpdateNavButtons();
                LoadWebPage(prevPageId, addToHistory: false).Forget();
            } else {
                OnApiError("Can't go back (no history)");
            }
        }

        // The y at which a section begins and the height it spans, in the content
        // container's own coordinates - which is what `scrollOffset` counts in.
        //
        // When the hero draws the section's actions above it, the band reaches
        // up to include them.
        private (float Y, float Height) AnchorLanding(WebPageSectionController section) {
            // Transforming the section's local origin gives its top edge in the container's
            // coordinates.
            var y = section.Root.ChangeCoordinatesTo(_content.contentContainer, Vector2.zero).y;
            var height = section.Root.layout.height;
            // The actions band counts only when the hero draws this section's actions.
            var actionsItem = ItemData != null && section.ItemData != null && ItemData.DrawsActionsInHero(section.ItemData)
                ? _hero.Downloads
                : null;
            // The actions must be attached to a panel, inside this content container and laid out
            // with a height before their position can be trusted.
            if (actionsItem?.panel != null
                && _content.contentContainer.Contains(actionsItem)
                && actionsItem.layout.height > 0f) {
                var actionsY = actionsItem.ChangeCoordinatesTo(_content.contentContainer, Vector2.zero).y;
                if (!float.IsNaN(actionsY) && !float.IsInfinity(actionsY) && actionsY < y) {
                    // Example: section at y 800 with height 300 and actions at y 740 gives y 740
                    // and height 360.
                    height += y - actionsY;
                    y = actionsY;
                }
            }

            return (y, height);
        }

        // The metadata serves diagnostics without reaching into this class's
        // private state. It is empty when the document is not inspectable.
        public (string Metadata, string Moment) InspectAnchor() {
            // The trailing '!' is stripped before the slug lookup, matching HandleHash.
            var section = string.IsNullOrWhiteSpace(_fragment)
                ? null
                : _web.FindControllerForSlug(_fragment.TrimEnd('!'));
            if (_isLoading
                || section?.Root.panel == null
                || !_content.contentContainer.Contains(section.Root)
                || !_content.IsOnScreenAndEnabled()
                || !Root.IsOnScreenAndEnabled())
            {
                return (null, "the fragment document is unavailable, loading or hidden");
            }

            var landing = AnchorLanding(section);
            var (y, height) = landing;
            var vScroller = _content.verticalScroller;
            var viewport = _content.contentViewport.layout.height;
            var offset = _content.scrollOffset.y;
            // A layout that has not settled yet answers with `NaN`, so the
            // geometry is refused rather than recorded.
            var unsettled = new[] {
                y,
                vScroller.lowValue,
                vScroller.highValue,
                offset,
                height,
                viewport
            };
            // Also refuses an inverted scroll range, a section of zero height (its own height, not
            // the widened band) and an empty viewport.
            if (unsettled.Any(v => float.IsNaN(v) || double.IsInfinity(v))
                || vScroller.highValue < vScroller.lowValue
                || section.Root.layout.height <= 0f
                || viewport <= 0f) {
                return (null, "the fragment geometry is unresolved");
            }

            // Invariant culture with "R" keeps a '.' separator and round-trippable floats whatever
            // the device locale.
            var metadata = string.Format(
                CultureInfo.InvariantCulture,
                "origin={0:R} min={1:R} max={2:R} offset={3:R} section={4:R} viewport={5:R}"
                + " pending={6} width={7} height={8} fragment={9}",
                y,
                vScroller.lowValue,
                vScroller.highValue,
                offset,
                height,
                viewport,
                _pendingAnchorScroll != null ? 1 : 0,
                Screen.width,
                Screen.height,
                section.ItemData?.Slug);
            return (metadata, null);
        }

        // Sends a wheel turn to the content viewport and reports whether a
        // pending anchor landing was cancelled by it.
        public (string Metadata, string Moment) WheelDocument() {
            if (_isLoading
                || ItemData == null
                || _content.panel == null
                || !_content.IsOnScreenAndEnabled()
                || !Root.IsOnScreenAndEnabled()) {
                return (null, "the content document is unavailable, loading or hidden");
            }

            // The viewport has to be laid out, on screen, not transparent and not covered.
            var viewport = _content.contentViewport.worldBound;
            var tree = _content.panel.visualTree;
            if (viewport.width <= 0f
                || viewport.height <= 0f
                || float.IsNaN(viewport.width)
                || float.IsNaN(viewport.height)
                || float.IsInfinity(viewport.width)
                || float.IsInfinity(viewport.height)
                || !new Rect(0f, 0f, tree.layout.width, tree.layout.height).Contains(viewport.center)) {
                return (null, "the content viewport is unresolved or offscreen");
            }

            // An opacity of 0.01 or less on the scroll view or any ancestor counts as hidden.
            for (var element = (VisualElement)_content; element != null; element = element.parent) {
                if (element.resolvedStyle.opacity <= 0.01f) {
                    return (null, "the content viewport is transparent");
                }
            }

            // Pick returns the topmost element at the point; anything outside the viewport subtree
            // there means it is covered.
            var target = _content.panel.Pick(viewport.center);
            if (target == null || (target != _content.contentViewport && !_content.contentViewport.Contains(target))) {
                return (null, "the content viewport is covered");
            }

            // Captured before sending, so the result reports both whether a landing was pending
            // and whether it is gone afterwards.
            var claimed = _pendingAnchorScroll != null;
            // A synthetic wheel event with a positive vertical delta, placed at the viewport's
            // centre.
            var positioned = new Event {
                type = EventType.ScrollWheel,
                mousePosition = viewport.center,
                delta = new Vector2(0f, 3f)
            };
            // The using block returns the pooled event once it has been sent.
            using (var wheel = WheelEvent.GetPooled(positioned)) {
                wheel.target = target;
                // The trickle-down wheel callback on _content clears the landing; the cancelled
                // flag reads _pendingAnchorScroll once SendEvent returns.
                target.SendEvent(wheel);
            }

            return ($"content wheel pending={(claimed ? 1 : 0)} cancelled={(_pendingAnchorScroll == null ? 1 : 0)}", null);
        }

        // Moves the content to the offset a remote scroll request resolves to,
        // provided the document is on screen, laid out and not covered.
        public (string Metadata, string Moment) ScrollDocument(RemoteControlLink link) {
            if (link.Action != RemoteControlLink.Actions.Scroll
                || _isLoading
                || ItemData == null
                || !_content.IsOnScreenAndEnabled()
                || _content.panel == null
                || !Root.IsOnScreenAndEnabled()) {
                return (null, "the content document is unavailable, loading or hidden");
            }

            var viewport = _content.contentViewport.worldBound;
            var scroller = _content.verticalScroller;

            try {
                // Resolved before the layout checks, so an ArgumentException from it reports the
                // scroll-range reason even when the layout is also unresolved.
                var offset = link.ResolveScrollOffset(
                    _content.scrollOffset.y, viewport.height,
                    scroller.lowValue, scroller.highValue);

                if (float.IsNaN(viewport.width) || float.IsInfinity(viewport.width)
                    || viewport.width <= 0f
                    || _content.contentContainer.layout.height <= 0f
                    || float.IsNaN(_content.contentContainer.layout.height)
                    || float.IsInfinity(_content.contentContainer.layout.height)) {
                    return (null, "the content document layout is unresolved");
                }

                var tree = _content.panel.visualTree;
                var treeArea = new Rect(0f, 0f, tree.layout.width, tree.layout.height);
                if (!treeArea.Contains(viewport.center)) {
                    return (null, "the content viewport is offscreen");
                }

                // The element picked at the viewport's centre must be the viewport or inside it.
                var target = _content.panel.Pick(viewport.center);
                if (target == null || (target != _content.contentViewport
                        && !_content.contentViewport.Contains(target))) {
                    return (null, "the content viewport is covered");
                }

                for (var element = (VisualElement)_content; element != null; element = element.parent) {
                    if (element.resolvedStyle.opacity <= 0.01f) {
                        return (null, "the content viewport is transparent");
                    }
                }

                // Only the vertical offset changes; the horizontal offset is kept.
                _content.scrollOffset = new Vector2(_content.scrollOffset.x, offset);
                return ($"scrolled {link.ScrollTo.ToString().ToLowerInvariant()} to {offset}",
                    null);
            } catch (ArgumentException) {
                return (null, "the content document viewport or scroll range is unresolved");
            }
        }

        // Each change of the loading state is logged; a repeat of the current
        // state prints nothing.
        private void SetLoading(bool loading) {
            // Comparing with the old flag before storing it is what keeps a repeated state silent.
            if (loading != _isLoading) {
                ZContexts.Information(
                    Log,
                    "[LOADING] {state} {owner}",
                    loading ? "on" : "off",
                    "web-page");
            }

            _isLoading = loading;
            _loading.SetDisplayVisible(loading);
            // Exactly one of loading, page and missing is visible: loading while loading,
            // otherwise the page if one is set, else the missing pane.
            _web.Root.SetDisplayVisible(!loading && ItemData != null);
            _missing.SetDisplayVisible(!loading && ItemData == null);
        }

        private void HandleHash(string hash) {
            // Any earlier landing is dropped first, so a hash without a matching section leaves no
            // stale scroll behind.
            _pendingAnchorScroll = null;
            _fragment = hash;
            if (ItemData != null) {
                // Arrangements and actions depend on _fragment, so they are redrawn for the new
                // hash.
                RenderArrangements();
                _web.RefreshActions();
                PlaceHeroActions();
            }

            if (string.IsNullOrWhiteSpace(hash)) {
                return;
            }

            var slug = hash.TrimEnd('!');
            var section = _web.FindControllerForSlug(slug);
            if (section == null) {
                ZContexts.Information(Log, "[WEB] no section for #{hash} on {page}", hash, ItemData?.Id);
                return;
            }

            ZContexts.Information(Log, "[WEB] section #{slug} on {page}", slug, ItemData?.Id);
            // The closure holds the section controller, and the geometry callbacks run it again as
            // layout settles; once the section is detached it does nothing.
            _pendingAnchorScroll = () => {
                if (section.Root.panel == null || !_content.contentContainer.Contains(section.Root)) {
                    return;
                }

                if (RevertSectionStart) {
                    BringIntoViewForControl(section.Root);
                    return;
                }

                // Position the section's top at the top of the viewport.
                var (y, height) = AnchorLanding(section);
                var vScroller = _content.verticalScroller;
                if (float.IsNaN(y) || float.IsInfinity(y)
                    || float.IsNaN(vScroller.lowValue) || float.IsInfinity(vScroller.lowValue)
                    || float.IsNaN(vScroller.highValue) || float.IsInfinity(vScroller.highValue)
                    || vScroller.highValue < vScroller.lowValue) {
                    return;
                }

                // Clamped to the scroller's range: y 1200 with a range of 0 to 900 gives 900.
                _content.scrollOffset = new Vector2(_content.scrollOffset.x, Mathf.Clamp(y,
                    vScroller.lowValue, vScroller.highValue));
            };
            // Runs once at once; later geometry changes repeat it until input, a detach or a new
            // hash clears it.
            _pendingAnchorScroll();
        }

        // `savePath` stops back/forward pops from overwriting where they were restored to.
        public async UniTask LoadWebPage(string id, bool savePath = true, bool addToHistory = true) {
            // "guide#setup" gives id "guide" and hash "setup"; for "a#b#c" the hash is "b" and the
            // rest is dropped.
            var parts = id.Split('#');
            id = parts[0];
            var hash = parts.Length > 1 ? parts[1] : null;

            // Same page already shown: navigation only needs to land on the section now,
            // and leaves the document exactly as it is.
            if (ItemData?.Id == id) {
                HandleHash(hash);
                return;
            }

            SetLoading(true);
            // Set before the fetch so the missing pane names the id if loading fails.
            _missingLbl.text = id;
            try {
                var page = await Tune.Me.Cache.LoadWebPage(id);
                await ShowWebPage(page, hash, savePath, addToHistory);
            } catch (Exception ex) {
                ZContexts.Warning(Log, ex, "[WEB] page not found {id}", id);
                ItemData = null;
            } finally {
                SetLoading(false);
            }
        }

        public async UniTask ShowWebPage(WebPageContent data, string hash = null, bool savePath = true, bool addToHistory = true) {
            // The delegate hears of the redirect, and the target is loaded with the same history
            // and restore-link flags.
            if (data.RedirectToPath != null) {
                ZContexts.Information(Log, "[WEB] {id} redirecting to {path}...", data.Id, data.RedirectToPath);
                Delegate.OnWebPageRedirect(data.RedirectToPath);
                await LoadWebPage(data.RedirectToPath, savePath, addToHistory);
            } else {
                SetLoading(true);

                if (addToHistory) {
                    _history.Add(data.Id);
                    UpdateNavButtons();
                }

                if (savePath) {
                    Tune.Me.Prefs.SaveRestoreLink(data.Id);
                }

                // Set before rendering so arrangements and PdfOffer see the new fragment.
                _fragment = hash;
                ShowContent(data);
                // Not awaited; the refresh runs while the page is already on screen.
                HydrateHeroVideo(data).Forget();
                _content.scrollOffset = Vector2.zero; // make sure to scroll to the top of the page after a navigation
                // Called after the reset so the landing starts from the top.
                HandleHash(hash);

                // LoadWebPage also clears loading in its finally; the repeat logs nothing.
                SetLoading(false);
            }
        }

        // A page drawn again under the same id is not counted as another open.
        private void ShowContent(WebPageContent data) {
            // Kept to compare ids after ItemData is replaced.
            var previous = ItemData;
            ItemData = data;

            Tune.Navigator.SetCurrentPageContent(ItemData);
            RenderData();

            _breadcrumbs.SetItems(data.GetBreadcrumbs().ToArray());
            RenderFooter();

            // HydrateHeroVideo draws the refreshed page under the same id, so this check stops a
            // second content_open event.
            if (previous?.Id == data.Id) {
                return;
            }

            TuneAnalytics.Emit("content_open", new ContentOpenParams {
                ContentType = nameof(WebPageContent),
                ContentId = data.Id,
                Source = "web-page",
                RevisionId = data.CurrentRevisionId
            });
        }

        // Search and cache can hand back a page that names a video without holding it.
        // Such a page is fetched again, and redrawn only when the refreshed page carries
        // the video. Every failure is logged and the page stays without its hero.
        private async UniTask HydrateHeroVideo(WebPageContent page) {
            if (!page.HasUnhydratedVideo()) {
                return;
            }

            ZContexts.Warning(Log, "[WEB] {id} arrived with a VideoId and no video; refreshing before the hero is final", page.Id);
            WebPageContent full;
            try {
                // Queried directly rather than through the cache that LoadWebPage uses.
                full = await ZContexts.BeginRequest<WebPageQuery>(Context).GetWebPage(page.Id).Execute();
            } catch (Exception ex) {
                ZContexts.Warning(Log, ex, "[WEB] could not refresh {id} for its hero video", page.Id);
                return;
            }

            if (full == null) {
                ZContexts.Warning(Log, "[WEB] {id} came back empty from the refresh; keeping the page without a hero", page.Id);
                return;
            }

            // Compared by reference, so any page set since then, even one with the same id, wins.
            if (ItemData != page) {
                return; // navigated away while it was fetching; the newer page owns the document
            }

            if (full.HasUnhydratedVideo()) {
                ZContexts.Warning(Log, "[WEB] {id} still has a VideoId with no video after a refresh; drawing it without a hero", page.Id);
                return;
            }

            ZContexts.Information(Log, "[WEB] {id} video arrived; drawing the hero", page.Id);
            // Replaces ItemData and redraws, without resetting the scroll or the fragment.
            ShowContent(full);
        }

        // Tapping a link inside a rendered page. The link is whatever the author
        // wrote in the sanity studio, so it's checked before it's acted on.
        public void OnClickedUri(MarkdownLinkUri linkUri) {
            // Links are checked before any routing happens.
            if (!WebPageMarkdownSafety.IsAllowedAppNavigation(linkUri.qualifiedLink)) {
                ZContexts.Warning(Log, "[URI] refused {url}", linkUri.qualifiedLink);
                return;
            }

            // The "http" prefix also covers "https" links.
            if (linkUri.qualifiedLink.StartsWith("http")) {
                ZContexts.Information(Log, "[URI] open external {url} {type}", linkUri.qualifiedLink, linkUri.type);
                Lib.BlazorBridge.OpenExternalUrl(linkUri.qualifiedLink);

            } else if (linkUri.type == MarkdownLinkType.Bookmark) {
                // A bookmark lands within the current page without reloading it.
                HandleHash(linkUri.qualifiedLink.TrimStart('#'));

            } else {
                // Leading slashes are stripped, so "/courses/x" is looked up as "courses/x".
                var linkTarget = linkUri.qualifiedLink.TrimStart('/');
                var deepLink = TuneDeepLink.FromPath(Context, linkTarget);
                if (deepLink != null) {
                    // Known deep links go through the app flow, not the navigator used by
                    // OpenPath.
                    Tune.AppFlow.OpenLink(deepLink).Forget();
                    return;
                }

                // ! Open the content as if it's a web page

                ZContexts.Information(Log, "[WEB-PAGE] {page} did not map to a deep link; assuming it's a web page", linkTarget);
                LoadWebPage(linkTarget).Forget();
            }
        }

        // Links route through OnClickedUri: internal ones open in this app,
        // http(s) go to the browser.
        public MarkdownVisualElement CreateMarkdown(string markdown) {
            // Every markdown block built here routes its links through OnClickedUri.
            var visElement = UMarkdown.Parse(markdown, UMarkdownContext.Runtime());
            visElement.OnClickedUri = OnClickedUri;
            return visElement;
        }

        private void RenderRelated() {
            _related.Clear();
            var page = ItemData;
            // Called only once ItemData is set, from RenderFooter.
            var groups = page.GetRelatedGroups().Where
                // A group the card layout draws belongs to the card grid,
                // not the links under it.
                (g => !page.DrawsRelatedAsCards(g.Value)).ToList();
            foreach (var group in groups) {
                // Each remaining group gets its own controller titled with the group key.
                var groupController = new WebPageRelatedController(this, new(), group.Key);
                groupController.SetItems(group.Value.ToArray());
                _related.Add(groupController.Root);
            }

            // Hidden when no group is left after the card groups are filtered out.
            _related.SetDisplayVisible(groups.Any());
        }

        private void RenderCards() {
            // Detached first so a page without cards keeps no grid from the previous page.
            _cards.RemoveFromHierarchy();
            var grid = ItemData?.GetCardGroup();
            // The cards are drawn after the body of their host section.
            var host = ItemData?.GetCardGroupHost();
            if (grid == null || host == null) {
                return;
            }

            var sectionController = _web.FindControllerForSection(host);
            if (sectionController == null) {
                ZContexts.Warning(Log, "[WEB] no section controller for the card host {id}", host.Id);
                return;
            }

            // The grid's items are replaced only once a host section controller exists.
            _cardGrid.SetItems(grid.Value.Value.ToArray());
            sectionController.PlaceAfterBody(_cards);
        }

        public override void RenderData() {
            base.RenderData();
            _title.text = ItemData?.Title;
            // An empty string stands in for a missing subtitle, and the label is hidden below.
            _subtitle.text = ItemData?.Subtitle ?? "";
            // Needs the title to have a parent, since the switch is inserted next to it.
            RenderLanguageSwitch();
            _subtitle.SetDisplayVisible(!string.IsNullOrWhiteSpace(ItemData?.Subtitle));
            RenderArrangements();
            _hero.Show(ItemData);
            RenderTableOfContents();
            if (ItemData != null) {
                // Set before the sections are built, which comes at the next line.
                _web.HasHeroVideo = ItemData.GetHeroVideo() != null;
                _web.SetItems(ItemData.GetOrderedSections().ToArray());
                // Runs after SetItems because it looks up a section controller.
                PlaceHeroActions();
                // Looked up after the sections so the host section is
                // already in place.
                PlaceTableOfContents();
                RenderCards();
            }

            // History may be unchanged, but the page id can change whether back is allowed.
            UpdateNavButtons();
        }

        private void RenderFooter() {
            RenderRelated();

            // The share panel shows only while a page is set, using its id and title.
            _share.Shareable = ItemData == null ? null : new SocialShareable(ItemData.Id, ItemData.Title);
            _share.IsVisible = _share.Shareable != null;
        }

        private void PlaceHeroActions() {
            var section = ItemData?.GetHeroActionSection();
            // Downloads are cleared when the page names no action section or that section has no
            // controller.
            _hero.SetDownloads(section == null ? null : _web.FindControllerForSection(section)?.Actions);
        }

        private void RenderLanguageSwitch() {
            // The previous switch is removed even when the new page has none.
            _languageSwitch?.RemoveFromHierarchy();
            _languageSwitch = null;
            var links = ItemData?.GetLanguageSwitch();
            if (links == null || links.Count == 0 || _title.parent == null) {
                return;
            }

            var switcher = new VisualElement { name = "languageSwitch" };
            switcher.AddToClassList("page-language-switch");
            foreach (var item in links) {
                // Copied into locals so each button's handler keeps its own path.
                var path = item.Path;
                var language = item.Language;
                var button = new Button {
                    text = item.Label,
                    name = $"language-{language}"
                };
                button.AddToClassList("page-language-link");
                button.clicked += () => OpenPath(path);
                switcher.Add(button);
            }

            // Inserted just after the title, in the title's own parent.
            _title.parent.Insert(_title.parent.IndexOf(_title) + 1, switcher);
            _languageSwitch = switcher;
        }

        private void RenderArrangements() {
            _arrangements.Clear();
            var selection = ItemData?.GetArrangementSelection(_fragment);
            // The toggle shows only when the selection says so; without a page it stays hidden.
            var visible = selection?.ShowsToggle == true;
            _arrangements.SetDisplayVisible(visible);
            if (!visible || selection == null) {
                return;
            }

            foreach (var variant in selection.Variants) {
                var label = variant.Label;
                // Clicking calls HandleHash, which redraws these buttons and moves the "selected"
                // class.
                var fragment = variant.Fragment;
                var button = new Button { text = label };
                button.AddToClassList("page-arrangement");
                if (variant == selection.Selected) {
                    button.AddToClassList("selected");
                }

                button.focusable = true;
                AddButtonCallback(button, () => HandleHash(fragment));
                _arrangements.Add(button);
            }
        }

        private void RenderTableOfContents() {
            _toc.Clear();
            var sections = ItemData?.GetTableOfContents() ?? new List<WebPageSection>();
            _toc.SetDisplayVisible(sections.Count > 0);
            if (sections.Count <= 0) {
                return;
            }

            // The heading text is fixed, not taken from the page.
            var title = new Label("On this page");
            title.AddToClassList("toc-title");
            _toc.Add(title);

            for (var i = 0; i < sections.Count; i++) {
                var section = sections[i];
                var slug = section.Slug;
                // Numbering starts at one, so the first entry reads "1. " before its heading.
                var link = new Label($"{i + 1}. {section.Heading}");
                // The plain text is kept so hovering can wrap it in a rich-text underline and
                // leaving can restore it.
                var rest = link.text;
                link.AddToClassList("toc-entry");
                link.AddToClassList("link");
                // Clicking lands on the section in the current page, as a bookmark does.
                link.RegisterCallback<ClickEvent>(_ => HandleHash(slug));
                link.RegisterCallback<MouseEnterEvent>(_ => link.text = $"<u>{rest}</u>");
                link.RegisterCallback<MouseLeaveEvent>(_ => link.text = rest);
                _toc.Add(link);
            }
        }

        // The contents go before the body of their host section; a page
        // without a host section draws no contents.
        private void PlaceTableOfContents() {
            var host = ItemData?.GetTableOfContentsHost();
            if (host == null) {
                return;
            }

            // A host without a controller is logged, and the contents stay unplaced.
            var sectionController = _web.FindControllerForSection(host);
            if (sectionController == null) {
                ZContexts.Warning(Log, "[WEB] no section controller for the contents host {id}", host.Id);
                return;
            }

            sectionController.PlaceBeforeBody(_toc);
        }

        // The hero is released with the page.
        public override void Dispose() {
            // Cleared first so later geometry callbacks find no landing to run.
            _pendingAnchorScroll = null;
            _hero.Dispose();
            base.Dispose();
        }

        private void UpdateNavButtons() {
            // Back shows only with two or more history entries, a page shown, and an id that does
            // not start with "lessons/".
            _backBtn.SetDisplayVisible(_history.Count > 1 && ItemData != null && !ItemData.Id.StartsWith("lessons/"));
        }
    }
}
