using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Utils.Http;
using Lib;
using Program.Tests.Server;
using Program.Tests.Start;
using Veldetro.Client;
using Veldetro.Core.Lessons;
using Veldetro.Server;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>
    /// The client's GraphQL connection (UnityHttpConnection on the UnityWebRequest stand-in) through
    /// a front that answers the operation under test 503 once and passes the rest on to the server
    /// stand-in.
    /// </summary>
    [Collection(nameof(SeededServer))]
    public class ConnectionTests : IDisposable
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly HttpListener _front = new HttpListener();
        private readonly string _server;
        private readonly TuneUnity _tune;
        private string _operation;
        /// <summary>
        /// Counts only requests that name _operation, because the &amp;&amp; stops before the
        /// increment for any other body.
        /// </summary>
        private int _hits;

        public ConnectionTests(SeededServer seeded)
        {
            _server = seeded.Server.Origin;
            string origin = "http://127.0.0.1:" + StartTests.FreePort();
            _front.Prefixes.Add(origin + "/");
            _front.Start();
            // Serve runs in the background for the test's whole life.
            Task.Run(Serve);
            _tune = ClientApp.Start(seeded.Server, origin);
        }

        private async Task Serve()
        {
            while (_front.IsListening)
            {
                HttpListenerContext c;
                try
                {
                    c = await _front.GetContextAsync();
                }
                catch (Exception)
                {
                    // GetContextAsync throws once Dispose closes the listener, and returning here
                    // ends the loop.
                    return;
                }
                using var body = new MemoryStream();
                await c.Request.InputStream.CopyToAsync(body);
                // The operation is matched by its JSON field text in the body. Only the first
                // matching request gets the 503.
                if (Encoding.UTF8.GetString(body.ToArray()).Contains("\"operationName\":\"" + _operation + "\"") && Interlocked.Increment(ref _hits) == 1)
                {
                    c.Response.StatusCode = 503;
                    c.Response.Close();
                    continue;
                }
                var content = new ByteArrayContent(body.ToArray());
                content.Headers.ContentType = MediaTypeHeaderValue.Parse(c.Request.ContentType);
                // Each request goes on as a POST to the same path on the server.
                var request = new HttpRequestMessage(HttpMethod.Post, _server + c.Request.Url.AbsolutePath) { Content = content };
                foreach (string name in new[] { "Authorization", StandInServer.ClientIdHeader }.Where(n => c.Request.Headers[n] != null))
                {
                    request.Headers.TryAddWithoutValidation(name, c.Request.Headers[name]);
                }
                using HttpResponseMessage answer = await Http.SendAsync(request);
                c.Response.StatusCode = (int)answer.StatusCode;
                await c.Response.OutputStream.WriteAsync(await answer.Content.ReadAsByteArrayAsync());
                c.Response.Close();
            }
        }

        [Fact]
        public async Task AQueryIsSentAgainAfterABusyAnswer()
        {
            _operation = "GetLessons";

            List<Lesson> lessons = await ClientApp.Pump(ZContexts.BeginRequest<LessonQuery>(_tune).GetLessons().Execute().AsTask());

            Assert.Equal(new[] { "first-notes", "steady-beat" }, lessons.Select(l => l.Id).OrderBy(id => id));
            // Two hits: the 503 and the request sent again after it.
            Assert.Equal(2, _hits);
        }

        [Fact]
        public async Task AMutationIsNotSentAgainAndFailsAsTransient()
        {
            _operation = "SetPracticeTargets";

            Exception e = await Assert.ThrowsAnyAsync<Exception>(() => ClientApp.Pump(new AccountCardClient(_tune).SetTargets(30, 5).AsTask()));

            Assert.Equal(1, _hits);
            // The failed mutation is still classed as transient, even though it was not sent
            // again.
            Assert.True(TransferFailure.FromException(e).Transient);
        }

        public void Dispose() => _front.Close();
    }
}
