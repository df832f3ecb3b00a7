/*
 * Starts the program and walks every route built from TuneSitemap's pages. Each route is sent over
 * the remote-control link, and the tree report is polled until the expected document shows the
 * expected named element. Shows maps a route to that document and element, and Expected falls back
 * from the exact route to the part's wildcard and then to the bare first part. A second test opens
 * two lesson step routes after the lessons list has loaded and checks each step's breadcrumb
 * title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Utils;
using Veldetro.Core.Sitemap;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The started program opens every route of its sitemap, each on the screen that answers for it.
    /// </summary>
    [Collection(nameof(StartTests))]
    public class RouteTests
    {
        /// <summary>
        /// A minimal ZApp in the Test environment, used only so TuneSitemap can be built and its
        /// pages and paths read.
        /// </summary>
        private sealed class SiteApp : ZApp
        {
            public SiteApp() : base("Test", "site.test", null, ZEnvironment.Test, null)
            {
            }
        }

        /// <summary>
        /// The document a route shows and an element its screen's controller looks up there: the route
        /// itself, else "first part/*" for the deeper routes of a part, else its first part.
        /// </summary>
        private static readonly Dictionary<string, (string Doc, string Name)> Shows = new()
        {
            ["home"] = ("Home", "marketing"),
            ["start"] = ("Onboarding", "onboarding"),
            ["auth"] = ("Auth", "login"),
            ["auth/login"] = ("Auth", "login"),
            ["auth/signup"] = ("Auth", "signup"),
            ["auth/confirm-email"] = ("Auth", "confirm"),
            ["auth/reset-password"] = ("Auth", "reset"),
            ["auth/subscribe"] = ("Auth", "subscribe"),
            ["auth/subscription"] = ("Auth", "subscription"),
            // Resuming follows the saved return link, which a new install keeps empty: home.
            ["auth/resume"] = ("Home", "marketing"),
            ["account"] = ("Account", "userContainer"),
            ["account/me"] = ("Account", "userContainer"),
            ["account/music"] = ("Account", "userContainer"),
            ["account/instruments"] = ("Account", "instrumentsContainer"),
            ["account/speakers"] = ("Account", "speakersContainer"),
            ["account/microphones"] = ("Account", "voiceContainer"),
            ["account/web-cams"] = ("Account", "videoContainer"),
            ["create-music"] = ("CreateMusic", "web"),
            ["exercises"] = ("Exercises", "browseExercises"),
            ["exercises/browse"] = ("Exercises", "browseExercises"),
            ["exercises/note-reading"] = ("Exercises", "sightReading"),
            ["exercises/ear-training"] = ("Exercises", "earTraining"),
            ["exercises/rhythm-training"] = ("Exercises", "rhythmTraining"),
            ["exercises/*"] = ("Exercises", "playExercises"),
            ["lessons"] = ("Lessons", "browseLessons"),
            ["sheet-music"] = ("SheetMusic", "query"),
            ["jam"] = ("Jam", "session"),
            ["install"] = ("Popups", "titleLbl"),
            ["help"] = ("Help", "web"),
            ["about"] = ("About", "web"),
            ["tools"] = ("Tools", "web"),
            ["tools/metronome"] = ("Tools", "metronome"),
            ["tools/chord-finder"] = ("Tools", "chord-finder"),
            ["contact"] = ("Toasts", "msgLbl"),
            ["synthesizers"] = ("Synthesizers", "synths"),
            // The editor check sends a visitor home.
            ["admin"] = ("Home", "marketing"),
        };

        private static (string Doc, string Name) Expected(string route)
        {
            var part = route.Split('/')[0];
            return Shows.TryGetValue(route, out var shows) || Shows.TryGetValue(part + "/*", out shows) ? shows : Shows[part];
        }

        [Fact]
        public async Task EveryRouteOfTheSitemapOpensItsScreen()
        {
            // A ":name" part is a route parameter: the route opens without it. Contact hands back to the page
            // before it a moment later, so it goes last.
            var routes = new TuneSitemap(new SiteApp()).Pages
                .SelectMany(page => page.GetTunnelPaths())
                .Select(path => string.Join("/", path.Split('/').Where(part => !part.StartsWith(':'))))
                .Distinct()
                .OrderBy(route => route == "contact")
                .ToList();

            // All routes are sent in turn within one started program, so each screen is opened
            // from whatever screen the previous route left.
            await StartedProgram.Run(async http =>
            {
                // Failures are gathered instead of asserted one at a time, so a single run reports
                // every route whose element did not show, together with its expected document and
                // name.
                var missing = new List<string>();
                foreach (var route in routes)
                {
                    // The dispatch reply only confirms that the route was accepted; the screen
                    // appears later, which is why Shown polls for it.
                    Assert.Equal("[NAV] dispatched " + route, await ScreenTests.Send(http, route));
                    var (doc, name) = Expected(route);
                    // named: true requests hidden elements as well and keeps only the visible or
                    // clipped ones. Shown returns its last report after its deadline even if the
                    // wait never matched, hence the check on the next line.
                    var shown = await ScreenTests.Shown(http, doc, elements => elements.Any(e => e.Name == name), named: true);
                    if (!shown.Any(e => e.Name == name)) missing.Add(route + " (" + doc + " " + name + ")");
                }
                Assert.Empty(missing);
                // Guards against the sitemap no longer yielding these routes, which would let the
                // loop pass without ever visiting them.
                Assert.Contains("account/web-cams", routes);
                Assert.Contains("synthesizers", routes);
            });
        }

        [Fact]
        public async Task ALessonStepRouteOpensItsStepAfterTheLessonsListWasShown()
        {
            // The lessons list is opened and awaited first, until at least two selectBtn entries
            // show; only then is each step route sent.
            await StartedProgram.Run(async http =>
            {
                Assert.Equal("[NAV] dispatched lessons", await ScreenTests.Send(http, "lessons"));
                await ScreenTests.Shown(http, "Lessons", shown => shown.Count(e => e.Name == "selectBtn") >= 2);
                foreach (var (route, title) in new[] { ("lessons/first-notes/find-middle-c", "Find Middle C"), ("lessons/steady-beat/count-to-four", "Count to Four") })
                {
                    Assert.Equal("[NAV] dispatched " + route, await ScreenTests.Send(http, route));
                    // The wait looks for the exact breadcrumb-current text. The assertion below
                    // repeats it so that a timeout fails the test instead of passing silently.
                    var step = await ScreenTests.Shown(http, "Lessons", shown => shown.Contains(("breadcrumb-current", title)));
                    Assert.Contains(("breadcrumb-current", title), step);
                }
            });
        }
    }
}
