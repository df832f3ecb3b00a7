/*
 * Checks the two validators. UnsafeProblem blocks a save only for HTML that can run.
 * PublishProblem also needs every same-page anchor to resolve and every section slug to be unique.
 */
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;
using Xunit;

namespace Program.Tests.CoreRest
{
    public class WebPageDocumentValidationTests
    {
        /// <summary>
        /// The intro's "## Warm up first" heading provides the anchor #warm-up-first, and the
        /// second section's slug provides #drills.
        /// </summary>
        private static WebPageDocument Page(string secondBody) => new WebPageDocument
        {
            PageId = "sheet-music/music-theory/practice",
            Title = "How to practice scales",
            Preview = "Ten minutes a day of scales, slowly and hands separately, then hands together at tempo.",
            Sections =
            {
                new WebPageDocumentSection { SectionId = "intro", Slug = "", Order = 0, Body = "Play slowly.\n\n## Warm up first\n\nFive minutes." },
                new WebPageDocumentSection { SectionId = "drills", Slug = "drills", Order = 1, Heading = "Drills", Body = secondBody },
            },
        };

        [Fact]
        public void SamePageAnchorsMustResolveRawHtmlBlocksTheSaveAndARepeatedSlugOnlyThePublish()
        {
            // Both an in-page heading anchor and a full-path link to this page's drills section
            // resolve.
            Assert.Null(WebPageDocumentValidation.PublishProblem(Page("See [the warm-up](#warm-up-first) and [the drills](/sheet-music/music-theory/practice#drills).")));

            var dead = Page("See [the cool-down](#cool-down).");
            Assert.Null(WebPageDocumentValidation.UnsafeProblem(dead));
            // A dead anchor is no save problem but blocks publishing, and the message names the
            // anchor.
            Assert.Equal("#cool-down does not resolve on this page", WebPageDocumentValidation.PublishProblem(dead));

            var html = Page("Click <b onclick=\"go()\">here</b>.");
            // The problem message starts with the slug of the offending section.
            Assert.Equal("drills: HTML that can run is not allowed", WebPageDocumentValidation.UnsafeProblem(html));

            var twice = Page("Again.");
            // Giving the intro the drills slug repeats a slug, which only PublishProblem reports.
            twice.Sections[0].Slug = "drills";
            Assert.Null(WebPageDocumentValidation.UnsafeProblem(twice));
            Assert.Equal("two sections share the slug 'drills'", WebPageDocumentValidation.PublishProblem(twice));
        }
    }
}
