/*
 * Starts a fresh program per test and drives its perform action through remote control. The
 * helpers open the twinkle score and press C5 to pass the sound check, optionally after setting
 * the account's music display. They then call perform until an attempt reports "playing lead",
 * call it again until the answer says passed or rejected, and read the begin-play prompt once its
 * next-step text shows. Tests compare remote-control answer strings and shown (Name, Text) pairs.
 * They cover a refused perform, scripted and hand-played scores, return home, display choices, the
 * admin route and the G major scale.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The remote-control perform action of the started program: the scripted grading pass plays
    /// GradeMarkCheck's steps on the on-screen keyboard into the live attempt and answers its verdict;
    /// the graded attempt's results and the next step follow in the begin-play prompt.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class PerformTests
    {
        /// <summary>
        /// Both "passed" and "rejected" end the wait, so a refusal is returned rather than retried.
        /// </summary>
        private static Task<string> Verdict(HttpClient http) =>
            ScreenTests.Until(http, "remote-control/perform", r => r.Contains("passed") || r.Contains("rejected"));

        private static async Task OpenTwinkleAndPassTheSoundCheck(HttpClient http)
        {
            Assert.Equal("[NAV] dispatched sheet-music/traditional/twinkle-twinkle", await ScreenTests.Send(http, "sheet-music/traditional/twinkle-twinkle"));
            // Waits for the popup's virtualBtn before the C5 press.
            await ScreenTests.Shown(http, "Popups", shown => shown.Any(e => e.Name == "virtualBtn"));
            await ScreenTests.Until(http, "remote-control/press?key=C5", r => r.EndsWith("pressed C5"));
        }

        /// <summary>The script's start in twinkle, played with the account's music display set to the given one.</summary>
        private static async Task<string> StartedInTheAccountsDisplay(HttpClient http, string display)
        {
            Assert.Equal("[NAV] dispatched account", await ScreenTests.Send(http, "account"));
            // Waits until the answer ends with the chosen display's name.
            await ScreenTests.Until(http, "remote-control/music-display?display=" + display, r => r.EndsWith("Music display " + display));
            await OpenTwinkleAndPassTheSoundCheck(http);
            // The returned "playing lead" answer names the view the script is played into.
            return await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
        }

        /// <summary>The results the prompt shows once their count-up has ended and the next step is on screen.</summary>
        private static async Task<(string Name, string Text)[]> Results(HttpClient http) =>
            await ScreenTests.Shown(http, "BeginPlayPrompt", shown => shown.Any(e => e.Name == "nextText"));

        /// <summary>
        /// With no element of that name, FirstOrDefault gives the default tuple, so this returns
        /// null instead of throwing.
        /// </summary>
        private static string Text((string Name, string Text)[] shown, string name) => shown.FirstOrDefault(e => e.Name == name).Text;

        [Fact]
        public async Task PerformOutsideAPlayedAttemptIsRefusedWithTheReason()
        {
            // No navigation at all: right after startup, perform is refused because nothing is
            // graded.
            Assert.Equal("[REMOTE] rejected remote-control/perform: no attempt is being graded",
                await StartedProgram.Run(http => ScreenTests.Send(http, "remote-control/perform")));
        }

        [Fact]
        public async Task TheScriptPlayedIntoTheAttemptPassesAndOneLongerThanWhatIsLeftFailsThenARightPlayScoresOtherResults()
        {
            var run = await StartedProgram.Run(async http =>
            {
                await OpenTwinkleAndPassTheSoundCheck(http);
                // Each of the three rounds starts an attempt, then waits for its verdict.
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                var first = await Verdict(http);
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                await Verdict(http);
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                var last = await Verdict(http);
                var scripted = await Results(http);
                // Continuing from the prompt starts the next attempt, which is then played by key
                // presses.
                await ScreenTests.Until(http, "remote-control/press?button=continueBtn", r => r.EndsWith("continueBtn"));
                // Fourteen presses, each waiting for its "pressed" answer and then 300 ms before
                // the next.
                foreach (var key in new[] { "C5", "C5", "G5", "G5", "A5", "A5", "G5", "F5", "F5", "E5", "E5", "D5", "D5", "C5" })
                {
                    await ScreenTests.Until(http, "remote-control/press?key=" + key, r => r.EndsWith("pressed " + key));
                    await Task.Delay(300);
                }
                return (first, last, scripted, right: await Results(http));
            });

            // The double space after "perform" is part of the expected answer.
            Assert.Equal("[REMOTE] perform  → passed 6 receipts", run.first);
            // The third scripted run must be refused, since its attempt had ended.
            Assert.Equal("[REMOTE] rejected remote-control/perform: the attempt ended; no receipt for late", run.last);
            foreach (var results in new[] { run.scripted, run.right })
            {
                Assert.Matches("^[0-9]+%$", Text(results, "scoreHeadline"));
                // For example, a percent of "72" must show as the headline "72%".
                Assert.Equal(Text(results, "percent") + "%", Text(results, "scoreHeadline"));
                Assert.Contains(results, e => e.Name == "continueBtn");
            }
            Assert.Equal("Re-Play: Melody", Text(run.scripted, "nextText"));
            // The played attempt must score strictly higher than the scripted one.
            Assert.True(int.Parse(Text(run.right, "percent")) > int.Parse(Text(run.scripted, "percent")));
        }

        [Fact]
        public async Task ReturnHomeAfterACompletedGoalOpensHomeAndNoNewAttemptIsGraded()
        {
            var (results, home, perform) = await StartedProgram.Run(async http =>
            {
                await OpenTwinkleAndPassTheSoundCheck(http);
                // The keys are sent only once the scroll view shows a bpm value.
                await ScreenTests.Shown(http, "InfiniteScroll", shown => shown.Any(e => e.Name == "bpm" && e.Text != null));
                foreach (var key in new[] { "C5", "C5", "G5", "G5", "A5", "A5", "G5", "F5", "F5", "E5", "E5", "D5", "D5", "C5" })
                    await ScreenTests.Until(http, "remote-control/midi?hold=250&key=" + key, r => r.EndsWith("played " + key));
                var results = await Results(http);
                await ScreenTests.Until(http, "remote-control/press?button=returnBtn", r => r.EndsWith("returnBtn"));
                // Tuple parts run left to right, so perform is sent only after Home shows its
                // title.
                return (results, await ScreenTests.Shown(http, "Home", shown => shown.Any(e => e.Name == "title")), await ScreenTests.Send(http, "remote-control/perform"));
            }, true, "-smokeKeyboard");

            // After this completed play the next step reads "Next Up", where the scripted run read
            // "Re-Play".
            Assert.Equal("Next Up: Melody", Text(results, "nextText"));
            Assert.Contains(("title", "Play with Passion"), home);
            Assert.Equal("[REMOTE] rejected remote-control/perform: no attempt is being graded", perform);
        }

        [Fact]
        public async Task EachDisplayOfTheAccountIsTheViewTheScriptIsPlayedInto()
        {
            var run = await StartedProgram.Run(async http =>
            {
                // Both displays are tried in one run, with the sheet attempt's verdict taken
                // before switching to the falling view.
                var sheet = await StartedInTheAccountsDisplay(http, "sheet");
                var verdict = await Verdict(http);
                var falling = await StartedInTheAccountsDisplay(http, "falling");
                // The falling view is also checked by the on-screen keyboard showing an element
                // with text "R G5".
                return (sheet, verdict, falling, keyboard: await ScreenTests.Shown(http, "VirtualKeyboard", shown => shown.Any(e => e.Text == "R G5")));
            });

            Assert.EndsWith("from beat 0 into the sheet view", run.sheet);
            Assert.Equal("[REMOTE] perform  → passed 6 receipts", run.verdict);
            Assert.EndsWith("from beat 0 into the falling view", run.falling);
            Assert.Contains(run.keyboard, e => e.Text == "R G5");
        }

        [Fact]
        public async Task TheAdministratorLeavesAPlayedAttemptByTheAdminRouteForItsPage()
        {
            var admin = await StartedProgram.Run(async http =>
            {
                // The attempt is started after logging in as admin, then the admin route is opened
                // while it plays.
                await ScreenTests.LogIn(http, "admin", "admin-pass");
                await OpenTwinkleAndPassTheSoundCheck(http);
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                Assert.Equal("[NAV] dispatched admin/mascot", await ScreenTests.Send(http, "admin/mascot"));
                return await ScreenTests.Shown(http, "Admin", shown => shown.Any(e => e.Name == "mascot-stop"));
            });

            Assert.Contains(admin, e => e.Name == "mascot-stop");
        }

        [Fact]
        public async Task TheGMajorScaleIsPlayedOnTheKeysItsAttemptNeedsAcrossTheOctave()
        {
            var verdict = await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched exercises/scales", await ScreenTests.Send(http, "exercises/scales"));
                // index=2 picks the third key, and the answer must end with "row 2".
                await ScreenTests.Until(http, "remote-control/choose?control=keyDropdown&index=2", r => r.EndsWith("row 2"));
                // Waits until exactly one selectBtn remains and the G major scale is listed, so
                // the press below hits that exercise.
                await ScreenTests.Shown(http, "Exercises", shown => shown.Count(e => e.Name == "selectBtn") == 1 && shown.Any(e => e.Text == "G Major Scale"));
                await ScreenTests.Until(http, "remote-control/press?button=selectBtn", r => r.EndsWith("selectBtn"));
                await ScreenTests.Shown(http, "Popups", shown => shown.Any(e => e.Name == "virtualBtn"));
                await ScreenTests.Until(http, "remote-control/press?key=G5", r => r.EndsWith("pressed G5"));
                await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead"));
                return await Verdict(http);
            });

            Assert.Equal("[REMOTE] perform  → passed 6 receipts", verdict);
        }

        [Fact]
        public async Task TheDisplayChosenInThePausePanelRedrawsTheAttemptInIt()
        {
            var (chosen, started) = await StartedProgram.Run(async http =>
            {
                await OpenTwinkleAndPassTheSoundCheck(http);
                // Pauses, picks the sheet display in the pause panel, then resumes before perform
                // is called.
                await ScreenTests.Until(http, "remote-control/press?button=pauseButton", r => r.EndsWith("pauseButton"));
                var chosen = await ScreenTests.Until(http, "remote-control/music-display?display=sheet", r => r.EndsWith("Music display sheet"));
                await ScreenTests.Until(http, "remote-control/press?button=playButton", r => r.EndsWith("playButton"));
                return (chosen, await ScreenTests.Until(http, "remote-control/perform", r => r.Contains("playing lead")));
            });

            Assert.Equal("[REMOTE] musicdisplay display=sheet → selected visible Music display sheet", chosen);
            // The attempt started after resuming must play into the sheet view.
            Assert.EndsWith("into the sheet view", started);
        }
    }
}
