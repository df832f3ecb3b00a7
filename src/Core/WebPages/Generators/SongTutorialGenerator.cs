/*
 * A generator named song-tutorials whose Generate always returns a new empty list and which does
 * not rewrite its pages; its public constants expose a slug, a theory category and five tutorial
 * slugs.
 */
using System.Collections.Generic;

namespace Veldetro.Core.WebPages.Generators
{
    public class SongTutorialGenerator : IWebPageGenerator
    {
        public const string Slug = "how-to-play";

        public const string TheoryCategory = "music-theory";

        public static readonly string[] TutorialSlugs = { "before-you-start", "measure-by-measure", "the-chords-that-fit", "hands-separately-then-together", "practice-plan" };

        public string Name => "song-tutorials";

        public bool RewritesItsPages => false;

        public List<GeneratedWebPage> Generate(WebPageGeneratorContext context) => new List<GeneratedWebPage>();
    }
}
