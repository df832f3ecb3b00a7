/*
 * Builds one web-page section as a UI Toolkit tree from its WebPageSection data: heading, a
 * preview slot holding either a launch card or a video poster, a diagram of note chips, action
 * buttons with floating tooltips, a markdown body and an optional affiliate product card.
 * RenderData rebuilds all of it from ItemData, and RefreshActions reruns only the action row.
 * Clicking an action goes through OnClickedAction: PDF actions either open a signup popup or go to
 * DownloadPdf, which posts a purchase request via PostPurchase and saves the returned bytes, while
 * any other action opens a resolved URL. Two flags, _openingAction and _pdfDownloadPending, stop
 * overlapping clicks and downloads, and tooltips live under the content controller's root, so
 * re-rendering and Dispose must remove them by hand.
 */
using Cysharp.Threading.Tasks;
using IZ.Client;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib;
using Lib.Behaviours;
using Lib.UI;
using Pages.Admin;
using Veldetro.Client;
using System;
using System.Collections.Generic;
using Lib.Networking;
using Veldetro;
using Veldetro.Core.Auth;
using Veldetro.Core.WebPages;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UIElements;
using ScaleMode = UnityEngine.ScaleMode;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Auths;
using Pages.Auth;

namespace Pages.WebPages
{
    public class WebPageSectionController : TuneUiItemController<WebPageSection>
    {
        /// <summary>
        /// Owning page content controller; it supplies the page-level WebPageController (delegate,
        /// markdown factory, PdfOffer, page data) and the root element that hosts this section's
        /// tooltips.
        /// </summary>
        public WebPageContentController ContentController { get; private set; }

        public VisualElement Actions => _actions;

        private readonly Label _heading;
        private readonly VisualElement _body;
        private readonly VisualElement _preview;
        private readonly Button _listen;
        private readonly Image _image;
        private readonly VisualElement _overlay;
        private readonly VisualElement _diagram;
        private readonly Label _diagramTitle;
        private readonly VisualElement _diagramNotes;
        private readonly Label _diagramCaption;
        private readonly VisualElement _actions;
        /// <summary>
        /// The actions row's original parent and position, captured once, so RenderActions can put
        /// the row back in place if it has since been moved or detached through Actions or
        /// PlaceBeforeBody/PlaceAfterBody.
        /// </summary>
        private readonly VisualElement _actionParent;
        private readonly int _actionIndex;
        /// <summary>
        /// Tooltip labels for the current buttons; they are added to ContentController.Root, not to
        /// this section, so they outlive a section re-render unless removed explicitly.
        /// </summary>
        private readonly List<Label> _actionTooltips = new List<Label>();
        private BrewedInk.MarkdownSupport.MarkdownVisualElement _markdown;
        /// <summary>
        /// Set while an action click is being handled; a second click during that time is ignored.
        /// </summary>
        private bool _openingAction;
        /// <summary>
        /// Set only for the transfer-and-save part of DownloadPdf, so a repeated download request
        /// returns without doing anything.
        /// </summary>
        private bool _pdfDownloadPending;

        public WebPageSectionController(WebPageContentController context, VisualElement root, WebPageSection section) :
            base(context.Context, root)
        {
            ContentController = context;

            _heading = root.Q<Label>("heading");
            _body = root.Q<VisualElement>("body");
            _actions = root.Q<VisualElement>("actions");
            // root.Q finds a descendant of root, so the actions element has a parent here and the
            // index is its slot within that parent.
            _actionParent = _actions.parent;
            _actionIndex = _actionParent.IndexOf(_actions);
            _image = root.Q<Image>("image");
            _overlay = root.Q<VisualElement>("overlay");
            _preview = root.Q<VisualElement>("preview");
            // The Listen button is created in code and appended to the preview slot; RenderData
            // decides whether it is shown.
            _listen = new Button { text = "Listen" };
            _listen.AddToClassList("page-listen-action");
            _preview.Add(_listen);
            _listen.RegisterCallback<ClickEvent>(_ =>
            {
                // ItemData is read at click time, so the button follows later data changes; with
                // no PlayId the click does nothing.
                var id = ItemData?.PlayId;
                if (id != null) ContentController.WebPageController.Delegate.OnClickedListenable(id);
            });
            _diagram = root.Q<VisualElement>("diagram");
            _diagramTitle = root.Q<Label>("diagramTitle");
            _diagramNotes = root.Q<VisualElement>("diagramNotes");
            _diagramCaption = root.Q<Label>("diagramCaption");

            _image.scaleMode = ScaleMode.ScaleAndCrop;

            // Clicking the preview plays the playable, or opens the YouTube video externally.
            _overlay.RegisterCallback<ClickEvent>(e =>
            {
                // Uses the same play-or-watch choice as OnClickedPreview, whatever the overlay's
                // current content.
                OnClickedPreview();
            });

            // resize image height to preserve aspect ratio
            _image.RegisterCallback<GeometryChangedEvent>(evt =>
            {
                // The texture can still be loading when layout changes; the height is set only
                // once an image exists.
                if (_image.image != null)
                {
                    var aspectRatio = (float)_image.image.width / (float)_image.image.height;
                    // Example: a 1600x900 image gives an aspect ratio of about 1.78, so a resolved
                    // width of 320 sets the height to 180.
                    _image.style.height = _image.resolvedStyle.width / aspectRatio;
                }
            });

            ItemData = section;
        }

