/*
 * Checks whether the signed-in account has been confirmed each time the confirmation view is
 * shown. Once its role is above unconfirmed, it moves on to the resume view; otherwise it lets the
 * user request another confirmation email. A separate popup collects an email for a download
 * signup and displays state held on Tune. It redraws on Tune's change event and on a one-second
 * timer, and disposing it drops both.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Auth;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;
using UnityEngine.UIElements;

namespace Pages.Auth;

public class ConfirmEmailController : AuthScreenSubPageController<ConfirmEmailAuthPage>
{
    readonly Button _resend;
    readonly Label _refusal;
    /// <summary>
    /// Guards DoReSend so that a second click while a request is in flight returns at once.
    /// </summary>
    bool _busy;

    public ConfirmEmailController(AuthScreen screen, VisualElement root) : base(screen, root)
    {
        _resend = Q<Button>("confirm-resend");
        _resend.text = "Send a new confirmation email";

        _refusal = Q<Label>("confirm-refusal");

        AddButtonCallback(_resend, () => DoReSend().Forget());
        var toggle = Q<Button>("toggle");
        toggle.text = "<u>Log in</u>";
        AddButtonCallback(toggle, () => Tune.Navigator.OpenPage<AuthPage, LoginAuthPage>());
    }

    protected override void OnBecameVisible()
    {
        base.OnBecameVisible();
        _refusal.SetDisplayVisible(false);
        ResumeIfConfirmed().Forget();
    }

    /// <summary>
    /// Refreshes the session; if the user is confirmed, continues into the app and returns true.
    /// False if the account is still pending.
    /// </summary>
    async UniTask<bool> ResumeIfConfirmed()
    {
        await Tune.RefreshSession();
        // Relies on the role ordering: any role above Unconfirmed counts as confirmed, while no
        // current user leaves this view in place.
        if (Tune.Me.CurrentUser is { } user && user.Role > IZ.Core.Auth.ZUserRole.Unconfirmed) {
            Log.Information("[AUTH] email already confirmed; resuming");
            Tune.Navigator.OpenPage<AuthPage, ResumeAuthPage>();
            return true;
        }
        return false;
    }

    async UniTask DoReSend()
    {
        if (_busy) return;
        _busy = true;
        _resend.SetEnabled(false);
        bool sent = false;
        try {
            // Refreshing first avoids mailing an account that is already confirmed; in that case
            // navigation has already happened, and finally re-enables the button.
            if (await ResumeIfConfirmed()) return;

            Log.Information("[AUTH] begin re-send as {userId}", Tune.CurrentUserId());

            var returnTo = Tune.Preferences.AfterLoginReturnTo;
            // A stored return target is sent as its path with a leading slash, e.g. Path "library"
            // becomes "/library"; with none stored, null is sent.
            await Tune.ResendConfirmation(returnTo == null ? null : $"/{returnTo.Path}");

            _refusal.SetDisplayVisible(false);
            _resend.text = "Email sent";
            sent = true;
        }
        catch (Exception ex) {
            // Any failure, including one from the session refresh, shows the exception message,
            // and the button becomes usable again.
            _refusal.text = ex.Message;
            _refusal.SetDisplayVisible(true);
        }
        finally {
            _busy = false;
            // Once sent, stay unavailable.
            _resend.SetEnabled(!sent);
        }
    }
}

public sealed class DownloadSignupPopup : TuneUiController
{
    readonly TextField _email;
    readonly Label _message;
    readonly Button _send;
    readonly Button _edit;
    IVisualElementScheduledItem? _clock;

    public DownloadSignupPopup(IZContext context) : base(context, new ScrollView())
    {
        Root.AddToClassList("body-content");
        Root.Add(new Label(Tune.DownloadOffer?.Title ?? "PDF"));
        Root.Add(new Label(Tune.DownloadOffer?.SignupDescription ?? "PDF"));
        _message = new Label { style = { whiteSpace = WhiteSpace.Normal } };
        Root.Add(_message);
        _email = new TextField("Email") { value = Tune.DownloadEmail };
        Root.Add(_email);
        _send = new Button(Send) { name = "download-signup-send" };
        Root.Add(_send);
        _edit = new Button(() => Tune.EditDownloadEmail()) { text = "Edit email", name = "download-signup-edit" };
        Root.Add(_edit);
        Root.Add(new Button(() => Tune.OpenDownloadLogin())
        {
            text = "Already have an account? Log in", name = "download-signup-login"
        });
        Tune.DownloadChanged += RenderData;
        // Redraws every second so the cooldown label counts down even when no change event fires.
        _clock = Root.schedule.Execute(RenderData).Every(1000);
        RenderData();
    }

    async void Send() => await Tune.SendDownloadSignup(_email.value, Tune.DownloadAttempted);

    public override void RenderData()
    {
        _message.text = Tune.DownloadMessage;
        // With a cooldown of 5 the button reads "Resend in 5s"; at 0 it reads "Resend" after an
        // attempt, otherwise "Send signup email".
        _send.text = Tune.DownloadCooldownSeconds > 0
            ? $"Resend in {Tune.DownloadCooldownSeconds}s"
            : Tune.DownloadAttempted ? "Resend" : "Send signup email";
        var verified = Tune.DownloadResult?.State == DownloadSignupResultState.Verified;
        var login = Tune.DownloadResult?.State == DownloadSignupResultState.LoginRequired;
        // The email can be edited only while idle and before any result exists; a verified result
        // overwrites the field with Tune's stored email.
        _email.SetEnabled(!Tune.DownloadBusy && Tune.DownloadResult == null);
        if (verified) _email.SetValueWithoutNotify(Tune.DownloadEmail);
        // Sending needs an idle state, a zero cooldown, and a result that is neither verified nor
        // login-required.
        _send.SetEnabled(!Tune.DownloadBusy && Tune.DownloadCooldownSeconds == 0 && !verified && !login);
        _edit.SetEnabled(!Tune.DownloadBusy && !verified);
    }

    public override void Dispose()
    {
        // Unsubscribing and pausing the timer stop RenderData from running on a disposed popup.
        Tune.DownloadChanged -= RenderData;
        _clock?.Pause();
        _clock = null;
        base.Dispose();
    }
}
