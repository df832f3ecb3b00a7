using System.Collections.Generic;
using System.Linq;
using Srl = Strings.IZ.WebExchange.IZWeb.Pages;

namespace Veldetro.Core.Users {
    /// <summary>
    /// A tab of the account area — the single declaration both surfaces render from.
    /// <para>
    /// The web view is real routes under account/, and the app renders a tab's
    /// component directly. A tab is reachable or absent on each surface by its Surfaces.
    /// </para>
    /// </summary>
    public sealed class AccountTab {
        public string Id { get; }
        /// <summary>
        /// The web route is built from Id, so changing an Id moves the page.
        /// </summary>
        public string Path => "account/" + Id;
        /// <summary>Resolved in the current locale when the tab bar is drawn.</summary>
        public string TabName { get; }
        /// <summary>
        /// Icon names differ in style between entries; they are passed through as they are.
        /// </summary>
        public string Icon { get; }
        public TuneSurface Surfaces { get; }

        public AccountTab(string id, string tabName, string icon, TuneSurface surfaces) {
            Id = id;
            TabName = tabName;
            Icon = icon;
            Surfaces = surfaces;
        }
    }

    public static class AccountTabs {
        /// <summary>
        /// Array order is the tab order on both surfaces.
        /// </summary>
        public static IReadOnlyList<AccountTab> All { get; } = new[] {
            new AccountTab("me", nameof(Srl.userTab), "user", TuneSurface.Web | TuneSurface.App),
            new AccountTab("instruments", nameof(Srl.instrumentsTab), "keyboard",
                TuneSurface.Web | TuneSurface.App),
            new AccountTab("speakers", nameof(Srl.speakersTab), "icon_headphones",
                TuneSurface.Web | TuneSurface.App),
            new AccountTab("microphones", nameof(Srl.voiceTab), "icon_microphone", TuneSurface.App),
            new AccountTab("webcams", nameof(Srl.videoTab), "icon_webcam", TuneSurface.App),
        };

        /// <summary>The tabs a surface shows, in their single, shared order.</summary>
        public static IReadOnlyList<AccountTab> For(TuneSurface surface)
            => All.Where(tab => (tab.Surfaces & surface) != 0).ToArray();
    }
}