        /// <summary>
        /// A PlayId takes precedence over a WatchId; when a section has neither, the click is only
        /// logged as a warning.
        /// </summary>
        void OnClickedPreview()
        {
            if (ItemData?.PlayId != null)
            {
                ContentController.WebPageController.Delegate.OnClickedPlayable(ItemData.PlayId);
            }
            else if (ItemData?.WatchId != null)
            {
                BlazorBridge.OpenExternalUrl(WebPageSection.YouTubeWatchUrl(ItemData.WatchId));
            }
            else
            {
                ZContexts.Warning(Log, "[WEB-PAGE] clicked unknown preview", ItemData?.Id);
            }
        }

        private void RenderDiagram(Diagram diagram)
        {
            // Old chips are cleared first so a section that now has no diagram leaves no stale
            // chips behind it.
            _diagramNotes.Clear();
            if (diagram == null || diagram.Notes.Count == 0)
            {
                VisualElements.SetDisplayVisible(_diagram, false);
                return;
            }

            VisualElements.SetDisplayVisible(_diagram, true);
            _diagramTitle.text = diagram.Title;
            // The title is hidden when blank or identical to the section heading, so the same text
            // is not shown twice.
            VisualElements.SetDisplayVisible(_diagramTitle, !string.IsNullOrWhiteSpace(diagram.Title) && diagram.Title != ItemData?.Heading);
            foreach (var label in diagram.GetDisplayNoteLabels())
            {
                var chip = new Label(label);
                chip.AddToClassList("note-chip");
                chip.style.marginRight = 6;
                chip.style.marginBottom = 6;
                chip.style.paddingLeft = 8;
                chip.style.paddingRight = 8;
                chip.style.paddingTop = 4;
                chip.style.paddingBottom = 4;
                chip.style.borderTopLeftRadius = chip.style.borderTopRightRadius =
                    chip.style.borderBottomLeftRadius = chip.style.borderBottomRightRadius = 6;
                // A fixed translucent tint at 15% opacity behind each note chip.
                chip.style.backgroundColor = new Color(0.36f, 0.24f, 0.96f, 0.15f);
                _diagramNotes.Add(chip);
            }

            // A null caption becomes an empty string so the label never shows previous text.
            _diagramCaption.text = diagram.Caption ?? "";
            VisualElements.SetDisplayVisible(_diagramCaption, !string.IsNullOrWhiteSpace(diagram.Caption));
        }

        /// <summary>
        /// Detaching the element before reading the body's index matters: if the element was
        /// already an earlier sibling of the body, removing it shifts the body's index down by one.
        /// Nothing happens when the body has no parent.
        /// </summary>
        public void PlaceBeforeBody(VisualElement element)
        {
            var parent = _body.parent;
            if (parent == null) return;
            element.RemoveFromHierarchy();
            parent.Insert(parent.IndexOf(_body), element);
        }

        /// <summary>
        /// Same as PlaceBeforeBody, but inserts at the body's index plus one so the element lands
        /// directly after it.
        /// </summary>
        public void PlaceAfterBody(VisualElement element)
        {
            var parent = _body.parent;
            if (parent == null) return;
            element.RemoveFromHierarchy();
            parent.Insert(parent.IndexOf(_body) + 1, element);
        }

