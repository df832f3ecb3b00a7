using Veldetro.Core.Songs.Diagrams.Seeds;

namespace Veldetro.Core.WebPages.Generators
{
    /// One heading of a generated page.
    public class GeneratedSection
    {
        public string Slug { get; set; }
        public string Heading { get; set; }

        /// Markdown.
        public string Body { get; set; }

        /// The diagram to bake as `_diagram.json` beside the markdown.
        public DiagramMeta Diagram { get; set; }

        /// <summary>
        /// Body must be set, or this throws.
        /// </summary>
        public override string ToString()
        {
            return string.Format("<{0} {1}c />", Slug, Body.Length);
        }
    }
}
