/*
 * Holds the landing copy and the routes for the root and start pages. HomeMarketing keeps the
 * headline, call to action and markdown body as constants and joins them into one string. It also
 * scales the call-to-action's minimum height into panel units. HomePage matches the empty path as
 * well as its own, and StartPage carries the route that the call-to-action path names and is kept
 * out of indexing.
 */
using System;
using IZ.Core.Contexts;

namespace Veldetro.Core.Sitemap.Home;

public static class HomeMarketing
{
    public const string Title = "Play with Passion";
    public const string Subtitle = "Stop Using Mechanical Piano Apps";
    public const string Lead = "Chordzy teaches you to play like a human.\nYou'll learn songs by ear, and develop expressive articulation.";
    public const string CtaLabel = "Start Learning Piano";
    /// <summary>
    /// Points at the same segment as StartPage.Route.
    /// </summary>
    public const string CtaPath = "/start";
    public const string VideoPath = "/videos/piano-player.mp4";
    public const string PosterPath = "/videos/piano-player.jpg";

    public const string Body = "Most piano apps teach you to hit the right key at the right moment. That gets you through a song. It also makes you sound like a typewriter.\n\nChordzy teaches the other half, which is playing like a person. You learn songs by ear first, and the sheet music catches up with you. Real tutors are expensive and most apps are poor teachers, so Chordzy gives you the kind of feedback a tutor would.\n\nPlug a MIDI keyboard into your computer and Chordzy grades every note you play against the music on screen. At the start, you mostly want to know what is correct. Once you play well, it grades the finer things too, like dynamics and swing.\n\nA first session is short. You pick a song, and Chordzy cuts it into small chunks. You play each hand on its own, then both hands together, and then you build up speed.\n\nIf you have never played, start with [Adult Beginner Piano](/lessons/adult-beginner-piano). It is a free course built around one song, Twinkle, Twinkle, Little Star, played on your own piano.\n\nIf you already play, the [free sheet music](/sheet-music) runs from [easy piano songs for beginners](/sheet-music/easy-piano-songs-for-beginners) to [Beethoven](/sheet-music/ludwig-van-beethoven). [Music theory](/sheet-music/music-theory) covers the scales and triad chords of every major and minor key, and the [exercises](/exercises) drill them on your keyboard.\n\nThe [free tools](/tools) run in the browser with nothing to install: a [metronome](/tools/metronome), a [virtual piano](/tools/virtual-piano), a [chord finder](/tools/chord-finder) and the [circle of fifths](/tools/circle-of-fifths). You can also try [sight reading practice](/exercises/sight-reading) without an instrument.\n\nYou do not need an account to start. The [desktop app](/install) adds [jams](/jam), where you play with a friend over the internet. The ideas behind all of it are in [educational theory](/about/educational-theory).";

    /// <summary>
    /// Converts a 44-unit minimum from render space into panel space by the ratio panelHeight /
    /// renderHeight, rounded up. For 1080 and 2160 it gives ceil(44 × 0.5) = 22, and for 1000 and
    /// 768 it gives ceil(57.29…) = 58.
    /// </summary>
    public static float? CtaMinimumPanelHeight(float panelHeight, float renderHeight)
    {
        // A zero, negative, NaN or infinite size on either side yields null, which avoids a
        // division by zero or a meaningless height.
        if (panelHeight <= 0 || float.IsNaN(panelHeight) || float.IsInfinity(panelHeight) ||
            renderHeight <= 0 || float.IsNaN(renderHeight) || float.IsInfinity(renderHeight)) {
            return null;
        }

        const double MinimumLogicalHeight = 44d;
        // The math runs in double, so a huge panel over a tiny render height cannot overflow
        // partway. A result beyond float's range returns null instead of casting to infinity.
        var minimum = Math.Ceiling(MinimumLogicalHeight * panelHeight / renderHeight);
        return minimum <= float.MaxValue ? (float)minimum : null;
    }

    // One self-contained block of the landing copy with every link still in markdown form.
    public static string AuditedCopy => $"{Title}\n\n{Subtitle}\n\n{Lead}\n\n{CtaLabel}\n\n{Body}";
}

public class HomePage : TuneSitePage
{
    public HomePage(IZContext context) : base(context, TuneSiteCategory.Home, "Home",
        description: "Chordzy is your personalized piano tutor, helping you to have fun learning and keep motivated with interactive lessons")
    {
    }

    public override string CanonicalPath => "";

    /// <summary>
    /// Null, empty or whitespace-only paths match here before the base rule is tried, so the bare
    /// root matches this page.
    /// </summary>
    public override bool MatchesPath(string path) => string.IsNullOrWhiteSpace(path) || base.MatchesPath(path);
}

public class StartPage : TuneSitePage
{
    public const string Route = "start";
    public const string Heading = "Start Learning Piano";
    public const string Introduction = "Answer four short questions, then choose a path for the music you want to play.";

    public StartPage(IZContext context) : base(context, TuneSiteCategory.Start, Heading, description: Introduction)
    {
    }

    /// <summary>
    /// Returns false whatever the base would report.
    /// </summary>
    public override bool IsIndexable => false;
}