        /// <summary>
        /// Replaces the body's whole content with a new markdown element each call and makes the
        /// body visible again.
        /// </summary>
        private void RenderBodyMarkdown(string markdown)
        {
            _body.Clear();
            _markdown = ContentController.WebPageController.CreateMarkdown(markdown);
            _body.Add(_markdown);
            VisualElements.SetDisplayVisible(_body, true);
        }

        public override void RenderData()
        {
            base.RenderData();

            // The root is named after the slug, falling back to "section" when the slug is null,
            // empty or whitespace.
            Root.name = string.IsNullOrWhiteSpace(ItemData?.Slug) ? "section" : ItemData.Slug;

            if (ItemData?.Heading != null)
            {
                _heading.text = ItemData.Heading;
                // The heading text is always set, but it is shown only when Order is above zero,
                // so a section with Order 0 or below keeps its heading hidden.
                VisualElements.SetDisplayVisible(_heading, ItemData.Order > 0);
            }
            else
            {
                VisualElements.SetDisplayVisible(_heading, false);
            }
            // The class is toggled both ways so a reused element loses the FAQ styling when the
            // data changes.
            Root.EnableInClassList("page-faq", ItemData != null && ItemData.IsFaq());

            // A launch card and a watch video share the preview slot; hide it when neither is
            // present.
            if (ItemData != null && ItemData.ShowsLaunchCard(ContentController.HasHeroVideo))
            {
                VisualElements.SetDisplayVisible(_preview, true);
                // The absolute preview URL is preferred and the preview file's URL is the
                // fallback; the load is not awaited, so rendering continues while the image
                // arrives.
                SetCachedImage(_image, ItemData.PreviewImageAbsoluteUrl() ?? ItemData.PreviewImageFile.Url).Forget();
                // The play overlay appears only for playable launch cards, and Listen only when a
                // listen path exists.
                VisualElements.SetDisplayVisible(_overlay, ItemData.PlayId != null);
                VisualElements.SetDisplayVisible(_listen, ItemData.GetListenPath() != null);
            }
            else if (ItemData?.WatchId != null)
            {
                VisualElements.SetDisplayVisible(_preview, true);
                // A watch video always shows the overlay; the poster is loaded only when the
                // section has one.
                VisualElements.SetDisplayVisible(_overlay, true);
                if (ItemData.GetPosterUrl() is { } poster)
                {
                    SetCachedImage(_image, poster).Forget();
                }
            }
            else
            {
                VisualElements.SetDisplayVisible(_preview, false);
            }

            // A null diagram is passed through on purpose; RenderDiagram hides the diagram block
            // in that case.
            RenderDiagram(ItemData?.Diagram);

            RenderActions();

            if (ItemData?.Body != null)
            {
                RenderBodyMarkdown(ItemData.Body);
            }
            else
            {
                VisualElements.SetDisplayVisible(_body, false);
            }

            // The product container is cleared on every render so cards from earlier data do not
            // pile up.
            var product = Root.Q<VisualElement>("product");
            product.Clear();
            var productCard = ItemData?.GetProductCard(true);
            VisualElements.SetDisplayVisible(product, productCard != null);
            if (productCard != null)
            {
                // The affiliate disclosure comes from the page-level data, not from this section.
                var disclosure = ContentController.WebPageController.ItemData?.GetAffiliateDisclosure(true);
                if (disclosure != null)
                {
                    product.Add(new Label(disclosure));
                }
                if (productCard.ImageUrl != null)
                {
                    var image = new Image { scaleMode = ScaleMode.ScaleAndCrop, tooltip = productCard.ImageAlt };
                    image.style.width = 160;
                    image.style.height = 256;
                    product.Add(image);
                    SetCachedImage(image, productCard.ImageUrl).Forget();
                }
                if (productCard.SellerLabel != null)
                {
                    product.Add(new Label(productCard.SellerLabel));
                }
                var name = new Label(productCard.Name);
                name.AddToClassList("wrap-label");
                name.style.unityFontStyleAndWeight = FontStyle.Bold;
                product.Add(name);
                product.Add(new Button(() =>
                {
                    // The click is recorded in analytics before the product's external URL is
                    // opened.
                    TuneAnalytics.Emit("affiliate_click", new AffiliateClickParams
                    {
                        ContentId = productCard.ProductId,
                        EntryPath = ItemData.PageId
                    });
                    BlazorBridge.OpenExternalUrl(productCard.Url);
                }) { text = productCard.LinkText });
            }
        }

