using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core;
using Lib;
using Program.Tests.Server;
using Veldetro.Core.Auth;
using Veldetro.Core.Types;
using Veldetro.Core.Users;
using Veldetro.Core.WebPages;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>The client's session, from its start through sign-in and renewal, against the server stand-in.</summary>
    [Collection(nameof(SeededServer))]
    public class SessionTests
    {
        private readonly StandInServer _server;
        private readonly TuneUnity _tune;

        public SessionTests(SeededServer seeded)
        {
            _server = seeded.Server;
            // After the first start this gives a new install with no session, so each test begins
            // without a user.
            _tune = ClientApp.Start(_server);
        }

        [Fact]
        public async Task TheStartIsTheInstallsOwnVisitorAndReadsTheRenewalContract()
        {
            // The server's visitor for the start's client id must be the same user the start left.
            TuneSession visitor = await _server.Sessions.VisitorFor(_server.RootContext, ClientApp.StartedClientId);

            Assert.Equal(ZUserRole.Virtual, ClientApp.Started.User.Role);
            Assert.Equal(visitor.User.Id, ClientApp.Started.User.Id);
            Assert.Equal(1, _tune.Me.GetSessionRenewalContract());
        }

        [Fact]
        public async Task ALoginStoresTheAccountsSessionWithItsRenewalProof()
        {
            // The account is made on the server side; after the login the stored role shows it is
            // still unconfirmed.
            await _server.Sessions.SignUp(_server.RootContext, "dana", "dana@example.com", "pass1234", "elsewhere", null);

            await ClientApp.Pump(_tune.Login(new LoginArgs { Username = "dana", Password = "pass1234" }).AsTask());

            StoredSession stored = _tune.Me.StoredSession;
            Assert.Equal("dana", _tune.Me.CurrentUser.Username);
            Assert.Equal(_tune.Me.CurrentUser.Id, stored.UserId);
            Assert.Equal(ZUserRole.Unconfirmed, stored.UserRole);
            Assert.NotNull(stored.RefreshToken);
            Assert.True(stored.AccessTokenExpiresAt > ZEnv.Now);
            Assert.True(_tune.Me.LastLogin.IsLoggedIn);
        }

        [Fact]
        public async Task OnAnInstallAVisitorUsedALoginGivesTheAccountAndALogoutANewVisitor()
        {
            TuneSession account = await _server.Sessions.SignUp(_server.RootContext, "gil", "gil@example.com", "pass1234", "elsewhere", null);
            // Refreshing first gives the fresh install a visitor, so the login moves it from a
            // visitor to the account.
            await ClientApp.Pump(_tune.RefreshSession().AsTask());
            Assert.Equal(ZUserRole.Virtual, _tune.Me.CurrentUser.Role);

            await ClientApp.Pump(_tune.Login(new LoginArgs { Username = "gil", Password = "pass1234" }).AsTask());
            Assert.Equal(account.User.Id, _tune.Me.StoredSession.UserId);

            await ClientApp.Pump(_tune.Logout().AsTask());
            Assert.Equal(ZUserRole.Virtual, _tune.Me.CurrentUser.Role);
            Assert.NotEqual(account.User.Id, _tune.Me.CurrentUser.Id);
        }

        [Fact]
        public async Task ARefusedLoginLeavesTheVisitorAndGivesTheMessageTheFormShows()
        {
            await _server.Sessions.SignUp(_server.RootContext, "eve", "eve@example.com", "right-one", "elsewhere", null);
            await ClientApp.Pump(_tune.RefreshSession().AsTask());
            // Kept to show that the refused login leaves the visitor's access token in place.
            StoredSession visitor = _tune.Me.StoredSession;

            var e = await Assert.ThrowsAsync<GraphException>(() => ClientApp.Pump(_tune.Login(new LoginArgs { Username = "eve", Password = "wrong-one" }).AsTask()));

            Assert.Equal(SessionBook.WrongCredentials, e.Message);
            Assert.Equal(visitor.AccessToken, _tune.Me.StoredSession.AccessToken);
            Assert.Equal(ZUserRole.Virtual, _tune.Me.CurrentUser.Role);
            Assert.False(_tune.Me.LastLogin?.IsLoggedIn ?? false);
        }

        [Fact]
        public async Task AnExpiredAccessTokenIsRenewedByItsRefreshTokenBeforeTheNextRequest()
        {
            // 0.05 minutes is 3 seconds, so the access token expires during the test.
            using var shortLived = new StandInServer(new ServerSettings { Port = 0, AccessTokenMinutes = 0.05 }, new TuneTypeMap());
            shortLived.Start();
            TuneUnity tune = ClientApp.Start(_server, shortLived.Origin);
            await ClientApp.Pump(tune.Signup(new SignUpArgs { Username = "finn", Email = "finn@example.com", Password = "pass1234" }).AsTask());
            StoredSession before = tune.Me.StoredSession;
            var deadline = DateTime.UtcNow.AddSeconds(20);
            // Polls every 50 ms, for at most 20 s, until the server no longer knows the old access
            // token.
            while (shortLived.Sessions.FindByAccessToken(before.AccessToken) != null && DateTime.UtcNow < deadline)
            {
                await Task.Delay(50);
            }

            // The refresh renews the session through the refresh token: both tokens change and the
            // user stays the same.
            await ClientApp.Pump(tune.RefreshSession().AsTask());

            StoredSession after = tune.Me.StoredSession;
            Assert.Equal(before.UserId, after.UserId);
            Assert.NotEqual(before.AccessToken, after.AccessToken);
            Assert.NotEqual(before.RefreshToken, after.RefreshToken);
            Assert.Equal("finn", tune.Me.CurrentUser.Username);
            Assert.Equal(ZUserRole.Unconfirmed, after.UserRole);
        }

        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// The link from the latest mail sent to the address. Last throws if no mail was sent to
        /// it.
        /// </summary>
        private string MailedLink(string to) => _server.Sessions.Outbox.Last(m => m.To == to).Link;

        [Fact]
        public async Task TheMailedLinkConfirmsTheAccountAndTheSessionIsThenConfirmed()
        {
            await ClientApp.Pump(_tune.Signup(new SignUpArgs { Username = "hana", Email = "hana@example.com", Password = "pass1234" }).AsTask());
            Assert.Equal(ZUserRole.Unconfirmed, _tune.Me.CurrentUser.Role);

            (await Http.GetAsync(MailedLink("hana@example.com"))).EnsureSuccessStatusCode();
            await ClientApp.Pump(_tune.RefreshSession().AsTask());

            Assert.Equal(ZUserRole.User, _tune.Me.CurrentUser.Role);
        }

        [Fact]
        public async Task AResetByUserNameSetsTheMailedLinksPasswordForTheNextLogin()
        {
            await _server.Sessions.SignUp(_server.RootContext, "iris", "iris@example.com", "old-pass", "elsewhere", null);

            // UserId is given the user name here, which starts a reset mailed to that account.
            await ClientApp.Pump(_tune.BeginRequest<AuthMutation>().UserChangePassword(new ChangePasswordArgs { UserId = "iris" }).Execute().AsTask());
            Uri link = new Uri(MailedLink("iris@example.com"));
            // The reset form is posted to the link's path with the user and code from its query
            // and the new password.
            System.Collections.Specialized.NameValueCollection mailed = System.Web.HttpUtility.ParseQueryString(link.Query);
            (await Http.PostAsync(link.GetLeftPart(UriPartial.Path), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["user"] = mailed["user"], ["code"] = mailed["code"], ["password"] = "new-pass",
            }))).EnsureSuccessStatusCode();

            // The old password is refused after the reset.
            await Assert.ThrowsAsync<GraphException>(() => ClientApp.Pump(_tune.Login(new LoginArgs { Username = "iris", Password = "old-pass" }).AsTask()));
            await ClientApp.Pump(_tune.Login(new LoginArgs { Username = "iris", Password = "new-pass" }).AsTask());
            Assert.Equal("iris", _tune.Me.CurrentUser.Username);
        }

        [Fact]
        public async Task AnAdministratorsLoginGetsTheAdminRouteAndAVisitorIsSentHome()
        {
            var settings = new ServerSettings { Port = 0 };
            settings.Administrators.Add(new SignUpArgs { Username = "root", Email = "root@example.com", Password = "root-pass" });
            using var withAdmin = new StandInServer(settings, new TuneTypeMap());
            withAdmin.Start();
            TuneUnity tune = ClientApp.Start(_server, withAdmin.Origin);
            // Route asks the server whether the session may edit pages and resolves the admin
            // route from the answer.
            Task<string> Route() => TuneEditorAccess.ResolveAdminRouteAsync("admin/mascot", tune.Me.Prefs.Session,
                async () => await tune.BeginRequest<WebPageQuery>().WebPageEditorAccess().Execute(), () => true);

            await ClientApp.Pump(tune.RefreshSession().AsTask());
            // A visitor is sent to "/".
            Assert.Equal("/", await ClientApp.Pump(Route()));

            await ClientApp.Pump(tune.Login(new LoginArgs { Username = "root", Password = "root-pass" }).AsTask());
            Assert.Equal("admin/mascot", await ClientApp.Pump(Route()));
        }
    }
}
