/*
 * Holds the helpers the start tests share for driving a started program over its remote-control
 * HTTP link, plus tests of the lessons, sheet-music and score-playing screens. Send makes one
 * authorized GET and returns the reply text. Shown and Until call Send repeatedly until a
 * condition holds or a deadline passes. LogIn chains these calls: it opens the login page, posts
 * the credentials as a zero-separated frame, then waits for the account welcome. Every request
 * these helpers make carries Token as a bearer token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The started program opens its screens by route, each showing its own elements.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class ScreenTests
    {
        internal const string Token = "screen-test-token-0123456789abcdefghijklmnop";

        /// <summary>
        /// Builds a new request each time so the Authorization header is set per request rather
        /// than on the shared client. The status code is ignored and only the body is returned, so
        /// a refusal shows up as its body text.
        /// </summary>
        internal static async Task<string> Send(HttpClient http, string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
            return await (await http.SendAsync(request)).Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The (name, text) pairs the tree report shows for one document, once it shows one matching the wait;
        /// with named, every named element that is not hidden as well.
        /// </summary>
        internal static async Task<(string Name, string Text)[]> Shown(HttpClient http, string doc, Func<(string Name, string Text)[], bool> wait, bool named = false)
        {
            // Starts empty, so a caller gets an empty array if no report parses before the
            // deadline.
            var shown = Array.Empty<(string, string)>();
            // Two minutes in all; each round ends with a 500 ms pause, so there are at most about
            // 240 rounds, fewer as request time adds up.
            var deadline = DateTime.UtcNow.AddMinutes(2);
            while (DateTime.UtcNow < deadline)
            {
                // Only HttpRequestException and TaskCanceledException are retried, for example
                // while the program is still starting; a reply that is not the expected JSON
                // throws out of Shown.
                try
                {
                    // The reply is JSON whose tree property is itself a JSON string, so it is
                    // parsed twice; with named, hidden=true is added so hidden elements are
                    // reported with a state to filter on.
                    using var json = JsonDocument.Parse(await Send(http, "remote-control/tree?max=2000&doc=" + doc + (named ? "&hidden=true" : "")));
                    using var tree = JsonDocument.Parse(json.RootElement.GetProperty("tree").GetString());
                    // With named, only elements whose state is visible or clipped are kept;
                    // without it, every reported element is returned.
                    shown = tree.RootElement.GetProperty("elements").EnumerateArray()
                        .Where(e => !named || e.GetProperty("state").GetString() is "visible" or "clipped")
                        .Select(e => (e.GetProperty("name").GetString(), e.GetProperty("text").GetString())).ToArray();
                    // The last parsed report is kept even when the wait fails, so after the
                    // deadline the caller gets the most recent snapshot rather than an error.
                    if (wait(shown)) break;
                }
                catch (Exception e) when (e is HttpRequestException or TaskCanceledException)
                {
                }
                await Task.Delay(500);
            }
            return shown;
        }

        /// <summary>Sends the path until the reply satisfies the wait, or a minute has gone.</summary>
        internal static async Task<string> Until(HttpClient http, string path, Func<string, bool> wait)
        {
            var reply = "";
            var deadline = DateTime.UtcNow.AddMinutes(1);
            // The reply is assigned before the wait is tested, so the returned value is the last
            // one sent, whether it matched or the minute ran out.
            while (DateTime.UtcNow < deadline && !wait(reply = await Send(http, path)))
            {
                await Task.Delay(500);
            }
            return reply;
        }

        /// <summary>Logs in through the login page's launch login, then waits for the account's welcome.</summary>
        internal static async Task LogIn(HttpClient http, string user, string password)
        {
            // Waits for the submit element so the login page is in place before the frame is
            // posted.
            Assert.Equal("[NAV] dispatched auth/login", await Send(http, "auth/login"));
            await Shown(http, "Auth", shown => shown.Any(e => e.Name == "submit"));
            // The body is the user, a zero character and the password in UTF-8, the same frame
            // layout the listener test posts to login-submit.
            var login = await http.SendAsync(new HttpRequestMessage(HttpMethod.Post, "remote-control/login-submit")
            {
                Content = new ByteArrayContent(Encoding.UTF8.GetBytes(user + "\0" + password)),
                Headers = { Authorization = new("Bearer", Token) },
            });
            Assert.Equal("[REMOTE] login-submit submitted", await login.Content.ReadAsStringAsync());
            // The welcome label changes from its stranger text once the account has loaded, which
            // marks the login as complete.
            Assert.Equal("[NAV] dispatched account/me", await Send(http, "account/me"));
            await Shown(http, "Account", shown => shown.Any(e => e.Name == "welcomeLbl" && e.Text != "Welcome, stranger..."));
        }

        [Fact]
        public async Task TheLessonsRouteListsTheSeededLessonsAndTheSheetMusicRouteOpensItsSearch()
        {
            await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched lessons", await Send(http, "lessons"));
                // Waits for at least two selectBtn entries, which are the two seeded lessons
                // asserted below.
                var lessons = await Shown(http, "Lessons", shown => shown.Count(e => e.Name == "selectBtn") >= 2);
                Assert.Contains(("title", "Beginner Piano Lessons"), lessons);
                Assert.Contains(("selectBtn", "First Notes"), lessons);
                Assert.Contains(("selectBtn", "Steady Beat"), lessons);

                Assert.Equal("[NAV] dispatched sheet-music", await Send(http, "sheet-music"));
                var sheetMusic = await Shown(http, "SheetMusic", shown => shown.Any(e => e.Name == "query"));
                Assert.Contains(("title", "Sheet Music"), sheetMusic);
                Assert.Contains(sheetMusic, e => e.Name == "query");
                // Checks that the sheet-music report no longer carries the lessons list's buttons
                // after the route changed.
                Assert.DoesNotContain(sheetMusic, e => e.Name == "selectBtn" && e.Text == "First Notes");
            });
        }

        [Fact]
        public async Task ASeededLessonsStepRouteOpensItsStep()
        {
            await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched lessons/first-notes/find-middle-c", await Send(http, "lessons/first-notes/find-middle-c"));
                var step = await Shown(http, "Lessons", shown => shown.Any(e => e.Name == "breadcrumb-current"));
                Assert.Contains(("breadcrumb-current", "Find Middle C"), step);
                Assert.Contains(("heading", "Middle C"), step);
            });
        }

        [Fact]
        public async Task ASecondScoreOpensPlayAgainOnWhiteAndBlackKeysAndEachIsLeftByItsExitButtonForItsPage()
        {
            // Each round records the play screen's report, the exit reply, and the SheetMusic page
            // report shown after leaving.
            var played = new List<((string Name, string Text)[] Play, string Exit, (string Name, string Text)[] Page)>();
            // Overwritten in each round, so only the result from the last score is asserted.
            var keys = false;
            await StartedProgram.Run(Array.Empty<string>(), async program =>
            {
                foreach (var score in new[] { "sheet-music/traditional/twinkle-twinkle", "sheet-music/ludwig-van-beethoven/ode-to-joy" })
                {
                    Assert.Equal("[NAV] dispatched " + score, await Send(program.Http, score));
                    // Waits for the virtualBtn popup, then retries pressing C5 until the reply
                    // ends with "pressed C5".
                    await Shown(program.Http, "Popups", shown => shown.Any(e => e.Name == "virtualBtn"));
                    await Until(program.Http, "remote-control/press?key=C5", r => r.EndsWith("pressed C5"));
                    var play = await Shown(program.Http, "InfiniteScroll", shown => shown.Any(e => e.Name == "bpm" && e.Text != null));
                    keys = await Audio.AudioCaptureTests.Logged(program.PlayerLog, "[KEYS] complete");
                    // Retried until the reply is no longer a rejection; the whole reply is then
                    // recorded and compared exactly below.
                    var exit = await Until(program.Http, "remote-control/press?button=exitButton", r => !r.Contains("rejected"));
                    played.Add((play, exit, await Shown(program.Http, "SheetMusic", shown => shown.Any(e => e.Name == "title"))));
                }
            });

            Assert.True(keys, "the keys were not drawn white and black");
            Assert.All(played, opening =>
            {
                Assert.Contains(("title", "Melody"), opening.Play);
                Assert.Equal("[REMOTE] press button=exitButton → submitted visible button exitButton", opening.Exit);
            });
            // The page titles, in order, show that each exit returned to its own score's page.
            Assert.Equal(new[] { "Twinkle, Twinkle, Little Star", "Ode to Joy" }, played.Select(p => p.Page.First(e => e.Name == "title").Text));
        }
    }
}