        private void RenderActions()
        {
            // Puts the row back at its captured index if something moved it, then clears old
            // callbacks, tooltips and buttons in that order before rebuilding.
            if (_actions.parent != _actionParent) _actionParent.Insert(_actionIndex, _actions);
            ClearButtonCallbacks();
            foreach (var tooltip in _actionTooltips) tooltip.RemoveFromHierarchy();
            _actionTooltips.Clear();
            _actions.Clear();
            var pdfOffer = ContentController.WebPageController.PdfOffer;
            // No data gives an empty list; without a page-level PdfOffer every ordered action is
            // used, and with one the list is filtered through GetDisplayedActions.
            var actions = ItemData == null ? new List<WebPageAction>() :
                pdfOffer == null ? ItemData.GetOrderedActions() : ItemData.GetDisplayedActions(pdfOffer);
            VisualElements.SetDisplayVisible(_actions, actions.Count > 0);
            for (var actionIndex = 0; actionIndex < actions.Count; actionIndex++)
            {
                var action = actions[actionIndex];
                var btn = new Button { text = "" };
                btn.AddToClassList("btnGroup");
                btn.AddToClassList("section-action");
                // Position classes apply only to groups of two or more. Example: three actions get
                // first, middle and last; two get first and last; a single button gets none.
                if (actions.Count > 1)
                    btn.AddToClassList(actionIndex == 0
                        ? "first"
                        : actionIndex == actions.Count - 1 ? "last" : "middle");

                // Only download actions have an icon; any other action shows just its label.
                var iconClass = GetActionIconClass(action.ActionType);
                if (iconClass != null)
                {
                    btn.name = iconClass;
                    var icon = new VisualElement { pickingMode = PickingMode.Ignore };
                    icon.AddToClassList("section-action-icon");
                    icon.AddToClassList(iconClass);
                    btn.Add(icon);
                }

                // Nested so the title centres within the space beside the icon.
                var text = new Label(action.Title.ToUpperInvariant()) { pickingMode = PickingMode.Ignore };
                text.AddToClassList("section-action-title");
                btn.Add(text);

                // Registered through AddButtonCallback so the next ClearButtonCallbacks call
                // releases it; action and btn are declared inside the loop, so each closure keeps
                // its own pair.
                AddButtonCallback(btn, () => OnClickedAction(action, btn).Forget());
                _actions.Add(btn);
                AddActionTooltip(btn, action.GetTooltipText());
            }
        }

        /// <summary>
        /// The tooltip shows while its button is hovered or focused and is positioned against the
        /// content root on every change. The hover and focus state is held in this call's locals,
        /// so each button tracks its own.
        /// </summary>
        private void AddActionTooltip(Button button, string text)
        {
            var tooltip = new Label(text) { name = "actionTooltip", pickingMode = PickingMode.Ignore };
            tooltip.AddToClassList("page-action-tooltip");
            tooltip.style.display = DisplayStyle.None;
            ContentController.Root.Add(tooltip);
            _actionTooltips.Add(tooltip);
            var hovered = false;
            var focused = false;
            void Update()
            {
                tooltip.style.display = hovered || focused ? DisplayStyle.Flex : DisplayStyle.None;
                if (!hovered && !focused) return;
                var rootBounds = ContentController.Root.worldBound;
                var buttonBounds = button.worldBound;
                tooltip.style.maxWidth = Mathf.Min(420f, rootBounds.width);
                // Left is clamped so a 420px-wide tooltip stays inside the root. Example: root
                // width 1000 and button at 800 give min(800, 580) = 580; root width 300 gives
                // min(x, -120), which is raised to 0.
                tooltip.style.left = Mathf.Max(0f, Mathf.Min(buttonBounds.x - rootBounds.x, rootBounds.width - 420f));
                // Placed 8px below the button's bottom edge, in root-relative coordinates.
                tooltip.style.top = buttonBounds.yMax - rootBounds.y + 8f;
                tooltip.BringToFront();
            }
            button.RegisterCallback<PointerEnterEvent>(evt =>
            {
                // Touch pointers do not count as hovering, so a tap does not pop the hover
                // tooltip; focus can still show it.
                hovered = evt.pointerType != PointerType.touch;
                Update();
            });
            button.RegisterCallback<PointerLeaveEvent>(_ => { hovered = false; Update(); });
            button.RegisterCallback<FocusInEvent>(_ => { focused = true; Update(); });
            button.RegisterCallback<FocusOutEvent>(_ => { focused = false; Update(); });
        }

