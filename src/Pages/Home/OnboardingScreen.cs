/*
 * Hosts the onboarding controller and rebinds it when the signed-in user changes. InflateUI binds
 * a fresh controller and records the user id at binding time. RenderData and SetEntryContext
 * compare that id with the current user and replace the controller on a mismatch, because the
 * controller stops responding to other users. The entry source is passed to every new controller,
 * but a user-change rebind during RenderData resets it to Home.
 */
using IZ.Core.Navigation;
using Lib.Behaviours;
using Veldetro.Core.Engagement;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using UnityEngine.UIElements;

namespace Pages.Home
{
    public class OnboardingScreen : TuneScreen
    {
        private OnboardingController _controller;
        private string _controllerUserId;
        private OnboardingSource _entrySource = OnboardingSource.Home;
        protected override bool RebindReplacedRoot { get; } = true;

        public void SetEntryContext(OnboardingPrompts.LaunchContext context)
        {
            // A null or invalid launch context falls back to Home.
            _entrySource = context?.IsValid() == true ? context.Source : OnboardingSource.Home;
            if (_controller != null && _controllerUserId != Tune.Me.CurrentUser?.Id)
                BindController();
            // The controller ignores this once its request is running or a path has been shown.
            _controller?.SetEntrySource(_entrySource);
        }

        public override TuneSitePage Page => Tune.Sitemap.GetPage<StartPage>();
        protected override void InflateUI()
        {
            _controller = null;
            BindController();
        }

        private void BindController()
        {
            // The old controller is removed before the user id is recorded and a new controller is
            // built on the same onboarding element.
            _controller = RemoveController(_controller);
            _controllerUserId = Tune.Me.CurrentUser?.Id;
            _controller = AddController(new OnboardingController(Context,
                Q<VisualElement>("onboarding"), _entrySource));
        }

        protected override void RenderData()
        {
            if (_controller != null && _controllerUserId != Tune.Me.CurrentUser?.Id)
            {
                _entrySource = OnboardingSource.Home;
                BindController();
            }
            base.RenderData();
        }
    }
}
