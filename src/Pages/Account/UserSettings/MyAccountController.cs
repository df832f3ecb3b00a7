/*
 * Account sub page that combines the music library panel with the current user card. The card is
 * made visible on the first render after the page is shown and hidden when the page hides. Its
 * visibility-triggered loading therefore runs once per showing instead of on every render.
 */
using Pages.Play.MusicLib;
using Veldetro.Core.Sitemap.Account;
using UnityEngine.UIElements;

namespace Pages.Account.UserSettings
{
    public class MyAccountController : AccountScreenSubPageController<MyAccountPage>
    {
        readonly CurrentUserCardController _currentUserCardController;
        bool _cardShown;

        public MyAccountController(AccountScreen screen, VisualElement root, int tabIdx = -1) : base(screen, root, tabIdx)
        {
            AddController(new MyMusicController(screen, Q<VisualElement>("myMusic")));
            _currentUserCardController = AddController(new CurrentUserCardController(Context, Q<VisualElement>("currentUserCard")));
        }

        public override void RenderData()
        {
            base.RenderData();
            // _cardShown limits this to the first render. OnBecameHidden resets it for the next
            // showing.
            if (!_cardShown) { _cardShown = true; _currentUserCardController.IsVisible = true; }
        }

        protected override void OnBecameHidden()
        {
            _cardShown = false;
            _currentUserCardController.IsVisible = false;
            base.OnBecameHidden();
        }
    }
}