        public override void Dispose()
        {
            // The tooltips sit outside this section's root, so they are removed here before base
            // disposal.
            foreach (var tooltip in _actionTooltips) tooltip.RemoveFromHierarchy();
            _actionTooltips.Clear();
            base.Dispose();
        }

        // Download actions get the PDF / MIDI art; any other action has no icon, so it renders
        // as a plain text button.
        private static string GetActionIconClass(WebPageActionType type)
        {
            // Both PDF action types share one icon class; every other type gets null and no icon
            // element.
            return type switch
            {
                WebPageActionType.DownloadSheetMusicPdf => "section-action-pdf",
                WebPageActionType.DownloadReferencePdf => "section-action-pdf",
                WebPageActionType.DownloadMidi => "section-action-midi",
                _ => null
            };
        }

        /// <summary>Re-renders this section's action buttons (after an edit-mode reorder or
        /// add/remove) without touching the rest of the section's content.</summary>
        public void RefreshActions() => RenderActions();

        async UniTask OnClickedAction(WebPageAction action, Button opener)
        {
            // Re-entrancy guard; the finally block always clears it and re-enables the button,
            // including on early returns and exceptions.
            if (_openingAction) return;
            _openingAction = true;
            opener.SetEnabled(false);
            try
            {
                var downloadsPdf = action.ActionType == WebPageActionType.DownloadSheetMusicPdf ||
                                   action.ActionType == WebPageActionType.DownloadReferencePdf;
                // An offer built from the action and the section Id, or an empty string when there
                // is no data; it is used only for the signup check and popup.
                var flowOffer = PdfOffer.From(action, ItemData?.Id ?? "");
                // For PDF actions, a receipt from an earlier completed download supplies the flow
                // id and attempt number; otherwise EmitPdf records "offer_opened" and starts a new
                // flow id. Non-PDF actions use neither.
                var receipt = downloadsPdf
                    ? await Tune.CompletedDownloadReceipt(PageId(), action.Id)
                    : null;
                var flowId = downloadsPdf ? receipt?.FlowId ?? EmitPdf(action) : null;
                // When signup applies, the popup is shown and awaited until it closes, and the
                // download itself is skipped.
                if (downloadsPdf && await Tune.UsesDownloadSignupAsync(flowOffer))
                {
                    Tune.OpenDownloadOffer(PageId(), flowOffer, flowId);
                    var popup = new DownloadSignupPopup(Context);
                    await Tune.AppFlow.Popups.ShowPopup("Request PDF", popup,
                        onClose: popup.Dispose).WaitForClose();
                    return;
                }
                if (downloadsPdf)
                {
                    // The attempt number comes from the receipt, or 1 when there is none.
                    await DownloadPdf(action, flowId, receipt?.Attempt ?? 1);
                    return;
                }
                // Relative targets are joined to App.Url with their leading slashes trimmed, so
                // "/lessons/x" and "lessons/x" both become "{App.Url}/lessons/x".
                var pathOrUrl = TuneDeepLink.IsAbsolute(action.Url) || TuneDeepLink.IsExternalOrNonWebScheme(action.Url)
                    // The composed web attachment route lives on the web host rather than the iOS
                    // (.../json/) or Android (.../calrotec/) mobile mount points, so it must always
                    // resolve against the web origin even in a mobile build, where App.Url is the
                    // mount point and the token would otherwise be injected mid-path.
                    ? TuneDeepLink.ToDestination(Context, action.Url, Tune.AppFlow.WebApiHost)
                    : $"{Context.App.Url}/{action.Url.TrimStart('/')}";

                // Only visitor monetisation actions enrol their target. Existing paid purchase
                // actions keep their own enrolment semantics.
                var monetisesVisitorAction = !downloadsPdf && action.CoinCost == 0;

                ZContexts.Information(Log, "[WEB-PAGE] action {title} → {url}", action.Title, pathOrUrl);
                var pageForCta = PageId();
                // The accepted event is sent before the URL opens and the handoff event after it,
                // and only when a page id can be resolved.
                if (monetisesVisitorAction && pageForCta.Length > 0)
                {
                    TuneAnalytics.Current?.CtaDownloadAccepted(pageForCta, $"/{pageForCta}");
                }

                BlazorBridge.OpenExternalUrl(pathOrUrl);
                if (monetisesVisitorAction && pageForCta.Length > 0)
                {
                    TuneAnalytics.Current?.CtaDownloadHandoff(pageForCta, true);
                }
            }
            finally
            {
                _openingAction = false;
                opener.SetEnabled(true);
                opener.Focus();
            }
        }

