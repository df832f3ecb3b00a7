/*
 * Checks that KeyPageGenerator builds one page for each key in MusicPageFacts.Keys from the score
 * context. The directory passed with the context holds _meta.json files that mark pages as
 * published, and only published pages appear as relationships. The second test passes a directory
 * that is never created.
 */
using System;
using System.IO;
using System.Linq;
using Veldetro.Core.WebPages.Editing;
using Veldetro.Core.WebPages.Generators;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class KeyPageGeneratorTests
    {
        [Fact]
        public void EveryKeyGetsAPageThatLinksOnlyToPublishedPagesAndPassesValidation()
        {
            // A unique temporary directory per run, which finally deletes.
            var dir = Path.Combine(Path.GetTempPath(), "key-pages-" + Guid.NewGuid().ToString("N"));
            var relative = Path.Combine(dir, "sheet-music/music-theory/key-of-a-minor");
            Directory.CreateDirectory(relative);
            // Only the A minor page gets a publishedAt, so it is the only relative any key page
            // may link to.
            File.WriteAllText(Path.Combine(relative, "_meta.json"), "{\"publishedAt\":\"2024-01-01T00:00:00Z\"}");
            try
            {
                var context = new WebPageGeneratorContext(Program.Tests.Xml.Scores.Context(), dir);
                var pages = new KeyPageGenerator().Generate(context);

                Assert.Equal(MusicPageFacts.Keys.Count, pages.Count);
                // Page ids must not repeat.
                Assert.Equal(pages.Count, pages.Select(p => p.Id).Distinct().Count());
                var c = Assert.Single(pages, p => p.Id == "sheet-music/music-theory/key-of-c-major");
                Assert.Equal("Key of C Major", c.Title);
                Assert.Contains("C D E F G A B", c.Preview);
                // Three of the C major sections carry a diagram.
                Assert.Equal(3, c.Sections.Count(s => s.Diagram != null));
                // The relationship list under the empty key holds only the published A minor page.
                Assert.Equal(new[] { "sheet-music/music-theory/key-of-a-minor" }, c.Relationships[""]);

                var document = c.ToDocument();
                // A null PublishProblem means the generated document would publish without change.
                Assert.Null(WebPageDocumentValidation.PublishProblem(document));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AMinorKeyPageMarksItsSecondDegreeChordAsDiminished()
        {
            // This directory does not exist, so no page counts as published; pages are still
            // generated.
            var context = new WebPageGeneratorContext(Program.Tests.Xml.Scores.Context(), Path.Combine(Path.GetTempPath(), "no-key-pages"));
            var minor = Assert.Single(new KeyPageGenerator().Generate(context), p => p.Id == "sheet-music/music-theory/key-of-a-minor");

            Assert.Contains("The small circle on ii° means diminished", minor.Sections.Single(s => s.Slug == "chords-in-a-minor").Body);
        }
    }
}
