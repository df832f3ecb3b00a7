/*
 * Starts the built server project and the built example program as separate dotnet processes. It
 * then checks over the program's remote-control port that a tree request carrying the token
 * reports the Home document and not Splash, and that a request without the token gets 401. Repo
 * and Built locate the build output starting from the test's own base directory. Run starts a
 * process and keeps its standard error in Errors, so Running can fail with that output once a
 * process exits. ServerAnswers polls the address from the settings file before the program starts,
 * and the finally block kills both processes and deletes the temporary data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The program started as the README starts it: the server stand-in, then the example's scene
    /// with a remote-control launch on a free port.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class StartTests
    {
        private const string Token = "start-test-token-0123456789abcdefghijklmnop";

        /// <summary>
        /// Keyed weakly by Process, so each started process's captured standard error lives only as
        /// long as its Process object; Running reads it once a process has exited.
        /// </summary>
        private static readonly ConditionalWeakTable<Process, StringBuilder> Errors = new ConditionalWeakTable<Process, StringBuilder>();

        /// <summary>
        /// Walks up from the test's base directory to the first folder holding Program.sln, and
        /// throws if the root is reached first.
        /// </summary>
        private static string Repo()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Program.sln"))) dir = dir.Parent;
            return dir?.FullName ?? throw new InvalidOperationException("Program.sln not found above the tests");
        }

        internal static string Built(string project, string assembly)
        {
            // The name of the base directory's parent is taken as the build configuration. For
            // example, a base of bin/Debug/<framework>/ gives Debug, so the projects must be built
            // under the same configuration as the tests.
            var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
            return Path.Combine(Repo(), project, "bin", configuration, "net10.0", assembly);
        }

        /// <summary>
        /// The same port-0 probe as in the listener tests: the OS picks the port, which is released
        /// before the program is told to use it.
        /// </summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        internal static Process Run(string dll, params string[] args)
        {
            // Both streams are redirected. Standard output is drained by an empty handler so the
            // child does not stall on a full pipe, and standard error is collected.
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            // Each argument is a separate ArgumentList entry, so values with spaces pass intact;
            // entry 1 is the dll path, which Running prints.
            info.ArgumentList.Add("exec");
            info.ArgumentList.Add(dll);
            foreach (var arg in args) info.ArgumentList.Add(arg);
            var process = Process.Start(info)!;
            process.OutputDataReceived += (_, _) => { };
            // The builder exists before reading begins, so no early error line is lost.
            var errors = Errors.GetOrCreateValue(process);
            process.ErrorDataReceived += (_, e) => errors.AppendLine(e.Data);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>The server address the program's settings name.</summary>
        internal static string ServerUrl()
        {
            // Read again on each call; the settings file's url property is the base address used
            // by the health check here and by UploadTests for its server port.
            using var settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(Repo(), "src", "Resources", "appsettings.game.json")));
            return settings.RootElement.GetProperty("url").GetString();
        }

        /// <summary>Fails at once when a started process has exited, with what it wrote to its standard error.</summary>
        internal static void Running(params Process[] processes)
        {
            // Null entries are skipped, so ServerAnswers can call this without a process.
            foreach (Process process in processes.Where(p => p != null && p.HasExited))
            {
                // Waiting without a timeout after HasExited lets the redirected error stream
                // finish before it is printed.
                process.WaitForExit();
                Assert.Fail($"{process.StartInfo.ArgumentList[1]} exited ({process.ExitCode}): {Errors.GetOrCreateValue(process)}");
            }
        }

        /// <summary>Waits until the server stand-in answers at the address the program's settings name, while the started server runs.</summary>
        internal static async Task ServerAnswers(Process server = null)
        {
            // A five-second timeout per request keeps one hung attempt from using up the
            // one-minute deadline.
            using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
            var deadline = DateTime.UtcNow.AddMinutes(1);
            while (DateTime.UtcNow < deadline)
            {
                // Checked each round, so a crashed server fails with its error output instead of
                // waiting out the minute.
                Running(server);
                try
                {
                    // Any success status on /appsettings counts as answering; other statuses retry
                    // after 250 ms.
                    if ((await http.GetAsync(ServerUrl() + "/appsettings")).IsSuccessStatusCode) return;
                }
                catch (Exception e) when (e is HttpRequestException or TaskCanceledException)
                {
                }
                await Task.Delay(250);
            }
            Assert.Fail($"The server stand-in did not answer at {ServerUrl()} in a minute");
        }

        [Fact]
        public async Task TheStartedProgramAnswersATreeOfItsStartPageAndRefusesRequestsWithoutTheToken()
        {
            int port = FreePort();
            // A new temporary folder keeps each run's data and remote-control state apart; it is
            // deleted in finally.
            var data = Directory.CreateTempSubdirectory("start-test-").FullName;
            using var server = Run(Built("stubs/Server", "Server.dll"));
            // The program is started only after the server answers, so a server that never comes
            // up fails here with its own message.
            await ServerAnswers(server);
            using var program = Run(Built("example", "Example.dll"),
                "-remoteControlPort", port.ToString(), "-remoteControlToken", Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(data, "state"), "-dataFolder", data);
            try
            {
                using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
                JsonElement tree = default;
                string answer = null;
                var deadline = DateTime.UtcNow.AddMinutes(2);
                // Polls every 500 ms for two minutes until an element of the Home document is
                // reported; Running fails at once if either process has exited.
                while (DateTime.UtcNow < deadline)
                {
                    Running(program, server);
                    // Only HttpRequestException is retried, for example while the port is not yet
                    // open; a 30-second client timeout throws TaskCanceledException out of the
                    // loop, and finally still runs.
                    try
                    {
                        var request = new HttpRequestMessage(HttpMethod.Get, "remote-control/tree?max=2000");
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
                        var reply = await http.SendAsync(request);
                        using var json = JsonDocument.Parse(await reply.Content.ReadAsStringAsync());
                        answer = json.RootElement.GetProperty("answer").GetString();
                        // Clone copies the root so that tree stays usable after the loop,
                        // independent of the documents it was parsed from.
                        tree = JsonDocument.Parse(json.RootElement.GetProperty("tree").GetString()).RootElement.Clone();
                        if (tree.GetProperty("elements").EnumerateArray().Any(e => e.GetProperty("doc").GetString() == "Home")) break;
                    }
                    catch (HttpRequestException)
                    {
                    }
                    await Task.Delay(500);
                }

                // If the deadline passed, answer and tree hold the last reply, or null and default
                // if no reply arrived, and these assertions fail or throw.
                Assert.StartsWith("[REMOTE] tree", answer);
                Assert.Contains(tree.GetProperty("elements").EnumerateArray(), e => e.GetProperty("doc").GetString() == "Home");
                // No Splash element may remain in the same report that shows Home.
                Assert.DoesNotContain(tree.GetProperty("elements").EnumerateArray(), e => e.GetProperty("doc").GetString() == "Splash");

                // The client has no default Authorization header, so this request carries no
                // token.
                var refused = await http.GetAsync("remote-control/tree?max=5");
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            }
            finally
            {
                // Kill(true) also ends child processes, and waiting for exit comes before the data
                // folder is deleted.
                if (!program.HasExited) { program.Kill(true); program.WaitForExit(); }
                if (!server.HasExited) { server.Kill(true); server.WaitForExit(); }
                Directory.Delete(data, true);
            }
        }
    }
}
