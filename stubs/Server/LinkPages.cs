// Stand-in for the program's server: the web pages its mails and checkouts link to.
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Veldetro.Core.Auth;
using Veldetro.Core.Users;

namespace Veldetro.Server
{
    /// <summary>
    /// Plain pages: a confirm link confirms through the sign-in service's Verify, a reset link
    /// asks for a new password and sets it with the mail's token, the change-password page sets
    /// an account's new password after its current one, a checkout opened for a plan
    /// says no payment is taken here. Each answers its status and its HTML, or null for a path that is none of them.
    /// </summary>
    public class LinkPages
    {
        public const string ConfirmPath = "/mail/confirm-email";

        public const string ResetPath = "/mail/reset-password";

        public const string CheckoutPath = "/checkout/";

        public const string ChangePasswordPath = "/auth/change-password";

        private readonly StandInServer _server;

        public LinkPages(StandInServer server)
        {
            _server = server;
        }

        public async Task<(int Status, string Html)?> Answer(string method, string path, NameValueCollection query, NameValueCollection form)
        {
            if (method == "GET" && path == ConfirmPath)
            {
                return await Run("Confirm your email", query["code"], VerificationRefusal.InvalidCode, async auth =>
                    $"Your email address is confirmed, {(await auth.Verify(new VerifyUserCodeArgs { UserId = query["user"], Code = query["code"] })).Username}: go back to the app.",
                    VerificationRefusal.MessageFor);
            }
            if (method == "GET" && path == ResetPath)
            {
                return (200, Page("Reset your password", $"<form method=\"post\"><input type=\"hidden\" name=\"user\" value=\"{Html(query["user"])}\">"
                    + $"<input type=\"hidden\" name=\"code\" value=\"{Html(query["code"])}\"><label>New password <input type=\"password\" name=\"password\"></label>"
                    + "<button type=\"submit\">Set password</button></form>"));
            }
            if (method == "POST" && path == ResetPath)
            {
                return await Run("Reset your password", form["code"], SessionBook.ResetRefused, async auth =>
                    $"The password of {(await auth.ChangePassword(new ChangePasswordArgs { UserId = form["user"], Token = form["code"], Password = form["password"] })).Username} is changed: log in with it in the app.",
                    refusal => refusal);
            }
            if (method == "GET" && path == ChangePasswordPath)
            {
                return (200, Page("Change your password", "<form method=\"post\"><label>User name or email <input name=\"user\"></label>"
                    + "<label>Current password <input type=\"password\" name=\"current\"></label><label>New password <input type=\"password\" name=\"password\"></label>"
                    + "<button type=\"submit\">Change password</button></form>"));
            }
            if (method == "POST" && path == ChangePasswordPath)
            {
                return await Run("Change your password", form["current"], SessionBook.WrongCredentials, async _ =>
                    $"The password of {(await _server.Sessions.ChangePassword(_server.CreateContext(null), form["user"], form["current"], form["password"])).Username} is changed: log in with it in the app.",
                    refusal => refusal);
            }
            string plan = path.StartsWith(CheckoutPath) ? WebUtility.UrlDecode(path.Substring(CheckoutPath.Length)) : null;
            if (method == "GET" && plan != null && _server.Services.GetService(typeof(Veldetro.Core.Payments.IPaymentManager)) is UnpaidPayments payments && payments.Opened(plan))
            {
                return (200, Page("Checkout: " + plan, "This server takes no payment: the plan stays free and nothing is charged. Go back to the app."));
            }
            return null;
        }

        /// <summary>
        /// A page for a link's work, done by the sign-in service of a context acting for nobody;
        /// a link without its code, or one the service refuses, answers the refusal's text.
        /// </summary>
        private async Task<(int, string)> Run(string title, string code, string missing, System.Func<ITuneAuthenticator, Task<string>> work, System.Func<string, string> refusal)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return (400, Page(title, Html(refusal(missing))));
            }
            try
            {
                return (200, Page(title, Html(await work(ZContexts.GetRequiredService<ITuneAuthenticator>(_server.CreateContext(null))))));
            }
            catch (ZException e)
            {
                ZContexts.Information(_server.RootContext, "[MAIL] {title} refused: {message}", title, e.Message);
                return (400, Page(title, Html(refusal(e.Message))));
            }
        }

        private static string Page(string title, string body) =>
            $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{Html(title)}</title></head><body><h1>{Html(title)}</h1><div>{body}</div></body></html>";

        private static string Html(string text) => WebUtility.HtmlEncode(text ?? "");
    }
}
