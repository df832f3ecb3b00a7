using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The remote-control perform action of the started program: the scripted grading pass plays
    /// into a live attempt, so outside one it is refused with the reason.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class PerformTests
    {
        [Fact]
        public async Task PerformOutsideAPlayedAttemptIsRefusedWithTheReason()
        {
            int port = StartTests.FreePort();
            var data = Directory.CreateTempSubdirectory("perform-test-").FullName;
            using var server = StartTests.Run(StartTests.Built("stubs/Server", "Server.dll"));
            await StartTests.ServerAnswers();
            using var program = StartTests.Run(StartTests.Built("example", "Example.dll"),
                "-remoteControlPort", port.ToString(), "-remoteControlToken", ScreenTests.Token, "-remoteControlEnvironment", "production",
                "-remoteControlStateDirectory", Path.Combine(data, "state"), "-dataFolder", data);
            try
            {
                using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(30) };
                await ScreenTests.Shown(http, "Home", shown => shown.Length > 0);

                Assert.Equal("[REMOTE] rejected remote-control/perform: no attempt is being graded",
                    await ScreenTests.Send(http, "remote-control/perform"));
            }
            finally
            {
                if (!program.HasExited) program.Kill(true);
                if (!server.HasExited) server.Kill(true);
                Directory.Delete(data, true);
            }
        }
    }
}