        /// <summary>Downloads this page's PDF through the transfer primitive and saves it from
        /// memory.</summary>
        private async UniTask DownloadPdf(WebPageAction action, string flowId, int attempt)
        {
            // Checks run in a fixed order: pending download, login, verified email, then platform
            // support. A failed login check records "signup_started" and stops.
            if (_pdfDownloadPending) return;
            if (!Tune.AppFlow.RequireLogin())
            {
                EmitPdf(action, "signup_started", flowId, attempt);
                return;
            }
            if (PdfOffer.RequiresVerifiedEmail(Tune.Me.CurrentUser?.Role ?? IZ.Core.Auth.ZUserRole.Visitor, action.CoinCost))
            {
                RequestPdfEmailVerification();
                return;
            }
            if (!FileDownload.CanSaveBytes)
            {
                EmitPdf(action, "download_failed", flowId, attempt);
                Tune.AppFlow.Toasts.ShowError("PDF download", "PDF saving is not supported on this platform.");
                return;
            }
            _pdfDownloadPending = true;
            try
            {
                // Both route checks throw into the catch block below, which records the failure
                // and shows a toast.
                if (!PdfPurchaseRoute.TryParse(action.Url, out _, out var file))
                {
                    throw new InvalidOperationException("The PDF has no supported download route.");
                }
                var path = PdfPurchaseRoute.RequestPathFor(action.Url) ??
                           throw new InvalidOperationException("The PDF has no supported download route.");
                EmitPdf(action, "download_started", flowId, attempt);
                // The sender calls PostPurchase with an attempt number n on each try.
                var response = await PurchaseDownloads.SendAsync(
                    n => PostPurchase(path, action.Id, flowId, n), Log);
                if (!response.Succeeded)
                {
                    EmitPdf(action, "download_failed", flowId, attempt);
                    // Only 403 responses are checked against the specific refusals (email
                    // verification, then insufficient coins); other 401 or 403 responses fall
                    // through to the sign-in prompt below.
                    if (response.Status == 403 && PdfOffer.IsEmailVerificationRefusal(Context, response.Text))
                    {
                        RequestPdfEmailVerification();
                        return;
                    }
                    if (response.Status == 403 && PdfOffer.IsInsufficientCoinsRefusal(Context, response.Text))
                    {
                        Tune.AppFlow.Toasts.ShowError("PDF download",
                            PdfOffer.InsufficientCoinsMessage(action.CoinCost));
                        return;
                    }
                    var message = response.Status is 401 or 403
                        ? "Sign in to download this PDF."
                        : "That PDF could not be downloaded. Please try again.";
                    Tune.AppFlow.Toasts.ShowError("PDF download", message);
                    if (response.Status is 401 or 403)
                    {
                        // The return path is saved before the login page opens, so signing in can
                        // lead back to this section.
                        Tune.Preferences.AfterLoginReturnTo = TuneDeepLink.FromPath(Context,
                            PdfOffer.ReturnPath(PageId(), ItemData?.Id));
                        Tune.Navigator.OpenPage<AuthPage, LoginAuthPage>();
                    }
                    return;
                }
                var bytes = response.Bytes;
                // The name comes from the action's FileId, or from the file parsed from the route,
                // then sanitized. A missing extension is added case-insensitively: "score" becomes
                // "score.pdf", while "Score.PDF" is left unchanged.
                var name = PdfPurchaseRoute.SafeFileName(action.FileId ?? file);
                if (!name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase)) name += ".pdf";
                ZContexts.Information(Log, "[PDF] transfer {status} bytes={bytes} type={type:l} cache={cache:l}",
                    response.Status, bytes.Length, response.ContentType, response.CacheControl);
                if (FileDownload.SaveBytes(name, bytes, "application/pdf"))
                    ZContexts.Information(Log, "[PDF] saved {name:l}", name);
                else
                {
                    EmitPdf(action, "download_failed", flowId, attempt);
                    Tune.AppFlow.Toasts.ShowError("PDF download", "The PDF was not saved. Press Download PDF to try again.");
                }
            }
            catch (Exception ex)
            {
                EmitPdf(action, "download_failed", flowId, attempt);
                // The page and action are part of the safe diagnostic and let us verify the route
                // without persisting any URL, email, coin balance, or user identifier.
                ZContexts.Warning(Log, ex, "[PDF] download failed for {page} {action}", PageId(), action.Id);
                Tune.AppFlow.Toasts.ShowError("PDF download", "That PDF could not be saved. Please try again.");
            }
            finally
            {
                // Cleared in finally so early returns inside the try block also release the
                // pending flag.
                _pdfDownloadPending = false;
            }
        }

