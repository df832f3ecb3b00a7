/*
 * Finishes sign-in each time the resume view is shown by reissuing the session. A signed-in user
 * then goes to the stored return link if EmailLinks accepts its path, or else to the account page;
 * without a user, the view returns to login.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Auth;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using UnityEngine.UIElements;

namespace Pages.Auth;

public class ResumeController : AuthScreenSubPageController<ResumeAuthPage> 
{
    public ResumeController(AuthScreen screen, VisualElement root) : base(screen, root)
    {
    }

    protected override void OnBecameVisible()
    {
        base.OnBecameVisible();
        Log.Information("RESUMING...");
        Resume().Forget();
    }

    async UniTask Resume()
    {
        await Tune.ReissueSession();

        if (Tune.Me.CurrentUser != null)
        {
            var returnTo = Tune.Preferences.AfterLoginReturnTo;
            if (returnTo != null && EmailLinks.SafeReturnPath($"/{returnTo.Path}") != null)
            {
                // The return target is cleared before navigating, so it is followed at most once.
                Tune.Preferences.AfterLoginReturnTo = null;
                Navigator.OpenDeepLink(returnTo);
            }
            else
            {
                Navigator.OpenPage<AccountPage, MyAccountPage>();
            }
        }
        else
        {
            Log.Warning("[RESUME] failed??");
            Navigator.OpenPage<AuthPage, LoginAuthPage>();
        }
    }
}
