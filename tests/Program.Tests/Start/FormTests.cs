/*
 * Drives the built program over its remote-control HTTP port. StartedProgram first starts the
 * built Server.dll, unless told not to, and waits for a server to answer. It then launches
 * Example.dll with a free control port, the token, a temporary data folder and any extra
 * arguments, and waits for the Home screen to show something. Disposal kills both processes and
 * deletes the folder. Its HttpClient checks before each request that neither process has exited.
 * FormTests shares one started program across its tests. ApiFormTests instead builds a login form
 * in memory on the seeded server and presses Enter in it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
using Program.Tests.Client;
using Program.Tests.Server;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>The server stand-in and the program, started once for the form tests or one run.</summary>
    public sealed class StartedProgram : IAsyncLifetime
    {
        /// <summary>
        /// The folder is created when the object is constructed, before InitializeAsync, and
        /// DisposeAsync deletes it with all its contents.
        /// </summary>
        private readonly string _data = Directory.CreateTempSubdirectory("program-test-").FullName;
        private Process _server;
        private Process _program;
        /// <summary>
        /// Appended after the fixed launch arguments.
        /// </summary>
        private string[] _launch = Array.Empty<string>();
        private bool _startServer = true;

        /// <summary>
        /// Set by InitializeAsync; null until then.
        /// </summary>
        public HttpClient Http { get; private set; }

        /// <summary>
        /// Lies inside the folder passed to the program as -dataFolder.
        /// </summary>
        public string PlayerLog => Path.Combine(_data, "Player.log");

        /// <summary>Starts the server stand-in and the program for one run, then stops them.</summary>
        public static Task Run(Func<HttpClient, Task> run) => Run(Array.Empty<string>(), started => run(started.Http));

        public static Task<T> Run<T>(Func<HttpClient, Task<T>> run) => Run(run, true);

        /// <summary>Starts the program with more launch arguments, and the server stand-in unless the caller serves its address.</summary>
        public static async Task<T> Run<T>(Func<HttpClient, Task<T>> run, bool startServer, params string[] launch)
        {
            // Captured and set by the lambda below; stays default if run never returns.
            T result = default;
            await Run(launch, async started => result = await run(started.Http), startServer);
            return result;
        }

        /// <summary>The same with more launch arguments for the program.</summary>
        public static async Task Run(string[] launch, Func<StartedProgram, Task> run, bool startServer = true)
        {
            // Private fields can be set here because the factory is inside the class; the xUnit
            // fixture path keeps the defaults of no launch arguments and startServer true.
            var started = new StartedProgram { _launch = launch, _startServer = startServer };
            // The finally block kills the processes and deletes the folder even when startup or
            // run throws.
            try
            {
                await started.InitializeAsync();
                await run(started);
            }
            finally
            {
                await started.DisposeAsync();
            }
        }

        public async Task InitializeAsync()
        {
            int port = StartTests.FreePort();
            // When the caller serves the address itself, _server stays null but ServerAnswers is
            // still awaited.
            if (_startServer) _server = StartTests.Run(StartTests.Built("stubs/Server", "Server.dll"));
            await StartTests.ServerAnswers(_server);
            _program = StartTests.Run(StartTests.Built("example", "Example.dll"), new[] {
                "-remoteControlPort", port.ToString(), "-remoteControlToken", ScreenTests.Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(_data, "state"), "-dataFolder", _data }.Concat(_launch).ToArray());
            // Requests go to the loopback control port through Watched, with a 30-second timeout
            // each.
            Http = new HttpClient(new Watched(this)) { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
            // Startup counts as done only once Home shows at least one element.
            await ScreenTests.Shown(Http, "Home", shown => shown.Length > 0);
        }

        public Task DisposeAsync()
        {
            // Null-conditional, because InitializeAsync may have failed before Http was set.
            Http?.Dispose();
            foreach (Process process in new[] { _program, _server })
            {
                // Kill(true) ends the whole process tree. Waiting for exit lets each process
                // release the files in the data folder before the folder is deleted.
                if (process != null && !process.HasExited) { process.Kill(true); process.WaitForExit(); }
                process?.Dispose();
            }
            // The recursive delete removes the state directory and the log too.
            Directory.Delete(_data, true);
            return Task.CompletedTask;
        }

        /// <summary>Fails each request at once when the program or the server it started has exited.</summary>
        private sealed class Watched : DelegatingHandler
        {
            private readonly StartedProgram _started;

            /// <summary>
            /// Wraps a fresh HttpClientHandler as the inner handler.
            /// </summary>
            public Watched(StartedProgram started) : base(new HttpClientHandler())
            {
                _started = started;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // A crashed process then shows as a failure here instead of a request that waits
                // out the timeout.
                StartTests.Running(_started._program, _started._server);
                return base.SendAsync(request, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Fields of the started program filled and submitted through remote control: each must be
    /// on screen and the first thing hit at its centre.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class FormTests : IClassFixture<StartedProgram>
    {
        private readonly HttpClient _http;

        public FormTests(StartedProgram program)
        {
            // All tests in this class drive the same program, so each one navigates first instead
            // of assuming the screen another test left.
            _http = program.Http;
        }

        [Fact]
        public async Task ASheetMusicSearchListsTheSeededScoreItFinds()
        {
            Assert.Equal("[NAV] dispatched sheet-music", await ScreenTests.Send(_http, "sheet-music"));
            await ScreenTests.Shown(_http, "SheetMusic", shown => shown.Any(e => e.Name == "query"));

            // Until retries while the answer says "rejected", which covers a field that is not
            // ready yet.
            Assert.Equal("[REMOTE] sheetmusicsearch q=joy → submitted visible sheet-music query through Return",
                await ScreenTests.Until(_http, "remote-control/sheet-music-search?q=joy", r => !r.Contains("rejected")));
            var results = await ScreenTests.Shown(_http, "SheetMusic", shown => shown.Any(e => e.Name == "selectBtn"));
            Assert.Equal("Ode to Joy", Assert.Single(results, e => e.Name == "selectBtn").Text);
        }

        [Fact]
        public async Task SigningUpWithoutAPasswordAsksForOne()
        {
            Assert.Equal("[NAV] dispatched auth/signup", await ScreenTests.Send(_http, "auth/signup"));
            await ScreenTests.Shown(_http, "Auth", shown => shown.Any(e => e.Name == "submit" && e.Text == "Sign up"));

            // Terms are accepted first; the error checked below is then the one for the empty
            // password.
            Assert.StartsWith("[REMOTE] press button=termsAccepted → ", await ScreenTests.Until(_http, "remote-control/press?button=termsAccepted", r => !r.Contains("rejected")));
            Assert.StartsWith("[REMOTE] press button=submit → ", await ScreenTests.Until(_http, "remote-control/press?button=submit", r => !r.Contains("rejected")));
            var signUp = await ScreenTests.Shown(_http, "Auth", shown => shown.Any(e => e.Name == "lblError"));
            // Compared as a (Name, Text) tuple among the shown elements.
            Assert.Contains(("lblError", "Enter a password."), signUp);
        }
    }

    /// <summary>An API form built as the login's is, with its text fields, and driven with the Enter key.</summary>
    [Collection(nameof(SeededServer))]
    public class ApiFormTests
    {
        private readonly IZContext _context;

        public ApiFormTests(SeededServer seeded)
        {
            // The form works against a client context started on the shared seeded server.
            _context = ClientApp.Start(seeded.Server).Context;
        }

        /// <summary>
        /// Counts submissions instead of sending the login to the server.
        /// </summary>
        private sealed class Login : TuneUiController
        {
            public int Submitted;

            public Login(IZContext context, VisualElement root) : base(context, root) { }

            public override UniTask<bool> SubmitForm(ApiFormController apiForm)
            {
                Submitted++;
                return UniTask.FromResult(true);
            }
        }

        [Fact]
        public void EnterInThePasswordFieldSubmitsTheLogin()
        {
            var root = new VisualElement();
            var username = new TextField { name = "username" };
            var password = new TextField { name = "password" };
            root.Add(username);
            root.Add(password);
            root.Add(new Button { name = "submit" });
            var login = new Login(_context, root);
            login.AddApiForm(new ApiFormController(login, username, password));

            // The pooled event goes back to its pool when the using block disposes it.
            using (var enter = KeyDownEvent.GetPooled('\n', KeyCode.Return))
            {
                // Enter is sent both as the '\n' character and as KeyCode.Return, aimed at the
                // password field.
                enter.target = password;
                password.SendEvent(enter);
            }

            // Exactly one submission: Enter handled twice would count 2.
            Assert.Equal(1, login.Submitted);
        }
    }
}
