/*
 * Builds the account screen as a set of tabs. On inflate, each tab view under the "tabs" TabView
 * is matched by name against AccountTabs.For(TuneSurface.App). A matched tab either gets a
 * sub-page controller bound to its container element, or is removed from the view when its audio
 * or video device list is null. The created controllers are registered as sub-pages, added to
 * _tabControllers and exposed as properties. Each controller derives from
 * AccountScreenSubPageController, which keeps the screen and the tab index it was built for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using Lib.Behaviours;
using Pages.Account.HardwareSettings.Instruments;
using Pages.Account.HardwareSettings.Speakers;
using Pages.Account.HardwareSettings.Video;
using Pages.Account.HardwareSettings.Voice;
using Pages.Account.UserSettings;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Users;
using UnityEngine.UIElements;

namespace Pages.Account
{
    public class AccountScreen : TuneTabScreen<AccountSubPage>
    {
        public override TuneSitePage<AccountSubPage> SitePage => Tune.Sitemap.GetPage<AccountPage>();
        public override bool RequiresInstruments => true;

        /// <summary>
        /// These stay null until InflateUI runs, and stay null for any tab that was removed or not
        /// found.
        /// </summary>
        public MyAccountController Me { get; private set; }
        public InstrumentSettingsController Instruments { get; private set; }
        public SpeakerSettingsController Speakers { get; private set; }
        public VoiceSettingsController Voice { get; private set; }
        public VideoSettingsController Video { get; private set; }

        /// <summary>
        /// A MusicAccountPage opens the same tab as MyAccountPage; any other page type maps to
        /// itself.
        /// </summary>
        protected override Type TabPageType(Type pageType) =>
            pageType == typeof(MusicAccountPage) ? typeof(MyAccountPage) : pageType;

        /// <summary>
        /// Wires up the account tab views present on this surface. Tabs that
        /// don't apply are removed.
        /// </summary>
        protected override void InflateUI()
        {
            foreach (var tv in LoadTabView(this.Q<TabView>("tabs")))
            {
                // Taken from the tab view itself and passed to the controller as its TabIndex.
                var tabIndex = tv.tabIndex;
                // FirstOrDefault gives null when no entry has this name, so accountTab?.Id is null
                // and the switch falls through to the warning.
                var accountTab = AccountTabs.For(TuneSurface.App).FirstOrDefault(candidate => candidate.TabName == tv.name);

                // Tab names come from a per-page list (AccountTabs.For(TuneSurface.App)) that must match the UXML.
                switch (accountTab?.Id)
                {
                    // Each guarded case sits ahead of the plain case for the same id, so a missing
                    // device list removes the tab instead of building a controller for it.
                    case "speakers" when Tune.AudioVideo.Speakers == null:
                        _tabView.contentContainer.Remove(tv);
                        break;
                    case "speakers":
                        _tabControllers.Add(this.AddSubPage(Speakers = new SpeakerSettingsController(this, this.Q<VisualElement>("speakersContainer"), tabIndex)));
                        break;
                    case "microphones" when Tune.AudioVideo.Microphones == null:
                        _tabView.contentContainer.Remove(tv);
                        break;
                    case "microphones":
                        _tabControllers.Add(this.AddSubPage(Voice = new VoiceSettingsController(this, this.Q<VisualElement>("voiceContainer"), tabIndex)));
                        break;
                    case "webcams" when Tune.AudioVideo.Video == null:
                        _tabView.contentContainer.Remove(tv);
                        break;
                    case "webcams":
                        _tabControllers.Add(this.AddSubPage(Video = new VideoSettingsController(this, this.Q<VisualElement>("videoContainer"), tabIndex)));
                        break;
                    case "me":
                        _tabControllers.Add(this.AddSubPage(Me = new MyAccountController(this, this.Q<VisualElement>("userContainer"), tabIndex)));
                        break;
                    case "instruments":
                        _tabControllers.Add(this.AddSubPage(Instruments = new InstrumentSettingsController(this, this.Q<VisualElement>("instrumentsContainer"), this.Q<VisualElement>("instrumentConfig"), tabIndex)));
                        break;
                    default:
                        // An unmatched tab stays in the view but gets no controller.
                        ZContexts.Warning(Log, "[TABS] unknown account tab {tab}", tv.name);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Base for the account tab controllers. It holds the owning AccountScreen and the tab index,
    /// which is -1 when none is passed.
    /// </summary>
    public class AccountScreenSubPageController<T> : TuneScreenSubPageController<T>, ITabController where T : AccountSubPage
    {
        protected readonly AccountScreen _accountScreen;

        protected AccountScreenSubPageController(AccountScreen screen, VisualElement root, int tabIndex = -1) : base(screen, root)
        {
            _accountScreen = screen;
            TabIndex = tabIndex;
        }

        public int TabIndex { get; set; }
    }
}
