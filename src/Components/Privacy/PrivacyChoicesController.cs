/*
 * Runs the optional-analytics consent panel: it builds the panel, floats it at the top of the
 * document tree, and decides from the tracking policy, stored preference, traffic status and
 * session whether to show it automatically. Construction draws once from current settings, then
 * Refresh fetches a traffic verdict from the app origin; the resulting policy is written into the
 * app settings and the panel is redrawn. Accept or Reject stores a preference and keeps the
 * automatic panel from reappearing in this document, while OpenSettings can still reopen it.
 * Without a TuneClientContext the panel stays hidden.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Lib;
using Lib.Behaviours;
using Lib.Networking;
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UIElements;
using UniTask = Cysharp.Threading.Tasks.UniTask;
using Veldetro.Core.Analytics;
using Veldetro.Client;
using Veldetro.Core;
using Veldetro.Core.Clients;
using static IZ.Core.Contexts.ZContexts;

namespace Components.Privacy
{
    /// <summary>The tracking panel that asks for the optional analytics choice and opens again from "Privacy Options".</summary>
    public class PrivacyChoicesController : TuneUiController
    {
        /// <summary>How far the keyboard is lifted while the panel is open.</summary>
        private const float PanelReserve = 132f;

        private readonly VisualElement _panel;
        private readonly Label _body;
        private readonly Button _accept;
        private readonly Button _reject;
        private readonly Button _retry;

        /// <summary>
        /// Set by every Accept or Reject, including a failed store or a missing client, and checked
        /// by RenderData so the panel is not offered again automatically; OpenSettings ignores it.
        /// </summary>
        private bool _choseThisDocument;
        /// <summary>
        /// True while FetchVerdict awaits the network; Refresh checks it so that a second fetch is
        /// not started.
        /// </summary>
        private bool _fetching;

        public PrivacyChoicesController(IZContext context, VisualElement host) : base(context, host)
        {
            _panel = new VisualElement { name = "privacyChoices" };
            _panel.style.position = Position.Absolute; _panel.style.left = 8; _panel.style.right = 8; _panel.style.bottom = 0;
            _panel.AddToClassList("privacy-choices");

            var title = new Label("Privacy Options") { name = "privacyChoicesTitle" };
            title.AddToClassList("privacy-choices-title");
            _body = new Label("Chordzy can measure how this site is used, including a device identifier. This is optional and is not needed to read or play.") { name = "privacyChoicesBody" };
            _body.AddToClassList("privacy-choices-body");
            var aggregate = new Label("We also count page requests served by our server and completed grading operations, without visitor identifiers. These totals continue when optional analytics is off.") { name = "privacyChoicesAggregate" };
            aggregate.AddToClassList("privacy-choices-body");
            var privacyPolicyLink = new Button { text = "Privacy Policy", name = "privacyChoicesNotice" };
            privacyPolicyLink.AddToClassList("privacy-choices-notice");
            var actions = new VisualElement { name = "privacyChoicesActions" };
            actions.style.flexDirection = FlexDirection.Row;
            actions.AddToClassList("privacy-choices-actions");
            _accept = new Button { text = "Accept analytics", name = "privacyChoicesAccept" };
            _reject = new Button { text = "Reject analytics", name = "privacyChoicesReject" };
            _retry = new Button { text = "Retry", name = "privacyChoicesRetry" };
            _accept.style.flexGrow = 1; _reject.style.flexGrow = 1;
            _accept.style.minHeight = 44; _reject.style.minHeight = 44;
            actions.Add(_accept); actions.Add(_reject); actions.Add(_retry);

            _panel.Add(title); _panel.Add(_body); _panel.Add(aggregate); _panel.Add(privacyPolicyLink); _panel.Add(actions);
            // Root may not be in a panel yet at construction, so attachment is retried whenever
            // the host joins one.
            host.RegisterCallback<AttachToPanelEvent>(_ => AttachToDocument());
            AddButtonCallback(_accept, () => Choose(granted: true));
            AddButtonCallback(_reject, () => Choose(granted: false));
            AddButtonCallback(_retry, Refresh);
            AddButtonCallback(privacyPolicyLink, OpenNotice);
            // Start hidden, draw from whatever policy is already in settings, then begin the
            // verdict fetch that redraws when it finishes.
            HidePanel();
            RenderData();
            Refresh();
        }

        /// <summary>
        /// Falls back to the root context when this context is not a client context; a null result
        /// means no client, and most entry points then just hide the panel.
        /// </summary>
        private TuneClientContext Client => Context as TuneClientContext ?? Context.Root as TuneClientContext;

        private static bool IsHostedWebGl() => false;

        /// <summary>The panel belongs above every route and popup; re-attach only if the layout rebuilt the document root.</summary>
        private void AttachToDocument()
        {
            var document = Root.panel?.visualTree;
            // Not attached to a panel yet; the AttachToPanelEvent callback calls back here once it
            // is.
            if (document == null) return;
            // The panel is reparented onto the document's visual tree root rather than kept under
            // Root, so its absolute position is measured against the whole document.
            if (_panel.parent != document)
            {
                _panel.RemoveFromHierarchy();
                // Copy the style sheets of Root and its ancestors so the panel's classes still resolve at the document root.
                if (_panel.styleSheets.count == 0)
                    for (VisualElement ancestor = Root; ancestor != null; ancestor = ancestor.parent)
                        for (int i = 0; i < ancestor.styleSheets.count; i++) _panel.styleSheets.Add(ancestor.styleSheets[i]);
                document.Add(_panel);
            }
            // Runs even when already attached, moving the panel back to the end of the document's
            // children, over anything added since the last call.
            _panel.BringToFront();
        }

        private TrackingPolicy Policy()
        {
            if (Client == null) return new TrackingPolicy();
            try
            {
                TuneClientAppSettings settings = Context.App.Settings as TuneClientAppSettings;
                // iPhone and Android installs read NativeTracking, and anything else, including a
                // missing install, reads Tracking; a missing setting or any exception yields a
                // default TrackingPolicy.
                bool native = Client.Install?.DeviceType is IZ.Core.Auth.DeviceType.IPhone or IZ.Core.Auth.DeviceType.Android;
                return (native ? settings?.NativeTracking : settings?.Tracking) ?? new TrackingPolicy();
            }
            catch { return new TrackingPolicy(); }
        }

        /// <summary>A session that cannot be read counts as a signed-in user.</summary>
        private bool SignedInOrUnresolved()
        {
            // A null session, or a role that ZRoles does not count as a real user, means signed
            // out.
            try { StoredSession session = ZContexts.GetRequiredService<TunePrefs>(Context).Session; return session != null && ZRoles.IsRealUser(session.UserRole); }
            catch { return true; }
        }

        /// <summary>Draw the panel from the current policy, tracking preference, traffic verdict, and profile.</summary>
        public override void RenderData()
        {
            AttachToDocument();
            if (Client == null) { HidePanel(); return; }
            TrackingPolicy policy = Policy();
            TrackingPreference preference = Client.Preferences.TrackingPreference;
            // The origin is treated as owning consent for every traffic status except External.
            bool originOwnsConsent = Client.Events.TrafficStatus != AnalyticsTrafficStatus.External;
            bool signedIn = SignedInOrUnresolved();
            bool unavailable = policy.Kind == TrackingPolicyKind.Unavailable;
            _body.text = unavailable
                ? "Optional analytics is off because the tracking policy for this visit could not be determined."
                : "Chordzy can measure how this site is used, including a device identifier. This is optional and is not needed to read or play.";
            // An Unavailable policy leaves nothing to choose, so Accept and Reject are hidden and
            // only the body text explains why.
            _accept.style.display = unavailable ? DisplayStyle.None : DisplayStyle.Flex;
            _reject.style.display = unavailable ? DisplayStyle.None : DisplayStyle.Flex;
            _retry.style.display = TrackingDecision.ShouldOfferRetry(policy) ? DisplayStyle.Flex : DisplayStyle.None;
            // The panel opens automatically only if no choice was made in this document and
            // TrackingDecision agrees; otherwise Place closes it.
            bool askInUnity = !_choseThisDocument && !IsHostedWebGl() && TrackingDecision.ShouldShowAutomaticPanel(policy, preference, originOwnsConsent, signedIn, DateTime.UtcNow);
            TrackingDecision.AllowsOptionalAnalytics(policy, preference, originOwnsConsent, DateTime.UtcNow);
            Place(askInUnity);
        }

        /// <summary>Show the panel above every route and lift the keyboard clear of it, or hide it and lower the keyboard again.</summary>
        private void Place(bool open)
        {
            if (open) AttachToDocument();
            // The keyboard is found by its "keyboard" class anywhere in the document and is lifted
            // by PanelReserve (132) while the panel is open, then returned to 0 when it closes.
            var keyboard = Root.panel?.visualTree?.Q(null, "keyboard");
            if (keyboard != null) keyboard.style.bottom = open ? PanelReserve : 0f;
            float safeBottom = 0f;
            // Any exception leaves the inset at 0, so the padding is just 12; a safe-area y of 34
            // would give 46.
            try { safeBottom = Screen.safeArea.y; } catch { }
            _panel.style.paddingBottom = 12f + safeBottom;
            _panel.style.display = open ? DisplayStyle.Flex : DisplayStyle.None;
        }

        private void Choose(bool granted)
        {
            // Even without a client the choice is recorded for this document, so the panel stays
            // closed.
            if (Client == null) { _choseThisDocument = true; HidePanel(); return; }
            TrackingPolicy policy = Policy();
            DateTime now = DateTime.UtcNow;
            // Accept and Reject both stamp the preference with the current policy and the current
            // UTC time.
            TrackingPreference preference = granted ? TrackingPreference.Accept(policy, now) : TrackingPreference.Reject(policy, now);
            try { Client.Preferences.TrackingPreference = preference; }
            catch
            {
                // A preference that cannot be stored must not leak into the document that asked.
                Client.Events.ApplyOptionalCollection(false);
                _choseThisDocument = true; HidePanel();
                return;
            }
            // The tracking permission is reapplied only after a successful store.
            Client.ApplyTrackingPermission(null);
            _choseThisDocument = true;
            HidePanel();
        }

        /// <summary>Settle the permission: try the live verdict before deciding that analytics is off.</summary>
        public void Refresh()
        {
            if (Client == null) { HidePanel(); return; }
            // A manual retry re-renders immediately from the current policy rather than waiting on the fetch.
            if (_fetching) { Client.ApplyTrackingPermission(null); RenderData(); return; }
            FetchVerdict().Forget();
        }

        private async UniTaskVoid FetchVerdict()
        {
            TuneClientContext client = Client;
            if (client == null) { HidePanel(); return; }
            // Without an origin there is no traffic endpoint to ask, so the policy for a null
            // verdict is applied at once and the panel is redrawn.
            string origin = TrackingVerdict.OriginFor(Context.App.Env, Context.App.Url);
            TrackingSurface surface = IsHostedWebGl() ? TrackingSurface.EmbeddedStatCounter : TrackingSurface.Native;
            if (origin == null)
            {
                client.ApplyMarketingVerdict(null);
                Apply(TrackingPolicyEvaluator.ForVerdict(null, surface)); client.ApplyTrackingPermission(null); RenderData();
                return;
            }
            TrackingVerdict verdict = null;
            // Set before the await, so a Retry pressed meanwhile re-renders instead of starting
            // another fetch.
            _fetching = true;
            try
            {
                // FetchAsync receives a per-attempt request that sends GET {origin}/api/traffic
                // and returns either the body text or the transfer failure, plus the default
                // transfer policy and a UniTask-based delay function for its waits.
                verdict = await TrackingVerdict.FetchAsync(Context,
                    async attempt =>
                    {
                        using (UnityWebRequest request = UnityWebRequest.Get($"{origin}/api/traffic"))
                        {
                            TransferFailure failure = await UnityTransfer.SendAsync(request, TransferPolicy.Default, Log, "GET /api/traffic", attempt);
                            return failure == null ? TransferAttempt<string>.Ok(request.downloadHandler.text) : TransferAttempt<string>.Failed(failure);
                        }
                    },
                    TransferPolicy.Default,
                    wait => (ZTask)UniTask.Delay(wait));
            }
            catch { }
            finally
            {
                // Exceptions are swallowed so that this block always runs: a failed fetch leaves
                // verdict null, and the null-verdict policy is stored just as when there is no
                // origin.
                Apply(TrackingPolicyEvaluator.ForVerdict(verdict, surface));
                client.ApplyMarketingVerdict(verdict);
                // The flag is cleared before the traffic verdict is applied and before the final
                // render, so RenderData sees the fetch as finished.
                _fetching = false;
                client.ApplyTrafficVerdict(verdict?.TrafficType);
                ZContexts.Information(Log, "[EVENT] tracking permission reapplied after the verdict: optional collection {allowed}", new object[] { client.Events.OptionalCollectionAllowed });
                RenderData();
            }
        }

        /// <summary>Store the policy as both the native and the web tracking policy.</summary>
        private void Apply(TrackingPolicy policy)
        {
            // Both settings slots are overwritten so that Policy() returns this policy whatever
            // the device type.
            if (!(Context.App.Settings is TuneClientAppSettings settings)) return;
            settings.NativeTracking = policy;
            settings.Tracking = policy;
        }

        /// <summary>"Privacy Options": the hosted page is asked to open its own options; otherwise the panel opens here.</summary>
        public void OpenSettings()
        {
            if (Client == null) return;
            // When hosted, the request goes to the surrounding page as a "privacy-options" message
            // and no panel is shown here.
            if (IsHostedWebGl()) { BlazorBridge.SendMessage(new BlazorMessage { Topic = "privacy-options" }); return; }
            AttachToDocument();
            _body.text = Policy().Kind == TrackingPolicyKind.Unavailable
                ? "Optional analytics is off because the tracking policy for this visit could not be determined."
                : "Chordzy can measure how this site is used, including a device identifier. This is optional and is not needed to read or play.";
            // Opens without the automatic-show checks or the per-document choice flag; the
            // visibility of Accept, Reject and Retry stays as RenderData last set it.
            Place(true);
        }

        /// <summary>"Privacy Policy": opens the privacy policy page of the about pages.</summary>
        private void OpenNotice()
        {
            const string aboutPrefix = "/about/";
            string path = "/about/privacy-policy";
            // With this fixed path the "/about/" prefix matches and page becomes "privacy-policy";
            // any other path would only lose its leading slashes.
            string page = path.StartsWith(aboutPrefix, StringComparison.Ordinal)
                ? path.Substring(aboutPrefix.Length)
                : path.TrimStart('/');
            Navigator.OpenAboutPage(new[] { page });
        }

        private void HidePanel() => Place(false);
    }
}
