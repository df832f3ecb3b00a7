using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using Veldetro.Core.Notifications;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Server
{
    public class ServerTests : IDisposable
    {
        /// <summary>Posts an operation as the client's transport does: a form with its operations and map parts.</summary>
        private class FormConnection : IHttpConnection
        {
            private static readonly HttpClient Http = new HttpClient();
            private readonly string _gql;
            private readonly string _clientId;
            private readonly string _token;

            public FormConnection(string gql, string clientId, string token = null)
            {
                _gql = gql;
                _clientId = clientId;
                _token = token;
            }

            public async IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(OperationRequest request)
            {
                using var form = new MultipartFormDataContent("----test" + Guid.NewGuid().ToString("N"));
                form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes(request.ToGraphRequest().Item1.ToPayload())), "operations");
                form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("{}")), "map");
                using var message = new HttpRequestMessage(HttpMethod.Post, _gql) { Content = form };
                message.Headers.Add(StandInServer.ClientIdHeader, _clientId);
                if (_token != null)
                {
                    message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
                }
                using HttpResponseMessage answer = await Http.SendAsync(message);
                yield return new Response<JsonDocument>(JsonDocument.Parse(await answer.Content.ReadAsStringAsync()), null);
            }
        }

        private readonly StandInServer _server;

        public ServerTests()
        {
            _server = new StandInServer(new ServerSettings { Port = 0 }, new PushTypeMap());
            _server.Start();
        }

        public void Dispose() => _server.Dispose();

        private IZContext Client(string clientId, string token = null)
        {
            IZContext context = null;
            context = new ZContext(new ServiceCollection()
                .AddSingleton<IZTypeMap>(new PushTypeMap())
                .AddSingleton<IServerConnection>(_ => new GraphServerConnection(context, new FormConnection(_server.App.Gql, clientId, token)))
                .BuildServiceProvider(), null);
            return context;
        }

        private static BrowserPushRegistration Registration() =>
            new BrowserPushRegistration { Kind = "web", Endpoint = "https://push.invalid/1", P256dh = "key", Auth = "secret" };

        [Fact]
        public async Task AVisitorsSubscriptionIsItsOwn()
        {
            IZContext visitor = Client("install-a");

            BrowserPushStatus subscribed = await visitor.BeginRequest<BrowserPushMutation>().SubscribePush(Registration()).Execute();
            BrowserPushStatus again = await visitor.BeginRequest<BrowserPushQuery>().BrowserPushStatus().Execute();
            BrowserPushStatus other = await Client("install-b").BeginRequest<BrowserPushQuery>().BrowserPushStatus().Execute();

            Assert.True(subscribed.Subscribed);
            Assert.True(again.Subscribed);
            Assert.False(other.Subscribed);
        }

        [Fact]
        public async Task ARefusalComesBackAsTheResolversError()
        {
            var registration = Registration();
            registration.Auth = null;

            var e = await Assert.ThrowsAsync<GraphException>(() => Client("install-c").BeginRequest<BrowserPushMutation>().SubscribePush(registration).Execute().AsTask());

            Assert.Equal("ParameterZException", e.Errors[0].Extensions.Exception);
            Assert.Contains("endpoint and keys", e.Errors[0].Message);
        }

        [Fact]
        public async Task AnUnknownTokenIsRefusedAsAnIdentityRejection()
        {
            var e = await Assert.ThrowsAsync<GraphException>(() => Client("install-d", "no-such-token").BeginRequest<BrowserPushQuery>().BrowserPushStatus().Execute().AsTask());

            Assert.True(GraphErrors.IsIdentityRejection(e));
        }

        [Fact]
        public async Task ACallerWithoutSessionOrInstallIsNotLoggedIn()
        {
            string answer = await _server.Execute("application/json", Encoding.UTF8.GetBytes("{\"query\":\"query { browserPushStatus { subscribed } }\"}"), null, null);

            using JsonDocument doc = JsonDocument.Parse(answer);
            JsonElement error = doc.RootElement.GetProperty("errors")[0];
            Assert.Equal("Not logged in", error.GetProperty("message").GetString());
            Assert.Equal("browserPushStatus", error.GetProperty("path")[0].GetString());
        }

        [Fact]
        public async Task InlineArgumentsAndAskedFieldsAreHonoured()
        {
            const string query = "mutation { subscribePush(registration: {kind: \"web\", endpoint: \"https://push.invalid/2\", p256dh: \"k\", auth: \"a\"}) { __typename } }";

            string answer = await _server.Execute("application/json", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { query })), null, "install-e");

            using JsonDocument doc = JsonDocument.Parse(answer);
            JsonElement status = doc.RootElement.GetProperty("data").GetProperty("subscribePush");
            Assert.False(status.TryGetProperty("subscribed", out _));
            Assert.True(await Client("install-e").BeginRequest<BrowserPushQuery>().BrowserPushStatus().Execute() is { Subscribed: true });
        }
    }
}
