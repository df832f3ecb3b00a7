/*
 * Checks RemoteControlListener on its own, without starting the program: it starts the listener on
 * a free loopback port with launch arguments that carry a token, then sends HTTP requests to it. A
 * request without the token, or with a wrong one, is answered 401 and never reaches the link
 * callback. A request with the token is handed to that callback as Scheme plus its path and query,
 * and the callback's string becomes the reply body. A posted login-submit body goes to the second
 * callback with its bytes and count, and not to the link callback.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading.Tasks;
using Veldetro.Core.Sitemap;
using Xunit;

namespace Program.Tests.Start
{
    public class RemoteControlListenerTests
    {
        /// <summary>
        /// The same value goes into the launch arguments and the Authorization header, and the
        /// wrong-token case below is derived from it.
        /// </summary>
        private const string Token = "abcdefghijklmnopqrstuvwxyz012345-_";

        /// <summary>
        /// Binds to port 0 so the OS picks an unused loopback port, reads the number back, then
        /// stops the probe so the port is free for the listener to bind.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The flag and value pairs passed to RemoteControlListener.Start: port, token and
        /// environment.
        /// </summary>
        private static string[] Launch(int port) =>
            new[] { "-remoteControlPort", port.ToString(), "-remoteControlToken", Token, "-remoteControlEnvironment", "production" };

        [Fact]
        public async Task RequestsWithTheTokenReachTheAppAsLinksAndOthersAreRefused()
        {
            int port = FreePort();
            string received = null;
            // The link callback records the URL it was given and returns a fixed answer; the login
            // handler is null because no login frame is sent here.
            using var listener = RemoteControlListener.Start(Launch(port), url =>
            {
                received = url;
                return Task.FromResult("[REMOTE] tree max=5 → 3 element(s)");
            }, null);
            using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };

            // No Authorization header is set yet, so the request is refused with 401 and received
            // stays null, which shows the callback was not invoked.
            var refused = await http.GetAsync("remote-control/tree?max=5");
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            Assert.Null(received);

            // Dropping the first character and appending x keeps the length at 34 characters, so a
            // token of the right length but different content must still be refused.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token.Substring(1) + "x");
            Assert.Equal(HttpStatusCode.Unauthorized, (await http.GetAsync("remote-control/tree?max=5")).StatusCode);
            Assert.Null(received);

            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);
            var answered = await http.GetAsync("remote-control/tree?max=5");
            Assert.Equal(HttpStatusCode.OK, answered.StatusCode);
            Assert.Equal("[REMOTE] tree max=5 → 3 element(s)", await answered.Content.ReadAsStringAsync());
            // The callback sees the request's path and query prefixed with Scheme, which is the
            // request turned into a link.
            Assert.Equal(RemoteControlListener.Scheme + "remote-control/tree?max=5", received);
        }

        [Fact]
        public async Task ALoginFrameGoesToTheLoginHandlerOnly()
        {
            int port = FreePort();
            string link = null;
            SmokeLoginCredentials parsed = null;
            // Assigning link inside the callback lets the test check that the login post never
            // took the link path.
            using var listener = RemoteControlListener.Start(Launch(port), url => Task.FromResult(link = url),
                (frame, count) =>
                {
                    parsed = SmokeLoginCredentials.Parse(frame, count);
                    return Task.FromResult(parsed is null ? "[REMOTE] rejected login-submit" : "[REMOTE] login-submit submitted");
                });
            using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/") };
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);

            // The body is a name and a password split by one zero byte, 'a','l',0,'p','w'; Parse
            // yields ("al", "pw"), so the handler answers submitted.
            var reply = await http.PostAsync("remote-control/login-submit", new ByteArrayContent(new byte[] { (byte)'a', (byte)'l', 0, (byte)'p', (byte)'w' }));
            Assert.Equal("[REMOTE] login-submit submitted", await reply.Content.ReadAsStringAsync());
            Assert.Equal(("al", "pw"), (parsed.Username, parsed.Password));
            Assert.Null(link);

            // Two zero bytes split the body into three parts, a, b and c; the reply shows that
            // Parse returned null for this frame, so the handler answered rejected.
            reply = await http.PostAsync("remote-control/login-submit", new ByteArrayContent(new byte[] { (byte)'a', 0, (byte)'b', 0, (byte)'c' }));
            Assert.Equal("[REMOTE] rejected login-submit", await reply.Content.ReadAsStringAsync());
        }
    }
}
