/*
 * Runs the API tests against one StandInServer that all of them share. SeededServer builds the
 * server, seeds it from TuneLib.DataSeeds and starts it before the first test, then disposes it
 * after the last. Each test builds a client context with Client. That context's IServerConnection
 * is a GraphServerConnection over a FormConnection, which posts each operation as a multipart form
 * to the server's Gql address. The form carries the install's client id header and, when given, a
 * bearer token. Tests check the parsed answers, or the GraphException a refused operation raises.
 * Every test uses its own install ids and usernames on the shared server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using Veldetro.Core;
using Veldetro.Core.Auth;
using Veldetro.Core.Lessons;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Args;
using Veldetro.Core.Types;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Seed;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Server
{
    /// <summary>The stand-in on a free loopback port, seeded once by the program's own seeds.</summary>
    public class SeededServer : IDisposable
    {
        public StandInServer Server { get; }

        public SeededServer()
        {
            // Port 0 lets the system pick any free port, so clients must take the address from
            // server.App.Gql rather than from a fixed number.
            Server = new StandInServer(new ServerSettings { Port = 0 }, new TuneTypeMap());
            // The constructor cannot await, so it blocks until seeding ends; seeding before Start
            // means the first request already finds the seeded rows.
            Server.Seed(TuneLib.DataSeeds).GetAwaiter().GetResult();
            Server.Start();
        }

        public void Dispose() => Server.Dispose();
    }

    /// <summary>The program's seeds are shared statics: the seeded server's tests run apart from the rest.</summary>
    [CollectionDefinition(nameof(SeededServer), DisableParallelization = true)]
    public class SeededServerCollection : ICollectionFixture<SeededServer>
    {
    }

    /// <summary>
    /// xUnit creates one SeededServer for the whole collection and passes that same instance to
    /// each test class's constructor.
    /// </summary>
    [Collection(nameof(SeededServer))]
    public class ServerTests
    {
        /// <summary>Posts an operation as the client's transport does: a form with its operations and map parts.</summary>
        internal class FormConnection : IHttpConnection
        {
            /// <summary>
            /// A single static HttpClient serves every FormConnection in every test, rather than a
            /// new client per request.
            /// </summary>
            private static readonly HttpClient Http = new HttpClient();
            private readonly string _gql;
            private readonly string _clientId;
            private readonly string _token;

            public FormConnection(string gql, string clientId, string token)
            {
                _gql = gql;
                _clientId = clientId;
                _token = token;
            }

            /// <summary>
            /// Yields exactly one response per request.
            /// </summary>
            public async IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(OperationRequest request)
            {
                // The boundary gets a fresh Guid in "N" form (32 hex digits, no dashes), so it is
                // unique for each request.
                using var form = new MultipartFormDataContent("----test" + Guid.NewGuid().ToString("N"));
                form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(request.ToGraphRequest().Item1.ToPayload())), "operations");
                // An empty "map" part means no files are attached, but the part is still sent, as
                // the form layout expects.
                form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("{}")), "map");
                using var message = new HttpRequestMessage(HttpMethod.Post, _gql) { Content = form };
                // The server tells installs apart by this header;
                // AnInstallWithoutSessionIsAVisitorOfItsOwn relies on equal ids giving the same
                // visitor.
                message.Headers.Add(StandInServer.ClientIdHeader, _clientId);
                // A null token sends no Authorization header, so the request runs as the install's
                // visitor.
                if (_token != null)
                {
                    message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
                }
                using HttpResponseMessage answer = await Http.SendAsync(message);
                // The body is parsed whatever the status code, so server errors reach the client
                // only through the JSON; a body that is not JSON makes JsonDocument.Parse throw
                // here.
                yield return new Response<JsonDocument>(JsonDocument.Parse(await answer.Content.ReadAsStringAsync()), null);
            }
        }

        private readonly StandInServer _server;

        public ServerTests(SeededServer seeded)
        {
            _server = seeded.Server;
        }

        private IZContext Client(string clientId, string token = null) => Client(_server, clientId, token);

        /// <summary>A context whose requests go to the server as an install's (or a session's) client.</summary>
        internal static IZContext Client(StandInServer server, string clientId, string token = null)
        {
            // The variable is declared first so the connection factory can capture it. The factory
            // runs only when IServerConnection is resolved, which is after the assignment below,
            // so it sees the built context.
            IZContext context = null;
            context = new ZContext(new ServiceCollection()
                .AddSingleton<IZTypeMap>(server.TypeMap)
                .AddSingleton<ZApp>(server.App)
                .AddSingleton<IServerConnection>(_ => new GraphServerConnection(context, new FormConnection(server.App.Gql, clientId, token)))
                .BuildServiceProvider(), null);
            return context;
        }

        [Fact]
        public async Task AnInstallWithoutSessionIsAVisitorOfItsOwn()
        {
            // Execute("Me") on two clients with the same install id must give the same virtual
            // user, and a third id a different one.
            TuneSession first = await Client("install-a").BeginRequest<AuthQuery>().CurrentSession().Execute("Me");
            TuneSession again = await Client("install-a").BeginRequest<AuthQuery>().CurrentSession().Execute("Me");
            TuneSession other = await Client("install-b").BeginRequest<AuthQuery>().CurrentSession().Execute("Me");

            Assert.Equal(ZUserRole.Virtual, first.User.Role);
            // Even a visitor without a session receives a non-empty token.
            Assert.False(string.IsNullOrEmpty(first.Token));
            Assert.Equal(first.User.Id, again.User.Id);
            Assert.NotEqual(first.User.Id, other.User.Id);
        }

        [Fact]
        public async Task TheLessonListIsTheLessonSeedsFromTheLessonPages()
        {
            List<Lesson> lessons = await Client("install-l").BeginRequest<LessonQuery>().GetLessons().Execute();

            // The server's order is not fixed, so the ids are sorted before being compared with
            // the already sorted expected pair.
            Assert.Equal(new[] { "first-notes", "steady-beat" }, lessons.Select(l => l.Id).OrderBy(id => id));
            Assert.Equal("First Notes", lessons.Single(l => l.Id == "first-notes").Title);
        }

        [Fact]
        public async Task ALessonAndTheMusicItPlaysAnswerTheRowsTheLessonsSeedLinksThemBy()
        {
            // Links the seeded score and lesson pages both ways through the root context, each
            // side under its own heading. The link is saved before any client reads it through the
            // server.
            WebPageContentStub music = TuneLib.WebPageSeed.FindPage("sheet-music/traditional/twinkle-twinkle");
            await music.SetBothRelated(_server.RootContext, "Used in These Lessons...", "Music in This Lesson...", TuneLib.WebPageSeed.FindPage("lessons/steady-beat"));
            await _server.RootContext.Data.SaveAsync();

            WebPageContent lesson = await Client("install-w").BeginRequest<WebPageQuery>().GetWebPage("lessons/steady-beat").Execute();
            WebPageContent score = await Client("install-w").BeginRequest<WebPageQuery>().GetWebPage("sheet-music/traditional/twinkle-twinkle").Execute();

            // Assert.Single also requires that each page has exactly one relationship.
            WebPageRelated toMusic = Assert.Single(lesson.Relationships);
            Assert.Equal(("Music in This Lesson...", "sheet-music/traditional/twinkle-twinkle"), (toMusic.Heading, toMusic.OtherId));
            WebPageRelated toLesson = Assert.Single(score.Relationships);
            // The score's side of the link also carries the lesson page's title.
            Assert.Equal(("Used in These Lessons...", "lessons/steady-beat", "Steady Beat"), (toLesson.Heading, toLesson.OtherId, toLesson.Title));
        }

        [Fact]
        public async Task ASheetMusicSearchFindsTheSeededScoreByItsTitle()
        {
            // The lowercase query must find the title "Ode to Joy", and no other song.
            List<Song> songs = await Client("install-m").BeginRequest<SongsQuery>().SearchSongs(new SearchSongsArgs { Query = "joy" }).Execute();

            Assert.Equal("Ode to Joy", Assert.Single(songs).Title);
        }

        [Fact]
        public async Task AnAccountSignedUpLogsInWithItsPassword()
        {
            var signUp = new SignUpArgs { Username = "ann", Email = "ann@example.com", Password = "s3cret" };
            TuneSession signedUp = await Client("install-s").BeginRequest<AuthMutation>().SignUp(signUp).Execute();
            // Logs in from another install with the email in different case as the username. Both
            // sessions must resolve to the signed-up user.
            TuneSession loggedIn = await Client("install-t").BeginRequest<AuthMutation>()
                .Login(new LoginArgs { Username = "ANN@example.com", Password = "s3cret" }).Execute();
            TuneSession current = await Client("install-t", loggedIn.Token).BeginRequest<AuthQuery>().CurrentSession().Execute("Me");

            Assert.Equal(signedUp.User.Id, loggedIn.User.Id);
            // Each session gets its own token, even for the same user.
            Assert.NotEqual(signedUp.Token, loggedIn.Token);
            Assert.Equal("ann", current.User.Username);
            // Until the emailed code is verified, the account stays Unconfirmed; the verification
            // test below moves it to User.
            Assert.Equal(ZUserRole.Unconfirmed, current.User.Role);
        }

        [Fact]
        public async Task AWrongPasswordIsRefusedWithTheMessageTheClientShows()
        {
            await Client("install-r").BeginRequest<AuthMutation>()
                .SignUp(new SignUpArgs { Username = "bob", Email = "bob@example.com", Password = "right" }).Execute();

            // AsTask turns the result of Execute into the Task that Assert.ThrowsAsync awaits.
            var e = await Assert.ThrowsAsync<GraphException>(() => Client("install-r").BeginRequest<AuthMutation>()
                .Login(new LoginArgs { Username = "bob", Password = "wrong" }).Execute().AsTask());

            // The server's message must equal SessionBook.WrongCredentials exactly, and the
            // extensions name the exception type.
            Assert.Equal(SessionBook.WrongCredentials, e.Errors[0].Message);
            Assert.Equal("ParameterZException", e.Errors[0].Extensions.Exception);
            // A wrong password is not an identity rejection, unlike the unknown token in
            // AnUnknownTokenIsRefusedAsAnIdentityRejection.
            Assert.False(GraphErrors.IsIdentityRejection(e));
        }

        [Fact]
        public async Task TheEmailedCodeConfirmsTheAccountAndAWrongOneIsRefusedAsTheConfirmPageReadsIt()
        {
            TuneSession signedUp = await Client("install-c").BeginRequest<AuthMutation>()
                .SignUp(new SignUpArgs { Username = "cem", Email = "cem@example.com", Password = "pw" }).Execute();
            IZContext client = Client("install-c", signedUp.Token);
            // Takes the newest code the server recorded in its outbox for this user.
            string code = _server.Sessions.Outbox.Last(m => m.UserId == signedUp.User.Id).Code;

            var e = await Assert.ThrowsAsync<GraphException>(() => client.BeginRequest<AuthMutation>()
                .UserVerify(new VerifyUserCodeArgs { UserId = signedUp.User.Id, Code = code == "000000" ? "111111" : "000000" }).Execute().AsTask());
            // The real code still succeeds after the refused one.
            await client.BeginRequest<AuthMutation>().UserVerify(new VerifyUserCodeArgs { UserId = signedUp.User.Id, Code = code }).Execute();
            TuneSession confirmed = await client.BeginRequest<AuthQuery>().CurrentSession().Execute("Me");

            // The server's message, mapped through VerificationRefusal.MessageFor, must read as
            // the invalid-code message.
            Assert.Equal(VerificationRefusal.InvalidCodeMessage, VerificationRefusal.MessageFor(e.Errors[0].Message));
            Assert.Equal(ZUserRole.User, confirmed.User.Role);
        }

        [Fact]
        public async Task AnUnknownTokenIsRefusedAsAnIdentityRejection()
        {
            var e = await Assert.ThrowsAsync<GraphException>(() => Client("install-d", "no-such-token").BeginRequest<AuthQuery>().CurrentSession().Execute("Me").AsTask());

            Assert.True(GraphErrors.IsIdentityRejection(e));
        }
    }
}