        private async ZTask<TransferAttempt<PurchaseReply>> PostPurchase(
            string path, string actionId, string flowId, int n)
        {
            // A trailing slash on ApiUrl is trimmed before appending the route path; the response
            // body is buffered in memory.
            using var purchase = new UnityWebRequest(Context.App.ApiUrl.TrimEnd('/') + path, UnityWebRequest.kHttpVerbPOST)
            {
                downloadHandler = new DownloadHandlerBuffer()
            };
            foreach (var header in ZQueries.GetHeaders(Context))
                purchase.SetRequestHeader(header.Key, header.Value);
            if (Lib.TuneUnity.Singleton.TestInstallUserAgent is { } userAgent)
                purchase.SetRequestHeader("User-Agent", userAgent);
            // Page, action, surface and flow identifiers travel as headers with the request.
            purchase.SetRequestHeader("X-Calrotec-Page", PageId());
            purchase.SetRequestHeader("X-Calrotec-Action", actionId);
            purchase.SetRequestHeader("X-Calrotec-Surface", "app");
            purchase.SetRequestHeader("X-Calrotec-Flow", flowId);
            var failure = await UnityTransfer.SendAsync(purchase, TuneTransport.Policy, Log,
                "DownloadPurchase", n);
            // Only transport-level failures end here; HTTP error statuses (ProtocolError) still go
            // on to Judge, so DownloadPdf can react to their status codes and body text.
            if (failure != null && purchase.result is not UnityWebRequest.Result.Success
                    and not UnityWebRequest.Result.ProtocolError)
            {
                return TransferAttempt<PurchaseReply>.Failed(failure);
            }
            // The status, body and headers are read before the request is disposed when the method
            // exits.
            return PurchaseDownloads.Judge(new PurchaseReply(
                (int)purchase.responseCode,
                purchase.downloadHandler.data,
                purchase.GetResponseHeader("Content-Type"),
                purchase.GetResponseHeader("Cache-Control")));
        }

        private void RequestPdfEmailVerification()
        {
            // The return path is stored before navigation so confirming the email can lead back to
            // this section.
            var returnPath = PdfOffer.ReturnPath(PageId(), ItemData?.Id);
            Tune.Preferences.AfterLoginReturnTo = TuneDeepLink.FromPath(Context, returnPath);
            Tune.AppFlow.Toasts.ShowError("Confirm your email", "Confirm your email to download this PDF.");
            Tune.Navigator.OpenPage<AuthPage, ConfirmEmailAuthPage>();
        }

        private string PageId()
        {
            // An explicit PageId wins; otherwise the section Id is cut at its first '#'. Example:
            // "guitar-basics#intro" gives "guitar-basics", "#intro" (separator at 0) stays whole,
            // an Id without '#' is used as is, and no data gives "".
            if (!string.IsNullOrEmpty(ItemData?.PageId)) return ItemData.PageId;
            var slugId = ItemData?.Id ?? "";
            var separator = slugId.IndexOf('#');
            return separator <= 0 ? slugId : slugId[..separator];
        }

        private string EmitPdf(WebPageAction action, string stage = "offer_opened",
            string flowId = null, int attempt = 1)
        {
            // A missing flow id is replaced by a new one, so every stage can be tied to a flow.
            var parameters = new PdfSignupParams
            {
                Stage = stage,
                ActionId = action.Id,
                DesignId = action.DesignId,
                PageId = PageId(),
                Surface = "app",
                Entitlement = PdfSignupParams.EntitlementFor(action.CoinCost),
                Attempt = attempt,
                FlowId = flowId ?? PdfSignupParams.NewFlowId()
            };
            // The event is sent only when Secret() returns null, but the flow id is returned
            // either way so callers can pass it to later stages.
            if (parameters.Secret() == null)
                TuneAnalytics.Emit("pdf_signup", parameters);
            return parameters.FlowId;
        }
    }
}
