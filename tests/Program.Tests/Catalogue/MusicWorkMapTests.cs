/*
 * Builds a throwaway asset tree in the temp folder and checks MusicWorkMap.Take. A simplified song
 * folder becomes one unpublished plan under its canonical page id, with redirects from the
 * folder's old pages. The piano-chords folder is skipped as theory. The file also checks that Find
 * accepts a padded, slash-wrapped id and that ResolveRedirect refuses a cycle.
 */
using System;
using System.IO;
using Veldetro.Core.Songs.Catalogue;
using Veldetro.Core.Songs.Scores;
using Xunit;

namespace Program.Tests.Catalogue
{
    public class MusicWorkMapTests
    {
        [Fact]
        public void TakePlansAnUnpublishedWorkAndHoldsIt()
        {
            // A unique folder name per run keeps runs apart, and the finally block deletes the
            // whole tree.
            var root = Path.Combine(Path.GetTempPath(), "music-work-map-" + Guid.NewGuid().ToString("N"));
            var songDir = Path.Combine(root, "Assets", "web_pages", "sheet-music", "beethoven", "fur-elise-simplified");
            Directory.CreateDirectory(Path.Combine(songDir, MusicWorkMap.PianoSlug));
            Directory.CreateDirectory(Path.Combine(root, "Assets", "web_pages", "sheet-music", "piano-chords", "c-major"));
            File.WriteAllText(Path.Combine(songDir, "fur-elise.xml"), "<score-partwise/>");
            try
            {
                var inventory = MusicWorkMap.Take(root);

                Assert.Equal(new[] { "sheet-music/piano-chords" }, inventory.TheorySkipped);
                var plan = Assert.Single(inventory.Plans);
                Assert.Equal(ScoreArrangementKind.Simplified, plan.ArrangementKind);
                // The canonical id drops the "-simplified" suffix, and ArrangementKind carries the
                // arrangement instead.
                Assert.Equal("sheet-music/beethoven/fur-elise", plan.CanonicalPageId);
                Assert.Equal(MusicWorkPlanStatus.Unpublished, plan.Status);
                Assert.Equal(new[] { "sheet-music/beethoven/fur-elise-simplified", "sheet-music/beethoven/fur-elise-simplified/piano" },
                    plan.Redirects.ConvertAll(r => r.FromPageId));
                Assert.Same(plan, MusicWorkMap.Find(inventory, " /fur-elise/ "));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ResolveRedirectRefusesLoops()
        {
            var map = new System.Collections.Generic.Dictionary<string, string> { ["a"] = "b", ["b"] = "a" };
            // "a" points to "b" and "b" points back to "a", so following the redirects would never
            // end.
            Assert.Throws<InvalidOperationException>(() => MusicWorkMap.ResolveRedirect(map, "/a/"));
        }
    }
}
