using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The remote-control perform action of the started program: the scripted grading pass plays
    /// GradeMarkCheck's steps on the on-screen keyboard into the live attempt and answers its verdict.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class PerformTests
    {
        private static Task<string> Verdict(HttpClient http) =>
            ScreenTests.Until(http, "remote-control/perform", r => r.Contains("passed") || r.Contains("rejected"));

        [Fact]
        public async Task PerformOutsideAPlayedAttemptIsRefusedWithTheReason()
        {
            Assert.Equal("[REMOTE] rejected remote-control/perform: no attempt is being graded",
                await StartedProgram.Run(http => ScreenTests.Send(http, "remote-control/perform")));
        }

        [Fact]
        public async Task TheScriptPlayedIntoTheAttemptPassesAndOneLongerThanWhatIsLeftFails()
        {
            var verdicts = await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched sheet-music/traditional/twinkle-twinkle", await ScreenTests.Send(http, "sheet-music/traditional/twinkle-twinkle"));
                await ScreenTests.Shown(http, "Popups", shown => shown.Any(e => e.Name == "virtualBtn"));
                await ScreenTests.Until(http, "remote-control/press?key=C5", r => r.EndsWith("pressed C5"));
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                var first = await Verdict(http);
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                await Verdict(http);
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                return (first, last: await Verdict(http));
            });

            Assert.Equal("[REMOTE] perform  → passed 6 receipts", verdicts.first);
            Assert.Equal("[REMOTE] rejected remote-control/perform: the attempt ended; no receipt for late", verdicts.last);
        }
    }
}
